/*
 * Holds an attendance query (class, section, student and date range) together with result rows
 * whose columns are not fixed in the type.
 */
using System.Collections.Generic;

namespace BusinessLayer.EnquiryBot.BO
{
    public class SubjectWiseAttendanceBO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string FromDate { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
        public string ToDate { get; set; }
        public List<AttendanceStudent> studentListAll { get; set; }
    }
    public class AttendanceStudent
    {
        /// <summary>
        /// Json.NET puts every JSON property that matches no declared member into Columns and
        /// writes those properties back out at the top level. Each row therefore keeps whatever
        /// columns its data carries.
        /// </summary>
        [Newtonsoft.Json.JsonExtensionData]
        public Dictionary<string, object> Columns { get; set; }
    }

    public class ResponseSubjectWiseAttendanceBO
    {
        public List<SubjectWiseAttendanceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
