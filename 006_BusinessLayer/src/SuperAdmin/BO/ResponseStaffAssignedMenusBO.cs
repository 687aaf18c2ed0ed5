/*
 * Response envelope for menus assigned to staff, together with the menu row it carries.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseStaffAssignedMenusBO
    {
        public List<StaffAssignedMenusBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// StaffId is a string here while BranchId and MenuId are integers. IsAssigned is an int but
    /// IsActive a string, so the two status fields differ in type.
    /// </summary>
    public class StaffAssignedMenusBO
    {
        public string Action { get; set; }
        public string StaffId { get; set; }
        public int BranchId { get; set; }
        public int MenuId { get; set; }
        public int IsAssigned { get; set; }
        public string MenuName { get; set; }
        public string MenuUrl { get; set; }
        public string IsActive { get; set; }
    }
}
