/*
 * Carries a calendar query for a branch, a staff category and a date range, and returns one
 * Calendarlist row per day inside the common response wrapper. Each row keeps the day's status,
 * description, hour thresholds and in/out times as strings.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class SchoolCalendarBO
    {
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// StaffcategoryId is an int here, but Calendarlist.StaffCategoryId is a string, so
        /// matching the two needs a conversion, for example 3 against "3".
        /// </summary>
        public int StaffcategoryId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public List<Calendarlist> Calendarlist { get; set; }
    }

    public class ResponseSchoolCalendarBO
    {
        public List<SchoolCalendarBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class Calendarlist
    {
        public string StaffCategoryId { get; set; }
        public string StaffCategory { get; set; }
        public string Date { get; set; }
        public string WeekDayName { get; set; }
        public string BranchId { get; set; }
        public string Day_Status { get; set; }
        public string description { get; set; }
        /// <summary>
        /// The hour thresholds are strings, so comparing a worked time with PresentMinHours or
        /// halfDayMinHours means parsing both first.
        /// </summary>
        public string TotalWorkingHours { get; set; }
        public string PresentMinHours { get; set; }
        public string halfDayMinHours { get; set; }
        public string AbsentMinHours { get; set; }
        public string Intime { get; set; }
        public string Outtime { get; set; }
        public string CreateOn { get; set; }
        public string UpdatedOn { get; set; }
        public string UpdateCount { get; set; }
    }
}
