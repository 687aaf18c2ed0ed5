/*
 * Holds one feedback-rating record in a single flat class, covering window, staff, student, class
 * and section values plus audit fields such as CreatedBy, CreatedOn and IpAddress.
 * ResponseFeedBackRatingBO wraps a list of these with a code, a message and a row count.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.TeacherGrowth_Chart.BO
{
    public class FeedBackRatingBO
    {
        /// <summary>
        /// FeedbackIds and Ratings are strings while the singular FeedbackId and Rating are ints.
        /// Nothing in this class converts between the two forms.
        /// </summary>
        public string FeedbackIds { get; set; }
        public string Ratings { get; set; }
        public string Action { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int WindowId { get; set; }
        public string FeedbackWindowName { get; set; }
        public int FeedbackId { get; set; }
        public string Feedback { get; set; }
        public int Rating { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int StudentId { get; set; }
        public int SubjectId { get; set; }
        public string StudentName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string CreatedBy { get; set; }
        public int IsActive { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
    }
    /// <summary>
    /// Follows the same envelope layout as the other response types in this namespace: list, text
    /// code, message, count.
    /// </summary>
    public class ResponseFeedBackRatingBO
    {
        public List<FeedBackRatingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
