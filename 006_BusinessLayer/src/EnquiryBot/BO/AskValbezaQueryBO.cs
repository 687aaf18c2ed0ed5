/*
 * Plain data holders with auto-properties and no logic: one record carries a question, its
 * pattern, a query action and an answer template scoped by branch and school, and a wrapper
 * returns a list of such records.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.EnquiryBot.BO
{
    public class AskValbezaQueryBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public string Question { get; set; }
        public string QuestionPattern { get; set; }
        public string QueryAction { get; set; }
        public string AnswerTemplate { get; set; }
    }

    public class ResponseAskValbezaQueryBO
    {
        public List<AskValbezaQueryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
