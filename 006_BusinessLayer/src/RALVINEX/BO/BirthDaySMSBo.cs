/*
 * Declares the data shapes for birthday messaging. BirthDaySMSBO carries the branch, a date range
 * and sending options, plus a list of matching students and a list of templates.
 * ResponseBirthDaySMS wraps those objects with a code, a message and a count that is set
 * separately. All members are auto-properties with no logic, so lists start null.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class BirthDaySMSBO
    {
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public string PageName { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        public string ActionResult { get; set; }
        /// <summary>
        /// fromDate and toDate are unparsed strings, so their format is not checked here.
        /// </summary>
        public string fromDate { get; set; }
        public string toDate { get; set; }

        public List<BirthDayRecord> BirthDayStudentList { get; set; }
        public List<BirthDaytemplate> BirthDaytemplate { get; set; }
    }
    /// <summary>
    /// RecordCount is set independently of responseObject.Count.
    /// </summary>
    public class ResponseBirthDaySMS
    {
        public List<BirthDaySMSBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }
    }
    public class BirthDayRecord
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        /// <summary>
        /// DOB is a string, so birthday matching by month and day needs parsing outside this class.
        /// </summary>
        public string DOB { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string UsedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
        public string SentSMS { get; set; }
        /// <summary>
        /// SMSResponce is spelled differently from SMSResponse on the other record types, so
        /// serialized keys differ between them.
        /// </summary>
        public string SMSResponce { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string Title { get; set; }
        public int messageId { get; set; }
        public string uploadDate { get; set; }
        public string Status { get; set; }
    }
    /// <summary>
    /// Each template row is tied to one BranchId. Several rows can share a branch because nothing
    /// here enforces uniqueness.
    /// </summary>
    public class BirthDaytemplate
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string Template { get; set; }
    }
}
