/*
 * Plain property bags for mess attendance: MessAttendanceReportBO holds report filters,
 * MessDashboardBO holds per-mess head counts, and each has a Response wrapper with a list, code,
 * message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    public class MessAttendanceReportBO
    {
        public string Action { get; set; }
        /// <summary>
        /// The ids here are strings, unlike the int ids in MessDashboardBO, so an empty or
        /// non-numeric value passes through this type untouched.
        /// </summary>
        public string BranchId { get; set; }
        public string MessId
        {
            get;set;
        }
        public string StudentId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }

        public string dtasstring { get; set; }
    }

    public class ResponseMessAttendanceReportBO
    {
        public List<MessAttendanceReportBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class MessDashboardBO
    {
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int MessId { get; set; }
        public int TotalStudent { get; set; }

        /// <summary>
        /// Student and staff counts are separate fields; this type derives none of them from the
        /// others.
        /// </summary>
        public int TotalPresent { get; set; }
        public int PresentStaff { get; set; }
        public string SlotName { get; set; }

        public int TotalStaff { get; set; }
    }

    public class ResponseMessDashboardBO
    {
        public List<MessDashboardBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
