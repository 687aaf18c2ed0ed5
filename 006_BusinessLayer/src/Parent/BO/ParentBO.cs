/*
 * Data holders grouped by area: assignments, birthdays, parent anniversaries, class and subject
 * staff reports, student file history, leave, notifications, transport, test marks and test
 * summaries. Most areas pair a BO, whose scalar properties sit beside one or more List properties
 * of row types, with a Response type that wraps a List of that BO together with a code string, a
 * message string and an int RecordCount. No type has logic, so int properties default to 0, the
 * one bool to false, and strings and lists to null until set. Dates, times, marks and some ids are
 * strings, so no format or range is checked here.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Parent.BO
{
    /// <summary>
    /// Summary description for AssignmentBO
    /// </summary>
    public class AssignmentBO
    {
        /// <summary>
        /// SubjectId, StudentId and the other int ids default to 0 when not set, so this type alone
        /// cannot tell an id of 0 from one that was never given.
        /// </summary>
        public int SubjectId { get; set; }
        public int StudentId { get; set; }
        public int FileId { get; set; }
        public string FIleCategoryCode { get; set; }
        public string FileTitle { get; set; }
        public string FileDescription { get; set; }
        public string WebURL { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// Action is a free string; no set of allowed values is defined or checked by this type.
        /// </summary>
        public string Action { get; set; }
        /// <summary>
        /// FromDate and ToDate are strings, not DateTime, so their format is whatever the setter
        /// supplies; nothing here parses them, and a FromDate later than ToDate is not rejected at
        /// this layer.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// filePathList is a single string beside the filelist list; this type does not tie the two
        /// together or keep them in step.
        /// </summary>
        public string filePathList { get; set; }

        /// <summary>
        /// The five lists below are null until assigned, so a reader must check for null before
        /// iterating; an assigned empty list is the case of no rows.
        /// </summary>
        public List<FileList> filelist { get; set; }
        public List<AssignmentGroupList> assignmentGroupList { get; set; }
        public List<AssignmentList> assignmentList { get; set; }
        public List<AssignmetNotReplyStudentList> assignmetNotReplyStudentList { get; set; }
        public List<StudentAssignmentList> StudentAssignmentList { get; set; }
    }

    /// <summary>
    /// Summary description for ResponseBO
    /// </summary>
    public class ResponseAssignmentBO
    {
        /// <summary>
        /// A response can carry several AssignmentBO objects, each with its own nested lists;
        /// RecordCount is a separate int and is not derived from the list's Count.
        /// </summary>
        public List<AssignmentBO> responseObject { get; set; }
        /// <summary>
        /// responseCode is a string rather than a number, so callers compare it as text.
        /// </summary>
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Pairs a FileCode with its extension as two separate strings; nothing here joins them or
    /// checks either one.
    /// </summary>
    public class FileList
    {
        public string FileCode { get; set; }
        public string extension { get; set; }
    }

    /// <summary>
    /// One row that combines a file's assignment and student upload paths and dates with the
    /// student's name, father's name, roll number, class and section; totalFile is an int kept
    /// alongside and is not computed from the path strings.
    /// </summary>
    public class AssignmentGroupList
    {
        public int FileId { get; set; }
        public string StudentFilePath { get; set; }
        public string AssignmentPath { get; set; }
        public int totalFile { get; set; }
        public string StudentUploaddate { get; set; }
        public string AssignmentDate { get; set; }
        public string FileTitle { get; set; }
        public string FileDescription { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        /// <summary>
        /// RollNo is an int here but a string in BirthDayList, ParentAnniversaryList and
        /// StudentLeaveList, so copying it between these types needs a conversion.
        /// </summary>
        public int RollNo { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int StudentId { get; set; }
    }

    /// <summary>
    /// Flat row for one file keyed by Id; everything else, including UploadDate, is a string.
    /// </summary>
    public class AssignmentList
    {
        public int Id { get; set; }
        public string FilePath { get; set; }
        public string FileTitle { get; set; }
        public string FileType { get; set; }
        public string FileDescription { get; set; }
        public string UploadDate { get; set; }
    }

    /// <summary>
    /// Student detail row with contact and image fields; unlike AssignmentGroupList it carries no
    /// file, path or date fields.
    /// </summary>
    public class AssignmetNotReplyStudentList
    {
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public int RollNo { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int StudentId { get; set; }
        public string AdmissionNumber { get; set; }
        public string EnrollmentNo { get; set; }
        public string Gender { get; set; }
        public string MobileNo1 { get; set; }
        public string ImagePath { get; set; }
    }

    /// <summary>
    /// Ties a row Id to both a StudentId and a FileId; FileCount is an int held beside the single
    /// FilePath and is not derived from it.
    /// </summary>
    public class StudentAssignmentList
    {
        public int Id { get; set; }
        public int StudentId { get; set; }
        public int FileId { get; set; }
        public int FileCount { get; set; }
        public string FileDescription { get; set; }
        public string FileTitle { get; set; }
        public string FilePath { get; set; }
        public string FileType { get; set; }
        /// <summary>
        /// GroupNo is a string, so grouping or sorting by it compares text, for example "10" sorts
        /// before "2".
        /// </summary>
        public string GroupNo { get; set; }
        public string UploadDate { get; set; }

    }


    /// <summary>
    /// Summary description for BirthDayBO
    /// </summary>
    public class BirthDayBO
    {
        /// <summary>
        /// StudentId is the only scalar, and birthDayList stays null until set.
        /// </summary>
        public int StudentId { get; set; }

        public List<BirthDayList> birthDayList { get; set; }
    }

    /// <summary>
    /// Summary description for ResponseBirthDayBO
    /// </summary>
    public class ResponseBirthDayBO
    {
        public List<BirthDayBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Student row with a DOB string; because DOB is text, any date comparison has to parse it
    /// first.
    /// </summary>
    public class BirthDayList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string Gender { get; set; }
        public string MobileNo1 { get; set; }
        public string ImagePath { get; set; }
        public string DOB { get; set; }
    }

    /// <summary>
    /// Summary description for ParentAnniversaryBO
    /// </summary>
    public class ParentAnniversaryBO
    {
        /// <summary>
        /// Same shape as BirthDayBO: one StudentId and a list that stays null until set.
        /// </summary>
        public int StudentId { get; set; }

        public List<ParentAnniversaryList> parentAnniversaryList { get; set; }
    }

    /// <summary>
    /// Summary description for ResponseParentAnniversaryBO
    /// </summary>
    public class ResponseParentAnniversaryBO
    {
        public List<ParentAnniversaryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Same fields as BirthDayList, except that anniversaryDate, also a string, takes the place of
    /// DOB.
    /// </summary>
    public class ParentAnniversaryList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string Gender { get; set; }
        public string MobileNo1 { get; set; }
        public string ImagePath { get; set; }
        public string anniversaryDate { get; set; }
    }


    /// <summary>
    /// Summary description for ReportsBO
    /// </summary>
    public class ReportsBO
    {
        public int BranchId { get; set; }
        /// <summary>
        /// ClassId is a string while BranchId and SectionId are ints, so ClassId can hold text that
        /// is not a single number; nothing here checks its content.
        /// </summary>
        public string ClassId { get; set; }
        public int SectionId { get; set; }

        public List<ClassSubjectInchargeStaffList> ClassSubjectInchargeStaffList { get; set; }
    }

    /// <summary>
    /// Summary description for ResponseReportsBO
    /// </summary>
    public class ResponseReportsBO
    {
        public List<ReportsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// IsClassIncharge is a string rather than a bool, so its flag value must be compared as text.
    /// </summary>
    public class ClassSubjectInchargeStaffList
    {
        public string StaffName { get; set; }
        public string StaffCode { get; set; }
        public string FatherName { get; set; }
        public string MobileNo1 { get; set; }
        public string ClassName { get; set; }
        public string SubjectName { get; set; }
        public string IsClassIncharge { get; set; }
    }

    /// <summary>
    /// Summary description for GetStudentFileHistoryBO
    /// </summary>
    public class StudentFileHistoryBO
    {
        public int BranchId { get; set; }
        public string Action { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int StudentId { get; set; }
        public int Id { get; set; }
        public string FileCategoryCode { get; set; }
        public string FileTitle { get; set; }
        /// <summary>
        /// filehistory, StudentFileHistoryIdList and MenuWithUnreadCount are independent lists with
        /// no link kept between them, and each is null until set.
        /// </summary>
        public List<FileHistory> filehistory { get; set; }
        public List<StudentFileHistoryIdList> StudentFileHistoryIdList { get; set; }
        public List<MenuWithUnreadCount> MenuWithUnreadCount { get; set; }
        /// <summary>
        /// IsRead is an int here but a string in FileHistory, so mapping one to the other needs a
        /// conversion.
        /// </summary>
        public int IsRead { get; set; }
    }

    /// <summary>
    /// Summary description for ResponseStudentFileHistoryBO
    /// </summary>
    public class ResponseStudentFileHistoryBO
    {
        public List<StudentFileHistoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One file entry carrying both subject and category fields; dates and times are split into
    /// separate strings (UploadDate and UploadTime, StartDate and StartTime, EndDate and EndTime),
    /// so a reader must build any combined timestamp.
    /// </summary>
    public class FileHistory
    {
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string MagazinePath { get; set; }
        public int FileId { get; set; }
        public int StudentHistoryId { get; set; }
        public string CategoryName { get; set; }
        public string FileCategoryCode { get; set; }
        public string FilePath { get; set; }
        public string FileThumbPath { get; set; }
        public string FileType { get; set; }
        public string FileTitle { get; set; }
        public string FileDescription { get; set; }
        public string UploadDate { get; set; }
        public string UploadTime { get; set; }
        /// <summary>
        /// TotalRecord sits on each row, separate from the response's RecordCount; nothing here
        /// keeps the two equal.
        /// </summary>
        public int TotalRecord { get; set; }
        /// <summary>
        /// IsImageVideoShare is an int, not a bool, so this type does not restrict it to 0 and 1.
        /// </summary>
        public int IsImageVideoShare { get; set; }
        public string SentBy { get; set; }
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public string EndDate { get; set; }
        public string EndTime { get; set; }
        public string TimeSetting { get; set; }
        public string IsRead { get; set; }
        /// <summary>
        /// CanDownload is the only bool in this file and reads false when not set.
        /// </summary>
        public bool CanDownload { get; set; }
    }

    /// <summary>
    /// Wraps one int so a list of history ids is carried as objects rather than bare ints.
    /// </summary>
    public class StudentFileHistoryIdList
    {
        public int StudentFileHistoryId { get; set; }
    }

    public class MenuWithUnreadCount
    {
        /// <summary>
        /// UnreadCount is a string, so it must be parsed before any arithmetic or numeric
        /// comparison.
        /// </summary>
        public string UnreadCount { get; set; }
        public string CategoryName { get; set; }
        public string FileCategoryCode { get; set; }
    }

    /// <summary>
    /// Summary description for StudentLeaveBO
    /// </summary>
    public class StudentLeaveBO
    {
        public string Action { get; set; }
        public int LeaveId { get; set; }
        /// <summary>
        /// CancelBy is a nullable int, so it can be null where the other ids here default to 0; in
        /// StudentLeaveList the same name is a string.
        /// </summary>
        public int? CancelBy  { get; set; }
        /// <summary>
        /// StaffId is an int here but a string in StudentLeaveList.
        /// </summary>
        public int StaffId { get; set; }
        public int StudentId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public List<StudentLeaveList> StudentLeaveList { get; set; }
    }

    /// <summary>
    /// Summary description for ResponseStudentLeaveBO
    /// </summary>
    public class ResponseStudentLeaveBO
    {
        public List<StudentLeaveBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Row view of one leave with its dates, status, approval and cancellation details plus student
    /// and staff names; only LeaveId, StudentId and BranchId are ints, and all other fields are
    /// strings.
    /// </summary>
    public class StudentLeaveList
    {
        
        public string ApplyDate { get; set; }
        public int LeaveId { get; set; }
        public int StudentId { get; set; }
        public int BranchId { get; set; }
        public string Session { get; set; }
        public string FromDate { get; set; }
        public string Todate { get; set; }
        public string Daytype { get; set; }
        /// <summary>
        /// LeaveDuration is a string and is not computed here from FromDate and Todate.
        /// </summary>
        public string LeaveDuration { get; set; }
        public string LeaveStatus { get; set; }
        public string Remarks { get; set; }
        public string ApprovedBy  { get; set; }
        public string ApprovedRemarks { get; set; }
        public string ApprovedDate { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string MobileNo1 { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string StaffId { get; set; }
        public string StaffName { get; set; }
        public string CancelDate { get; set; }
        public string CancelBy { get; set; }
    }


    /// <summary>
    /// StudentNotificationDetails
    /// </summary>
    public class StudentNotificationDetails
    {
        /// <summary>
        /// Holds one student's notification title and message; no list or response type for it
        /// appears in this file.
        /// </summary>
        public int StudentId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
    }


    /// <summary>
    /// Summary description for StudentTransportBO
    /// </summary>
    public class StudentTransportBO
    {
        /// <summary>
        /// TRSRoundId and StudentId default to 0, and both lists stay null until set.
        /// </summary>
        public int TRSRoundId { get; set; }

        public int StudentId { get; set; }
        public List<StudentTransportRecordList> StudentTransportRecordList { get; set; }
        public List<TransportLiveLocation> TransportLiveLocation { get; set; }

    }

    /// <summary>
    /// Summary description for Response Student Transport BO
    /// </summary>
    public class ResponseStudentTransportBO
    {
        public List<StudentTransportBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Summary description for StudentTransportRecordList
    /// </summary>
    public class StudentTransportRecordList
    {
        /// <summary>
        /// Carries ids and display names for transport, shift and route;
        /// TransportShiftRouteRelationId is the only field this type shares with
        /// TransportLiveLocation.
        /// </summary>
        public int TransportShiftRouteStudentRelationId { get; set; }
        public int TransportShiftRouteRelationId { get; set; }
        public int TransportId { get; set; }
        public int ShiftMasterId { get; set; }
        public int RouteId { get; set; }
        public int RoundNo { get; set; }
        public string TransportName { get; set; }
        public string ShiftName { get; set; }
        public string RouteName { get; set; }
    }

    /// <summary>
    /// Summary description for TransportLiveLocation
    /// </summary>
    public class TransportLiveLocation
    {
        public int Id { get; set; }
        public int TransportShiftRouteRelationId { get; set; }
        /// <summary>
        /// Latitude and LongLatitude are strings, so no numeric conversion or range check happens
        /// here; UploadDateTime is likewise a string.
        /// </summary>
        public string Latitude { get; set; }
        public string LongLatitude { get; set; }
        public string UploadDateTime { get; set; }

    }

    /// <summary>
    /// Summary description for Test Marks Bo
    /// </summary>
    public class TestMarksBO
    {

        /// <summary>
        /// Subject and TestType hold single values here, while subjectList and testTyleList hold
        /// lists of them in their own row types.
        /// </summary>
        public string Action { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int StudentId { get; set; }

        public int BranchId { get; set; }
        public string Subject { get; set; }
        public string TestType { get; set; }


        public List<TestMarksList> testMarksList { get; set; }

        public List<SubjectList> subjectList { get; set; }
        public List<TestTyleList> testTyleList { get; set; }
    }

    /// <summary>
    /// Summary description for TestMarks Resonse Bo
    /// </summary>
    public class ResponseTestMarksBO
    {
        public List<TestMarksBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }



    }

    /// <summary>
    /// Not every template listed below uses every property, so unused string properties stay null
    /// and Rank stays 0.
    /// </summary>
    public class TestMarksList
    {
        /*
         * Temaplate type1
         * Subject,TestType,Title,TestDate,MaxMarks,Remarks,MarksObtain,Percentage
         */
        /*
         * Temaplate type2
         * Subject,TestType,MaxMarks,MarksObtain,Percentage,remarks
         */
        /*
         * Temaplate type3
         * Subject,MaxMarks,TotalMaxMarks,MarksObtain,TotalMarksObtain,Percentage,Remarks,Rank
         */
        public string Subject { get; set; }
        public string TestType { get; set; }

        public string Title { get; set; }
        public string TestDate { get; set; }
        public string MaxMarks { get; set; }
        public string Percentage { get; set; }
        public string MarksObtain { get; set; }

        public string TotalMaxMarks { get; set; }
        public string TotalMarksObtain { get; set; }
        public string remarks { get; set; }
        public int Rank { get; set; }

        /// <summary>
        /// Each TestMarksList row can carry its own list of nested rows; the list stays null when
        /// not set.
        /// </summary>
        public List<TestMarksListNested> TestMarksListNested { get; set; }

    }


    /// <summary>
    /// Holds the template type1 fields except Percentage, so no percentage is carried at this
    /// nested level.
    /// </summary>
    public class TestMarksListNested
    {
        /*
        * Temaplate type1
        * Subject,TestType,Title,TestDate,MaxMarks,Remarks,MarksObtain,Percentage
        */
        public string Subject { get; set; }
        public string TestType { get; set; }

        public string Title { get; set; }
        public string TestDate { get; set; }
        public string MaxMarks { get; set; }

        public string MarksObtain { get; set; }

        public string remarks { get; set; }




    }

    /// <summary>
    /// SubjectList and TestTyleList each wrap one string, giving the lists on TestMarksBO one
    /// object per entry.
    /// </summary>
    public class SubjectList
    {
        public string Subject { get; set; }
    }
    public class TestTyleList
    {
        public string TestType { get; set; }
    }

    /// <summary>
    /// Summary description for Student Test Summary BO
    /// </summary>
    public class StudentTestSummaryBO
    {
        public int StudentId { get; set; }
        public int BranchId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }




        /// <summary>
        /// Test details appear both here and under each StudentSubjectSummary, and rank details
        /// appear both here and under each StudentTestDetail; nothing in these types keeps the
        /// copies consistent.
        /// </summary>
        public List<StudentSubjectSummary> SubjectSummaryList { get; set; }
        public List<StudentTestDetail> TestDetailList { get; set; }
        public List<StudentRankDetail> StudentRankDetailList { get; set; }

    }


    /// <summary>
    /// BranchId is a string here although StudentTestSummaryBO holds it as an int; the totals and
    /// percentages are strings and are not computed from the nested TestDetailList by this type.
    /// </summary>
    public class StudentSubjectSummary
    {
        public string StudentName { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string BranchId { get; set; }
        public string Subject { get; set; }
        public int SubjectId { get; set; }
        public string TotalMarksObtain { get; set; }
        public string TotalMaxMarks { get; set; }
        public string AveragePercentage { get; set; }
        public string ChangePercentage { get; set; }



        public List<StudentTestDetail> TestDetailList { get; set; }

    }

    /// <summary>
    /// TestPercentage, MarksObtain and MaxMarks are separate strings, so TestPercentage is not
    /// recomputed from the other two here.
    /// </summary>
    public class StudentTestDetail
    {

        public string Subject { get; set; }
        public int SubjectId { get; set; }
        public string TestType { get; set; }
        public string TestDate { get; set; }
        public string MarksObtain { get; set; }
        public string MaxMarks { get; set; }
        public string TestPercentage { get; set; }
        public string Remarks { get; set; }

        public string Focus { get; set; }




        public List<StudentRankDetail> StudentRankDetailList { get; set; }


    }

    /// <summary>
    /// Ranks and totals are strings, so ordering ranks as text puts "10" before "2"; FromDate and
    /// ToDate repeat the range fields found on StudentTestSummaryBO.
    /// </summary>
    public class StudentRankDetail
    {
        public string ClassRank { get; set; }
        public string SectionRank { get; set; }
        public string SchoolRank { get; set; }
        public string OverAllTotal { get; set; }
        public string TotalMaxMarks { get; set; }
        public string OverAllPercentage { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string StudentStatus { get; set; }


    }


    /// <summary>
    /// Summary description for Response Student Test Summary BO
    /// </summary>
    public class ResponseStudentTestSummaryBO
    {
        /// <summary>
        /// Unlike the other response types in this file, these names are PascalCase
        /// (ResponseObject, ResponseCode, ResponseMessage), so code that matches property names
        /// case-sensitively must use this casing.
        /// </summary>
        public List<StudentTestSummaryBO> ResponseObject { get; set; }
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public int RecordCount { get; set; }

    }
}
