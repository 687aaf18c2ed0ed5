/*
 * Response envelope for the staff list used in menu assignment, together with the staff row it
 * carries.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseStaffListForMenuAssignBO
    {
        public List<StaffListForMenuAssignBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Staff row for menu assignment. Unlike StaffAssignedMenusBO, StaffId here is an integer, and
    /// CreatedBy is an integer too. Contact, address and JoiningDate are strings.
    /// </summary>
    public class StaffListForMenuAssignBO
    {
        public string Action { get; set; }
        public int StaffId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string StaffCode { get; set; }
        public string StaffName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string ImagePath { get; set; }
        public string JoiningDate { get; set; }
    }
}
