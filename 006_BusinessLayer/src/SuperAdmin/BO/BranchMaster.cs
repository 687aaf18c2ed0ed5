/*
 * Holds a branch's full profile in one flat record: the owning school, contact numbers, an address
 * with city, state and country ids and names, registration and numbering sequences, director and
 * principal contacts, client type and plan, app and SMS status flags, and coordinates. It also
 * carries per-user context such as a student, a staff id, a login name and password, an action
 * string and the inserting user's id. Lists of branches and sessions can ride along with it.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class BranchMaster
    {
        public int AppAccessId { get; set; }
        public string ClassMasterName { get; set; }
        public int StudentId { get; set; }
        public string AdmissionNumber { get; set; }
        public int AppId { get; set; }
        public string DisplayBranchName { get; set; }
        public string Session { get; set; }
        /// <summary>
        /// IsDefaultBranch and IsActive are integer flags, while SameTimeExamResult and the app and
        /// SMS status fields below are bools.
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
        public int AffilatedById { get; set; }
        public string WebsiteUrl { get; set; }
        public string BranchLogo { get; set; }
        public int StateId { get; set; }
        public string StateName { get; set; }
        public string EmailId { get; set; }
        public string RegistrationNumber { get; set; }
        /// <summary>
        /// The receipt, admission and registration sequences are stored as text, not as numeric
        /// counters.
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
        /// The project and mobile app start dates are strings; this class does no date parsing.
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
        /// <summary>
        /// Latitude and Longitude are strings, so any numeric conversion happens outside this
        /// class.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public int IsFollowUp { get; set; }
        public List<BranchList> BranchList { get; set; }
        public List<SessionList> SessionList { get; set; }
    }
}
