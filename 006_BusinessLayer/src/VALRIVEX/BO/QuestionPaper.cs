/*
 * Question paper records and their attached documents. A QuestionPaper lists its documents in
 * DocumentList, and each document repeats QuestionPaperId so it can also stand alone.
 * ResponseQuestionPaper returns papers with a code, a message and a count.
 */
using System;
using System.Collections.Generic;
namespace BusinessLayer.VALRIVEX.BO
{
    public class QuestionPaper
    {
         public string Action { get; set; }
        public int InsertedUserID { get; set; }
        public int QuestionPaperId { get; set; }
        public string QuestionPaperName { get; set; }
        public string QuestionType { get; set; }
        public int YearId { get; set; }
        /// <summary>
        /// Year and YearId are two independent ints; neither is derived from the other.
        /// </summary>
        public int Year { get; set; }
        public int ClassSubjectId { get; set; }
        public int CommonId { get; set; }
        public string QuestionDescription { get; set; }
        /// <summary>
        /// IsActive is an int, so any value, not just 0 or 1, can be stored.
        /// </summary>
        public int IsActive { get; set; }
        public List<QuestionPaperDocument> DocumentList { get; set; }
    }
     public class ResponseQuestionPaper
    {
        public List<QuestionPaper> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
     /// <summary>
     /// Nothing links QuestionPaperId here to the parent paper's value; the filler must set both to
     /// match.
     /// </summary>
     public class QuestionPaperDocument
    {
        public int QuestionPaperId { get; set; }
        public int DocumentId { get; set; }
        public string DocumentType { get; set; }
        public string DocumentName { get; set; }
        public string FullPath { get; set; }
        public int InsertedUserID { get; set; }
    }
}
