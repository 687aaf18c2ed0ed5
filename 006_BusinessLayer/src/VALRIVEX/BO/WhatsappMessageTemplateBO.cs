/*
 * Shapes for WhatsApp message templates. WhatsappMessageTemplateBO pairs an Action string with a
 * list of WhatsappTemplate entries, and the response wrapper returns such objects with a code,
 * message and count.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.VALRIVEX.BO
{
    public class WhatsappMessageTemplateBO
    {
        public string Action { get; set; }
        public List<WhatsappTemplate> ObjectWhatsappTemplateList { get; set; }       
        
    }

    public class ResponseWhatsappMessageTemplateBO
    {
        public List<WhatsappMessageTemplateBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// A template entry with only an id, branch, message text and a string Status. It carries no
    /// dates or recipient fields.
    /// </summary>
    public class WhatsappTemplate
    {
        public int WhatsappId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }

       
        

        
    }
}
