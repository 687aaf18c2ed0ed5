using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Response wrapper for the staff list used when assigning menus.
    /// </summary>
    public class ResponseStaffListForMenuAssignBO
    {
        public List<StaffListForMenuAssignBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
