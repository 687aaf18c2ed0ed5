/*
 * Plain property holders for batch timings: each row pairs a subject name and time text with
 * branch and student ids and an int isSelected flag, and a wrapper lists rows with a code, message
 * and count.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.EnquiryBot.BO
{
    public class BatchTimingBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int isSelected { get; set; }
        public int BatchTimingId { get; set; }
        public int StudentId { get; set; }
        public string SubjectName { get; set; }
        public string BatchTime { get; set; }
    }

    public class ResponseBatchTimingBO
    {
        public List<BatchTimingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
