/*
 * Carries a branch, a staff category and a FromDate string with a list of calendar rows.
 * ResponseGetSchoolCalenderBO wraps a list of these with a code, a message and a count.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetSchoolCalenderBO
    {
        public int BranchId { get; set; }
        public int StaffCategoryId { get; set; }
        public string FromDate { get; set; }
        public List<GetSchoolCalenderList> getSchoolCalenderList { get; set; }
    }
    
    public class ResponseGetSchoolCalenderBO
    {
        public List<GetSchoolCalenderBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    /// <summary>
    /// Every hour and time value here is a string: AbsentMinHours, halfDayMinHours,
    /// PresentMinHours, TotalWorkingHours, Intime and Outtime. This type therefore enforces no time
    /// format and does no arithmetic on them.
    /// </summary>
    public class GetSchoolCalenderList
    {
        public string Day_Status { get; set; }
        public string Date { get; set; }
        public string AbsentMinHours { get; set; }
        public string halfDayMinHours { get; set; }
        public string PresentMinHours { get; set; }
        public string TotalWorkingHours { get; set; }
        public string Intime { get; set; }
        public string Outtime { get; set; }
        public string description { get; set; }
    }
}
