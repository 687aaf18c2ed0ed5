/*
 * Shapes for staff leave permission settings per branch and module. Each StaffLeavePermissionList
 * row ties a staff member to a permission type with view and approve values. The response wraps a
 * list of requests with a code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.School.BO
{
    public class StaffLeavePermissionBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string ModuleName { get; set; }
        public int CreatedBy { get; set; }
        public List<StaffLeavePermissionList> StaffLeavePermissionList { get; set; }
    }

    public class ResponseStaffLeavePermissionBO
    {
        public List<StaffLeavePermissionBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class StaffLeavePermissionList
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string StaffCategory { get; set; }
        public string DesignationName { get; set; }
        public string PermissionType { get; set; }
        /// <summary>
        /// Both flags are stored as ints rather than bools.
        /// </summary>
        public int IsView { get; set; }
        public int IsApproved { get; set; }
        public string CreatedOn { get; set; }
    }
}
