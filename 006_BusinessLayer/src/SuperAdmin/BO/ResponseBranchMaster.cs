/*
 * Defines the branch-list response and a wide branch record. ResponseBranchMaster wraps a list
 * typed as BranchMaster, alongside a code, message and count. BranchList is a flat record of
 * branch identity, contact, address, numbering-sequence settings, client and plan details, app and
 * SMS status flags, login and token fields, and app access values. SessionList holds only a
 * Session string, the same field BranchList starts with. All members are unchecked
 * auto-properties.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseBranchMaster
    {
        /// <summary>
        /// The element type is BranchMaster, not BranchList, so BranchList records cannot go in
        /// this list without a conversion.
        /// </summary>
        public List<BranchMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class BranchList
    {
        public string Session { get; set; }
        /// <summary>
        /// Flags are of mixed types. IsDefaultBranch and IsActive are ints that default to 0, while
        /// SameTimeExamResult and the status flags are bools that default to false.
        /// </summary>
        public int IsDefaultBranch { get; set; }
        public int SchoolId { get; set; }
        public string SchoolName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string LandlineNo { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string SocityName { get; set; }
        public string AffilatedBy { get; set; }
        /// <summary>
        /// Each id is stored next to its display name (affiliation, state, city, country), and
        /// nothing here keeps the pair consistent.
        /// </summary>
        public int AffilatedById { get; set; }
        public string WebsiteUrl { get; set; }
        public string BranchLogo { get; set; }
        public int StateId { get; set; }
        public string StateName { get; set; }
        public string EmailId { get; set; }
        public string RegistrationNumber { get; set; }
        /// <summary>
        /// Sequence settings are plain strings, and no pattern or format is enforced here.
        /// </summary>
        public string ReceiptNumberSequence { get; set; }
        public string AdmissionNumberSequence { get; set; }
        public bool SameTimeExamResult { get; set; }
        public string WebURL { get; set; }
        public string RegistrationNumberSequence { get; set; }
        public string DirectorName { get; set; }
        public string DirectorContact { get; set; }
        public string PrincipalName { get; set; }
        public string PrincipalContact { get; set; }
        public string ReferredBy { get; set; }
        /// <summary>
        /// ProjectStartdate and MobileAppStartDate are strings, so they are not parsed as dates.
        /// </summary>
        public string ProjectStartdate { get; set; }
        public string ClientType { get; set; }
        public string ClientTypeName { get; set; }
        public int PlanId { get; set; }
        public string PlanName { get; set; }
        public bool MobileAppStatus { get; set; }
        public bool MobileAppSMSStatus { get; set; }
        public bool ERPSMSStatus { get; set; }
        public string MobileAppStartDate { get; set; }
        public int IsActive { get; set; }
        public string Action { get; set; }
        public int InsertedUserID { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }
        public int CountryId { get; set; }
        public string CountryName { get; set; }
        public string Pincode { get; set; }
        public int StaffId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string TokenId { get; set; }
        public string TokenCode { get; set; }
        public int AppAccessId { get; set; }
        public int AppAccessType { get; set; }
        public string AppAccessDisplayName { get; set; }
        public string Schoollogo { get; set; }
        public string SchoolCode { get; set; }
        /// <summary>
        /// BrId is a separate field from BranchId, and nothing here keeps the two equal.
        /// </summary>
        public int BrId { get; set; }
        public int AppAccessGroupId { get; set; }
    }
    public class SessionList
    {
        /// <summary>
        /// This class has a single member and no link to a branch.
        /// </summary>
        public string Session { get; set; }
    }
}
