/*
 * Plain data carriers for school messaging, online class links, anniversaries, PTM attendance,
 * warning cards, reminders, report card exam tools, app credentials, SMS senders and weekly
 * student reports. None of the classes has methods or validation, so every rule about values is
 * left to whatever code fills them. Request objects carry scope keys such as BranchId, ClassId,
 * SectionId and CreatedBy, plus nested row lists. Each Response class wraps a List of its matching
 * request type with responseCode, responseMessage and RecordCount. Except for
 * ExamToolNameListMulti, every list property starts as null and every int starts at 0.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    /// <summary>
    /// Holds one notification or SMS send: scope ids, sender, page and send options, plus optional
    /// per-student fee balance rows or per-student title and message rows.
    /// </summary>
    public class NotificationMessageBO
    {
        /// <summary>
        /// Phone numbers stay strings, so characters such as a leading zero or a plus sign survive,
        /// which an int field would drop.
        /// </summary>
        public string MobileNo1 { get; set; }
        /// <summary>
        /// Typed int here, but SendAppCredentialBO and OnlineClassSenderllist hold CreatedBy as a
        /// string, so copying between them needs a conversion.
        /// </summary>
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string PageName { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        public string Action { get; set; }
        /// <summary>
        /// MonthOrderFrom and MonthOrderTo are independent ints defaulting to 0, and nothing here
        /// orders them, so a From of 9 with a To of 3 is a valid object.
        /// </summary>
        public int MonthOrderFrom { get; set; }
        public int MonthOrderTo { get; set; }

        /// <summary>
        /// Stays null until assigned, so a reader must check for null before iterating, not only
        /// for an empty list.
        /// </summary>
        public List<StudentFeeBalanceDetails> StudentFeeBalanceDetails { get; set; }
        public string Username { get; set; }
        public string SchoolCode { get; set; }
        public string OTP { get; set; }
        public string Usertype { get; set; }
        public string BRID { get; set; }
        public string MobileNO { get; set; }
        /// <summary>
        /// Kept as free text; no date format is parsed or enforced by this type.
        /// </summary>
        public string SendDate { get; set; }
        /// <summary>
        /// Id defaults to 0 on a new object, so an unset Id cannot be told apart from an explicit
        /// 0.
        /// </summary>
        public int Id { get; set; }
        public string AppAccessId { get; set; }

        /// <summary>
        /// Each entry pairs a StudentId with its own Title and Message, so different students can
        /// get different text in one send.
        /// </summary>
        public List<StudentNotificationDetails> StudentNotificationDetails { get; set; }
        public string PageUrl { get; set; }
    }

    /// <summary>
    /// Shape shared by every Response class in this file: the payload list, a code, a message and a
    /// count.
    /// </summary>
    public class ResponseNotificationMessageBO
    {
        public List<NotificationMessageBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// RecordCount is not computed from responseObject.Count. A list of 3 items with
        /// RecordCount left at 0 is a valid object, so producers must set both.
        /// </summary>
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One row per student, carrying only the ids and text needed to address a notification.
    /// </summary>
    public class StudentNotificationDetails
    {
        public int StudentId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
    }
    /// <summary>
    /// Serves both as input for one link (subject, times, link text, recipients) and as output
    /// through its several result lists, so most fields are unused in any one call.
    /// </summary>
    public class OnlineClassLinkBO
    {
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int SubjectId { get; set; }
        public string Link { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// OnlineDate, OnlineTime and EndTime are separate strings. Nothing checks that EndTime
        /// follows OnlineTime or that any of them parse.
        /// </summary>
        public string OnlineDate { get; set; }
        public string OnlineTime { get; set; }
        public string EndTime { get; set; }
        public string Details { get; set; }

        /// <summary>
        /// Despite the name, this is one string, not a List. The id separator is not fixed by this
        /// type, and it sits beside the single int StudentId.
        /// </summary>
        public string StudentIdList { get; set; }
        public int StudentId { get; set; }
        public int Id { get; set; }
        public int StaffId { get; set; }
        /// <summary>
        /// ReadStatus and LinkStatus are strings, so their allowed values are not limited by the
        /// type.
        /// </summary>
        public string ReadStatus { get; set; }
        public string LinkStatus { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public string PageName { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        /// <summary>
        /// OnlineClassLinkList, StudentListOnlineClass, StudentNotificationList and
        /// StudentFilterList are separate result sets. Each is null until filled.
        /// </summary>
        public List<OnlineClassLinkList> OnlineClassLinkList { get; set; }
        public List<OnlineClassLinkStudentList> StudentListOnlineClass { get; set; }
        public List<StudentNotificationList> StudentNotificationList { get; set; }
        public List<StudentFilterList> StudentFilterList { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }

        /// <summary>
        /// Like StudentIdList, this packs several staff ids into one string in a format this class
        /// does not define.
        /// </summary>
        public string StaffIdList { get; set; }
        /// <summary>
        /// Rows naming who sent links; see OnlineClassSenderllist for its all-string fields.
        /// </summary>
        public List<OnlineClassSenderllist> OnlineClassSenderllist { get; set; }
    }
    /// <summary>
    /// Per-student send row: the number, the text template and title, plus UsedApp, UsedSMS and
    /// RALVINEX string flags.
    /// </summary>
    public class StudentNotificationList
    {
        public int StudentId { get; set; }
        public string MobileNo1 { get; set; }
        public string SentMessageTemplate { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// UsedApp and UsedSMS are strings rather than bools, so any text value can be stored and
        /// callers must agree on it.
        /// </summary>
        public string UsedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
    }

    public class ResponseOnlineClassLinkBO
    {
        public List<OnlineClassLinkBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Every field here is a string, including CreatedBy and StaffId, which OnlineClassLinkBO types
    /// as int.
    /// </summary>
    public class OnlineClassSenderllist
    {
        public string CreatedBy { get; set; }
        public string StaffId { get; set; }
        public string StaffName { get; set; }
        public string DesignationName { get; set; }
    }


    /// <summary>
    /// Request for parent anniversary messages over a fromDate to toDate range, with per-parent
    /// rows in AnniversaryParentList.
    /// </summary>
    public class ParentAnniversaryBO
    {
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public string PageName { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        /// <summary>
        /// Named ActionResult where the other request types use Action, so name-based copying from
        /// them will not fill it.
        /// </summary>
        public string ActionResult { get; set; }
        /// <summary>
        /// fromDate and toDate are lower-case strings; no range order or format is enforced.
        /// </summary>
        public string fromDate { get; set; }
        public string toDate { get; set; }

        public List<ParentAnniversaryRecord> AnniversaryParentList { get; set; }
    }

    /// <summary>
    /// Same wrapper shape as the other Response classes, though its name drops the BO suffix.
    /// </summary>
    public class ResponseParentAnniversary
    {
        public List<ParentAnniversaryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One parent row per anniversary, with contact numbers, send flags, per-channel results and
    /// message text.
    /// </summary>
    public class ParentAnniversaryRecord
    {
        public int parentId { get; set; }
        public string FatherName { get; set; }

        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string UsedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
        /// <summary>
        /// SentSMS/SMSResponce and SentNotification/NotificationResponse pair each channel's sent
        /// marker with its response text. All four are unconstrained strings.
        /// </summary>
        public string SentSMS { get; set; }
        public string SMSResponce { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// messageId, totalStudent and StudentId are ints, so 0 is both the default and any value a
        /// producer leaves unset.
        /// </summary>
        public int messageId { get; set; }
        public string uploadDate { get; set; }
        public string Status { get; set; }

        public string anniversaryDate { get; set; }

        public int totalStudent { get; set; }

        public int StudentId { get; set; }


    }



    /// <summary>
    /// Attendance request for one class and section on AttendanceDate. Per-student rows go in
    /// PTMList.
    /// </summary>
    public class PTMAttendanceBO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// AttendanceDate appears here and on each PTMList row, so row dates can differ from the
        /// request date unless the producer keeps them equal.
        /// </summary>
        public string AttendanceDate { get; set; }
        public int CreatedBy { get; set; }
        public List<PTMList> PTMList { get; set; }

    }

    public class ResponsePTMAttendanceBO
    {
        public List<PTMAttendanceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// StudentId and RollNo are strings here, unlike the int StudentId in most other rows, so
    /// matching rows across types needs conversion.
    /// </summary>
    public class PTMList
    {
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MobileNo1 { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string ImagePath { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string AttendanceDate { get; set; }
        /// <summary>
        /// AttendanceStatus and Remarks are free text with no fixed set of values.
        /// </summary>
        public string AttendanceStatus { get; set; }
        public string Remarks { get; set; }
    }

    /// <summary>
    /// Card request for a class section. Student status rows go in studentWarningStatusList and
    /// stored card history in warninglist.
    /// </summary>
    public class RedYellowCardBO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// pageName and composeSMSOption are lower-case here but PascalCase elsewhere, so a
        /// case-sensitive name match against PageName will not find them.
        /// </summary>
        public string pageName { get; set; }
        public string composeSMSOption { get; set; }
        public string SentType { get; set; }
        public List<StudentWarningStatusList> studentWarningStatusList { get; set; }
        public List<Warninglist> warninglist { get; set; }

    }
    public class ResponseRedYellowCardBO
    {
        public List<RedYellowCardBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Student row with contact details and the current WarningStatus string, plus app and SMS
    /// usage flags.
    /// </summary>
    public class StudentWarningStatusList
    {
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string MobileNo1 { get; set; }
        public string SectionName { get; set; }
        public string ClassName { get; set; }
        public string WarningStatus { get; set; }
        /// <summary>
        /// usedApp is lower-case here while UsedSMS is PascalCase, so the two flags differ in
        /// casing inside one class.
        /// </summary>
        public string usedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
    }
    /// <summary>
    /// One stored warning entry: its Id, the status text and an UploadDate string.
    /// </summary>
    public class Warninglist
    {
        public int Id { get; set; }
        public string WarningStatus { get; set; }
        public string UploadDate { get; set; }

    }
    /// <summary>
    /// A branch reminder with its text, date, lead-day count, active flag and an Action string
    /// selecting the operation.
    /// </summary>
    public class ReminderBO
    {
        public int BranchId { get; set; }
        public int Id { get; set; }
        public string ReminderMessage { get; set; }
        public string ReminderDate { get; set; }
        /// <summary>
        /// An int count of days; nothing bounds it, so negative or zero values are representable.
        /// </summary>
        public int AlretBeforeday { get; set; }
        /// <summary>
        /// IsActive is an int rather than a bool, so values other than 0 and 1 are representable.
        /// </summary>
        public int IsActive { get; set; }
        public string Uploaddate { get; set; }
        public int CreatedBy { get; set; }
        public string Action { get; set; }
    }

    public class ResponseReminderBO
    {
        public List<ReminderBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Carries report card exam setup across many keys (school, branch, class, section, subject,
    /// exam, tools, sub-tools) plus several lists used as inputs and results.
    /// </summary>
    public class ReportCardTestTypeBO
    {
        public int StudentId { get; set; }
        public string ExamSemiToolStatus { get; set; }
        public string ExamSemiToolName { get; set; }
        public int ExamSemiToolId { get; set; }
        public string UserName { get; set; }
        public string dtasstring { get; set; }
        public int SemiToolId { get; set; }
        public int ParentToolId { get; set; }
        public int Id { get; set; }
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int ClassId { get; set; }
        public int SubjectId { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// Session, ExamMonth, ReAppearStart, ReAppearEnd and ResultDeclaration are strings, so no
        /// date or period format is checked here.
        /// </summary>
        public string TermName { get; set; }
        public int ExamId { get; set; }
        public int ExamToolId { get; set; }
        public string ExamToolName { get; set; }
        public string ExamName { get; set; }
        public string ExamCode { get; set; }
        public string ExamCategory { get; set; }
        public string ExamMonth { get; set; }
        public string Session { get; set; }
        public string ExamStatus { get; set; }
        public string ExamType { get; set; }
        public string ReAppearStart { get; set; }
        public string ReAppearEnd { get; set; }
        public string ResultDeclaration { get; set; }
        public string DisplayExamName { get; set; }

        /// <summary>
        /// The only list in this file that starts non-null: a new object can Add at once, and
        /// iterating it never throws for null.
        /// </summary>
        public List<string> ExamToolNameListMulti { get; set; } = new List<string>();

        /// <summary>
        /// Unlike ExamToolNameListMulti, this and the lists below start as null and need a null
        /// check before use.
        /// </summary>
        public List<TestTypeList> TestTypeList { get; set; }
        public List<ReportCardTestTypeList> ReportCardTestTypeList { get; set; }
        public List<ClassIdList> ClassIdList { get; set; }
        public List<ExamToolNameList> ExamToolNameList { get; set; }
        public List<ExamSubjectToolList> ExamSubjectToolList { get; set; }
        public List<ClassNameList> ClassNameList { get; set; }
        public List<MaxMarksList> MaxMarksList { get; set; }
        /// <summary>
        /// Named DeleteToolsList but typed UnassignTools, so name-based mapping to a property
        /// called UnassignTools will not fill it.
        /// </summary>
        public List<UnassignTools> DeleteToolsList { get; set; }




    }

    /// <summary>
    /// Holds just one tool name string per entry.
    /// </summary>
    public class ExamToolNameList
    {
        public string ToolName { get; set; }
    }
    public class ClassNameList
    {
        public string ClassName { get; set; }
    }
    /// <summary>
    /// Scope key set of class, branch, school and section ids, letting one request cover several
    /// classes.
    /// </summary>
    public class ClassIdList
    {
        public int ClassId { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int SectionId { get; set; }
    }
    /// <summary>
    /// Ties an AssignExamToolId to its AssignedMaximumMarks and ConvertNoInto, both kept as
    /// strings, so numeric parsing is left to the caller.
    /// </summary>
    public class MaxMarksList
    {
        public int AssignExamToolId { get; set; }
        public string AssignedMaximumMarks { get; set; }
        public string ConvertNoInto { get; set; }
    }

    /// <summary>
    /// Pairs an int CommonMasterValueCode with its TestType label.
    /// </summary>
    public class TestTypeList
    {

        public int CommonMasterValueCode { get; set; }
        public string TestType { get; set; }

    }
    public class ResponseReportCardTestTypeBO
    {
        public List<ReportCardTestTypeBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Wide result row for report card setup, joining exam, tool, sub-tool, subject, class, section
    /// and fill counts in one flat record.
    /// </summary>
    public class ReportCardTestTypeList
    {
        public string ConvertNoInto { get; set; }
        public string ExamSemiToolStatus { get; set; }
        public string ExamSemiToolName { get; set; }
        public int ExamSemiToolId { get; set; }
        public string ParentToolName { get; set; }
        public int ParentToolId { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string TermName { get; set; }
        public string AssignedMaximumMarks { get; set; }
        /// <summary>
        /// AssignedExamToolId and AssignExamToolId are two separate ints; setting one leaves the
        /// other at 0.
        /// </summary>
        public int AssignedExamToolId { get; set; }
        public string ToolName { get; set; }
        public int ToolId { get; set; }
        public string TestType { get; set; }
        public int CommonMasterValueCode { get; set; }
        public string UploadDate { get; set; }
        public int ExamToolId { get; set; }
        public string ExamToolName { get; set; }
        public string ExamToolStatus { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamCode { get; set; }
        public string ExamCategory { get; set; }
        public string ExamMonth { get; set; }
        public string Session { get; set; }
        public string UserName { get; set; }
        public string ExamStatus { get; set; }
        public int SchoolId { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string SubjectName { get; set; }
        public int SubjectId { get; set; }
        public string ToolsList { get; set; }
        public string SectionName { get; set; }
        public string DisplayExamName { get; set; }
        public string ReappearFormStart { get; set; }
        public string ReappearFormEnd { get; set; }
        public string ResultDeclareDate { get; set; }
        public string ExamType { get; set; }
        /// <summary>
        /// IsResultLock and Status are ints, not bools or enums, so their meaning comes only from
        /// whoever fills them.
        /// </summary>
        public int IsResultLock { get; set; }
        public int Status { get; set; }
        /// <summary>
        /// The Academic* ints sit beside ClassId, SectionId and the string Session as separate
        /// fields, each defaulting to 0 independently.
        /// </summary>
        public int AcademicClassId { get; set; }
        public int AcademicSectionId { get; set; }
        public int AcademicSemesterNo { get; set; }
        public int AcademicSession { get; set; }
        public int AssignExamToolId { get; set; }
        /// <summary>
        /// TotalStudents, NotFilled and Filled are independent. Nothing enforces Filled + NotFilled
        /// = TotalStudents, so 30, 12 and 20 is a storable set.
        /// </summary>
        public int TotalStudents { get; set; }
        public int NotFilled { get; set; }
        public int Filled { get; set; }
    }

    /// <summary>
    /// Minimal id and name pair for an exam tool.
    /// </summary>
    public class ExamToolList
    {
        public int ExamToolId { get; set; }
        public string ExamToolName { get; set; }
    }
    /// <summary>
    /// Minimal id and name pair for an exam.
    /// </summary>
    public class ExamListMobileApp
    {
        public int ExamId { get; set; }
        public string ExamName { get; set; }
    }
    /// <summary>
    /// Request for sending app credentials to parents, filtered by AdmissionStatus, class, section
    /// and a FromDate to ToDate range, with results in parentList.
    /// </summary>
    public class SendAppCredentialBO
    {
        public string AdmissionStatus { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string Action { get; set; }
        public string PageName { get; set; }
        /// <summary>
        /// CreatedBy is a string here but an int in most request types.
        /// </summary>
        public string CreatedBy { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        public List<ParentList> parentList { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
    public class ResponseSendAppCredentialBO
    {
        public List<SendAppCredentialBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Parent row joining parent ids, child details, login fields and per-channel send results.
    /// </summary>
    public class ParentList
    {
        public string FatherAadharNo { get; set; }
        public string MotherAadharNo { get; set; }
        public string SiblingAdmissionNumber { get; set; }
        public int AppAccessId { get; set; }
        public int ParentId { get; set; }
        /// <summary>
        /// RollNo is an int here, so a roll number with letters cannot be stored, while PTMList and
        /// StudentWeeklyReport types keep roll numbers as strings.
        /// </summary>
        public int RollNo { get; set; }
        /// <summary>
        /// StudentId is a string here even though ParentId and AppAccessId beside it are ints.
        /// </summary>
        public string StudentId { get; set; }
        public int TotalStudent { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string FatherName { get; set; }
        public string UsedSMS { get; set; }
        public string usedApp { get; set; }
        public string RALVINEX { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string CompanyCode { get; set; }
        public string StudentName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        /// <summary>
        /// SMSTemplate and SentMessageTemplate are separate fields; filling one does not fill the
        /// other.
        /// </summary>
        public string SMSTemplate { get; set; }
        public string SentSMS { get; set; }
        /// <summary>
        /// Spelled SMSResponse here but SMSResponce in ParentAnniversaryRecord, so copying by
        /// property name will not carry it between the two.
        /// </summary>
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string uploadDate { get; set; }

        public string AdmissionNo { get; set; }
        /// <summary>
        /// ACID is an int defaulting to 0; its meaning is not shown here.
        /// </summary>
        public int ACID { get; set; }
    }
    /// <summary>
    /// Links a branch and school to one SenderId string.
    /// </summary>
    public class SmsSenderBO
    {
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public string SenderId { get; set; }
    }
    public class ResponseSmsSenderBO
    {
        public List<SmsSenderBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One weekly report for a student. Its text fields match StudentWeeklyReportList by name,
    /// while this class adds CreatedBy and a nested list, and the list row adds Id and CreateOn.
    /// </summary>
    public class StudentWeeklyReportBO
    {

        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Every report section below is a free-text string, so empty, null and long values are all
        /// representable and need their own handling.
        /// </summary>
        public string behavior_Hobby_specialties { get; set; }
        public string Handwriting_Presentation { get; set; }
        public string Present_Absent_Days { get; set; }
        public string Pending_Work_Subject { get; set; }
        public string Student_uniform_smartness_report { get; set; }
        public string Health_Issue { get; set; }
        public string complaint_parent_student { get; set; }
        public string complaint_teacher { get; set; }
        public string Favourite_subject { get; set; }
        public string Improvement_subject_area { get; set; }
        public string Extra_assignments { get; set; }
        public string Performance_PA_Term_exam { get; set; }
        public string Discipline_In_class { get; set; }
        public string Activities_In_class { get; set; }
        public string Food_hygiene { get; set; }
        public string Parents_care { get; set; }
        public string Parents_Diary_Note { get; set; }
        public string Participate_assemblies_and_activities { get; set; }
        public string apologies_received { get; set; }
        public string Apologies_signed_by_parents_not { get; set; }
        public string Warning_given_Student { get; set; }
        public string Books_or_notebooks_tools_record { get; set; }
        public string English_speaking { get; set; }
        public string FeesStatus { get; set; }
        public string Class_incharge { get; set; }
        public string School_diary_notes { get; set; }
        public string PTM_record { get; set; }
        /// <summary>
        /// parents_visit_Count is a string despite its name, so it may hold non-numeric text.
        /// </summary>
        public string parents_visit_Count { get; set; }
        public string School_property_Damage_Report { get; set; }
        public string Bus_report { get; set; }
        public string TeacherReportInBus { get; set; }
        public string PhoneCallToParents { get; set; }
        public string StudentFeedbackFromParents { get; set; }
        /// <summary>
        /// ReportUploadDate is a string; no date format is enforced.
        /// </summary>
        public string ReportUploadDate { get; set; }

        /// <summary>
        /// Stored report rows, null until filled.
        /// </summary>
        public List<StudentWeeklyReportList> StudentWeeklyReportList { get; set; }
    }
    public class ResponseStudentWeeklyReportBO
    {
        public List<StudentWeeklyReportBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// A stored weekly report row, with the same sections as StudentWeeklyReportBO plus Id and
    /// CreateOn.
    /// </summary>
    public class StudentWeeklyReportList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
        public string behavior_Hobby_specialties { get; set; }
        public string Handwriting_Presentation { get; set; }
        public string Present_Absent_Days { get; set; }
        public string Pending_Work_Subject { get; set; }
        public string Student_uniform_smartness_report { get; set; }
        public string Health_Issue { get; set; }
        public string complaint_parent_student { get; set; }
        public string complaint_teacher { get; set; }
        public string Favourite_subject { get; set; }
        public string Improvement_subject_area { get; set; }
        public string Extra_assignments { get; set; }
        public string Performance_PA_Term_exam { get; set; }
        public string Discipline_In_class { get; set; }
        public string Activities_In_class { get; set; }
        public string Food_hygiene { get; set; }
        public string Parents_care { get; set; }
        public string Parents_Diary_Note { get; set; }
        public string Participate_assemblies_and_activities { get; set; }
        public string apologies_received { get; set; }
        public string Apologies_signed_by_parents_not { get; set; }
        public string Warning_given_Student { get; set; }
        public string Books_or_notebooks_tools_record { get; set; }
        public string English_speaking { get; set; }
        public string FeesStatus { get; set; }
        public string Class_incharge { get; set; }
        public string School_diary_notes { get; set; }
        public string PTM_record { get; set; }
        public string parents_visit_Count { get; set; }
        public string School_property_Damage_Report { get; set; }
        public string Bus_report { get; set; }
        public string TeacherReportInBus { get; set; }
        public string PhoneCallToParents { get; set; }
        public string StudentFeedbackFromParents { get; set; }
        public string ReportUploadDate { get; set; }

        /// <summary>
        /// CreateOn is separate from ReportUploadDate, so a row can carry two different date
        /// strings.
        /// </summary>
        public string CreateOn { get; set; }
    }
    
    /// <summary>
    /// Per-student fee balance row with the message text, template and title used for the send.
    /// </summary>
    public class StudentFeeBalanceDetails
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string MobileNo1 { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string Title { get; set; }
    }
    /// <summary>
    /// Result row for a sent link. It has both ClassName and Class, SectionName and Section, and
    /// SubjectName and Subject, each pair filled independently.
    /// </summary>
    public class OnlineClassLinkList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string Class { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string Section { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string Subject { get; set; }
        public string Link { get; set; }
        public string Details { get; set; }
        public string OnlineDate { get; set; }
        public string OnlineTime { get; set; }
        public string EndTime { get; set; }
        public string LinkStatus { get; set; }
        public string SentBy { get; set; }
        public string StaffName { get; set; }
        public int StudentMasterId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string RollNo { get; set; }
        public string MobileNo1 { get; set; }
        /// <summary>
        /// IsRead is a string, not a bool.
        /// </summary>
        public string IsRead { get; set; }
    }
    /// <summary>
    /// Per-student read-status row, keyed by StudentMasterId rather than StudentId.
    /// </summary>
    public class OnlineClassLinkStudentList
    {
        public int StudentMasterId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string RollNo { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string MobileNo1 { get; set; }
        public string IsRead { get; set; }
    }
    /// <summary>
    /// Attendance summary per student. TotalClass, Persent and Absent are strings, so arithmetic on
    /// them needs parsing first.
    /// </summary>
    public class StudentFilterList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string MobileNo1 { get; set; }
        public string TotalClass { get; set; }
        public string Persent { get; set; }
        public string Absent { get; set; }
    }
    /// <summary>
    /// Full key for one sub-tool on a subject's exam: school, branch, session, class, exam,
    /// subject, tool and sub-tool.
    /// </summary>
    public class ExamSubjectToolList
    {
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public string Session { get; set; }
        public int ClassId { get; set; }
        public int ExamId { get; set; }
        public int SubjectId { get; set; }
        public int ExamToolId { get; set; }
        public int ExamSemiToolId { get; set; }
    }
    /// <summary>
    /// Shares the school, branch, session, class, exam and subject keys of ExamSubjectToolList, but
    /// carries one AssignExamToolId in place of the tool and sub-tool ids.
    /// </summary>
    public class UnassignTools
    {
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public string Session { get; set; }
        public int ClassId { get; set; }
        public int ExamId { get; set; }
        public int SubjectId { get; set; }
        public int AssignExamToolId { get; set; }
    }
}
