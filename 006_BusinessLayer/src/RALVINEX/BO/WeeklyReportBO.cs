/*
 * Data carriers for a question-and-answer report. WeeklyReportBO carries the branch, class,
 * section and student filters, an Action string and ReportUploadDate, plus lists of submitted
 * answers, questions, per-section answer counts, student lists, per-student answer history and
 * report dates. ResponseWeeklyReportBO wraps a list of those objects with a code, a message and a
 * record count. Nothing here validates or links the lists; matching answers to questions depends
 * on the QuestionId values set by the producing code.
 */
namespace BusinessLayer.RALVINEX.BO
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    /// <summary>
    /// RecordCount is set independently of responseObject and stays 0 unless assigned.
    /// </summary>
    public class ResponseWeeklyReportBO
    {
        public List<WeeklyReportBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Holds only a QuestionId and the answer text, with no AnswerId, unlike QuestionList.
    /// </summary>
    public class AnswerList
    {
        public int QuestionId { get; set; }
        public string Answer { get; set; }
    }

	
    /// <summary>
    /// TotalStudent, NotMarkAnswer and MarkAnswer are counts held as strings, so adding or
    /// comparing them needs parsing; the ids are ints.
    /// </summary>
    public class AnswerCountList
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string ReportUploadDate { get; set; }
        public string ForGetDataDate { get; set; }
        public string TotalStudent { get; set; }
        public string NotMarkAnswer { get; set; }
        public string MarkAnswer { get; set; }
        public string ClassName { get; set; }
        public string Section { get; set; }
    }

    /// <summary>
    /// Two separate date strings for the same report; this class does no conversion between them.
    /// </summary>
    public class ReportUploadDateList
    {
        public string ReportUploadDate { get; set; }
        public string ReportUploadDateNew { get; set; }
    }
    public class WeeklyReportBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
        public int CreatedBy { get; set; }
        public string ReportUploadDate { get; set; }
        public List<AnswerList> AnswerList { get; set; }
        public List<QuestionList> QuestionList { get; set; }
        public List<AnswerCountList> AnswerCountList { get; set; }
        public List<MarkAndNotMarkAnswerStudentList> MarkAndNotMarkAnswerStudentList { get; set; }
        public List<StudentQuestionAnswerList> StudentQuestionAnswerList { get; set; }
        public List<ReportUploadDateList> ReportUploadDateList { get; set; }
    }
    public class QuestionList
    {
        public int QuestionId { get; set; }
        public string Question { get; set; }
        public int AnswerId { get; set; }
        public string Answer { get; set; }
    }
    /// <summary>
    /// Repeats QuestionList's four members and adds ReportUploadDate and UploadDate, both strings.
    /// </summary>
    public class StudentQuestionAnswerList
    {
        public int QuestionId { get; set; }
        public string Question { get; set; }
        public int AnswerId { get; set; }
        public string Answer { get; set; }
        public string ReportUploadDate { get; set; }
        public string UploadDate { get; set; }
    }
    /// <summary>
    /// RollNo is text here, unlike the int RollNo on TestMarksStudentList.
    /// </summary>
    public class MarkAndNotMarkAnswerStudentList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MobileNo1 { get; set; }
        public string RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string ImagePath { get; set; }
    }
}
