/*
 * GetSchoolCalenderBO takes a branch, a start date string and a staff category, and carries a list
 * of GetSchoolCalenderList day rows. ResponseGetSchoolCalenderBO returns a list of those objects
 * with a code, a message and a count. There is no logic here.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetSchoolCalenderBO
    {
        public int BranchId { get; set; }
        public string FromDate { get; set; }
        public int StaffCategoryId { get; set; }

        //object list
        public List<GetSchoolCalenderList> getSchoolCalenderList { get; set; }
    }

    public class ResponseGetSchoolCalenderBO
    {
        public List<GetSchoolCalenderBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    public class GetSchoolCalenderList
    {
        public string Day_Status { get; set; }
        public string Date { get; set; }
        /// <summary>
        /// The hour thresholds and the in and out times are strings. Any comparison or arithmetic
        /// on them needs parsing first, and nothing here checks their format.
        /// </summary>
        public string AbsentMinHours { get; set; }
        public string halfDayMinHours { get; set; }
        public string PresentMinHours { get; set; }
        public string TotalWorkingHours { get; set; }
        public string Intime { get; set; }
        public string Outtime { get; set; }
        public string description { get; set; }
    }
}
