/*
 * Shapes for a student's view of question papers. One StudentQuestionPaper carries filters
 * (branch, chapter, subject, year) and the chapter, topic and paper lists returned for them.
 * ResponseStudentQuestionPaper wraps these with a code, a message and a count.
 */
using System.Collections.Generic;
namespace BusinessLayer.VALRIVEX.BO
{
    public class StudentQuestionPaper
    {
        public int BRID { get; set; }
        public int ChapterId { get; set; }
        public int QuestionPaperId { get; set; }
        public string QuestionPaperName { get; set; }
        public int Year { get; set; }
        public int ClassSubjectId { get; set; }
        public int CommonId { get; set; }
        public string QuestionDescription { get; set; }
        public int IsActive { get; set; }
        /// <summary>
        /// Three independent lists reuse Chapter, Topic and QuestionPaper; each is null until
        /// assigned.
        /// </summary>
        public List<Chapter> ChapterList { get; set; }
        public List<Topic> TopicList { get; set; }
        public List<QuestionPaper> QuestionPaperList { get; set; }
    }
    public class ResponseStudentQuestionPaper
    {
        public List<StudentQuestionPaper> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
