/*
 * Carry one FAQ entry with its Action text, and the response envelope that wraps a list of entries
 * with a text code, message and record count; neither holds logic.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.FAQ.BO
{
    public class FAQBO
    {
        public string Action { get; set; }
        public string Id { get; set; }
        public int AppId { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public int CreatedBy { get; set; }
        public string UploadDate { get; set; }
        public string IsActive { get; set; }
    }

    public class ResponseFAQBO
    {
        public List<FAQBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
