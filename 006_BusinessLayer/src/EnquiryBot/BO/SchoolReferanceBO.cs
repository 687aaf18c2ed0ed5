/*
 * Holds one referral record: name, mobile, address and current school, with the refer and
 * admission dates and the status kept as strings. Apart from BranchId and IsActive, the only
 * integer fields are AppAccessId and ReferId. Nothing parses or validates the other fields, so
 * OfferApplicable and ReferStatus accept any text.
 */
namespace BusinessLayer.EnquiryBot.BO
{
    public class SchoolReferanceBO
    {
        public string Action { get; set; }
        public string Address { get; set; }
        public string AdmissionDate { get; set; }
        public int AppAccessId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string CurrentSchool { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public string MobileNo { get; set; }
        public string Name { get; set; }
        public string OfferApplicable { get; set; }
        public string ReferDate { get; set; }
        public int ReferId { get; set; }
        public string ReferStatus { get; set; }
        public string Remarks { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
}
