/*
 * Holds one branch's profile: names, code, phone numbers, pincode, four address lines, affiliation
 * details, email, website, logo and signature paths. Every property is a string, including
 * BranchId, which is an int on most other types in this namespace.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class SchoolMasterList
    {
        public string BranchId { get; set; }
        public string DisplayBranchName { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string LandlineNo { get; set; }
        public string Pincode { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string SocityName { get; set; }
        public string AffilatedBy { get; set; }
        public string AffiliationNo { get; set; }
        public string SchoolCode { get; set; }
        public string EmailId { get; set; }
        public string WebsiteUrl { get; set; }
        public string BranchLogo { get; set; }
        public string Palace { get; set; }
        /// <summary>
        /// Releasingdate is text, so this type enforces no date format.
        /// </summary>
        public string Releasingdate { get; set; }
        public string TeacherSignaturePath { get; set; }
    }
}
