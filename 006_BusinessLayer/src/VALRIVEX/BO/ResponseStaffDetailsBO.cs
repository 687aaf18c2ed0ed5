/*
 * Holds staff account rows with identity, category, designation, contact, login and app access
 * fields. ResponseStaffDetailsBO returns a list of these rows with a response code, a message and
 * a record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class ResponseStaffDetailsBO
    {
        public List<StaffDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class StaffDetailsBO
    {
        /// <summary>
        /// StaffId, BranchId and DesignationId are non-nullable ints, so a missing value reads as
        /// 0.
        /// </summary>
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string StaffCode { get; set; }
        public int BranchId { get; set; }
        public string SchoolCode { get; set; }
        public string Category { get; set; }
        public int DesignationId { get; set; }
        public string DesignationName { get; set; }
        public string MobileNo1 { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// AppAccess and AppAccessType are free strings, and no allowed values are enforced here.
        /// </summary>
        public string AppAccess { get; set; }
        public string AppAccessType { get; set; }
        /// <summary>
        /// IsActive is an int, with no restriction to 0 or 1.
        /// </summary>
        public int IsActive { get; set; }
    }
}
