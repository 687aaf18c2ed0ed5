/*
 * Declares plain data-holder classes with public auto-properties and no behaviour, used as records
 * for an admin student list, a sibling lookup, admit-card printing, branch promotion, SMS sends,
 * and an online admission form workflow with its dashboard, groups, staff, assignments and a
 * WhatsApp OTP result. The only links between classes are two lists: the dashboard holds a list of
 * application records, and the admit-card record holds a list of student detail items. Nothing
 * here validates, converts or defaults any value beyond what the language gives, so whatever a
 * caller sets is passed through unchanged.
 */
using System.Collections.Generic;

namespace BusinessLayer.Advertisements.BO
{

    /// <summary>
    /// For StudentList- Admin web 
    /// </summary>
    public class StudentListForUpdate
    {
        /// <summary>
        /// With the default constructor every int property here starts at 0 and every string at
        /// null, so a reader cannot tell an unset id from an id of 0 without its own convention.
        /// </summary>
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        /// <summary>
        /// DOB and AnniversaryDate are strings, so no date format is enforced here; the code that
        /// writes and reads them must agree on a format and do its own parsing.
        /// </summary>
        public string DOB { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string EmailId { get; set; }
        public string Pincode { get; set; }
        public string SRNNo { get; set; }
        /// <summary>
        /// Identity and account numbers are strings rather than numbers, so leading zeros, spaces
        /// or separators are kept exactly as supplied and are never checked for length.
        /// </summary>
        public string AadharNumber { get; set; }
        public string FamilyIdNo { get; set; }
        public string PermanentEducationNum { get; set; }
        public string ApaarID { get; set; }
        public string FatherAadharNo { get; set; }
        public string MotherAadharNo { get; set; }
        public string BloodGroup { get; set; }
        public string Weight { get; set; }
        public string Height { get; set; }
        public string EnrollmentNo { get; set; }
        /// <summary>
        /// Several lookups come as an int id paired with display text (GenderId and Gender, ClassId
        /// and Class, SectionId and Section, CategoryId and Category); nothing keeps a pair
        /// consistent, so setting one does not update the other.
        /// </summary>
        public int GenderId { get; set; }
        public string Gender { get; set; }
        public int ClassId { get; set; }
        public string Class { get; set; }
        public string LandlineNo { get; set; }
        /// <summary>
        /// RollNo is an int, while the CBSE roll numbers below are strings, so moving a value
        /// between them needs an explicit conversion.
        /// </summary>
        public int RollNo { get; set; }
        public int SectionId { get; set; }
        public string Section { get; set; }
        public string AnniversaryDate { get; set; }
        public int CategoryId { get; set; }
        public string Category { get; set; }
        public string AdmissionNumber { get; set; }
        public string FatherJob { get; set; }
        public string FatherMaxQualification { get; set; }
        public string MotherJob { get; set; }
        public string MotherMaxQualification { get; set; }
        public string ParentsAccountNumber { get; set; }
        public string AdmissionStatus { get; set; }
        public string HouseName { get; set; }
        public string SubCategory { get; set; }
        public string CBSERollNo { get; set; }
        public string RegistrationNoix { get; set; }
        public string RegistrationNox { get; set; }
        public string MotherEmail { get; set; }
        public string CBSERollNoX { get; set; }
        public string CBSERollNoXII { get; set; }
        public string FatherPhone { get; set; }
        public string MotherPhone { get; set; }
        public string Achivement { get; set; }
        public string Relegion { get; set; }
        /// <summary>
        /// AppAccessId is a string in this class but an int in AdminApplicationsDashboard, so
        /// copying it between the two needs a conversion.
        /// </summary>
        public string AppAccessId { get; set; }
        public string IpAddress { get; set; }
        public string Location { get; set; }
        public string StudentImageNumber { get; set; }
        public string BusNo { get; set; }
    }

    public class SiblingListBO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        /// <summary>
        /// The sibling request carries branch and class as ints plus one string payload whose
        /// content and format this class does not define.
        /// </summary>
        public string dtasstring { get; set; }

    }

    public class JsonResponse
    {
        /// <summary>
        /// The payload is a single string, so any structured content must be serialized by the
        /// sender before assignment and parsed by the receiver.
        /// </summary>
        public string Data { get; set; }
    }

