/*
 * Topic records for a chapter within a class subject. They carry display names for the chapter,
 * class and subject, a question count and an IsStudyDone flag. ResponseTopic returns a list of
 * them with a code, a message and a count.
 */
using System;
using System.Collections.Generic;
namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Action and InsertedUserID come with each record, so the same type serves as both the request
    /// and the result row.
    /// </summary>
    public class Topic
    {
        public string Action { get; set; }
        public int InsertedUserID { get; set; }
        public int TopicId { get; set; }
        public int ChapterId { get; set; }
        public string ChapterName { get; set; }
        public string TopicName { get; set; }
        public int TopicCode { get; set; }
        public string TopicDescription { get; set; }
        public int IsActive { get; set; }
        public int QuestionCount { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public int ClassSubjectId { get; set; }
        /// <summary>
        /// An int flag, 0 by default, so a topic reads as not studied unless the filler sets it.
        /// </summary>
        public int IsStudyDone { get; set; }
    }
    public class ResponseTopic
    {
        public List<Topic> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
