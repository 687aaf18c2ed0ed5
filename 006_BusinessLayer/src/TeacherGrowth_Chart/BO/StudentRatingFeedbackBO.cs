/*
 * StudentRatingFeedbackBO is both the filter sent to the rating lookup and the shape of each
 * returned row. Action plus the five id fields go in, and the name, Rating and Feedback fields
 * come back. ResponseStudentRatingFeedbackBO wraps the rows with a code, a message and a count.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.TeacherGrowth_Chart.BO
{
    public class StudentRatingFeedbackBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int ClassMasterId { get; set; }
        public int SubjectMasterId { get; set; }
        public int SectionMasterId { get; set; }
        public int StaffMasterId { get; set; }
        public int StudentMasterId { get; set; }
        public string StudentName { get; set; }
        public string SubjectName { get; set; }
        public string StaffName { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        /// <summary>
        /// Rating arrives through Convert.ToString, so any numeric column value is stored as text
        /// and a null becomes an empty string.
        /// </summary>
        public string Rating { get; set; }
        public string Feedback { get; set; }
    }
    public class ResponseStudentRatingFeedbackBO
    {
        public List<StudentRatingFeedbackBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
