using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Response wrapper for menus assigned to staff.
    /// </summary>
    public class ResponseStaffAssignedMenusBO
    {
        public List<StaffAssignedMenusBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
