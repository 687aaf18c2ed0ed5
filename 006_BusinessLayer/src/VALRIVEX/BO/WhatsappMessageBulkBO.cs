/*
 * Shapes for bulk WhatsApp messages. WhatsappMessageBulkBO pairs an Action string with a list of
 * WhatsappBulk entries, and the response wrapper returns such objects with a code, message and
 * separately set count.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.VALRIVEX.BO
{
    public class WhatsappMessageBulkBO
    {
        public string Action { get; set; }
        public List<WhatsappBulk> ObjectWhatsappBulkList { get; set; }       
        
    }

    public class ResponseWhatsappMessageBulkBO
    {
        public List<WhatsappMessageBulkBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One bulk entry holding both AdminMobile and ParentsMobile, a student and class, the message
    /// text and an Attachment string. Its dates are strings that are not parsed or checked here.
    /// </summary>
    public class WhatsappBulk
    {
        public int WhatsappId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string AdminMobile { get; set; }
        public string ParentsMobile { get; set; }
        public string StudentName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string Message { get; set; }
        public string Attachment { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string CreatedOn { get; set; }

       
        

        
    }
}
