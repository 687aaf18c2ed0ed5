/*
 * Carries report card generation data: class, section and branch ids, a list of school details and
 * marks held as one string. A response type wraps these objects with a code, a message and a
 * count. SchoolDetails groups the branch's contact, affiliation, registration and logo values, and
 * every one of them is a string.
 */
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class GenrateReportCardBO
    {
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int BranchId { get; set; }
        public List<SchoolDetails> schoolDetails{ get; set; }
        /// <summary>
        /// MarksDetails is one string rather than a list, so any structure inside it is set by
        /// whatever writes it and must be parsed by whatever reads it.
        /// </summary>
        public string MarksDetails { get; set; }
        

    }
    public class ResponseGenrateReportCardBO
    {
        public List<GenrateReportCardBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class SchoolDetails
    {
        public string  BranchName { get; set; }
        public string MobileNo1 { get; set; }
        public string Pincode { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string SocityName { get; set; }
        public string AffilatedBy { get; set; }
        public string EmailId { get; set; }
        public string WebsiteUrl { get; set; }
        public string WebURL { get; set; }
        public string RegistrationNumber { get; set; }
        public string BranchLogo { get; set; }


    }
}
