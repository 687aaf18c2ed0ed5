/*
 * Declares the homework data shapes as plain auto-property classes. HomeworkBO holds Action, a
 * string date range, StudentId and a homeworklist, which stays null unless set. ResponseHomeworkBO
 * wraps a list of HomeworkBO with a code, a message and an independently set RecordCount.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.Parent.BO
{
    public class HomeworkBO
    {
        public string Action { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int StudentId { get; set; }
        public List<HomeworkList> homeworklist { get; set; }
    }
    public class ResponseHomeworkBO
    {
        public List<HomeworkBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Unlike the circular and gallery rows, this row has a second phone field, MobileNo2. It also
    /// uses HomeworkImage rather than an image-path field name.
    /// </summary>
    public class HomeworkList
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
        public string MobileNo2 { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string HomeworkImage { get; set; }
        public string AudioPath { get; set; }
        public string VideoPath { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// messageId is lowercase here while the other row types use MessageId. C# names are
        /// case-sensitive, so code written against one type's property will not compile against the
        /// other.
        /// </summary>
        public int messageId { get; set; }
        public string UploadDate { get; set; }

        public string IsRead { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }

    }
}
