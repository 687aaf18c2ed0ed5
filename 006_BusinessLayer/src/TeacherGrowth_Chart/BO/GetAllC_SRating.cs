/*
 * Describes class-section rating rows for staff and subjects, with window and student details. A
 * response type wraps a list of them with a code, a message and a row count. The class holds plain
 * data only and has no behaviour.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.TeacherGrowth_Chart.BO
{
    public class GetAllClassSectionRatingBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int InsertedUserID { get; set; }
        public int StaffId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string StaffName { get; set; }
        /// <summary>
        /// Rating is text, so no numeric range is enforced in this type.
        /// </summary>
        public string Rating { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public int WindowId { get; set; }
        public string WindowName { get; set; }
        /// <summary>
        /// WindowStart, WindowEnd and windowStatus are strings, so this class does no date parsing,
        /// comparison or status validation. Their format is whatever value is assigned.
        /// </summary>
        public string WindowStart { get; set; }
        public string WindowEnd { get; set; }
        public string windowStatus { get; set; }
        public int StudentMasterId { get; set; }
        public string StudentName { get; set; }
    }
    public class ResponseGetAllClassSectionRatingBO
    {
        public List<GetAllClassSectionRatingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
