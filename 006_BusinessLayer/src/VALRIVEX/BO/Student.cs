/*
 * Student, staff and fee data carriers with no behaviour: Student is one wide, flat object whose
 * auto-properties span identity, guardians, admission, documents, transport, hostel, medical, fees
 * and staff salary. Several of its properties are lists of the smaller classes declared after it,
 * and ResponseStudent wraps a list of Student objects with a code, a message and a count. No class
 * here has a constructor, logic or validation. Each property therefore starts at its type's
 * default (0, false or null) and holds whatever a caller assigns, and the caller decides which
 * subset of fields a given operation fills or reads.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Inherits from Common, so whatever Common declares comes along on every Student. Student has
    /// no constructor, so every List property stays null until something assigns it; code that adds
    /// to or loops over one of them must create or check the list first.
    /// </summary>
    public class Student : Common
    {
        public string CafeteriaStatus { get; set; }

        /// <summary>
        /// The property has the same name as its type, which C# allows; the compiler picks the type
        /// or the property from context. SaveStaffSalaryRecord, StaffAttendanceUploadVM,
        /// StudentBulkUpdationSelected and others below follow the same pattern.
        /// </summary>
        public List<finalList> finalList { get; set; }

        public List<SaveStaffSalaryRecord> SaveStaffSalaryRecord { get; set; }

        public string SchoolName { get; set; }

        public int ExistingSchoolId { get; set; }

        public int AdjustmentId { get; set; }

        public string StudentImageNumber { get; set; }

        public string StudentImage { get; set; }

        /// <summary>
        /// Flag-like values such as IsOverride and IsLocked are ints, not bools. The class does not
        /// limit them to 0 or 1, so any integer reaches consumers unchanged.
        /// </summary>
        public int IsOverride { get; set; }

        public int DeletedBy { get; set; }
        public string DeletedRemarks { get; set; }

        public string Location { get; set; }

        /// <summary>
        /// Marks are strings, so comparing or summing them needs parsing by the caller. An empty or
        /// non-numeric value passes through here unchecked.
        /// </summary>
        public string ObtainMarks { get; set; }

        public string OutMarks { get; set; }

        public string CertificateRollNo { get; set; }

        public List<selectedStaffList> selectedStaffList { get; set; }

        /// <summary>
        /// Two independent month ids. Nothing here relates them, so any rule that one must come
        /// before the other is enforced elsewhere, if at all.
        /// </summary>
        public int PrevMonthId { get; set; }
        public int PromoteMonthId { get; set; }

        /// <summary>
        /// Holds its value as one string. The class neither splits it nor checks its contents, so
        /// the producer and consumer must agree on its layout.
        /// </summary>
        public string MonthIds { get; set; }

        public int IsLocked { get; set; }

        public string AccountId { get; set; }

        public int DesignationId { get; set; }
        /// <summary>
        /// Date bounds are strings rather than DateTime, so their format is whatever the producer
        /// writes. The range is not checked either: a From later than its To is accepted.
        /// </summary>
        public string FromTransactiondate { get; set; }
        public string ToTransactiondate { get; set; }


        public string AllowanceIds { get; set; }

        public List<StaffAttendanceUploadVM> StaffAttendanceUploadVM { get; set; }

        public int PaymentId { get; set; }
        public string UploadFile { get; set; }
        public int SalaryId { get; set; }

        /// <summary>
        /// Id is separate from StudentId and StudentID below, and assigning one leaves the others
        /// at 0.
        /// </summary>
        public int Id { get; set; }
        public string PaymentMode { get; set; }
        public string TransactionRefNo { get; set; }
        public string Transactiondate { get; set; }
        /// <summary>
        /// AmountPaid is an int here, while SaveStaffSalaryRecord.AmountPaid is decimal. Copying
        /// 1250.75 from there needs an explicit cast, which truncates it to 1250.
        /// </summary>
        public int AmountPaid { get; set; }
        public int PaymentStatus { get; set; }

        public int WithImageornot { get; set; }

        public string Year { get; set; }

        public string StaffIds { get; set; }

        public string FeeRegisterPageId { get; set; }

        public int ReExamId { get; set; }

        public int ExamId { get; set; }

        public string ConcessionId { get; set; }

        public string Sibbling { get; set; }

        public string SelectedSession { get; set; }
        public string StudentDetailLists { get; set; }

        public string StudentDocumentLists { get; set; }

        public string StudentDocumentHeadLists { get; set; }


        public string Deactivatedate { get; set; }

        /// <summary>
        /// Four salary summary counters stored as plain ints. Nothing here derives one from
        /// another, such as taken plus not taken, so the producer must fill them consistently.
        /// </summary>
        public int TodaySalaryDistributed { get; set; }
        public int TotalSalaryTillDate { get; set; }
        public int StaffSalaryTaken { get; set; }
        public int StaffSalaryNotTaken { get; set; }


        /// <summary>
        /// C# is case-sensitive, so session (int) and Session (string, declared further down) are
        /// two different properties, and SessionId is a third. Setting one leaves the others at
        /// their defaults.
        /// </summary>
        public int session { get; set; }
        public string Duedate { get; set; }

        public string BusName { get; set; }

        /// <summary>
        /// Paid and Balance are independent ints. No code keeps Balance equal to a total minus
        /// Paid, so both must be filled together by whoever builds the object.
        /// </summary>
        public int Paid { get; set; }

        public int Balance { get; set; }

        /// <summary>
        /// These flags are bools, while related answers further down, such as BPLFamily and
        /// PhysicallyHandicapped, are strings. The two shapes are not synchronised, so code must
        /// read the one its source actually filled.
        /// </summary>
        public bool ChildWithSpecialNeed { get; set; }
        public bool BplHolder { get; set; }
        public bool Minority { get; set; }
        /// <summary>
        /// Relegion and Religion (further down) are distinct string properties, and ReligionId is a
        /// separate int. A value written to one is not visible through the others.
        /// </summary>
        public string Relegion { get; set; }
        public int ReligionId { get; set; }

        public string Achivement { get; set; }

        public string VerificationStatus { get; set; }

        public bool IsViewDocuments { get; set; }

        public bool IsCallRemarks { get; set; }

        public string LastFeeReceiptNo { get; set; }

        public int HostelId { get; set; }

        public int LetterNo { get; set; }

        public string AWDate { get; set; }

        public string StaffId { get; set; }

        public string BusNo2 { get; set; }

        public int TemplateId { get; set; }

        public int AppAccessId { get; set; }

        public string TemplateName { get; set; }

        public string TemplateMessage { get; set; }

        public int cmvSchoolid { get; set; }

        public string DocsIds { get; set; }

        public string MultipleStudentId { get; set; }
        public string HostelName { get; set; }
        public string BlockName { get; set; }

        public int Cid { get; set; }

        public string concessionName { get; set; }

        public int HouseId { get; set; }

        public int OldClassId { get; set; }

        public string OldClassName { get; set; }

        public int LastClassId { get; set; }

        public string LastClassName { get; set; }

        public int RoomId { get; set; }

        public string RoomNo { get; set; }


        /// <summary>
        /// Housename and HouseName (further down) differ only by case and are separate properties.
        /// HouseNameList is an int despite its name.
        /// </summary>
        public string Housename { get; set; }

        public int HouseNameList { get; set; }

        public int Ncode { get; set; }

        /// <summary>
        /// StudentID and StudentId (further down) differ only by case and are separate ints. A
        /// value written to one is not seen by code that reads the other.
        /// </summary>
        public int StudentID { get; set; }

        public int ToBranchID { get; set; }

        public int FromBranchID { get; set; }

        /// <summary>
        /// SectionID and ClassID likewise coexist with SectionId and ClassId further down, each
        /// pair holding independent values.
        /// </summary>
        public int SectionID { get; set; }

        public int ClassID { get; set; }

        public string FeeGroup { get; set; }

        /// <summary>
        /// RouteID is a string, while RouteId further down is an int. These are two properties of
        /// different types, so a route number set on one must be converted by hand to fill the
        /// other.
        /// </summary>
        public string RouteID { get; set; }

        public int ShiftBy { get; set; }

        public string SiblingAdmissionNo { get; set; }

        /// <summary>
        /// These lists and Selected strings describe a bulk edit request. The Selected values are
        /// plain strings, so any multi-value encoding in them is interpreted by the caller, not by
        /// this class.
        /// </summary>
        public List<StudentBulkUpdationSelected> StudentBulkUpdationSelected { get; set; }
        public string SchoolIdSelected { get; set; }
        public string ClassIdSelected { get; set; }
        public string SectionIdSelected { get; set; }
        public string BranchIdSelected { get; set; }
        public string ActiveStatusSelected { get; set; }
        public string AdmissionStatusSelected { get; set; }
        public string SelectedvaluesSelected { get; set; }
        public List<ClassSectionList> ClassSectionList { get; set; }
        public List<ClassIdList> ClassIdList { get; set; }

        /// <summary>
        /// The JSON-named properties hold raw text. Nothing here parses them, so malformed content
        /// only fails in whatever code deserialises it.
        /// </summary>
        public string AdmissionDetailJSON { get; set; }
        public string ICardDetailJSON { get; set; }

        /// <summary>
        /// Document checklist flags default to false on a new instance. A consumer cannot tell "not
        /// checked" apart from "never set".
        /// </summary>
        public bool CheckBirthCertificate { get; set; }
        public bool CheckFamilyId { get; set; }
        public bool CheckTC { get; set; }
        public bool CheckStudentImage { get; set; }
        public bool CheckResult { get; set; }
        public bool CheckAadharCard { get; set; }
        public bool CheckSRNNo { get; set; }

        public bool CheckPENNo { get; set; }
        public bool Check10thMarksheet { get; set; }
        public bool Check12thCertificate { get; set; }
        public bool CheckUGCertificate { get; set; }
        public bool CheckCasteCertificate { get; set; }
        public bool CheckResidanceCertificate { get; set; }
        public bool CheckCharacterCertificate { get; set; }
        public bool CheckGapYearCertificate { get; set; }

        public string ShiftRemarks { get; set; }
        public string RequestFor { get; set; }
        public string ActionDate { get; set; }
        /// <summary>
        /// MonthValue and Monthvalue (further down) differ only by case and are independent string
        /// properties.
        /// </summary>
        public string MonthValue { get; set; }
        public int MessId { get; set; }
        public string MessName { get; set; }
        public string EducationalBackground { get; set; }
        public string CurrentSchool { get; set; }

        /// <summary>
        /// Int64 lets values beyond the int range fit. Being numeric, it cannot keep leading zeros,
        /// and an unset value reads as 0 rather than null.
        /// </summary>
        public Int64 PermanentEducationNum { get; set; }
        public string ApaarId { get; set; }
        public int SquadronId { get; set; }
        public string SquadronName { get; set; }

        public string Request { get; set; }

        public string Monthvalue { get; set; }
        public List<TransportList> TransportList { get; set; }

        public int RouteId { get; set; }

        public int CreatedBy { get; set; }

        public string Attachment { get; set; }
        public int feeid { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Like the other List properties, these lists are null on a fresh Student. An empty list
        /// and an absent list are therefore different states for consumers.
        /// </summary>
        public List<MonthList> MonthList { get; set; }
        
        public List<MealList> MealList { get; set; }
        public List<AdmissionList> AdmissionList { get; set; }

        public List<StudentList> StudentList { get; set; }

        public List<DeactivateStudent> DeactivateStudent { get; set; }
        /// <summary>
        /// DeactivateDate, Deactivatedate (above) and DeactiveDate (below) are three separate
        /// string properties. Filling one leaves the other two null.
        /// </summary>
        public string DeactivateDate { get; set; }

        public string RegistrationXI { get; set; }
        public string ConcessionName { get; set; }
        public string StaffName { get; set; }

        public int PendingStatus { get; set; }

        public string SpecialRemarks { get; set; }

        public bool IsDnd { get; set; }

        public string FromDate1 { get; set; }
        public string ToDate1 { get; set; }

        public int FeeId { get; set; }

        public int Amount { get; set; }

        public string Guardian1Mobile { get; set; }

        public string Guardian1Relation { get; set; }

        public string Guardian1Name { get; set; }

        public string Guardian2Mobile { get; set; }

        public string Guardian2Relation { get; set; }

        public string Guardian2Name { get; set; }

        public string SearchValue { get; set; }

        public string SectionName { get; set; }

        public List<studentprofiledetails> objStudentList2 { get; set; }

        public int StudentStatus { get; set; }
        /// <summary>
        /// Seven numbered string slots with no typing or parsing. Their contents are defined only
        /// by the code that fills and reads them.
        /// </summary>
        public string dtasstring { get; set; }

        public string dtasstring1 { get; set; }

        public string dtasstring2 { get; set; }

        public string dtasstring3 { get; set; }

        public string dtasstring4 { get; set; }

        public string dtasstring5 { get; set; }
        public string dtasstring6 { get; set; }
        public string Date { get; set; }
        public string LoginType { get; set; }
        public int SessionId { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public int StudentId { get; set; }
        public int PartnerId { get; set; }
        public int SalutaionId { get; set; }
        public string StudentName { get; set; }
        public int ClassSubjectId { get; set; }
        public string SubjectName { get; set; }
        public string FirstName { get; set; }
        public string DeactiveDate { get; set; }
        public string EnrollmentNo { get; set; }
        public string AdmissionNo { get; set; }
        public string CompulsorySubject { get; set; }
        public string OptionalSubject { get; set; }
        public string AdditionalSubject { get; set; }
        public int GenderId { get; set; }
        public string Gender { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// EmailID and EmailId (further down) differ only by case and hold separate values.
        /// </summary>
        public string EmailID { get; set; }
        public string CbseRegNo { get; set; }
        public string CbseRegNo2 { get; set; }
        public int CountryId { get; set; }
        public string Country { get; set; }
        public int StateId { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string LandlineNo { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string BankAccountNo { get; set; }
        public string AadharNumber { get; set; }
        public int FatherJobId { get; set; }
        public string FatherJobName { get; set; }
        public int FatherMaxQualificationId { get; set; }
        public string FatherMaxQualificationName { get; set; }
        public int MotherJobId { get; set; }
        public string MotherJobName { get; set; }
        public int MotherMaxQualificationId { get; set; }
        public string MotherMaxQualificationName { get; set; }
        public string AnniversaryDate { get; set; }
        public string AdmissionDate { get; set; }
        public int ClassId { get; set; }
        public string SubjectList { get; set; }
        public string ClassName { get; set; }
        public string SubjectIdList { get; set; }
        public string Session { get; set; }
        public string DOB { get; set; }
        /// <summary>
        /// IsActive and HaveAppacces are ints, not bools, so values other than 0 and 1 are not
        /// rejected.
        /// </summary>
        public int IsActive { get; set; }
        public int HaveAppacces { get; set; }
        public string CurrentBatch { get; set; }
        public string CBSERollNo { get; set; }
        public string BranchAddress { get; set; }
        public string BranchPhoneNo { get; set; }
        public string BranchPhoneNo2 { get; set; }
        public string BranchEmail { get; set; }
        public string AffiliationNo { get; set; }
        public List<ExcelStudentImport> lstExcel { get; set; }
        public List<AssignRollNo> AssignRollNoList { get; set; }
        public string StudentIdList { get; set; }
        public int SectionId { get; set; }
        public string RollNoList { get; set; }
        public int BranchId { get; set; }
        public int MonthId { get; set; }
        public string BranchName { get; set; }
        public int TransportId { get; set; }
        public string TransportName { get; set; }
        public int TerminalId { get; set; }
        public string TerminalName { get; set; }
        public string RollNo { get; set; }
        public string Section { get; set; }
        public string GameName { get; set; }
        /// <summary>
        /// Head-count figures are strings, so totals such as Male plus Female have to be parsed
        /// before any arithmetic. Nothing here checks that Total matches its parts.
        /// </summary>
        public string Strength { get; set; }
        public string Male { get; set; }
        public string Female { get; set; }
        public string NewAdmission { get; set; }
        public string OldAdmission { get; set; }
        public string Total { get; set; }
        /// <summary>
        /// An age range as two ints. It is not validated, so FromAge greater than ToAge, or both 0
        /// when unset, reaches consumers as is.
        /// </summary>
        public int FromAge { get; set; }
        public int ToAge { get; set; }
        public string GenMale { get; set; }
        public string GenFemale { get; set; }
        public string BCMale { get; set; }
        public string BCFemale { get; set; }
        public string SCMale { get; set; }
        public string SCFemale { get; set; }
        public int SchoolId { get; set; }
        public string AdmissionStatus { get; set; }
        public int FeeGroupId { get; set; }
        public string FeeGroupName { get; set; }
        /// <summary>
        /// Carries uploaded document rows. Each StudentDocumentList item has its own StudentId,
        /// which is not forced to match this Student's ids.
        /// </summary>
        public List<StudentDocumentList> StudentDocumentList { get; set; }
        public string FatherAadharNo { get; set; }
        public string MotherAadharNo { get; set; }
        public string FamilyIdNo { get; set; }
        public int ACID { get; set; }
        public string HouseName { get; set; }
        public string SubCategory { get; set; }
        public string SRNNo { get; set; }
        public string ImagePath { get; set; }
        public string EmailId { get; set; }
        public string WebsiteUrl { get; set; }
        public string FatherImage { get; set; }
        public string MotherImage { get; set; }
        public string GuardianImage1 { get; set; }
        public string GuardianImage2 { get; set; }
        public string AnnualIncome { get; set; }
        public string HostelNo { get; set; }
        public string RegistrationNoix { get; set; }
        public string RegistrationNox { get; set; }
        public string Remarks { get; set; }
        public string CBSERollNoX { get; set; }
        public string CBSERollNoXII { get; set; }
        public string StudentType { get; set; }
        public string AppDownload { get; set; }
        public List<StudentBulkUpdation> StudentBulkUpdation { get; set; }

        public List<StudentBulkUpdation2> StudentBulkUpdation2 { get; set; }

        public List<StudentSubjectList> StudentAssignedSubjectList { get; set; }

        public List<StudentMedicalDetails> StudentMedicalDetails { get; set; }

        public string UseTransport { get; set; }
        public string UseCafeteria { get; set; }
        public string BusNo { get; set; }
        public string SiblingName { get; set; }
        public string SiblingClass { get; set; }
        public int PrincipalVerification { get; set; }
        public int ReferToSecretary { get; set; }
        public int ClerkVerification { get; set; }
        public string WebsiteRegistrationDate { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// OnlineWebId is an int, while onlinewebid further down is a string. They are distinct
        /// properties of different types.
        /// </summary>
        public int OnlineWebId { get; set; }
        public string AcademicYear { get; set; }
        public string ClassPassed { get; set; }
        public string LastSchool { get; set; }
        public string AlumniParents { get; set; }
        public int CommunityId { get; set; }
        public string Community { get; set; }
        public string EIDNo { get; set; }
        public string District { get; set; }
        public string Tehsil { get; set; }
        public string CityVillage { get; set; }
        public string DomicileOfHaryana { get; set; }
        public string FatherQualification { get; set; }
        public string FatherProfession { get; set; }
        public string FatherPhone { get; set; }
        public string FatherOfficeAddress { get; set; }
        public string FatherIncome { get; set; }
        public string FatherPAN { get; set; }
        public string FatherAadhar { get; set; }
        public string FatherEmail { get; set; }
        public string FatherIncomeTaxPayee { get; set; }
        public string UncleanOccupation { get; set; }
        public string MotherQualification { get; set; }
        public string MotherProfession { get; set; }
        public string MotherPhone { get; set; }
        public string MotherOfficeAddress { get; set; }
        public string MotherPAN { get; set; }
        public string MotherAadhar { get; set; }
        public string MotherEmail { get; set; }
        public string MotherIncome { get; set; }
        public string MotherIncomeTaxPayee { get; set; }
        public string Category { get; set; }
        public string ResidentialAddress { get; set; }
        public string PermanentAddress { get; set; }
        public string FamilyIncome { get; set; }
        public string BPLFamily { get; set; }
        public string BPLCertificateNo { get; set; }
        public string BPLIssuingAuthority { get; set; }
        public string BPLIssuedDate { get; set; }
        public string SLC { get; set; }
        public string BirthCertificate { get; set; }
        public string StudentPhoto { get; set; }
        public string CommunityCertificate { get; set; }
        public string ReportCard { get; set; }
        public string SiblingOneName { get; set; }
        public string SiblingOneClass { get; set; }
        public string SiblingOneSRN { get; set; }
        public string SiblingOneRelation { get; set; }
        public string SiblingOneCityVillage { get; set; }
        public string SiblingTwoName { get; set; }
        public string SiblingTwoClass { get; set; }
        public string SiblingTwoSRN { get; set; }
        public string SiblingTwoRelation { get; set; }
        public string SiblingTwoCityVillage { get; set; }
        public string Religion { get; set; }
        public string PhysicallyHandicapped { get; set; }
        public string Blindness { get; set; }
        public string LowVision { get; set; }
        public string HearingDisability { get; set; }
        public string SpeechDisability { get; set; }
        public string LocoMotor { get; set; }
        public string MentallyChallenged { get; set; }
        public string MentalRetardation { get; set; }
        public string LearningDisability { get; set; }
        public string CerebralPalsy { get; set; }
        public string Autism { get; set; }
        public string GeneticDisorder { get; set; }
        public string BankName { get; set; }
        public string AccountNo { get; set; }
        public string BankAddress { get; set; }
        public string IFSC { get; set; }
        public string BloodGroup { get; set; }
        public string AllergicTo { get; set; }
        public string Age { get; set; }
        public string Asthma { get; set; }
        public string Bronchitis { get; set; }
        public string Anemia { get; set; }
        public string Epilepsy { get; set; }
        public string Tonsillitis { get; set; }
        public string Sinusitis { get; set; }
        public string Urticaria { get; set; }
        public string DiagnosisOther { get; set; }
        public string Height { get; set; }
        public string Weight { get; set; }
        public string RespiratoryRate { get; set; }
        public string ChestWithoutExpansion { get; set; }
        public string ChestWithExpansion { get; set; }
        public string Abdomen { get; set; }
        public string ENT { get; set; }
        public string EYE { get; set; }
        public string FitForJoin { get; set; }
        public string NotFitPT { get; set; }
        public string NotFitGames { get; set; }
        public string NotFitAthletics { get; set; }
        public string NotFitRunning { get; set; }
        public string NotFitOther { get; set; }
        public string VacChickenPox { get; set; }
        public string VacHepatitisA { get; set; }
        public string VacHepatitisB { get; set; }
        public string VacTyphoid { get; set; }
        public string VacTetanus { get; set; }
        public string Mumps { get; set; }
        public string Measles { get; set; }
        public string ChickenPox { get; set; }
        public string GermanMeasles { get; set; }
        public string FamilyHistoryOfAllergic { get; set; }
        public string onlinewebid { get; set; }
        /// <summary>
        /// Salary-related lists travel on the Student object as well. Each item carries its own
        /// StaffId, so a single Student instance can hold rows for many staff members.
        /// </summary>
        public List<SaveStaffSalaryAdjustmentRecord> SaveStaffSalaryAdjustmentRecord { get; set; }
        public List<StaffSalaryIncrement> StaffSalaryIncrement { get; set; }
        public List<StaffSalaryDetails> StaffSalaryDetail { get; set; }
        public List<StaffSalaryAttendances> StaffSalaryAttendances { get; set; }
        public List<StaffIdList2> StaffIdList2 { get; set; }
        /// <summary>
        /// YearId is a string, as is Year above, while the salary record classes below use int
        /// Year. Moving a year between them requires parsing.
        /// </summary>
        public string YearId { get; set; }

        public string SchoolLoginCode { get; set; }
        public string Username { get; set; }
        public string AnyTypeAllergy { get; set; }
        public string anyremarks { get; set; }
        public string eyedisease { get; set; }
        public string SufferingAnyDisease { get; set; }
        public string anydisability { get; set; }
        public int SubjectId { get; set; }
        public string RouteName { get; set; }
        public string RoundNo { get; set; }
        public string ShiftName { get; set; }
        public string TransportNo { get; set; }

        public string TeacherSignaturePath { get; set; }
        public string BoardingPointParents { get; set; }

        public string NOS { get; set; }

        public string BoardingPointOffice { get; set; }

        public string TransportChargesPM { get; set; }

        public string IcardstripColour { get; set; }

        public string SignatureTransportIncharge { get; set; }

        public string RouteNo { get; set; }

        public string ParentsSignature { get; set; }

        public string ParentsName { get; set; }
        public string RelationWithStudent { get; set; }

    }

    /// <summary>
    /// One cell of a bulk edit: a column name, its new value, and the student, branch and class it
    /// applies to. Every field, ids included, is a string, so the consumer must parse ids and
    /// interpret columnName itself.
    /// </summary>
    public class StudentBulkUpdationSelected
    {
        public string columnValue { get; set; }
        public string StudentId { get; set; }
        public string columnName { get; set; }

        public string BranchId { get; set; }
        public string ClassId { get; set; }
    }

    /// <summary>
    /// One staff payment row keyed by salary, branch, staff, month and year. Its decimal AmountPaid
    /// keeps fractions that Student.AmountPaid cannot.
    /// </summary>
    public class SaveStaffSalaryRecord
    {
        public int SalaryId { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public int MonthId { get; set; }
        public int Year { get; set; }
        public decimal AmountPaid { get; set; }
    }

    /// <summary>
    /// Adjustment rows carry free-text AllowanceType and Remarks beside a numeric AllowanceID.
    /// AdjustmentAmount is a decimal whose sign is not restricted, so a negative value passes
    /// through unchanged.
    /// </summary>
    public class SaveStaffSalaryAdjustmentRecord
    {
        public int SalaryId { get; set; }
        public int StaffId { get; set; }
        public int Year { get; set; }
        public int AllowanceID { get; set; }
        public string AllowanceType { get; set; }
        public string Remarks { get; set; }
        public decimal AdjustmentAmount { get; set; }
    }

    /// <summary>
    /// Per-staff monthly attendance totals. The counts are decimal, so fractional values such as
    /// 0.5 fit. Every total is an independent field: nothing computes TotalLeave from CL_Leave,
    /// EL_Leave, ML_Leave and DL_Leave, or checks TotalPresent plus TotalAbsent against TotalDays.
    /// </summary>
    public class StaffAttendanceUploadVM
    {
        public int StaffId { get; set; }

        public string StaffName { get; set; }

        public string DesignationName { get; set; }

        public int StaffcategoryId { get; set; }

        public string StaffCategory { get; set; }

        /// <summary>
        /// The month is stored twice, as MonthName text and as the Month int, and nothing keeps the
        /// two in agreement. Year is a string here, unlike the int Year on the salary records.
        /// </summary>
        public string MonthName { get; set; }

        public int Month { get; set; }

        public string Year { get; set; }

        public decimal TotalDays { get; set; }

        public decimal TotalPresent { get; set; }

        public decimal TotalAbsent { get; set; }

        public decimal TotalWorkingDays { get; set; }

        public decimal CL_Leave { get; set; }

        public decimal EL_Leave { get; set; }

        public decimal ML_Leave { get; set; }

        public decimal DL_Leave { get; set; }

        public decimal TotalLeave { get; set; }

        public decimal TotalOvertimeDays { get; set; }

        public decimal TotalOvertimeHours { get; set; }

        public decimal TotalHolidays { get; set; }
    }

    /// <summary>
    /// A per-student status row with an attachment and remarks. Its date and month fields are
    /// strings, so their format is set by the producer.
    /// </summary>
    public class MealList
    {
        public string Remarks { get; set; }
        public int StudentId { get; set; }
        public string Attachment { get; set; }
        public string StudentName { get; set; }
        public string StaffName { get; set; }
        public string SectionName { get; set; }
        public string ClassName { get; set; }
        public string Status { get; set; }
        public string monthvalue { get; set; }
        public string Date { get; set; }
    }

    /// <summary>
    /// Request is a public field of type Object, not an auto-property, so it can hold any value and
    /// readers must cast it. The other members are ordinary int and string properties.
    /// </summary>
    public class DeactivateStudent
    {
        public Object Request;
        public int StudentId { get; set; }
        public string Remarks { get; set; }
        public int BranchId { get; set; }
        public int PendingStatus { get; set; }
        public int CreatedBy { get; set; }
    }

    /// <summary>
    /// Wraps a result list with a code and message. RecordCount is set separately from
    /// responseObject, so it can differ from the list's Count, and responseObject may be null while
    /// RecordCount is nonzero.
    /// </summary>
    public class ResponseStudent
    {
        public List<Student> responseObject { get; set; }
        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Attendance breakdown for salary use, with every count as a decimal so fractional days fit.
    /// No field is derived from the others, so for example Leave is not computed from EL, CL and
    /// ML.
    /// </summary>
    public class StaffSalaryAttendances
    {
        public decimal Present { get; set; }
        public decimal Absent { get; set; }
        public decimal Leave { get; set; }
        public decimal Holiday { get; set; }
        public decimal Arrer { get; set; }
        public decimal EL { get; set; }
        public decimal CL { get; set; }
        public decimal ML { get; set; }
        public decimal HalfDay { get; set; }
        public decimal ShortLeave { get; set; }
        public decimal OverTime { get; set; }
        public decimal OtherAbsent { get; set; }
        public decimal OtherLeave { get; set; }
        public int StaffId { get; set; }
    }

    /// <summary>
    /// One stored document per row. DocumentPath is a plain string, and UploadDate is text rather
    /// than a DateTime, so both are used as the producer wrote them.
    /// </summary>
    public class StudentDocumentList
    {
        public int StudentId { get; set; }
        public int Id { get; set; }
        public int DocumentTypeId { get; set; }
        public int CreatedBy { get; set; }
        public string UploadDate { get; set; }
        public string DocumentPath { get; set; }
        public string DocumentName { get; set; }
    }

    /// <summary>
    /// InsertedUserID is a string here, while CreatedBy on other classes is an int, so passing a
    /// user id between them requires conversion.
    /// </summary>
    public class StudentBulkUpdation2
    {
        public string InsertedUserID { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public int SectionId { get; set; }
        public string AdmissionNumber { get; set; }
    }

    /// <summary>
    /// Same shape as MealList plus RouteName. The two classes are separate types, so a list of one
    /// cannot be assigned to a property expecting the other.
    /// </summary>
    public class TransportList
    {
        public int StudentId { get; set; }
        public string Attachment { get; set; }
        public string StudentName { get; set; }
        public string StaffName { get; set; }
        public string SectionName { get; set; }
        public string ClassName { get; set; }
        public string Status { get; set; }
        public string monthvalue { get; set; }
        public string Date { get; set; }
        public string RouteName { get; set; }
        public string Remarks { get; set; }
    }

    /// <summary>
    /// A flat class–section pair with no nested list. A class with several sections therefore
    /// appears once per section, repeating ClassId and ClassName.
    /// </summary>
    public class ClassSectionList
    {
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
    }

    /// <summary>
    /// The class name is lowercase and matches the Student.finalList property that holds a list of
    /// it. Each row pairs a staff member (StaffID, with capital ID) with a head name, a type and a
    /// decimal Amount.
    /// </summary>
    public class finalList
    {
        public int StaffID { get; set; }
        public string StaffName { get; set; }
        public string Designation { get; set; }
        public string HeadName { get; set; }
        public string Type { get; set; }
        public decimal Amount { get; set; }
    }
}
