/*
 * Declares plain data-carrying types for students, staff, salary, attendance and bus complaints,
 * with no methods or logic of their own. Every member is a public auto-property, so values are
 * read and written freely and default to 0 for numbers and null for strings and lists. Three
 * response wrappers (ResponseSalary, ResponseStudent2, ResponseStaff) share one shape: a list in
 * responseObject, plus responseCode, responseMessage and a RecordCount that nothing here ties to
 * the list's length. Staff is the widest type; it nests lists of smaller types such as
 * ClassSecSubArray, AssignPeriodStaff and StaffAttendanceRecord, and uses BranchMaster and
 * AppAccessTypeList from the SuperAdmin namespace imported here.
 */
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Ties one student to one subject, together with class, section and exam identifiers.
    /// Strength, Female and Male are strings rather than numbers, and so are the three Is* flags,
    /// so any counting or true/false test has to convert them first; an unset one reads null, not
    /// "0".
    /// </summary>
    public class StudentSubjectList
    {
        public int StudentId { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string Strength { get; set; }
        public string Female { get; set; }
        public string Male { get; set; }
        public string IsCompulsory { get; set; }
        public string IsOptional { get; set; }
        public string IsAdditional { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// ExamId and ReExamId are separate ints that both default to 0, so a zero cannot be told
        /// apart from a value that was never assigned.
        /// </summary>
        public int ExamId { get; set; }
        public int ReExamId { get; set; }
        public int InsertUserId { get; set; }
    }


    /// <summary>
    /// Holds one student row as text. Every member except ACID is a string, so dates such as DOB,
    /// AdmissionDate and AnniversaryDate, and digit strings such as Pincode, MobileNo1 or
    /// AadharNumber, stay exactly as supplied, leading zeros included; no parsing or validation
    /// happens in this class.
    /// </summary>
    public class ExcelStudentImport
    {
        public string StudentName { get; set; }
        public string EnrollmentNo { get; set; }
        /// <summary>
        /// Gender, Class, Section and Category are carried here as text, whereas
        /// StudentBulkUpdation uses the ints GenderId, SectionId and CategoryId; no mapping between
        /// the two forms exists in this file.
        /// </summary>
        public string Gender { get; set; }
        public string Class { get; set; }
        public string City { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string LandlineNo { get; set; }
        public string Pincode { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }

        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string DOB { get; set; }
        public string RollNo { get; set; }
        public string Section { get; set; }
        public string FatherJob { get; set; }
        public string FatherMaxQualification { get; set; }
        public string MotherJob { get; set; }
        public string MotherMaxQualification { get; set; }
        public string Terminal { get; set; }

        public string Transport { get; set; }

        public string Category { get; set; }
        public string AnniversaryDate { get; set; }
        public string AdmissionDate { get; set; }
        public string BankAccountNo { get; set; }
        public string AadharNumber { get; set; }
        public string RegistrationType { get; set; }
        public string StudentType { get; set; }
        public string InsertedType { get; set; }
        public string StudentStatus { get; set; }
        public string ParentsAccountNumber { get; set; }

        public string AdmissionNumber { get; set; }
        public string AdmissionStatus { get; set; }
        public string FeeGroupName { get; set; }
        public string FatherAadharNo { get; set; }
        public string MotherAadharNo { get; set; }
        public string FamilyIdNo { get; set; }
        /// <summary>
        /// ACID is the only non-string member and reads 0 when nothing sets it.
        /// </summary>
        public Int32 ACID { get; set; }
        public string HouseName { get; set; }
        /// <summary>
        /// UseTransport and UseCafeteria are strings, not bools, so whatever yes/no spelling the
        /// source uses is carried through unchanged.
        /// </summary>
        public string UseTransport { get; set; }
        public string UseCafeteria { get; set; }
        public string BusNo { get; set; }
        public string SRNNo { get; set; }
        public string SiblingName { get; set; }
        public string SiblingClass { get; set; }
        public string SubCategory { get; set; }
    }
    /// <summary>
    /// Carries per-student values keyed by StudentId and BranchId. Unlike ExcelStudentImport it
    /// holds gender, section and category as int ids and has no class field, while names, numbers
    /// and dates stay strings; ids that are never set read 0.
    /// </summary>
    public class StudentBulkUpdation
    {
        public string ApaarId { get; set; }
        public string CBSERollNoX { get; set; }
        public string CBSERollNoXII { get; set; }
        public int BranchId { get; set; }
        public string BloodGroup { get; set; }
        /// <summary>
        /// InsertedUserID is a string here, whereas StudentSubjectList.InsertUserId is an int, so
        /// copying a value between them needs a conversion.
        /// </summary>
        public string InsertedUserID { get; set; }
        public string HostelNo { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string EnrollmentNo { get; set; }
        public int GenderId { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string DOB { get; set; }
        public string RollNo { get; set; }
        public int SectionId { get; set; }
        public int CategoryId { get; set; }
        public string AadharNumber { get; set; }
        public string StudentType { get; set; }
        public string AdmissionNumber { get; set; }
        public string FatherAadharNo { get; set; }
        public string MotherAadharNo { get; set; }
        public string FamilyIdNo { get; set; }
        public string HouseName { get; set; }
        public string ImagePath { get; set; }
        public string UseTransport { get; set; }
        public string UseCafeteria { get; set; }
        public string BusNo { get; set; }
        public string SRNNo { get; set; }
        public string SiblingName { get; set; }
        public string SiblingClass { get; set; }
        public string RegistrationNoix { get; set; }
        public string RegistrationNox { get; set; }
        /// <summary>
        /// PermanentEducationNum is an Int32, so unlike the string identifiers around it, it cannot
        /// keep leading zeros or hold anything above 2,147,483,647 (ten digits).
        /// </summary>
        public Int32 PermanentEducationNum { get; set; }
    }
    /// <summary>
    /// Height, Weight and BloodGroup are free text with no unit or format enforced; StudentId is
    /// the only numeric member.
    /// </summary>
    public class StudentMedicalDetails
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string Height { get; set; }
        public string Weight { get; set; }
        public string BloodGroup { get; set; }
        public string RemarksTerm1 { get; set; }
    }
    /// <summary>
    /// Holds one staff member's salary figures for a month. Every amount is a decimal, which keeps
    /// base-10 fractions exact (0.1 + 0.2 is exactly 0.3, unlike with double). Nothing here
    /// computes one field from another: NetSalary, GrossSalary, TDeduction and TotalDeduction are
    /// stored as given, so any sum, such as gross minus deductions, must be kept consistent by
    /// whatever fills them.
    /// </summary>
    public class StaffSalaryDetails
    {

        public decimal Paid { get; set; }
        public string Remarks { get; set; }
        public decimal OverTime { get; set; }
        /// <summary>
        /// The txt-prefixed deduction and allowance amounts are plain decimals like the rest,
        /// defaulting to 0.
        /// </summary>
        public decimal txtOtherdeduction2 { get; set; }
        public decimal txtOtherdeduction1 { get; set; }
        public decimal txtOtherAllowance1 { get; set; }
        public decimal txtOtherAllowance2 { get; set; }

        public decimal BasicSalary { get; set; }
        public decimal TDSPerMonth { get; set; }
        public decimal AdvancePerMonth { get; set; }
        public decimal TotalAdvance { get; set; }
        public decimal TotalSecurity { get; set; }
        public decimal EffSalary { get; set; }
        public decimal EPfSalary { get; set; }
        public decimal EPFMain { get; set; }
        public decimal FPF { get; set; }
        public decimal EPF { get; set; }
        public decimal HMAll { get; set; }
        public decimal Effec { get; set; }
        public decimal BoardingAll { get; set; }
        public decimal spcBoardingAll { get; set; }
        public decimal TDSRecove { get; set; }
        public decimal TDS { get; set; }
        public decimal NETDeb { get; set; }
        public decimal SigCLEncashment { get; set; }

        public decimal SecurityPerMonth { get; set; }
        /// <summary>
        /// Branchid and BranchId are two distinct properties because C# names are case-sensitive;
        /// setting one leaves the other unchanged.
        /// </summary>
        public int Branchid { get; set; }
        public int StaffId { get; set; }
        public decimal NetSalary { get; set; }
        public int StaffMasterId { get; set; }
        /// <summary>
        /// YearId is a string while MonthId is an int, so the two cannot be compared or sorted
        /// together without converting the year.
        /// </summary>
        public string YearId { get; set; }
        public int MonthId { get; set; }
        public int BranchId { get; set; }
        public int SalaryId { get; set; }
        public decimal GrossSalary { get; set; }
        public string StaffName { get; set; }
        public decimal TDeduction { get; set; }
        public decimal Adv { get; set; }
        public decimal Rate { get; set; }
        public decimal Period { get; set; }
        public decimal BasicConsolePay { get; set; }
        public decimal GradePay { get; set; }
        public decimal DA { get; set; }
        public decimal HRA { get; set; }
        public decimal MedicalAll { get; set; }
        public string PFNo { get; set; }
        public int SrNo { get; set; }
        /// <summary>
        /// NameOfEmpDesgination and NameOfEmpDesignation are separate string properties that differ
        /// by one letter; a value assigned to one is not seen through the other.
        /// </summary>
        public string NameOfEmpDesgination { get; set; }
        /// <summary>
        /// Each field ending in _A, from Rate_A through NetSalary_A, is a separate decimal beside
        /// its unsuffixed namesake; nothing in this class copies or derives one from the other.
        /// </summary>
        public decimal Rate_A { get; set; }
        public decimal Period_A { get; set; }
        public decimal BasicConsolePay_A { get; set; }
        public decimal GradePay_A { get; set; }
        public decimal DA_A { get; set; }
        public decimal HRA_A { get; set; }
        public decimal MedicalAll_A { get; set; }
        public decimal GrossSalary_A { get; set; }
        public decimal ProvidentFund_A { get; set; }
        public decimal ESI_A { get; set; }
        public decimal Adv_A { get; set; }
        public decimal IncomeTax_A { get; set; }
        public decimal TotalDeduction_A { get; set; }
        public decimal NetSalary_A { get; set; }
        public string UAN { get; set; }
        public string PAN { get; set; }
        public string EmpId { get; set; }
        public decimal ProvidentFund { get; set; }
        public decimal ESI { get; set; }
        public decimal ContToCoronaFund { get; set; }
        public decimal IncomeTax { get; set; }
        public decimal TotalDeduction { get; set; }
        public string StaffType { get; set; }

        public string NameOfEmpDesignation { get; set; }
        public decimal LWOP { get; set; }

        public decimal OtherAllowance { get; set; }
       
    }


    /// <summary>
    /// BasicSalary is a decimal but IncrementSalary is an int, so an increment can only be held as
    /// a whole number: an explicit cast of 1500.50 gives 1500. Adding the int to BasicSalary widens
    /// it to decimal without loss.
    /// </summary>
    public class StaffSalaryIncrement
    {
        public int StaffId { get; set; }
      
        public decimal BasicSalary { get; set; }
        public int IncrementSalary { get; set; }
        public string Remarks { get; set; }

    }
    /// <summary>
    /// Wraps a list of StaffSalaryDetails with a code and message. RecordCount is set separately,
    /// so it can differ from responseObject.Count, and responseObject stays null until assigned.
    /// </summary>
    public class ResponseSalary
    {
        public List<StaffSalaryDetails> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }


    /// <summary>
    /// Flat profile of one student with up to two guardians, each a name, relation and mobile
    /// triple, plus image paths for the student, parents and guardians. AdmissionNo and
    /// AdmissionNumber are two independent strings; neither mirrors the other.
    /// </summary>
    public class studentprofiledetails
    {
        public string Guardian1Mobile { get; set; }
        public string Guardian1Relation { get; set; }
        public string Guardian1Name { get; set; }
        public string Guardian2Mobile { get; set; }
        public string Guardian2Relation { get; set; }
        public string Guardian2Name { get; set; }
        public string SearchValue { get; set; }
        public string SectionName { get; set; }
        public int SessionId { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string AdmissionNo { get; set; }
        public string AdmissionNumber { get; set; }
       
        public string ClassName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public int ClassId { get; set; }
        public string DOB { get; set; }
        /// <summary>
        /// IsActive is an Int32 rather than a bool, so it can hold values other than 0 and 1; this
        /// class does not restrict them.
        /// </summary>
        public Int32 IsActive { get; set; }
        public Int32 SectionId { get; set; }
        public Int32 BranchId { get; set; }
        public string RollNo { get; set; }
        public string ImagePath { get; set; }
        public string FatherImage { get; set; }
        public string MotherImage { get; set; }
        public string GuardianImage1 { get; set; }
        public string GuardianImage2 { get; set; }

    }

    /// <summary>
    /// Only wraps one list of studentprofiledetails, so reaching a student through ResponseStudent2
    /// takes two levels: responseObject[i].objStudentList2[j], and either list may be null.
    /// </summary>
    public class Student2
    {
        public List<studentprofiledetails> objStudentList2 { get; set; }
    }

    /// <summary>
    /// Same four-member response shape as ResponseSalary and ResponseStaff; RecordCount is
    /// independent of the count at either list level.
    /// </summary>
    public class ResponseStudent2
    {
        public List<Student2> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Wide staff record that inherits Common and so also carries whatever Common declares. In one
    /// flat type it holds identity and contact fields, bank and document numbers, class, section,
    /// subject and period assignments, salary amounts, attendance lists, bus complaint fields and
    /// branch migration fields. Nothing requires all of them to be set; unset members read 0 or
    /// null, so a list must be checked before it is enumerated.
    /// </summary>
    public class Staff : Common 
    {
        public string StaffAllergies { get; set; }
        public string StaffMedicalConditions { get; set; }
        public string BankAcNo { get; set; }
        public string IFSCCode { get; set; }
        public string BankName { get; set; }
        public string ESINo { get; set; }
        public string TDSNo { get; set; }
        public string OasisId { get; set; }
        public string DrivingLic { get; set; }        
        public Int32 DiscountStudentid  { get; set; }
        public Int32 Category { get; set; }
        /// <summary>
        /// dtasstring, dtasstring2, dtasstring3 and ClassIDListArray are plain strings; this class
        /// does no splitting or parsing of their contents.
        /// </summary>
        public string dtasstring { get; set; }
        public string dtasstring2 { get; set; }
        public string dtasstring3 { get; set; }
        public string ClassIDListArray { get; set; }

        public string html { get; set; }
        public string serverPath { get; set; }
        /// <summary>
        /// The SMTP settings are stored exactly as given; smtpPort is an int and reads 0 if it is
        /// never set.
        /// </summary>
        public string smtpServer { get; set; }
        public int smtpPort { get; set; }
        public string smtpUsername { get; set; }
        public string smtpPassword { get; set; }
        public string recipientEmail { get; set; }
        public string HashTag { get; set; }

        /// <summary>
        /// Type, Details, ComplaintBy, ComplaintStatus, Complaint_Attachment, Action_Remarks and
        /// the three date strings repeat, for a single complaint, every member of BusComplaintInAPP
        /// except Id, while BusComplaintInAPPobj holds a list of such complaints.
        /// </summary>
        public string Type { get; set; }
        public string Details { get; set; }
        public string ComplaintBy { get; set; }
        public string ComplaintStatus { get; set; }
        public List<BusComplaintInAPP> BusComplaintInAPPobj { get; set; }

        public string Complaint_Attachment { get; set; }
        public string Action_Remarks { get; set; }
         
        public List<Teacherassignment> Teacherassignmentobj { get; set; }
        public string ViewDate { get; set; }
        public string AppliedDate { get; set; }
        public string ActionDate { get; set; }
        public List<BusComplaintInAPPCount> BusComplaintInAPPCountobj { get; set; }
 
        /// <summary>
        /// Latitude and Longitude are strings, so no numeric range check applies here;
        /// StaffAttendanceRecord stores them the same way.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string AttandanceImage { get; set; }
            
        public string DeleteAccountForGreetingApp { get; set; }

        public List<ClassSecSubArray> ClassSecSubArray { get; set; }
        public List<AssignStaffBranch> AssignStaffBranch  { get; set; }
        public Int32 AgreeTermConditions { get; set; }
        public string MenuName { get; set; }
        public string MenuUrl { get; set; }
        public Int32 MessId { get; set; }
        public Int32 MessSlotId { get; set; }
        public Int32 SchoolId { get; set; }
        public string SchoolName { get; set; }
        /// <summary>
        /// BranchId is a single Int32 while BranchIds is a string, and BranchName and BranchNames
        /// pair up the same way; each member of a pair is set independently.
        /// </summary>
        public Int32 BranchId { get; set; }
        public string BranchIds { get; set; }
        public string BranchName { get; set; }
        public string BranchNames { get; set; }
        public Int32 GenderId { get; set; }
        public string Gender { get; set; }
        public string Country { get; set; }
        public Int32 CountryId { get; set; }
        public string State { get; set; }
        public Int32 StateId { get; set; }
        public string City { get; set; }
        /// <summary>
        /// JoiningDate, ConfirmationDate, DOB and the other dates in this class are strings, so
        /// their format is whatever the setter supplies and no date validation runs here.
        /// </summary>
        public string JoiningDate { get; set; }
        public string ConfirmationDate { get; set; }
        public string DOB { get; set; }
        public string BankDetail { get; set; }

        public string PanNo { get; set; }
        public string AadharNo { get; set; }
        public string OtherDocumentName { get; set; }
        public string OtherDocPath { get; set; }
       
        public Int32 AadharNoId { get; set; }
        public Int32 OtherDocumentId { get; set; }
        public Int32 PanNoId { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string  AddressLine2 { get; set; }
        public string ProfilePic { get; set; }
        public string AadharPath { get; set; }
        public string PanPath { get; set; }
        public Int32 SalutaionId { get; set; }
        public Int32 TeacherTimeTableId { get; set; } 
        /// <summary>
        /// StaffId and staffId are distinct properties because C# is case-sensitive, and so are
        /// ConfirmationDate and confirmationdate; a value in one is not visible through the other.
        /// </summary>
        public Int32 StaffId { get; set; }
        public Int32 Studentmasterid { get; set; }
        public string IsActive1 { get; set; }
        public string Password { get; set; }
        public string ClassSubjectAssignIdList { get; set; }
        public string StaffName { get; set; }
        public string StaffCode { get; set; }
        public string ImagePath { get; set; }
        public Int32 IsActive { get; set; }
        public Int32 HaveAppacces { get; set; }
        public Int32 ClassId { get; set; }
        public Int32 Id { get; set; }
        public string ClassName { get; set; }
        public Int32 StaffClassSubjectAssignmentId { get; set; }
        public Int32 ClassSubjectId { get; set; }
        public string ClassSubjectName { get; set; }
        public string EmergencyMobileNo { get; set; }
        public Int32 StaffCategoryId { get; set; }
        public string StaffCategory { get; set; }
        public Int32 PeriodId { get; set; }
        public string PeriodName { get; set; }
        public string PeriodTime { get; set; }
        public string StaffPeriodTime { get; set; }
        public Int32 SectionId { get; set; }
        public Int32 ClassSectionId { get; set; }
        public string SectionName { get; set; }
        public Int32 SubjectId { get; set; }
        public string SubjectName { get; set; }
        public List<AssignPeriodStaff> AssignPeriodStaffList { get; set; }
        /// <summary>
        /// BranchMasterList and AppAccessTypeList name their SuperAdmin element types in full,
        /// although that namespace is also imported at the top of the file.
        /// </summary>
        public List<BusinessLayer.SuperAdmin.BO.BranchMaster> BranchMasterList { get; set; }
        public List<BusinessLayer.SuperAdmin.BO.AppAccessTypeList> AppAccessTypeList { get; set; }
        public List<LoginType> LoginTypeList { get; set; }
        public List<StaffPeriodDayIdList> DayIdList { get; set; }
        public string UserTypes { get; set; }
        public string PeriodList { get; set; }
        public Int32 DesignationId { get; set; }
        public string DesignationName { get; set; }
        /// <summary>
        /// StaffAttendanceList holds StaffAttendanceRecord items, but the property named
        /// StaffAttendanceRecord, like StaffAttendanceList2, holds StaffAttendance items, which is
        /// a different type; the property's name does not match its element type.
        /// </summary>
        public List<StaffAttendanceRecord> StaffAttendanceList { get; set; }
        public List<StaffAttendance> StaffAttendanceRecord { get; set; }
        public List<StaffAttendance> StaffAttendanceList2 { get; set; }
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
        public List<ImportStaffExcell> ImportStaffExcell { get; set; }
        public List<StaffCreateLoginList> StaffLoginList { get; set; }
        public List<StaffSectionAssignList> StaffSectionList { get; set; }       
        public List<StaffHighestLeave> StaffHighestLeave { get; set; }
        public string CurrentDate { get; set; }
        public string ReportDate { get; set; }
        public string DisplayCurrentDate { get; set; }
        public string DisplayFromDate { get; set; }
        public string DisplayToDate { get; set; }
        public string DisplayReportDate { get; set; }
        /// <summary>
        /// Salary is an Int32 while GrossSalary and NetSalary are decimals, so Salary cannot keep a
        /// fractional part.
        /// </summary>
        public Int32 Salary { get; set; }
        public Int32 staffId { get; set; }
        public string mobile { get; set; }
        public string address { get; set; }
        public string SalaryWord { get; set; }
        /// <summary>
        /// AppAccessType is a string here but an Int32 in LoginType, so moving a value between them
        /// needs a conversion.
        /// </summary>
        public String AppAccessType { get; set; }
        public string AssigndClass { get; set; }
        public string AssigndSection { get; set; }
        public string NameAndAddress { get; set; }
        public string Designation { get; set; }
        /// <summary>
        /// C80, D80, E80 and TTA80 are plain strings with no format rules in this class.
        /// </summary>
        public String C80 { get; set; }
        public String D80 { get; set; }
        public String E80 { get; set; }
        public string TTA80 { get; set; }
        public String DateOfJoining { get; set; }
        public String Date { get; set; }
        public String Tentative { get; set; }
        public String Declaration { get; set; }
        public Int32 TDSID { get; set; }
        public string AffiliationNo { get; set; }
        public Int32 CategoryId { get; set; }
        public Int32 Radiobtn { get; set; }
        public List<StaffIdListTDS> StaffIdListTDS { get; set; }
        public decimal GrossSalary { get; set; }
        public String EmpId { get; set; }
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
       
        public List<StaffHighestAbsent> StaffHighestAbsent { get; set; }
        public string BloodGroup { get; set; }
        public string PromoteStatus { get; set; }
        public string PromoteBranchId { get; set; }
        public string RefferCode { get; set; }
        /// <summary>
        /// ClassTeacherAssignId is an Int32 here but a string in Teacherassignment, whose list
        /// Teacherassignmentobj this class also holds.
        /// </summary>
        public Int32 ClassTeacherAssignId { get; set; }
        public string RelieveDate { get; set; }
        public string confirmationdate { get; set; }
        public string QRCode { get; set; }
        public string InOut { get; set; }
        /// <summary>
        /// FromBranchId, ToBranchId, OldBranchId, NewBranchId and the two StaffBranchAssigment ids
        /// are six independent Int32 values; each reads 0 when unset.
        /// </summary>
        public Int32 FromBranchId { get; set; }
        public Int32 ToBranchId { get; set; }
        public string MigratedBy { get; set; }
        public string Remarks { get; set; }
        public Int32 OldBranchId { get; set; }
        public Int32 NewBranchId { get; set; }
        public Int32 StaffBranchAssigmentOldId { get; set; }
        public Int32 StaffBranchAssigmenNewId { get; set; }
    }


    /// <summary>
    /// One class id with its subjects and sections held as strings (SubjectArray, SectionIdList)
    /// rather than lists, so the class itself does not know how many entries they contain.
    /// </summary>
    public class ClassSecSubArray
    {
        public Int32 ClassId { get; set; }
        public string SubjectArray { get; set; }
        public string SectionIdList { get; set; }
    }
    /// <summary>
    /// Its single member is a string id, unlike the Int32 ClassTeacherAssignId in Staff.
    /// </summary>
    public class Teacherassignment
    {
        public string ClassTeacherAssignId { get; set; }
    }

    /// <summary>
    /// One complaint row; Id is its only numeric member, and all three dates (ViewDate,
    /// AppliedDate, ActionDate) are text.
    /// </summary>
    public class BusComplaintInAPP
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public string Details { get; set; }
        public string ComplaintBy { get; set; }
        public string ComplaintStatus { get; set; }
        public string Complaint_Attachment { get; set; }
        public string Action_Remarks { get; set; }
        public string ViewDate { get; set; }
        public string AppliedDate { get; set; }
        public string ActionDate { get; set; }


    }
    /// <summary>
    /// One staff-to-branch pair; a List of these, as in Staff.AssignStaffBranch, can repeat a pair,
    /// since List&lt;T&gt; does not reject duplicates.
    /// </summary>
    public class AssignStaffBranch
    {
        public Int32 StaffId { get; set; }
        public Int32 BranchId { get; set; }
    }

    /// <summary>
    /// Ten int counters split into Today and Total groups; each is set on its own, and none is
    /// derived from another in this class.
    /// </summary>
    public class BusComplaintInAPPCount
    {
        public int TodayComplained { get; set; }
        public int TotalComplained { get; set; }
        public int TotalActioned { get; set; }
        public int TotalViewed { get; set; }
        public int TotalNotViewed { get; set; }
        public int TodayActioned { get; set; }
        public int TodayViewed { get; set; }
        public int TodayNotViewed { get; set; }
        public int TodayNotActioned { get; set; }
        public int TotalNotActioned { get; set; }

    }
    /// <summary>
    /// Same response shape as the others, wrapping a list of Staff; RecordCount is not tied to
    /// responseObject.Count.
    /// </summary>
    public class ResponseStaff
    {
        public List<Staff> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Ties a staff member to a class-section, class-subject, timetable entry and period by id;
    /// PeriodName is text stored beside PeriodId and is not looked up from it.
    /// </summary>
    public class AssignPeriodStaff
    {
        public Int32 StaffId { get; set; }
        public Int32 ClassSectionId { get; set; }
        public Int32 ClassSubjectId { get; set; }
        public Int32 TeacherTimeTableId { get; set; }
        public Int32 PeriodId { get; set; }
        public string PeriodName { get; set; }
    }
    /// <summary>
    /// AppAccessType is an Int32 here; BrId, StaffCode and SchoolCode are stored as given, and
    /// Staff.LoginTypeList does not reject duplicate entries.
    /// </summary>
    public class LoginType
    {
        public Int32 BrId { get; set; }
        public Int32 AppAccessType { get; set; }
        public string StaffCode { get; set; }
        public string SchoolCode { get; set; }
    }
    /// <summary>
    /// DayCode and DayName are stored independently, so nothing here keeps a code and its name in
    /// step.
    /// </summary>
    public class StaffPeriodDayIdList
    {
        public Int32 TeacherTimeTableId { get; set; }
        public Int32 DayCode { get; set; }
        public string DayName { get; set; }
    }
    /// <summary>
    /// One flat row that mixes menu permissions (AuthAdd, AuthEdit, AuthDelete, AuthDownloard),
    /// staff, mess and student identity, daily in and out times, and a count for each attendance or
    /// leave kind. Counts such as Present, Absent, CasualLeave or HalfDay are Int32 and read 0 when
    /// unset, while times, dates and differences such as Intime, OutTime, InTimeDiff and
    /// Calenderdate are strings kept as supplied.
    /// </summary>
    public class StaffAttendanceRecord
    {
        public Int32 AuthDownloard { get; set; }
        public Int32 ShortLeave { get; set; }
        public Int32 MenuId { get; set; }
        public string MenuName { get; set; }
        public string MenuUrl { get; set; }
        public Int32 CategoryId { get; set; }
        public Int32 AuthAdd { get; set; }
        public Int32 AuthEdit { get; set; }
        public Int32 AuthDelete { get; set; }
        public Int32 StaffCategoryId { get; set; }
        public string StaffCategoryName { get; set; }
        public Int32 SchoolId { get; set; }
        public string SchoolName { get; set; }
        public Int32 BranchId { get; set; }
        public string BranchName { get; set; }
        public Int32 StaffId { get; set; }
        public string StaffName { get; set; }
        public Int32 MessId { get; set; }
        public string MessName { get; set; }
        public Int32 MessSlotId { get; set; }
        public string MessSlotName { get; set; }
        public Int32 StaffMessId { get; set; }
        public Int32 GenderId { get; set; }
        public string Gender { get; set; }
        public Int32 DesignationId { get; set; }
        public string DesignationName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string ImagePath { get; set; }
        public string UploadDate { get; set; }
        public Int32 Present { get; set; }
        public Int32 Absent { get; set; }
        public Int32 Leave { get; set; }
        public Int32 Holiday { get; set; }
        public Int32 GameLeave { get; set; }
        public Int32 CasualLeave { get; set; }
        public Int32 EarnLeave { get; set; }
        public Int32 MedicalLeave { get; set; }
        public Int32 DutyLeave { get; set; }
        public Int32 OneThird { get; set; }
        public Int32 SummerVacation { get; set; }
        public Int32 Pending { get; set; }
        public string LeaveResion { get; set; }
        public Int32 LateComer { get; set; }
        public string FatherName { get; set; }
        public string Intime { get; set; }
        public string InTimeRemarks { get; set; }
        public string InTimeStatus { get; set; }
        public string OutTimeRemarks { get; set; }
        public string OutTime { get; set; }
        public string OutTimeStatus { get; set; }
        public string InSchoolTime { get; set; }
        public string OutSchoolTime { get; set; }
        public string LateInTime { get; set; }
        public string EarlyOutTime { get; set; }
        /// <summary>
        /// TotalStaff is stored as given, not summed from the per-kind counts above it.
        /// </summary>
        public Int32 TotalStaff { get; set; }
        public string InTimeDiff { get; set; }
        public string OutTimeDiff { get; set; }
        public string LeaveDayType { get; set; }
        public string Calenderdate { get; set; }
        public Int32 ThreeFourth { get; set; }
        public Int32 OneFourth { get; set; }
        public Int32 HalfDay { get; set; }
        public Int32 OnDuty { get; set; }
        public Int32 Studentmasterid { get; set; }
        public string StudentName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string Attendance { get; set; }
        public string Reason { get; set; }
        public string Totalday { get; set; }
        /// <summary>
        /// IsBioMetricAttendance is a string rather than a bool, so any flag value passes through
        /// unchanged.
        /// </summary>
        public string IsBioMetricAttendance { get; set; }
        public string CreateOn { get; set; }
        public string InTimeCreateOn { get; set; }
        public string InAttendanceMode { get; set; }

        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string AttendanceTime { get; set; }
    }
}
