/*
 * Study question bank data. A StudyQuestionBank row holds one question and answer, tied to class,
 * subject, chapter, topic and year. It also carries lookup lists for those levels and a list of
 * rows imported from a spreadsheet. ResponseStudyQuestionBank wraps a list of these with a code, a
 * message and a count.
 */
using System.Collections.Generic;
namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Extends Common, so it also has every member Common declares.
    /// </summary>
    public class StudyQuestionBank : Common
    {
        public int StudyQuestionBankId { get; set; }
        public int TopicStudentwiseStudyId { get; set; }
        public int ClassSubjectId { get; set; }
        public int ChapterId { get; set; }
        public int TopicId { get; set; }
        public string TopicName { get; set; }
        public string ChapterName { get; set; }
        public string QuestionTitle { get; set; }
        public string QuestionAnswer { get; set; }
        public string ClassName { get; set; }
        public int ClassId { get; set; }
        public string SubjectName { get; set; }
        public int SubjectId { get; set; }
        /// <summary>
        /// Year is a string and YearId an int; neither is derived from the other.
        /// </summary>
        public string Year { get; set; }
        public int YearId { get; set; }
        /// <summary>
        /// Four lookup lists for the class, subject, chapter and topic levels. They are filled
        /// separately, and nothing here checks that they are consistent with each other.
        /// </summary>
        public List<ClassMaster> ClassList { get; set; }
        public List<Subject> SubjectList { get; set; }
        public List<Chapter> ChapterList { get; set; }
        public List<Topic> TopicList { get; set; }
        public int StudentId { get; set; }
        public int IsActive { get; set; }
        /// <summary>
        /// Import rows hold only question and answer text; the class, subject, chapter and topic
        /// come from the parent object.
        /// </summary>
        public List<ExcelQuestionImport> lstExcel { get; set; }
    }
    public class ResponseStudyQuestionBank
    {
        public List<StudyQuestionBank> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class ExcelQuestionImport
    {
        public string Question { get; set; }
        public string Answer { get; set; }
    }
}
