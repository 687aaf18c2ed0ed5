/*
 * Declares the circular data shapes as plain auto-property classes. CircularBO holds Action, a
 * string date range and StudentId, plus a list of CircularList rows. ResponseCircularBO wraps a
 * list of CircularBO with a code, a message and an independent RecordCount.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.Parent.BO
{
    public class CircularBO
    {
        public string Action { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int StudentId { get; set; }
        public List<CircularList> circularlist { get; set; }
    }
    /// <summary>
    /// RecordCount is not tied to responseObject's length; both must be set by whoever builds the
    /// response.
    /// </summary>
    public class ResponseCircularBO
    {
        public List<CircularBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Each row combines student details, message content, media paths and delivery results. The
    /// send flags and responses are plain strings with no fixed set of values enforced here.
    /// </summary>
    public class CircularList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string CircularImagePath { get; set; }
        public string AudioPath { get; set; }
        public string VideoPath { get; set; }
        public string Title { get; set; }
        public int MessageId { get; set; }
        public string UploadDate { get; set; }

        /// <summary>
        /// IsRead is a string, not a bool, so any comparison depends on the exact text stored.
        /// </summary>
        public string IsRead { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
    }
}
