/*
 * Holds feedback entries and teacher feedback windows as plain property bags. ResponseFeedBackBO
 * and ResponseTeacherFeedBackWindow each return a list of one of these with a response code, a
 * message and a record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Both response wrappers share the same four-member shape and differ only in the element type
    /// of responseObject.
    /// </summary>
    public class ResponseFeedBackBO
    {
        public List<FeedBackBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class ResponseTeacherFeedBackWindow
    {
        public List<TeacherFeedBackWindow> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class FeedBackBO
    {
        public string Action { get; set; }
        public int FeedBackId { get; set; }
        public int BranchId { get; set; }
        public string FeedBack { get; set; }
        /// <summary>
        /// IsActive is an int, while CreatedBy, CreatedOn, UpdatedBy and UpdatedOn are all strings,
        /// so user ids and timestamps are not typed here.
        /// </summary>
        public int IsActive { get; set; }
        public string IpAddress { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }

    /// <summary>
    /// Describes a named feedback window for a branch. WindowStart and WindowEnd are strings, so
    /// nothing here checks that the start comes before the end.
    /// </summary>
    public class TeacherFeedBackWindow
    {
        public string Action { get; set; }
        public int WindowId { get; set; }
        public int BranchId { get; set; }
        public string FeedbackWindowName { get; set; }
        public string WindowStart { get; set; }
        public string WindowEnd { get; set; }
        /// <summary>
        /// WindowStatus is free text, and nothing here derives it from the start and end values.
        /// </summary>
        public string WindowStatus { get; set; }
        public int IsActive { get; set; }
        public string IpAddress { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
}
