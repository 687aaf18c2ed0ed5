/*
 * ModuleWiseQuestionare holds a module's progress view: question numbers split into answered,
 * skipped and unanswered lists, plus the current question and the full list of Questionare items.
 * QuestionBank holds one question with four answer options, the correct option and a list of Excel
 * import rows. ResponseQuestionBank wraps QuestionBank rows with a code, a message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class ModuleWiseQuestionare
    {
        public int TotalQuestion { get; set; }
        /// <summary>
        /// The answered, skipped and unanswered lists are independent of each other. TotalQuestion
        /// is stored on its own, not counted from them.
        /// </summary>
        public List<int> AnsweredQuestions { get; set; }
        public List<int> SkipedQuestion { get; set; }
        public List<int> UnansweredQuestions { get; set; }
        public List<Questionare> CurrentQuestion { get; set; }
        public List<Questionare> QuestionList { get; set; }
        public string Message { get; set; }
    }

    public class QuestionBank
    {
        public string Action { get; set; }
        public int QuestionBankId { get; set; }
        public string QuestionBankIdList { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public int ModuleId { get; set; }
        public string Question { get; set; }
        public string QuestionImage { get; set; }
        public string AnswerOption1 { get; set; }
        public string AnswerOption2 { get; set; }
        public string AnswerOption3 { get; set; }
        public string AnswerOption4 { get; set; }
        /// <summary>
        /// CorrectOption is a string, not an int index into the four AnswerOption fields.
        /// </summary>
        public string CorrectOption { get; set; }
        public int InsertedUserID { get; set; }
        public List<ExcelQuestionareImport> lstExcel { get; set; }
    }

    public class ResponseQuestionBank
    {
        public List<QuestionBank> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }
}
