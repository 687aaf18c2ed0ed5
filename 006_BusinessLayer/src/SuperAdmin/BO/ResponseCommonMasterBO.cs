/*
 * Carries common master entries and their values for a branch. CommonMasterBO holds branch, school
 * and Action, plus one list of master entries and one list of values. Each value row repeats
 * CommonMasterCode, which is the only field tying it to a master entry. The response class wraps a
 * list of these.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class CommonMasterBO
    {
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public string Action { get; set; }
        public List<CommonMasterList> commonMasterList { get; set; }
        public List<CommonMasterValueList> commonMasterValueList { get; set; }
    }

    public class ResponseCommonMasterBO
    {
        public List<CommonMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class CommonMasterList
    {
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int CommonMasterId { get; set; }
        public int CommonMasterCode { get; set; }
        public string CommonMasterName { get; set; }
        /// <summary>
        /// IsActive is a string in both list classes here, not an int as in most other records.
        /// </summary>
        public string IsActive { get; set; }
    }

    public class CommonMasterValueList
    {
        public int CommonMasterValueId { get; set; }
        /// <summary>
        /// This code is what joins a value to its master entry, and nothing in these classes checks
        /// that a matching entry exists.
        /// </summary>
        public int CommonMasterCode { get; set; }
        public int CommonMasterValueCode { get; set; }
        public string CommonMasterValueName { get; set; }
        public string IsActive { get; set; }
        /// <summary>
        /// PriorityNo is stored but no ordering is applied here.
        /// </summary>
        public int PriorityNo { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string CommonMasterName { get; set; }
    }
}
