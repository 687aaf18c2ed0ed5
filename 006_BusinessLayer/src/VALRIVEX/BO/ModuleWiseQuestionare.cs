using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Answered, skipped and unanswered question ids are separate lists; nothing here keeps them
    /// disjoint or sums them to TotalQuestion.
    /// </summary>
    public class ModuleWiseQuestionare
    {
        public int TotalQuestion { get; set; }
        public List<int> AnsweredQuestions { get; set; }
        public List<int> SkipedQuestion { get; set; }
        public List<int> UnansweredQuestions { get; set; }
        /// <summary>
        /// CurrentQuestion is a list even though it names one question.
        /// </summary>
        public List<Questionare> CurrentQuestion { get; set; }
        public List<Questionare> QuestionList { get; set; }
        public string Message { get; set; }
    }

    public class ResponseQuestionBank
    {
        /// <summary>
        /// Envelope carrying QuestionBank rows, declared in this file beside the module state type.
        /// </summary>
        public List<QuestionBank> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }
}
