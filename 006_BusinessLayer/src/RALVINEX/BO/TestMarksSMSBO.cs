/*
 * Data carriers for test-mark messaging, monthly appraisal and attendance reporting.
 * TestMarksSMSBO is one wide object: scalar filters (branch, class, section, subject, month, date
 * ranges, Action) and appraisal inputs sit next to many result lists. ResponseTestMarksSMSBO wraps
 * a list of those objects with a code, a message and a record count. TestMarksSMSList and
 * TestMarksRecordList share most member names, but the first keeps ids, marks and counts as ints
 * and the second keeps nearly everything as strings, so moving data between them needs parsing. No
 * class has logic; the producing code decides which members are filled for a given Action.
 */
namespace BusinessLayer.RALVINEX.BO
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Several members differ only by letter case and are separate properties with separate
    /// storage: StudentId and Studentid (both int), Monthid and MonthId, and createdby (int) and
    /// CreatedBy (string); writing one leaves its twin at its default.
    /// </summary>
    public class TestMarksSMSBO
    {
        public int StudentId { get; set; }
        public string Term { get; set; }
        /// <summary>
        /// AssignIds is a single string, not a list; any separator format is set by the code that
        /// fills and reads it.
        /// </summary>
        public string AssignIds { get; set; }
        public int SchoolId { get; set; }
        public int IsRead { get; set; }
        public int AppraisalID { get; set; }
        /// <summary>
        /// dtasstring, dtasstring2 and dtasstring3 are three independent strings, and this class
        /// imposes no structure on them.
        /// </summary>
        public string dtasstring3 { get; set; }
        public string Topic { get; set; }
        public string Marks { get; set; }
        public string Date { get; set; }
        public int SubjectId { get; set; }
        /// <summary>
        /// SelfSatisfaction, UnSatisfaction, StudyHours, TotalDays and Behaviour are ints that
        /// default to 0, so an unset value reads the same as a real zero.
        /// </summary>
        public int SelfSatisfaction { get; set; }
        public int UnSatisfaction { get; set; }
        public int StudyHours { get; set; }
        public int TotalDays { get; set; }
        public int Behaviour { get; set; }
        public string dtasstring2 { get; set; }
        public string Remarks { get; set; }
        public string dtasstring { get; set; }
        public int Studentid { get; set; }
        /// <summary>
        /// These appraisal texts share their names with the string members of RemarksAppraisal,
        /// where the ids and month are strings instead of ints.
        /// </summary>
        public string Punishment { get; set; }
        public string NextMonthTarget { get; set; }
        public string NextMonthTargetRemarks { get; set; }
        public string SelfAssessmentBasedRemarks { get; set; }
        public string BehaviourRemarks { get; set; }
        public string Appraisal { get; set; }
        public int Monthid { get; set; }
        public int createdby { get; set; }
        public List<MockMarksList> MockMarksList { get; set; }
        public List<weakMarksList> weakMarksList { get; set; }

        /// <summary>
        /// Fine and Id are ints that default to 0 when no value is supplied.
        /// </summary>
        public int Fine { get; set; }
        public int Id { get; set; }
        public List<MonthlyAttendanceList> MonthlyAttendanceList { get; set; }
        public int MonthId { get; set; }

        public int BranchId { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }

        /// <summary>
        /// MaxMarks is an int here but a string in TestMarksRecordList, weakMarksList and
        /// MockMarksList.
        /// </summary>
        public int MaxMarks { get; set; }



        /// <summary>
        /// FromDate, ToDate, TestDate and TestDateTo are unparsed strings, and nothing here checks
        /// that a start comes before its end.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }



        public string Action { get; set; }
        public string TestType { get; set; }
        public string Title { get; set; }
        public string TestDate { get; set; }
        public string TestDateTo { get; set; }

        public int ClassId { get; set; }

        public int SectionId { get; set; }

        public string CreatedBy { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// TestMarksTestTypeList holds full per-student mark rows, while TestSujectTypeList holds
        /// only TestType and Subject pairs.
        /// </summary>
        public List<TestMarksTestTypeListBO> TestMarksTestTypeList { get; set; }
        public List<TestSujectTypeListBO> TestSujectTypeList { get; set; }

        public List<TestMarksSMSList> testMarksSmsList { get; set; }
        /// <summary>
        /// Uses the same StudentIdList2 row type as TestMarksBO; each entry carries only a
        /// studentId.
        /// </summary>
        public List<StudentIdList2> StudentIdList2 { get; set; }

        public List<SchoolMasterList> SchoolMasterList { get; set; }
        /// <summary>
        /// CompareSessionMarksList rows use nullable ids, marks and percentages, unlike the
        /// non-nullable members of the other lists here.
        /// </summary>
        public List<CompareSessionMarksList> CompareSessionMarksList { get; set; }
        public List<TestMarksRecordList2> TestMarksRecordList2 { get; set; }

        public List<RemarksAppraisal> RemarksAppraisal { get; set; }

        public List<TestMarksRecordList> TestMarksRecordList { get; set; }
        public List<AttendanceList> AttendanceList { get; set; }
        public List<AssignTestType> AssignTestType { get; set; }
    }
    /// <summary>
    /// Every member, including BranchId, Studentid, Monthid and createdby, is a string, so values
    /// taken from the int members of TestMarksSMSBO need converting.
    /// </summary>
    public class RemarksAppraisal
    {
        public string BranchId { get; set; }
        public string Studentid { get; set; }
        public string Punishment { get; set; }
        public string NextMonthTarget { get; set; }
        public string NextMonthTargetRemarks { get; set; }
        public string SelfAssessmentBasedRemarks { get; set; }
        public string BehaviourRemarks { get; set; }
        public string Appraisal { get; set; }
        public string createdby { get; set; }
        public string uploaddate { get; set; }
        public string Monthid { get; set; }

    }


    public class TestSujectTypeListBO
    {
        public string TestType { get; set; }
        public string Subject { get; set; }
    }
    /// <summary>
    /// The constructor is empty, so responseObject stays null until set, and RecordCount is kept
    /// apart from its Count.
    /// </summary>
    public class ResponseTestMarksSMSBO
    {
        public List<TestMarksSMSBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

        public int RecordCount { get; set; }
        public ResponseTestMarksSMSBO()
        {

        }
    }

    /// <summary>
    /// Marks and counts are typed here: maxmarks and MaxMarks are separate ints, MarksObtain is an
    /// int while MarksObtains is a string, and CreateBy (string) sits beside CreatedBy (int); each
    /// pair is independent.
    /// </summary>
    public class TestMarksSMSList
    {
        public string Date { get; set; }
        public string DayName { get; set; }
        public int maxmarks { get; set; }
        public int TestCount { get; set; }
        /// <summary>
        /// AvgMarks is an int, so an average stored here holds no fractional part;
        /// TestMarksRecordList2 and TestMarksRecordList keep it as a string.
        /// </summary>
        public int AvgMarks { get; set; }

        public int Month { get; set; }
        public string MonthName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public string MobileNo1 { get; set; }
        public string SectionName { get; set; }
        public int RollNo { get; set; }
        public string EnrollmentNo { get; set; }

        /// <summary>
        /// Each channel pairs its sent value with response text: SentSMS with SMSResponse and
        /// SentNotification with NotificationResponse, all strings.
        /// </summary>
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }

        public string SentMessageTemplate { get; set; }
        public string UploadDate { get; set; }
        public string TestType { get; set; }
        public string Subject { get; set; }
        public string Title { get; set; }
        public string TestDate { get; set; }
        public int Id { get; set; }
        public string AdmissionNumber { get; set; }
        public int MaxMarks { get; set; }
        public int MarksObtain { get; set; }
        public string MarksObtains { get; set; }
        public string remarks { get; set; }
        public string IsDisplayOnApp { get; set; }
        public string CreateBy { get; set; }
        public int CreatedBy { get; set; }
        public string MarkStudents { get; set; }
        public int BranchId { get; set; }
        public string TotalStudent { get; set; }
        /// <summary>
        /// IsRead appears here and on TestMarksSMSBO but not on TestMarksRecordList.
        /// </summary>
        public int IsRead { get; set; }
    }
    /// <summary>
    /// Every member, BranchId and Pincode included, is a string, so looking a row up by an int
    /// branch id needs a conversion.
    /// </summary>
    public class SchoolMasterList
    {
        public string BranchId { get; set; }
        public string DisplayBranchName { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string LandlineNo { get; set; }
        public string Pincode { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string SocityName { get; set; }
        public string AffilatedBy { get; set; }
        public string AffiliationNo { get; set; }
        public string SchoolCode { get; set; }
        public string EmailId { get; set; }
        public string WebsiteUrl { get; set; }
        public string BranchLogo { get; set; }
        public string Palace { get; set; }
        public string Releasingdate { get; set; }
        public string TeacherSignaturePath { get; set; }

    }

    /// <summary>
    /// All six members, counts and averages included, are strings.
    /// </summary>
    public class TestMarksRecordList2
    {
        public string TestCount { get; set; }
        public string AvgMarks { get; set; }
        public string Month { get; set; }
        public string MonthName { get; set; }
        public string StudentId { get; set; }
        public string Subject { get; set; }
    }

    /// <summary>
    /// Repeats TestMarksSMSList's member names without IsRead and adds ShiftDiifer, its only int
    /// member; every other value, ids and marks included, is text.
    /// </summary>
    public class TestMarksRecordList
    {
        public int ShiftDiifer { get; set; }
        public string Date { get; set; }
        public string DayName { get; set; }
        public string maxmarks { get; set; }
        public string TestCount { get; set; }
        public string AvgMarks { get; set; }
        public string Month { get; set; }
        public string MonthName { get; set; }
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public string MobileNo1 { get; set; }
        public string SectionName { get; set; }
        public string RollNo { get; set; }
        public string EnrollmentNo { get; set; }

        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }

        public string SentMessageTemplate { get; set; }
        public string UploadDate { get; set; }
        public string TestType { get; set; }
        public string Subject { get; set; }
        public string Title { get; set; }
        public string TestDate { get; set; }
        public string Id { get; set; }
        public string AdmissionNumber { get; set; }
        public string MaxMarks { get; set; }
        public string MarksObtain { get; set; }
        public string MarksObtains { get; set; }
        public string remarks { get; set; }
        public string IsDisplayOnApp { get; set; }
        public string CreateBy { get; set; }
        public string CreatedBy { get; set; }
        public string MarkStudents { get; set; }
        public string BranchId { get; set; }
        public string TotalStudent { get; set; }

    }
    /// <summary>
    /// Month and the Absent, Present, holiday and leave counts are strings; only StudentId is an
    /// int.
    /// </summary>
    public class AttendanceList
    {
        public string Month { get; set; }
        public int StudentId { get; set; }
        public string Absent { get; set; }
        public string Present { get; set; }
        public string holiday { get; set; }
        public string leave { get; set; }
    }

    /// <summary>
    /// weakMarksList and MockMarksList declare identical members (int Subjectid and ClassId,
    /// everything else string) but are distinct types, so a list of one cannot be assigned to the
    /// other without copying each row.
    /// </summary>
    public class weakMarksList
    {
        public int Subjectid { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string TestType { get; set; }
        public string TestDate { get; set; }
        public string Topic { get; set; }
        public string Subject { get; set; }
        public string MarksObtain { get; set; }
        public string MonthName { get; set; }
        public string MonthId { get; set; }
        public string TestYear { get; set; }
        public string MaxMarks { get; set; }
        public string RollNo { get; set; }

        public string StudentId { get; set; }
        public string StudentName { get; set; }
    }

    public class MockMarksList
    {

        public int Subjectid { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string TestType { get; set; }
        public string TestDate { get; set; }
        public string Topic { get; set; }
        public string Subject { get; set; }
        public string MarksObtain { get; set; }
        public string MonthName { get; set; }
        public string MonthId { get; set; }
        public string TestYear { get; set; }
        public string MaxMarks { get; set; }
        public string RollNo { get; set; }

        public string StudentId { get; set; }
        public string StudentName { get; set; }
    }
    /// <summary>
    /// Pairs a SchoolId with a TestTypeId; TestMarksSMSBO holds a list of these pairs.
    /// </summary>
    public class AssignTestType
    {
        public int SchoolId { get; set; }
        public int TestTypeId { get; set; }

    }
    /// <summary>
    /// The Morning, Afteroon and evening values are text, inWhichMonth, isold and TotalLateDay are
    /// ints, and each status and entry count is a string.
    /// </summary>
    public class MonthlyAttendanceList
    {
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string RollNo { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string Date { get; set; }
        public string DayName { get; set; }
        public string Month { get; set; }
        public string MonthName { get; set; }
        public int inWhichMonth { get; set; }
        public int isold { get; set; }
        public string Morning { get; set; }
        public string Afteroon { get; set; }
        public string evening { get; set; }
        public string PresentStatus { get; set; }
        public string AbsentStatus { get; set; }
        public string LeaveStatus { get; set; }
        public string WorkingStatus { get; set; }
        public string GreenEntries { get; set; }
        public string RedEntries { get; set; }
        public int TotalLateDay { get; set; }
        public string Remarks { get; set; }
    }
    /// <summary>
    /// All members except StudentId are strings, MaxMarks and MarksObtain included.
    /// </summary>
    public class TestMarksTestTypeListBO
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string Subject { get; set; }
        public string TestType { get; set; }
        public string Title { get; set; }
        public string TestDate { get; set; }
        public string MaxMarks { get; set; }
        public string MarksObtain { get; set; }
    }
    /// <summary>
    /// StudentId, MaxMarks and Percentage are nullable, so a missing value stays null instead of
    /// reading as 0; DisplayMarks is text held next to the numeric MaxMarks.
    /// </summary>
    public class CompareSessionMarksList
    {
        public int? StudentId { get; set; }
        public string StudentName { get; set; }
        public string AdmissionNumber { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string Subject { get; set; }
        public string TestType { get; set; }
        public string TestDate { get; set; }
        public decimal? MaxMarks { get; set; }
        public string DisplayMarks { get; set; }
        public decimal? Percentage { get; set; }
    }
}
