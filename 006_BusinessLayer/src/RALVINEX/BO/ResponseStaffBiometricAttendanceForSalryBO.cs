/*
 * Data holders for monthly staff attendance totals. ResponseStaffBiometricAttendanceForSalryBO
 * wraps a list of StaffBiometricAttendanceForSalryBO with a code, message and record count. Each
 * row identifies a staff member by StaffId and a month by the Month and Year integers. It holds
 * day, leave and overtime counts as plain integers.
 */
using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class ResponseStaffBiometricAttendanceForSalryBO
    {
        public List<StaffBiometricAttendanceForSalryBO> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class StaffBiometricAttendanceForSalryBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string DesignationName { get; set; }
        public int StaffCategoryId { get; set; }
        public string StaffCategory { get; set; }
        /// <summary>
        /// Month and MonthName are independent fields; nothing here keeps the display name in step
        /// with the number.
        /// </summary>
        public int Month { get; set; }
        public string MonthName { get; set; }
        public int Year { get; set; }
        public int TotalDays { get; set; }
        public int TotalWorkingDays { get; set; }
        public int TotalHolidays { get; set; }
        public int TotalPresent { get; set; }
        public int TotalAbsent { get; set; }
        public int TotalLeave { get; set; }
        public int CL { get; set; }
        public int EL { get; set; }
        public int ML { get; set; }
        public int DL { get; set; }
        public int TotalOvertimeDays { get; set; }
        public int TotalOvertimeHours { get; set; }
        public string CreatedOn { get; set; }
    }
}
