/*
 * Declares the data shapes that carry one hostel staff record and its related lists between
 * layers, plus a wrapper that returns a list of such records with a response code, message and
 * record count. HostelStaff holds only auto-implemented properties on top of Common, so it does no
 * validation, parsing or calculation of its own. Whatever fills an instance decides which members
 * matter for a given call. Its nested lists (periods, branches, attendance, leave, login and
 * section entries and so on) stay null until someone assigns them.
 */
using System.Collections.Generic;
namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// One flat bag that mixes profile, document, class-assignment, timetable, salary and report
    /// fields. A given use may set only some members and leave the rest at their defaults of 0 or
    /// null.
    /// </summary>
    public class HostelStaff : Common
    {
        public int SchoolId { get; set; }
        public string SchoolName { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// BranchIds and BranchNames are plain strings kept beside the single BranchId and
        /// BranchName. Nothing in this class splits them or ties them to each other.
        /// </summary>
        public string BranchIds { get; set; }
        public string BranchName { get; set; }
        public string BranchNames { get; set; }
        public int GenderId { get; set; }
        public string Gender { get; set; }
        public string Country { get; set; }
        public int CountryId { get; set; }
        public string State { get; set; }
        public int StateId { get; set; }
        public string City { get; set; }
        /// <summary>
        /// JoiningDate, ConfirmationDate and DOB are strings, so their format is whatever the
        /// producer writes. No parsing or range check happens here.
        /// </summary>
        public string JoiningDate { get; set; }
        public string ConfirmationDate { get; set; }
        public string DOB { get; set; }
        public string BankDetail { get; set; }
        public string PanNo { get; set; }
        public string AadharNo { get; set; }
        public string OtherDocumentName { get; set; }
        public string OtherDocPath { get; set; }
        /// <summary>
        /// These int ids sit beside the matching number and path strings above, but the class does
        /// not link an id to its text or path.
        /// </summary>
        public int AadharNoId { get; set; }
        public int OtherDocumentId { get; set; }
        public int PanNoId { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string ProfilePic { get; set; }
        public string AadharPath { get; set; }
        public string PanPath { get; set; }
        /// <summary>
        /// Renaming SalutaionId would change the member name that any code or serializer binding by
        /// name relies on.
        /// </summary>
        public int SalutaionId { get; set; }
        public int TeacherTimeTableId { get; set; }
        public int StaffId { get; set; }
        public int Studentmasterid { get; set; }
        /// <summary>
        /// IsActive1 is a string and is a separate property from the int IsActive further down, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public string IsActive1 { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// ClassSubjectAssignIdList and PeriodList are single strings, not collections. Any list
        /// format inside them is set by the code that fills and reads them.
        /// </summary>
        public string ClassSubjectAssignIdList { get; set; }
        public string StaffName { get; set; }
        public string StaffCode { get; set; }
        public string ImagePath { get; set; }
        public int IsActive { get; set; }
        public int HaveAppacces { get; set; }
        public int ClassId { get; set; }
        public int Id { get; set; }
        public string ClassName { get; set; }
        public int StaffClassSubjectAssignmentId { get; set; }
        public int ClassSubjectId { get; set; }
        public string ClassSubjectName { get; set; }
        public string EmergencyMobileNo { get; set; }
        public int StaffCategoryId { get; set; }
        public string StaffCategory { get; set; }
        public int PeriodId { get; set; }
        public string PeriodName { get; set; }
        public string PeriodTime { get; set; }
        public string StaffPeriodTime { get; set; }
        public int SectionId { get; set; }
        public int ClassSectionId { get; set; }
        public string SectionName { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        /// <summary>
        /// Collection members have no initializer, so they are null until assigned and need a null
        /// check before enumeration.
        /// </summary>
        public List<AssignPeriodHostelStaff> AssignPeriodHostelStaffList { get; set; }
        public List<SuperAdmin.BO.BranchMaster> BranchMasterList { get; set; }
        public List<SuperAdmin.BO.AppAccessTypeList> AppAccessTypeList { get; set; }
        public List<LoginType> LoginTypeList { get; set; }
        public List<HostelStaffPeriodDayIdList> DayIdList { get; set; }
        public string UserTypes { get; set; }
        public string PeriodList { get; set; }

        public int DesignationId { get; set; }
        public string DesignationName { get; set; }
        public List<HostelStaffAttendanceRecord> HostelStaffAttendanceList { get; set; }
        public string CreatedBy { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string HusbandName { get; set; }
        public string Aadhaar { get; set; }
        public string FamilyId { get; set; }
        public string OtherDetails { get; set; }
        public string StaffType { get; set; }
        public string Qualification { get; set; }
        public string EmailId { get; set; }
        public List<ImportHostelStaffExcell> ImportHostelStaffExcell { get; set; }
        public List<HostelStaffCreateLoginList> HostelStaffLoginList { get; set; }
        public List<HostelStaffSectionAssignList> HostelStaffSectionList { get; set; }
        public List<HostelStaffHighestLeave> HostelStaffHighestLeave { get; set; }
        public string CurrentDate { get; set; }
        public string ReportDate { get; set; }
        public string DisplayCurrentDate { get; set; }
        public string DisplayFromDate { get; set; }
        public string DisplayToDate { get; set; }
        public string DisplayReportDate { get; set; }
        /// <summary>
        /// Salary is an int while the pay breakdown below uses decimal. Assigning a decimal here
        /// needs an explicit cast, and that cast drops the fraction, so 1500.75 becomes 1500.
        /// </summary>
        public int Salary { get; set; }
        /// <summary>
        /// staffId differs from StaffId only in case, and C# treats them as two independent
        /// properties. A value written to one is not seen through the other.
        /// </summary>
        public int staffId { get; set; }
        /// <summary>
        /// mobile and address are separate from MobileNo1, MobileNo2, AddressLine1 and
        /// AddressLine2, and nothing copies values between them.
        /// </summary>
        public string mobile { get; set; }
        public string address { get; set; }
        public string SalaryWord { get; set; }
        public string AppAccessType { get; set; }
        public string AssigndClass { get; set; }
        public string AssigndSection { get; set; }
        public string NameAndAddress { get; set; }
        public string Designation { get; set; }
        /// <summary>
        /// C80, D80, E80 and TTA80 are raw strings, so no numeric format is enforced on them here.
        /// </summary>
        public string C80 { get; set; }
        public string D80 { get; set; }
        public string E80 { get; set; }
        public string TTA80 { get; set; }
        public string DateOfJoining { get; set; }
        public string Date { get; set; }
        public string Tentative { get; set; }
        public string Declaration { get; set; }
        public int TDSID { get; set; }
        public string AffiliationNo { get; set; }
        public int CategoryId { get; set; }
        public int Radiobtn { get; set; }
        public List<HostelStaffIdListTDS> HostelStaffIdListTDS { get; set; }
        /// <summary>
        /// GrossSalary, TotalDeduction, NetSalary and the components between them are independent
        /// decimals. Nothing here computes one from the others, so any relation between them holds
        /// only if the filling code keeps it.
        /// </summary>
        public decimal GrossSalary { get; set; }
        public string EmpId { get; set; }
        public decimal TotalDeduction { get; set; }
        public decimal Adv { get; set; }
        public decimal Rate { get; set; }
        public decimal Period { get; set; }
        public decimal BasicConsolePay { get; set; }
        public decimal GradePay { get; set; }
        public decimal DA { get; set; }
        public decimal HRA { get; set; }
        public decimal MedicalAll { get; set; }
        public string PFNo { get; set; }
        public decimal NetSalary { get; set; }
        public decimal ContToCoronaFund { get; set; }
        public decimal ESI { get; set; }
        public decimal ProvidentFund { get; set; }
        public decimal IncomeTax { get; set; }
        public string PAN { get; set; }
        public string UAN { get; set; }
        public string Session { get; set; }
        public List<HostelStaffHighestAbsent> HostelStaffHighestAbsent { get; set; }
        public string BloodGroup { get; set; }
    }

    /// <summary>
    /// Wraps a result list with responseCode and responseMessage. RecordCount is a separately set
    /// int, not derived from responseObject.Count, so it matches the list length only if the
    /// producer sets it that way.
    /// </summary>
    public class ResponseHostelStaff
    {
        public List<HostelStaff> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
