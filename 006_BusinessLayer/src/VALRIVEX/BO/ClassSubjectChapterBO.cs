/*
 * Declares a Chapter record that belongs to a class subject and carries its topics, and
 * ResponseChapter, which returns a list of chapters with a code, a message and a record count.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

namespace BusinessLayer.VALRIVEX.BO
{
    public class Chapter
    {
        /// <summary>
        /// Action is a free string, and this type does not restrict its values.
        /// </summary>
        public string Action { get; set; }
        public int InsertedUserID { get; set; }
        public int ChapterId { get; set; }
        public int ClassSubjectId { get; set; }
        public string ChapterName { get; set; }
        public int ChapterCode { get; set; }
        public string ChapterDescription { get; set; }
        public string ClassName { get; set; }
        public int ClassId { get; set; }
        public string SubjectName { get; set; }
        public int IsActive { get; set; }
        /// <summary>
        /// TopicList is null until assigned, so a chapter whose topics were never set reads as null
        /// rather than as an empty list.
        /// </summary>
        public List<Topic> TopicList { get; set; }
    }

    public class ResponseChapter
    {
        public List<Chapter> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
