/*
 * Shapes for WhatsApp messaging to student enquiries. WhatsappMessageStudentBO pairs an Action
 * string with a list of WhatsappStudent entries, and the response wrapper returns such objects
 * with a code, message and separately set count.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.VALRIVEX.BO
{
    public class WhatsappMessageStudentBO
    {
        public string Action { get; set; }
        public List<WhatsappStudent> ObjectWhatsappStudentList { get; set; }       
        
    }

    public class ResponseWhatsappMessageStudentBO
    {
        public List<WhatsappMessageStudentBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One enquiry record keyed by StudentEnquiryMasterId. RegistrationStatus, AdmissionStatus and
    /// AdmissionType are free strings, and ClassIdEnquiryFor carries the id beside the
    /// ClassEnquiryFor text.
    /// </summary>
    public class WhatsappStudent
    {
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int StudentEnquiryMasterId { get; set; }
        public string StudentName { get; set; }
        public string CreatedOn { get; set; }
        public string MobileNo1 { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ClassEnquiryFor { get; set; }
        public int ClassIdEnquiryFor { get; set; }
        public string RegistrationStatus { get; set; }
        public string AdmissionStatus { get; set; }
        public string AdmissionType { get; set; }
        
       

        /// <summary>
        /// FromDate and ToDate are strings on the same record, so a filter range and the row data
        /// share one type.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }

       
        

        
    }
}
