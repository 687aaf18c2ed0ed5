/*
 * Plain data carriers for student book records. StudentBookRecord holds both filter inputs
 * (FilterIn, FilterFor, FilterText) and the fields of one returned row, and ResponseStudent wraps
 * a list of them with a response code and message.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.LMSAPP.BO
{
    public class StudentBookRecord
    {
        public int FilterIn { get; set; }
        public int FilterFor { get; set; }
        public string FilterText { get; set; }
        public string Title { get; set; }
        public DateTime ActionDate { get; set; }
        public string ClassName { get; set; }
        public string SubjectName { get; set; }
        /// <summary>
        /// EstimationDate is plain text while ActionDate is a DateTime, so its format is whatever
        /// the producer wrote.
        /// </summary>
        public string EstimationDate { get; set; }
        public string RackNo { get; set; }
        public int RowNo { get; set; }
        public string Status { get; set; }
    }

    public class ResponseStudent
    {
        public List<StudentBookRecord> studentBookRecords { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
    }
}
