/*
 * Carries teacher performance figures by class, section and subject, including comparison averages
 * against other staff and counts or shares in mark bands. A response type wraps a list of them
 * with a code, a message and a row count.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.TeacherGrowth_Chart.BO
{
    public class TeacherPerformanceClassSectionWiseBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        /// <summary>
        /// AvgMarksPercent, StaffAvg and OtherStaffAvg are strings, so any rounding or formatting
        /// is fixed before assignment and no maths is done here.
        /// </summary>
        public string AvgMarksPercent { get; set; }
        /// <summary>
        /// The FromDate and ToDate range is held as text with no parsing or ordering check in this
        /// type.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string OtherStaffAvg { get; set; }
        public string StaffAvg { get; set; }
        public string OtherStaffName { get; set; }
        public string DesignationName { get; set; }
        /// <summary>
        /// The band fields Below40 through Above76 are all strings, and this class applies no
        /// arithmetic, totals or ordering to them.
        /// </summary>
        public string Below40 { get; set; }
        public string Above40 { get; set; }
        public string Above48 { get; set; }
        public string Above56 { get; set; }
        public string Above64 { get; set; }
        public string Above72 { get; set; }
        public string Above76 { get; set; }
    }
    public class ResponseTeacherPerformanceClassSectionWiseBO
    {
        public List<TeacherPerformanceClassSectionWiseBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
