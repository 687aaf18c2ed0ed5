/*
 * Data shapes for quizzes and exams. Exam is one broad record, inheriting Common, that carries
 * scheduling, student, module and status fields together with nested lists for results, winners,
 * terms, notifications and reports, so one type serves many calls with most members left unset.
 * WinnerList and ExamList each hold per-exam headers with child lists of per-student rows. The
 * QuizReport and QuizWinners regions hold summary counts and per-branch or per-student rows, and
 * ResponseExam wraps Exam records with a code, a message and a separately set count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Every member is a plain property, so an Exam filled for one purpose leaves the unrelated
    /// fields at their defaults of 0, false or null.
    /// </summary>
    public class Exam : Common
    {
        public string DynamicTable { get; set; }
        public string Type { get; set; }
        public string StudentType { get; set; }
        public string PageUrl { get; set; }
        public string QualifiedMessage { get; set; }
        public int IsQualified { get; set; }

        /// <summary>
        /// CreatedBy and QualifyingPercentage are nullable, so null can mean the value was not
        /// supplied. The other ints cannot tell unset from zero.
        /// </summary>
        public int? CreatedBy { get; set; }
        public int IsAccepted { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string ReferCode { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamCode { get; set; }
        public int IsActive { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string SubjectName { get; set; }
        public int SubjectId { get; set; }
        public int ClassSubjectId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Start and end dates and times are separate strings. Comparing a start with an end needs
        /// them combined and parsed first, and nothing here does that.
        /// </summary>
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public string EndDate { get; set; }
        public string EndTime { get; set; }
        public int IsMultiModule { get; set; }
        public string StudentIdList { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string EnrollmentNo { get; set; }
        public string RollNo { get; set; }
        public string Section { get; set; }
        public string Class { get; set; }
        public string ExamStatus { get; set; }
        public string ViewButtons { get; set; }
        public string ModuleTitle { get; set; }
        public int ModuleID { get; set; }
        public bool IsQuestionWiseTime { get; set; }
        public bool IsModuleWiseTime { get; set; }
        public int ModuleWiseTime { get; set; }
        public int QuestionWiseTime { get; set; }
        public string FinalizeRemarks { get; set; }
        /// <summary>
        /// The NewExam fields hold a second set of date and time strings beside StartDate, EndDate,
        /// StartTime and EndTime, and they are set independently of those.
        /// </summary>
        public string NewExamStartDate { get; set; }
        public string NewExamEndDate { get; set; }
        public string NewExamStartTime { get; set; }
        public string NewExamEndTime { get; set; }
        public string ExamFinalStatus { get; set; }

        public string ExamDate { get; set; }
        public int? QualifyingPercentage { get; set; }
        /// <summary>
        /// The nested lists are null until they are assigned.
        /// </summary>
        public List<ExamList> ExamList { get; set; }
        public List<WinnerList> WinnerList { get; set; }
        public List<WinnerListSave> WinnerListSave { get; set; }
        public List<IsAboutTerms> IsAboutTerms { get; set; }
        public List<QuizNotification> QuizNotification { get; set; }
        public List<QuizReportDashboard> QuizReportDashboard { get; set; }
        public List<QuizReportDateWise> QuizReportDateWise { get; set; }
        public List<QuizReportList> QuizReportList { get; set; }
        public List<QuizReportBranchWise> QuizReportBranchWise { get; set; }
    }
    /// <summary>
    /// Groups the winner summary counts, per-branch winner totals and per-student winner rows. The
    /// dashboard member is a single object, not a list.
    /// </summary>
    public class QuizWinners
    {
        public QuizWinnerDashboard QuizWinnerDashboard { get; set; }
        public List<QuizWinnerSchoolWise> QuizWinnerSchoolWise { get; set; }
        public List<QuizWinnerStudents> QuizWinnerStudents { get; set; }
    }
    /// <summary>
    /// Minimal winner row: a student, a position held as text and a whole-number pass percentage.
    /// </summary>
    public class WinnerListSave
    {
        public int StudentId { get; set; }
        public string Position { get; set; }
        public int PassPercentage { get; set; }
    }
    /// <summary>
    /// Terms acceptance row per student, with IsAccepted held as an int.
    /// </summary>
    public class IsAboutTerms
    {
        public int StudentId { get; set; }
        public string Description { get; set; }
        public int IsAccepted { get; set; }
        public string Image { get; set; }
    }
    /// <summary>
    /// Per-exam winner header with its qualifying percentage and result date. The winners
    /// themselves sit in WinnerListNested.
    /// </summary>
    public class WinnerList
    {
        public int QualifyingPercentage { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string ResultDate { get; set; }
        public List<WinnerListNested> WinnerListNested { get; set; }
    }
    /// <summary>
    /// One winner, with branch, class, section, family and image details.
    /// </summary>
    public class WinnerListNested
    {
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchLogo { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string StudentImage { get; set; }
        public string PrizeTakenPhoto { get; set; }
        /// <summary>
        /// ScorePercentage is an int here, so it holds only whole numbers and a score of 87.5
        /// cannot be stored exactly.
        /// </summary>
        public int ScorePercentage { get; set; }
        public string Position { get; set; }
    }

    /// <summary>
    /// Per-branch exam header whose student rows sit in ExamListNested.
    /// </summary>
    public class ExamList
    {
        public List<ExamListNested> ExamListNested { get; set; }
        public string BranchName { get; set; }
        public int BranchId { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public int QualifyingPercentage { get; set; }
        public string ExamDate { get; set; }
    }

    public class ExamListNested
    {
        public int BranchId { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        /// <summary>
        /// ScorePercentage is a string here, unlike the int of the same name on WinnerListNested,
        /// so moving a value between the two needs a conversion.
        /// </summary>
        public string ScorePercentage { get; set; }
        public string StudentName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string DisplayBranchName { get; set; }
        public string BranchLogo { get; set; }
        public string StartTiming { get; set; }
        public string EndTiming { get; set; }
        /// <summary>
        /// Marks is a float, so fractional marks such as 7.5 can be held, subject to
        /// single-precision rounding.
        /// </summary>
        public float Marks { get; set; }
        public int AttemptedQuestion { get; set; }
        public int TotalQuestion { get; set; }
        public string ModuleTitle { get; set; }
        public int ModuleID { get; set; }
        public int StudentId { get; set; }
        public string Position { get; set; }
        public string TimeConsumed { get; set; }
        public int PreviousWins { get; set; }
    }

    /// <summary>
    /// Envelope for exam calls. RecordCount is set separately and is not read from responseObject.
    /// </summary>
    public class ResponseExam
    {
        public List<Exam> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }


    #region QuizNotification
    /// <summary>
    /// One quiz notification for a student and an exam, with its title, message and target page.
    /// SentNotification is an int marker and NotificationResponse is free text.
    /// </summary>
    public class QuizNotification
    {
        public int StudentId { get; set; }
        public int ExamId { get; set; }
        public string Message { get; set; }
        public string PageUrl { get; set; }
        public string Title { get; set; }
        public int SentNotification { get; set; }
        public string NotificationResponse { get; set; }
    }
    #endregion

    #region QuizReport
    /// <summary>
    /// Overall quiz counts. TotalSchool alone is nullable, so it can be absent while the other
    /// counts read 0.
    /// </summary>
    public class QuizReportDashboard
    {
        public int TotalQualified { get; set; }
        public int NotQualified { get; set; }
        public int TotalParticipants { get; set; }
        public int TotalBranch { get; set; }
        public int? TotalSchool { get; set; }
    }
    /// <summary>
    /// The same counts as QuizReportDashboard, split by a date held as a string.
    /// </summary>
    public class QuizReportDateWise
    {
        public string Date { get; set; }
        public int TotalQualified { get; set; }
        public int NotQualified { get; set; }
        public int TotalParticipants { get; set; }
        public int TotalBranch { get; set; }
        public int? TotalSchool { get; set; }
    }
    /// <summary>
    /// One row per student result in the quiz report, with IsQualified held as an int.
    /// </summary>
    public class QuizReportList
    {
        public int AutoId { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string DisplayBranchName { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public int ModuleId { get; set; }
        public string ExamStartDate { get; set; }
        public string ExamEndDate { get; set; }
        public string ResultDate { get; set; }
        public string Session { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string Position { get; set; }
        public int IsQualified { get; set; }
    }

    /// <summary>
    /// Per-branch, per-date participation counts.
    /// </summary>
    public class QuizReportBranchWise
    {
        public string Date { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string DisplayBranchName { get; set; }
        public string Session { get; set; }
        public int TotalParticipants { get; set; }
        public int TotalQualified { get; set; }
        public int NotQualified { get; set; }
        /// <summary>
        /// ParticipantsPercentage is a string, so a value such as 20 percent for 40 participants
        /// out of 200 students arrives already formatted. It is not recomputed from
        /// TotalParticipants and TotalStudents.
        /// </summary>
        public string ParticipantsPercentage { get; set; }
        public int TotalStudents { get; set; }
    }
    #endregion

    #region QuizWinners
    /// <summary>
    /// Winner counts by period. Daily is a plain int and reads 0 when unset, while the other
    /// periods are nullable and read null.
    /// </summary>
    public class QuizWinnerDashboard
    {
        public int Daily { get; set; }
        public int? Weekly { get; set; }
        public int? Monthly { get; set; }
        public int? Quaterly { get; set; }
        public int? HalfYearly { get; set; }
        public int? Yearly { get; set; }
    }
    /// <summary>
    /// Per-branch winner totals and the number of prizes distributed. The outstanding number is
    /// TotalWinner minus PrizeDistributed: 12 minus 9 leaves 3.
    /// </summary>
    public class QuizWinnerSchoolWise
    {
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int TotalWinner { get; set; }
        public int PrizeDistributed { get; set; }
    }
    /// <summary>
    /// Per-student winner row with image, prize and exam details, all held as strings.
    /// </summary>
    public class QuizWinnerStudents
    {
        public string StudentName { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string StdImage { get; set; }
        public string ExamName { get; set; }
        public string ExamDate { get; set; }
        public string Position { get; set; }
        public string PrizeName { get; set; }
        public string PrizePhoto { get; set; }
        public string BranchName { get; set; }
        public string ExamType { get; set; }
    }
    #endregion
}
