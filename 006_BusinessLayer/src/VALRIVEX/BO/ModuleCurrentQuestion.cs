/*
 * exam1 carries a module, question, student, question number and GlobalKey together.
 * ModuleCurrentQuestion records which question a student is on within a module, using long ids and
 * an insert time. ResponseModuleCurrentQuestion wraps a list of those records.
 */
using System;

namespace BusinessLayer.VALRIVEX.BO
{
    public class exam1
    {
        public int moduleID { get; set; }
        public string GlobalKey { get; set; }
        public int questionID { get; set; }
        public int studentID { get; set; }
        public int questionNumber { get; set; }
    }

    public class ModuleCurrentQuestion : Common
    {

        /// <summary>
        /// Set to local DateTime.Now when the object is constructed, so InsertDateTime holds the
        /// creation time unless the setter overwrites it.
        /// </summary>
        private DateTime insertDateTime = DateTime.Now;

        public long Idnum { get; set; }
        public long ModuleID { get; set; }
        public long QuestionID { get; set; }
        public long StudentID { get; set; }
        public long InsertUserID { get; set; }
        public DateTime InsertDateTime { get { return insertDateTime; } set { insertDateTime = value; } }
    }

    public class ResponseModuleCurrentQuestion
    {
        public System.Collections.Generic.List<ModuleCurrentQuestion> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
