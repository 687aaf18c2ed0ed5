/*
 * Data for student enquiries and their follow-up reporting. StudentEnquiry is one wide record. It
 * mixes the student's personal, family, address and class details with follow-up counters, staff
 * assignment, date-range filters and nested lists for imports, day-wise counts and follow-ups.
 * DayWisecount, DayWisecountDetails and FollowUp are the rows for those nested lists.
 * ExcelStudentEnquiry is a flat, all-text row for spreadsheet import. StudentRegistration in
 * another file inherits StudentEnquiry, so every member here also appears on registrations.
 */
using System.Collections.Generic;
namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Holds no logic. Unset strings are null and unset ints are 0, so a consumer cannot tell a
    /// missing value from an explicit 0.
    /// </summary>
    public class StudentEnquiry 
    {
        /// <summary>
        /// Three int counters that sit beside the detail fields; the class computes none of them.
        /// </summary>
        public int NotDone { get; set; }
        public int Done { get; set; }
        public int TodayFollowUP { get; set; }
        public string Remarks { get; set; }
        public int TestMarks { get; set; }
        public int StudentEnquiryNumber { get; set; }
        /// <summary>
        /// Dates in this class, such as FollowUpNewDate, TestDate, EnquiryDate, DOB, FromDate and
        /// ToDate, are kept as strings, so their format is up to whoever fills and reads them.
        /// </summary>
        public string FollowUpNewDate { get; set; }
        public string TestDate { get; set; }
        public string FollowUpDescription { get; set; }
        public string Course { get; set; }
        public string StaffName { get; set; }
        public int StageId { get; set; }
        public string StageName { get; set; }
        /// <summary>
        /// The spelling Discription is the member's real name and must be used as written; FollowUp
        /// and DayWisecountDetails spell it the same way.
        /// </summary>
        public string Discription { get; set; }
        public string Action2 { get; set; }
        public string AssignStatus { get; set; }
        public int StaffId { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Free text string: the class neither checks nor parses what is stored here.
        /// </summary>
        public string JsonData { get; set; }
        /// <summary>
        /// A single string despite the plural name, so any set of ids has to be packed into it and
        /// unpacked by the code on either side.
        /// </summary>
        public string StudentEnqireIds { get; set; }
        public int CreatedBy { get; set; }
        public int Id { get; set; }
        public string AppAccessDisplayName { get; set; }
        /// <summary>
        /// Total and the FollowUP fields are strings, unlike the int counters above, so they are
        /// not summed or compared as numbers here.
        /// </summary>
        public string Total { get; set; }
        public string FollowUP1 { get; set; }
        public string FollowUP2 { get; set; }
        public string FollowUP3 { get; set; }
        public string Email { get; set; }
        public string FatherAnnualIncome { get; set; }
        public string MotherAnnualIncome { get; set; }
        public string Reference { get; set; }
        public string AlreadyStudyingStudent { get; set; }
        public string AlreadyStudyingStudentClass { get; set; }
        public string AlreadyStudentYearOfJoining { get; set; }
        public string RelationShipWithAlreadyStudyingStudent { get; set; }
        public string IntrestedStudent1 { get; set; }
        public string IntrestedStudent1MobileNo { get; set; }
        public string IntrestedStudent2 { get; set; }
        public string IntrestedStudent2MobileNo { get; set; }
        public string AdvisorName { get; set; }
        public string ContactedAgain { get; set; }
        public string TotalFee { get; set; }
        public string AdmissionStatusNew { get; set; }
        public int StudentEnquiryMasterId { get; set; }
        /// <summary>
        /// Rows for a spreadsheet import, each typed as ExcelStudentEnquiry; the list is null until
        /// assigned.
        /// </summary>
        public List<ExcelStudentEnquiry> lstExcel { get; set; }
        /// <summary>
        /// Report lists filled alongside the main record; each is null until assigned.
        /// </summary>
        public List<DayWisecountDetails> DayWisecountDetails { get; set; }
        public List<DayWisecount> DayWisecount { get; set; }
        public List<FollowUp> FollowUp { get; set; }
        /// <summary>
        /// A date-range filter kept as two strings, so this class does no ordering check between
        /// them.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string StudentName { get; set; }
        public string EnquiryMasterCode { get; set; }
        /// <summary>
        /// Many lookups come as a pair, an int id plus a display string (gender, country, state,
        /// city, category, jobs, qualifications, class, shift, referral, talent, problem). The two
        /// halves are set separately and nothing keeps them in step.
        /// </summary>
        public int GenderId { get; set; }
        public string Gender { get; set; }
        public string Country { get; set; }
        public int CountryId { get; set; }
        public string State { get; set; }
        public int StateId { get; set; }
        public string City { get; set; }
        public int CityId { get; set; }
        public string EnquiryDate { get; set; }
        public string DOB { get; set; }
        public string SubCategory { get; set; }
        /// <summary>
        /// EWS is a string while IsEWS below is an int; they are separate properties with no link.
        /// </summary>
        public string EWS { get; set; }
        public string ReferalBy { get; set; }
        public string FatherAadharNo { get; set; }
        public string MotherAadharNo { get; set; }
        public string FamilyId { get; set; }
        /// <summary>
        /// Identity and bank numbers are strings, so leading zeros are kept and no check-digit or
        /// length check happens here.
        /// </summary>
        public string BankAccountNo { get; set; }
        public string AadharNumber { get; set; }
        public string AnniversaryDate { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string LandlineNo { get; set; }
        public string Pincode { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public int CategoryId { get; set; }
        public string Category { get; set; }
        public int IsEWS { get; set; }
        public string FatherName { get; set; }
        public int FatherJobId { get; set; }
        public string FatherJob { get; set; }
        public int FatherMaxQualificationId { get; set; }
        public string FatherMaxQualification { get; set; }
        public string MotherName { get; set; }
        public int MotherJobId { get; set; }
        public string MotherJob { get; set; }
        public int MotherMaxQualificationId { get; set; }
        public string MotherMaxQualification { get; set; }
        public int CurrentClassId { get; set; }
        public string CurrentClass { get; set; }
        public string CurrentSchoolName { get; set; }
        public string CurrentClassPercentage { get; set; }
        /// <summary>
        /// ClassEnquiryFor and ClassIdEnquiryFor form a name and id pair, separate from ClassId and
        /// CurrentClassId.
        /// </summary>
        public string ClassEnquiryFor { get; set; }
        public int ClassIdEnquiryFor { get; set; }
        public int ShiftPreferenceId { get; set; }
        public string ShiftPreference { get; set; }
        public string Session { get; set; }
        /// <summary>
        /// Status-like flags such as ConvertToStudent, IsActive, RegistrationStatus and
        /// AdmissionStatus are ints, so they accept any value, not only 0 or 1.
        /// </summary>
        public int ConvertToStudent { get; set; }
        public string ReferalName { get; set; }
        public int ReferalId { get; set; }
        public int SpecialTalentId { get; set; }
        public string SpecialTalent { get; set; }
        public int SpecialProblemId { get; set; }
        public string SpecialProblem { get; set; }
        public string EnquiryDescription { get; set; }
        public int IsActive { get; set; }
        public int RegistrationStatus { get; set; }
        public int AdmissionStatus { get; set; }
        /// <summary>
        /// A text status kept next to the int AdmissionStatus; the two are independent.
        /// </summary>
        public string StudentAdmissionStatus { get; set; }
        public int StudentFeeGroupID { get; set; }
        public string SRNNo { get; set; }
        public string HouseName { get; set; }
        public int InsertedUserID { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SchoolId { get; set; }
        public string BranchName { get; set; }
        public int TransportId { get; set; }
        public string TransportName { get; set; }
        public int TerminalId { get; set; }
        public string TerminalName { get; set; }
        public int SectionId { get; set; }
        
    }

    /// <summary>
    /// One row of lead totals for the date in EnqDate. The class does not enforce that the assigned
    /// plus unassigned counts equal TotalLeads.
    /// </summary>
    public class DayWisecount
    {
        public int TotalLeads { get; set; }
        public int AssignedLeads { get; set; }
        public int UnAssignedLeads { get; set; }
        public int PendingLeads { get; set; }
        public int UnderProcessLeads { get; set; }
        public int RejectLeads { get; set; }
        public int ConfirmedLeads { get; set; }
        public string EnqDate { get; set; }
    }

    /// <summary>
    /// One follow-up entry. StudentEnqueryId, with its own spelling, holds the enquiry it belongs
    /// to.
    /// </summary>
    public class FollowUp
    {
        public int StudentEnqueryId { get; set; }
        public int BranchId { get; set; }
        public int AutoId { get; set; }
        public string Discription { get; set; }
        public string Date { get; set; }
        public string Status { get; set; }
    }
    /// <summary>
    /// A per-enquiry row for the day-wise report, carrying contact details and the latest follow-up
    /// text, date and status.
    /// </summary>
    public class DayWisecountDetails
    {
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string Discription { get; set; }
        public string Date { get; set; }
        public string Status { get; set; }
        public string AssignStatus { get; set; }
        public int StudentEnquiryMasterId { get; set; }

    }
    /// <summary>
    /// Every column is a string apart from BranchId, so values from the sheet (IsEWS, Percentage,
    /// dates) arrive unparsed and must be converted before use. Some names differ from
    /// StudentEnquiry, for example ReferBy, ShiftPrefrence and anniversaryDate.
    /// </summary>
    public class ExcelStudentEnquiry
    {
        public string StudentName { get; set; }
        public string Gender { get; set; }
        public string ClassEnquiry { get; set; }
        public string ClassRegistration { get; set; }
        public string City { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string LandlineNo { get; set; }
        public string EnquiryDate { get; set; }
        public string Category { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string PreviousClass { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ReferBy { get; set; }
        public string Percentage { get; set; }
        public string PreviousSchoolName { get; set; }
        public string ShiftPrefrence { get; set; }
        public string IsEWS { get; set; }
        public string Session { get; set; }
        public string FatherOccupation { get; set; }
        public string FatherQualification { get; set; }
        public string MotherOccupation { get; set; }
        public string MotherQualification { get; set; }
        public string ExtraTalent { get; set; }
        public string Problem { get; set; }
        public string Description { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string StudentAadharNumber { get; set; }
        public string ParentBankAccountNumber { get; set; }
        public string anniversaryDate { get; set; }
        public string DOB { get; set; }
        public string SubCategory { get; set; }
        public string FatherAadharNumber { get; set; }
        public string MotherAadharNumber { get; set; }
        public string FamilyIdNumber { get; set; }
        public string Pincode { get; set; }

    }
    /// <summary>
    /// The standard wrapper: a list of results, a code and a message as strings, and a record count
    /// set by whoever builds it.
    /// </summary>
    public class ResponseStudentEnquiry
    {
        public List<StudentEnquiry> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
