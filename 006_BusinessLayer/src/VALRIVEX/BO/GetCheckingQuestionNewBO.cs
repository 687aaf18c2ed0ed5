/*
 * Pairs a request keyed by student, module and exam ids with the question rows returned for
 * checking. ResponseCheckingQuestion wraps those rows with a response code, a message and a record
 * count.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// All three ids are non-nullable ints, so an omitted id reads as 0.
    /// </summary>
    public class RequestCheckingQuestion
    {
        public int StudentID { get; set; }
        public int ModuleId { get; set; }
        public int ExamID { get; set; }
    }
    public class CheckingQuestion
    {
        public int QuestionId { get; set; }
        public string Question { get; set; }
        public string QuestionImage { get; set; }
        public string Answer { get; set; }
        public int QuestionMarks { get; set; }
        /// <summary>
        /// ObtainMarks and QuestionMarks are separate ints, and nothing here limits ObtainMarks to
        /// the range 0 to QuestionMarks.
        /// </summary>
        public int ObtainMarks { get; set; }
        public string CheckedAnswer { get; set; }
        public string CheckerComment { get; set; }
    }

    public class ResponseCheckingQuestion
    {
        public List<CheckingQuestion> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
