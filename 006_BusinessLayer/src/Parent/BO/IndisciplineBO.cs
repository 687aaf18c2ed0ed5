using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.Parent.BO
{
    public class IndisciplineBO
    {
        public string Action { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int StudentId { get; set; }
        public List<IndisciplineList> indisciplineList { get; set; }
    }
    public class ResponseIndisciplineBO
    {
        public List<IndisciplineBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// This row adds MotherName and BranchId but has no media path fields beyond ImagePath.
    /// </summary>
    public class IndisciplineList
    {
        public int MessageId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string EnrollmentNo { get; set; }
        public int RollNo { get; set; }
        public int ClassId { get; set; }
        public int BranchId { get; set; }
        public int SectionId { get; set; }
        public string ImagePath { get; set; }
        public string MobileNo { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string SMSResponse { get; set; }
        public string SentSMS { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        /// <summary>
        /// uploadDate is lowercase here, unlike UploadDate in the other row types. The case
        /// difference makes it a distinct member name in C#.
        /// </summary>
        public string uploadDate { get; set; }

        public string IsRead { get; set; }

    }
}
