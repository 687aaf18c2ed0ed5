/*
 * Shapes for WhatsApp message records. WhatsappMessageBO pairs an Action string with a list of
 * Whatsapp entries, and ResponseWhatsappMessageBO returns such objects with a code, message and
 * separately set count.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.VALRIVEX.BO
{
    public class WhatsappMessageBO
    {
        public string Action { get; set; }
        public List<Whatsapp> ObjectWhatsappList { get; set; }       
        
    }

    public class ResponseWhatsappMessageBO
    {
        public List<WhatsappMessageBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One message record. FromDate and ToDate sit on the record as strings beside CreatedOn, so a
    /// date range travels with each row, and no date parsing happens here.
    /// </summary>
    public class Whatsapp
    {
        public int WhatsappId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string MessageFromPage { get; set; }
        public string FromMobile { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string CreatedOn { get; set; }

       
        

        
    }
}
