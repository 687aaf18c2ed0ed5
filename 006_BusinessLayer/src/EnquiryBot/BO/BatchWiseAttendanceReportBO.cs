/*
 * Holds one attendance report row per student, with per-status day counts, contact numbers and
 * message-delivery fields. An envelope type wraps a list of these rows together with a response
 * code, message and count. Nothing here fills, sums or checks the values.
 */
using System.Collections.Generic;

namespace BusinessLayer.EnquiryBot.BO
{
    /// <summary>
    /// The day counts (Absent, Persent, Leave, GameLeave, Holiday, SummerVacation, Pending) are
    /// independent ints with no tie to the date range. For example, a 30-day range can hold Persent
    /// 25 and Absent 3, and no rule makes the counts add up to 30.
    /// </summary>
    public class BatchWiseAttendanceReportBO
    {
        public int Absent { get; set; }
        public string Action { get; set; }
        public string AdmissionNumber { get; set; }
        public int BatchId { get; set; }
        public string BatchName { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string EnrollmentNo { get; set; }
        public string FatherName { get; set; }
        /// <summary>
        /// FromDate, ToDate and UploadDate are strings, so the range is neither parsed nor checked
        /// for order.
        /// </summary>
        public string FromDate { get; set; }
        public int GameLeave { get; set; }
        public int Holiday { get; set; }
        public string ImagePath { get; set; }
        public int Leave { get; set; }
        public string LeaveResion { get; set; }
        public string Message { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string NotificationResponse { get; set; }
        public int Pending { get; set; }
        public int Persent { get; set; }
        public string RALVINEX { get; set; }
        public int RollNo { get; set; }
        /// <summary>
        /// Delivery results for SMS, notification and template messages are kept as free text.
        /// </summary>
        public string SMSResponse { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string SentMessageTemplate { get; set; }
        public string SentNotification { get; set; }
        public string SentSMS { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public int SummerVacation { get; set; }
        public string ToDate { get; set; }
        public string UploadDate { get; set; }
        public string UsedSMS { get; set; }
        /// <summary>
        /// The lowercase status and usedApp are the exact public member names, so any code using
        /// them must match that casing.
        /// </summary>
        public string status { get; set; }
        public string usedApp { get; set; }
    }

    /// <summary>
    /// RecordCount is a separate int and is not read from responseObject.Count, so the two can
    /// differ. responseObject is null until it is assigned.
    /// </summary>
    public class ResponseBatchWiseAttendanceReportBO
    {
        public List<BatchWiseAttendanceReportBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
