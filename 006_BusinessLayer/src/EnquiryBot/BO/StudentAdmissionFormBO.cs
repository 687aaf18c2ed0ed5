/*
 * Plain property holders for a student admission form, plus a wrapper returning a list of forms
 * with a response code, message and record count. Nothing here parses or checks values, so DOB and
 * CreatedOn stay as text, and GenderId and IsActive are bare ints with no meaning fixed in this
 * code.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.EnquiryBot.BO
{
    public class StudentAdmissionFormBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// A single string, unlike the int BatchTimingId on BatchTimingBO; this class does no
        /// splitting or parsing of it.
        /// </summary>
        public string BatchTimingIds { get; set; }
        public int BatchRelationId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string EducationalBackground { get; set; }
        public string CurrentSchool { get; set; }
        public int GenderId { get; set; }
        /// <summary>
        /// Held as text, unlike the int ids around it such as StudentId and GenderId.
        /// </summary>
        public string CityId { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string LandlineNo { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string Guardian1Name { get; set; }
        public string DOB { get; set; }
        public int InsertedUserID { get; set; }
        public string EmailId { get; set; }
        public string IPAddress { get; set; }
        public int IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
    }

    public class ResponseStudentAdmissionFormBO
    {
        public List<StudentAdmissionFormBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