    /// <summary>
    /// For Subject Wise Admit Card Printing New Print Functionality
    /// </summary>
    public class PrintSubjectwiseAdmitBO
    {
        public int StudentId { get; set; }
        /// <summary>
        /// The class has both a single StudentId and a string StudentIds and does not relate them;
        /// the caller must set whichever one its consumer reads.
        /// </summary>
        public string StudentIds { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int ExamId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string DOB { get; set; }
        public string AdmissionNumber { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string ExaminationName { get; set; }
        public string ExaminationCenter { get; set; }
        public string ExamTime { get; set; }
        public int RollNo { get; set; }
        public string ImagePath { get; set; }
        public string BranchName { get; set; }
        public string BranchLogo { get; set; }
        public string TeacherSignaturePath { get; set; }
        public string EmailId { get; set; }
        public string MobileNo1 { get; set; }
        public string AddressLine1 { get; set; }
        public string Session { get; set; }
        public string WebsiteUrl { get; set; }
        public string AffiliationNo { get; set; }
        /// <summary>
        /// The list is null until assigned, so code that iterates it must create it or check for
        /// null first.
        /// </summary>
        public List<StudentDetailsLists> StudentDetailsList { get; set; }
    }

    public class PromoteOldToNewBranch
    {
        /// <summary>
        /// The old and new branch ids are independent ints; nothing here stops them from being
        /// equal or from being left at 0.
        /// </summary>
        public int OldBranchId { get; set; }
        public int NewBranchId { get; set; }

    }

    public class SentSMSBO
    {
        public int SchoolId { get; set; }
        public string ClassName { get; set; }
        /// <summary>
        /// The mobile number is text, so any prefix or formatting is kept as given and is not
        /// checked as a valid number.
        /// </summary>
        public string MobileNo { get; set; }
    }

    #region BO classes for Online Form (Admin App)
    public class AdminApplicationsDashboard
    {
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public int AppAccessId { get; set; }
        public int ClassGroupId { get; set; }
        /// <summary>
        /// Action is a free string, so the set of accepted values is decided by the code that reads
        /// it, not by this class.
        /// </summary>
        public string Action { get; set; }
        /// <summary>
        /// Every counter defaults to 0, so a count the data source never fills in looks the same as
        /// a real count of zero.
        /// </summary>
        public int TotalApplication { get; set; }
        public int TodayApplication { get; set; }
        public int AssignedToStaff { get; set; }
        public int NotAssignedToStaff { get; set; }
        public int TotalStaffApproved { get; set; }
        public int TotalStaffDisapproved { get; set; }
        public int TotalStaffOnHold { get; set; }
        public int TotalStaffPending { get; set; }
        public int TotalAdminApproved { get; set; }
        public int TotalRegistered { get; set; }
        public int TotalApplicationAssign { get; set; }
        public int TodayAssigned { get; set; }
        public int TotalPendingVerification { get; set; }
        public int TotalApproved { get; set; }
        public int TotalDisApproved { get; set; }
        public int TotalOnHold { get; set; }
        public int ToDayVerified { get; set; }

        /// <summary>
        /// The detail list is null until assigned, so a dashboard built only with counters has no
        /// rows, and readers must check for null before looping.
        /// </summary>
        public List<ApplicationDetails> admindashboarddetail { get; set; }

    }
    public class ApplicationDetails
    {
        public int UserId { get; set; }
        public string ApplicationNo { get; set; }
        public string StudentName { get; set; }
        public int GenderId { get; set; }
        public string GenderName { get; set; }
        public string ContactNo { get; set; }
        public string WhatsappNo { get; set; }
        public string Nationality { get; set; }
        public string FamilyId { get; set; }
        public string Email { get; set; }
        public string BirthPlace { get; set; }
        public string AadharNumber { get; set; }
        public string DistanceSchoolHome { get; set; }
        public string AgeonApril { get; set; }
        public string FamilyIncome { get; set; }
        public string FamilyIncomeInWords { get; set; }
        public string PermanentHouseNo { get; set; }
        public string PermanentStreetNo { get; set; }
        public string PermanentCity { get; set; }
        public string PermanentState { get; set; }
        /// <summary>
        /// Yes/no style fields in this record, such as AddressSameAsPermanent, IsSibling,
        /// IsBPLFamily and IsDisability, are strings rather than bools, so their accepted spellings
        /// are not fixed here.
        /// </summary>
        public string AddressSameAsPermanent { get; set; }
        public string CorrespondenceHouseNo { get; set; }
        public string CorrespondenceStreetNo { get; set; }
        public string CorrespondenceCity { get; set; }
        public string CorrespondenceState { get; set; }
        public int ClassId { get; set; }
        public string ClassPassed { get; set; }
        public string LastSchoolAttend { get; set; }
        public string AlternateContact { get; set; }
        public string MotherName { get; set; }
        public string MotherContactNo { get; set; }
        public string MotherQualification { get; set; }
        public string MotherOccupation { get; set; }
        public string MotherDesignation { get; set; }
        public string MotherAadhaar { get; set; }
        public string MotherAccount { get; set; }
        public string MotherIfsc { get; set; }
        public string MotherPan { get; set; }
        public string MotherIncome { get; set; }
        public string MotherTaxPayee { get; set; }
        public string MotherAddressOffice { get; set; }
        public string FatherName { get; set; }
        public string FatherContactNo { get; set; }
        public string FatherQualification { get; set; }
        public string FatherOccupation { get; set; }
        public string FatherDesignation { get; set; }
        public string FatherAadhaar { get; set; }
        public string FatherAccount { get; set; }
        public string FatherIfsc { get; set; }
        public string FatherPan { get; set; }
        public string FatherIncome { get; set; }
        public string FatherTaxPayee { get; set; }
        public string FatherAddressOffice { get; set; }
        public string GuardianName { get; set; }
        public string GuardianContactNo { get; set; }
        public string GuardianQualification { get; set; }
        public string GuardianOccupation { get; set; }
        public string GuardianDesignation { get; set; }
        public string GuardianAadhaar { get; set; }
        public string GuardianAccount { get; set; }
        public string GuardianIfsc { get; set; }
        public string GuardianPan { get; set; }
        public string GuardianIncome { get; set; }
        public string GuardianTaxPayee { get; set; }
        public string GuardianAddressOffice { get; set; }
        public string IsSibling { get; set; }
        public string SiblingName { get; set; }
        /// <summary>
        /// The sibling class and section ids are strings here, although class ids elsewhere in this
        /// file are ints, so comparing them needs a conversion.
        /// </summary>
        public string SiblingClassId { get; set; }
        public string SiblingClassName { get; set; }
        public string SiblingSectionId { get; set; }
        public string SiblingSectionName { get; set; }
        public string SiblingAdmission { get; set; }
        public string SiblingRoll { get; set; }
        public string SiblingSchool { get; set; }
        public string HeightStudent { get; set; }
        public string BlodGroup { get; set; }
        public string VisionL { get; set; }
        public string VisionR { get; set; }
        public string WeightStudent { get; set; }
        public string OralHygiene { get; set; }
        public string Allergy { get; set; }
        public string IsBPLFamily { get; set; }
        public string BPLCertificateNo { get; set; }
        public string BPLIssuingAuthority { get; set; }
        public string BPLIssuedDate { get; set; }
        public string Religion { get; set; }
        public string Category { get; set; }
        public string Caste { get; set; }
        public string CasteCertNo { get; set; }
        public string CasteCertAuthority { get; set; }
        public string CasteCertDate { get; set; }
        public string IsDisability { get; set; }
        public string DisabilityPercentage { get; set; }
        public string DisabilityIssuingAuthority { get; set; }
        public string DisabilityIssuedDate { get; set; }
        public string EmergencyPersonName { get; set; }
        public string EmergencyRelation { get; set; }
        public string EmergencyPhone { get; set; }
        public string FormAppliedPersonName { get; set; }
        public string RelationWithChild { get; set; }
        /// <summary>
        /// The document and photo fields are strings, so they carry references or encoded text,
        /// never binary data held in this object.
        /// </summary>
        public string BirthCertificate { get; set; }
        public string StudentPhoto { get; set; }
        public string FatherPANPhoto { get; set; }
        public string BPLCertificate { get; set; }
        public string DisabilityCertificate { get; set; }
        public string DOB { get; set; }
        public string StaffName { get; set; }
        public string StaffStatus { get; set; }
        public string StaffRemarks { get; set; }
        public string StaffVerifiedDate { get; set; }
        public string AdminStatus { get; set; }
        public string AdminRemarks { get; set; }
        public string ApplicationFormSubmitDate { get; set; }
        public string RegistrationMessageStatus { get; set; }
        /// <summary>
        /// IsRegistrationMsgSent is an int, while RegistrationMessageStatus is separate text;
        /// nothing ties the two together, so both must be set when either changes.
        /// </summary>
        public int IsRegistrationMsgSent { get; set; }
        public string AdminApprovalDate { get; set; }
        public string RegistrationFormSubmitDate { get; set; }
    }

    public class OnlineFormGroup
    {
        public int BranchId { get; set; }
        public int GroupId { get; set; }
        public string GroupName { get; set; }

    }
    public class OnlineFormStaff
    {
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
    }

    public class AssignOnlineFormToStaff
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        /// <summary>
        /// UserIds is one string rather than a collection, so any grouping of ids must be encoded
        /// into it by the caller and decoded by the reader.
        /// </summary>
        public string UserIds { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// CreatedBy is free text, not an id, so it is not checked against StaffId or any staff
        /// record.
        /// </summary>
        public string CreatedBy { get; set; }

    }

    public class WhatsappOtp
    {
        public string MobileNo { get; set; }
        /// <summary>
        /// The OTP is a string, so leading zeros survive; IsSuccess defaults to false, so a result
        /// that is never filled in reads as a failure.
        /// </summary>
        public string Otp { get; set; }
        public bool IsSuccess { get; set; }
    }
    #endregion

}
