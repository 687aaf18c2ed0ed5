/*
 * Carries app access settings for a branch and school, along with a nested list of WorkAppAccess
 * items, and ResponseAppAccess returns lists of ManageAppAccessBO.
 */
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// This class used for to get and set values of ManageAppAccess table
    /// </summary>
    public class ManageAppAccessBO
    {
        public int AppAccessType { get; set; }
        public int UpdatedBy { get; set; }
        public int AppAccessID { get; set; }
        public string CompanyCode { get; set; }
        /// <summary>
        /// BRId and BranchId are separate ints, and the class does nothing to tie one to the other.
        /// </summary>
        public int BRId { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public string IPAddress { get; set; }
        public string Action { get; set; }
        public string AppAccessDisplayName { get; set; }
        public string StaffId { get; set; }
        /// <summary>
        /// Null unless set; each WorkAppAccess item repeats the parent's scalar fields except
        /// StaffId, so per-item values can differ from the parent's.
        /// </summary>
        public List<WorkAppAccess> NewAppAccessList { get; set; }
    }
    /// <summary>
    /// This class used for to get and set return values of AppAccess Response
    /// </summary>
    public class ResponseAppAccess
    {
        public List<ManageAppAccessBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// WorkAppAccess copies ManageAppAccessBO's properties minus StaffId and the list, with no
    /// shared base, so a new field must be added to both by hand.
    /// </summary>
    public class WorkAppAccess
    {
        public int AppAccessType { get; set; }
        public int AppAccessID { get; set; }
        public int UpdatedBy { get; set; }
        public string CompanyCode { get; set; }
        public int BRId { get; set; }
        public int SchoolId { get; set; }
        public string IPAddress { get; set; }
        public string Action { get; set; }
        public string AppAccessDisplayName { get; set; }
        public int BranchId { get; set; }
    }
}
