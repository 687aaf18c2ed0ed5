/*
 * Defines request and result shapes for student exams by module. Each Request class names a
 * student, a module and an exam, and each matching Response class wraps a list of its result type
 * with a code, a message and a count. RequestStudentExamModulewise also carries checked marks per
 * question in lstExcel. ExamResultDetail lays out a multiple-choice question,
 * ExamResultDetailSubjective gives per-question marks, and ExamResult sums up a module attempt.
 * ModuleWiseQuestionareSubjective tracks progress through a subjective module with lists of
 * question numbers.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    #region for StudentExamModulewise
    public class RequestStudentExamModulewise
    {
        /// <summary>
        /// StudentId is set per request, while each ExcelCheckModule row has its own StudentId, and
        /// nothing here makes the two agree.
        /// </summary>
        public int StudentId { get; set; }
        public int ModuleId { get; set; }
        public int ExamID { get; set; }
        public int InsertedUserID { get; set; }

        /// <summary>
        /// lstExcel starts as null, so code adding checked rows must create the list first.
        /// </summary>
        public List<ExcelCheckModule> lstExcel { get; set; }
    }

    public class StudentExamModulewise
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string EnrollmentNo { get; set; }
        public string RollNo { get; set; }
        public string ClassName { get; set; }
        public string Section { get; set; }
    }

    public class ResponseStudentExamModulewise
    {
        public List<StudentExamModulewise> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    #endregion 

    #region for excell export data
    public class ExcelCheckModule
    {
        public int QuestionId { get; set; }
        /// <summary>
        /// QuestionMark is an int, so a fractional mark such as 2.5 cannot be held here.
        /// </summary>
        public int QuestionMark { get; set; }
        public int StudentId { get; set; }
        public string CheckerComment { get; set; }
        public string CheckerAnswer { get; set; }

    }
    #endregion

    #region for ExamResultDetailSubjective
    public class RequestExamResultDetailSubjective
    {
        /// <summary>
        /// The request classes for subjective detail, marks and result have the same three fields
        /// but are distinct types, so one cannot be passed where another is expected.
        /// </summary>
        public int StudentID { get; set; }
        public int ModuleId { get; set; }
        public int ExamID { get; set; } 
    }

    public class ExamResultDetailSubjective
    {
        public int QuestionId { get; set; }
        public string Question { get; set; }
        public string MySelectedAnswer { get; set; }
        public string QuestionImage { get; set; }
        public string WebURL { get; set; }
        public int QuestionMark { get; set; }
        /// <summary>
        /// QuestionObtainMark sits beside QuestionMark so that a row shows both values, for example
        /// 3 out of 5.
        /// </summary>
        public int QuestionObtainMark { get; set; }
        public string CheckerComment { get; set; }
    }

    public class ResponseExamResultDetailSubjective
    {
        public List<ExamResultDetailSubjective> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    #endregion

    #region for ExamMarksResult 
    public class RequestExamMarksResult
    {
        public int StudentID { get; set; }
        public int ModuleId { get; set; }
        public int ExamID { get; set; } 
    }

    public class ExamMarksResult
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string EnrollmentNo { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        /// <summary>
        /// Nothing here computes a percentage. With int arithmetic, 18 * 100 / 24 gives 75, but 17
        /// * 100 / 24 gives 70 because the .83 is dropped.
        /// </summary>
        public int ScoreMarks { get; set; }
        public int TotalMark { get; set; }
    }

    public class ResponseExamMarksResult
    {
        public List<ExamMarksResult> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    #endregion

    #region for ExamResultDetail
    public class RequestExamResultDetail
    {
        /// <summary>
        /// Status is the only field that sets this request apart from the other exam requests.
        /// </summary>
        public string Status { get; set; }
        public int StudentID { get; set; }
        public int ModuleId { get; set; }
        public int ExamID { get; set; } 
    }

    public class ExamResultDetail
    {
        public string SerialNo { get; set; }
        public string Question { get; set; }
        public string QuestionImage { get; set; }
        public string WebURL { get; set; }
        public string Answeroption1 { get; set; }
        public string Answeroption2 { get; set; }
        public string Answeroption3 { get; set; }
        public string Answeroption4 { get; set; }
        /// <summary>
        /// CorrectOption and MySelectedOption are strings, so matching them is a string comparison,
        /// and either may be null if left unset.
        /// </summary>
        public string CorrectOption { get; set; }
        public string CorrectAnswer { get; set; }
        public string MySelectedOption { get; set; }
        public string MySelectedAnswer { get; set; }
    }

    public class ResponseExamResultDetail
    {
        public List<ExamResultDetail> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    #endregion 

    #region for ExamResult
    public class RequestExamResult
    {
        public int StudentID { get; set; }
        public int ModuleId { get; set; }
        public int ExamID { get; set; } 
    }
    public class ExamResult
    {
        /// <summary>
        /// IsQualified is an int flag rather than a bool.
        /// </summary>
        public int IsQualified { get; set; }
        public string Description { get; set; }
        public string TitleMessage { get; set; }
        public string Image { get; set; }
        public int TotalQuestion { get; set; }
        /// <summary>
        /// The counts are independent ints. Nothing makes AttempedQuestion plus SkippedQuestion
        /// equal TotalQuestion (for example 7 + 3 = 10), or RightQuestion plus WrongQuestion equal
        /// AttempedQuestion; that holds only if whoever fills them keeps it so.
        /// </summary>
        public int AttempedQuestion { get; set; }
        public int SkippedQuestion { get; set; }
        public int RightQuestion { get; set; }
        public int WrongQuestion { get; set; }
        public int Score { get; set; }
        public int ModuleType { get; set; }
        public string ModuleTypeName { get; set; }
    }
    public class ResponseExamResult
    {
        public List<ExamResult> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    #endregion

    #region for SubjectiveModules
    public class ModuleWiseQuestionareSubjective
    {
        public int TotalQuestion { get; set; }
        /// <summary>
        /// The three lists hold question numbers as ints and start as null, and nothing here stops
        /// the same number from appearing in more than one list.
        /// </summary>
        public List<int> AnsweredQuestions { get; set; }
        public List<int> SkipedQuestion { get; set; }
        public List<int> UnansweredQuestions { get; set; }
        /// <summary>
        /// CurrentQuestion holds one QuestionareSubjective object alongside the progress lists, and
        /// Message is free text.
        /// </summary>
        public QuestionareSubjective CurrentQuestion { get; set; }
        public string Message { get; set; }
    }
    #endregion
}
