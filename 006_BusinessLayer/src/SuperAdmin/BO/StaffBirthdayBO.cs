using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Request and result shape for staff birthdays; birthdays and anniversaries come back as two
    /// separate lists.
    /// </summary>
    public class StaffBirthdayBO
    {
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string Action { get; set; }
        public List<StaffBirthdayList> StaffBirthdayList { get; set; }
        public List<StaffAnniversary> StaffAnniversary { get; set; }
    }
}
