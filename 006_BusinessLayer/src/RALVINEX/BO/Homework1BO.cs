/*
 * Holds the homework data shapes. Homework1BO carries branch, class and section filters, string
 * dates and sending options, and it holds message rows and status rows. Homework2BO filters
 * per-subject homework completion and returns StudentSubjectListForHomeworkIncomplete rows of day
 * counts. HomeworkStatusList records one student's status for one subject on one date. The two
 * response wrappers each pair a list with a code, a message and a separately set count. None of
 * these classes contains logic.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class Homework1BO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// UploadDate and UpdatedDate are strings here but DateTime on HomeworkBO, so moving values
        /// between the two needs parsing or formatting.
        /// </summary>
        public string UploadDate { get; set; }
        public int UpdatedBy { get; set; }
        public string UpdatedDate { get; set; }
        public string UpdatedIpAddress { get; set; }
        /// <summary>
        /// SectionIdList packs many sections into one string next to the single int SectionId.
        /// Neither one is derived from the other.
        /// </summary>
        public string SectionIdList { get; set; }
        public int SectionId { get; set; }
        public string fromDate { get; set; }
        public string toDate { get; set; }
        public string SentType { get; set; }
        public string ComposeSMSOption { get; set; }
        public string PageName { get; set; }
        public string ActionResult { get; set; }
        public List<HomeworkList> objHomeworkList { get; set; }
        public List<HomeworkMessageStudentList1> HomeworkMessageStudentList { get; set; }
        /// <summary>
        /// objectHomeworkStatusList and HomeworkStatusList share a type but are two separate lists.
        /// Filling one leaves the other null.
        /// </summary>
        public List<HomeworkStatusList> objectHomeworkStatusList { get; set; }
        public List<HomeworkStatusList> HomeworkStatusList { get; set; }
    }
    public class ResponseHomework1BO
    {
        public List<Homework1BO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }
    }
    /// <summary>
    /// Lowercase fatherName, message, audioPath and videoPath differ in case from the same fields
    /// on other rows, which matters for name-based mapping.
    /// </summary>
    public class HomeworkMessageStudentList1
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string fatherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string HomeworkImage { get; set; }
        public string audioPath { get; set; }
        public string videoPath { get; set; }
        public string Title { get; set; }
        public int messageId { get; set; }
        public string uploadDate { get; set; }
    }
    /// <summary>
    /// RecordCount is not computed from responseObject.
    /// </summary>
    public class ResponseHomework2BO
    {
        public List<Homework2BO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }
    }
    public class Homework2BO
    {
        /// <summary>
        /// DashboardAccess is a free string, so any check against it depends on exact text.
        /// </summary>
        public string DashboardAccess { get; set; }
        public int SubjectId { get; set; }
        public int BranchId { get; set; }
        public int SectionId { get; set; }
        public int StaffId { get; set; }
        public int ClassId { get; set; }
        public string Action { get; set; }
        public int StudentId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public List<StudentSubjectListForHomeworkIncomplete> StudentSubjectListHomework { get; set; }
    }
    /// <summary>
    /// A per-student, per-subject summary. IsCompulsory, IsAdditional and IsOptional are int flags,
    /// and nothing here stops more than one from being set. The day counts are independent ints
    /// that this class neither computes nor cross-checks.
    /// </summary>
    public class StudentSubjectListForHomeworkIncomplete
    {
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public int RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string Fathername { get; set; }
        public string Mothername { get; set; }
        public string ClassName { get; set; }
        public int ClassId { get; set; }
        public string SectionName { get; set; }
        public int SectionId { get; set; }
        public string SubjectName { get; set; }
        public int SubjectId { get; set; }
        public string StaffName { get; set; }
        public int StaffId { get; set; }
        /// <summary>
        /// The three int flags default to 0, so an unset row reads as none of them.
        /// </summary>
        public int IsCompulsory { get; set; }
        public int IsAdditional { get; set; }
        public int IsOptional { get; set; }
        /// <summary>
        /// The day counters (WorkingDaysOfSchool, HomeworkReceivedDays, TotalCheckDays,
        /// CompletedDays, NotCompletedDays) start at 0 on a new instance and are never recomputed
        /// here.
        /// </summary>
        public int WorkingDaysOfSchool { get; set; }
        public int HomeworkReceivedDays { get; set; }
        public int TotalCheckDays { get; set; }
        public int CompletedDays { get; set; }
        public int NotCompletedDays { get; set; }
    }
    /// <summary>
    /// One status row per student, subject and string Date. HomeworkStatus is an int code with no
    /// allowed range declared, and the audit fields CreatedBy and UpdatedBy are strings.
    /// </summary>
    public class HomeworkStatusList
    {
        public int BranchId { get; set; }
        public int SectionId { get; set; }
        public int ClassId { get; set; }
        public int StaffId { get; set; }
        public int SubjectId { get; set; }
        public int StudentId { get; set; }
        public string Date { get; set; }
        public int HomeworkStatus { get; set; }
        public int AppAccessId { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
}
