/*
 * Staff birthday shape: a branch, staff id and Action, plus separate lists for birthdays and
 * anniversaries.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class StaffBirthdayBO
    {
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string Action { get; set; }
        public List<StaffBirthdayList> StaffBirthdayList { get; set; }
        public List<StaffAnniversary> StaffAnniversary { get; set; }
    }
    /// <summary>
    /// Birthday entry with the same members as StaffAnniversary, except that its date field is DOB,
    /// again held as a string.
    /// </summary>
    public class StaffBirthdayList
    {
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string Designation { get; set; }
        public string Gender { get; set; }
        public string DOB { get; set; }
        public string ImagePath { get; set; }
        public string FrameImage { get; set; }
    }
}
