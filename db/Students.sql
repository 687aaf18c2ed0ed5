-- 006 VALRIVEX students: enquiries, registrations, admissions, student lists and certificates, batches, yellow
-- cards, existing schools, the salary records the Student class reads; Parent's sibling links.
-- An enquiry is a StudentEnquiryMaster row. Registering it (ConvertToRegistration, or a registration saved directly,
-- which writes its enquiry row too) makes a StudentMaster row linked by StudentEnquiryMasterId; the registration
-- operations name a registration by that enquiry id. Admission (ConvertToAdmission, or the admission form) fills the
-- student's admission fields. Names of coded values (gender, category...) come from CommonMasterValue by these codes:
-- GENDER, CATEGORY, SHIFT, PROBLEM, TALENT, OCCUPATION, QUALIFICATION, REFERAL.
CREATE DATABASE IF NOT EXISTS examptc;
CREATE DATABASE IF NOT EXISTS Salary;

CREATE TABLE IF NOT EXISTS StudentEnquiryMaster (
  StudentEnquiryMasterId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, Session VARCHAR(20), StudentEnquiryNumber INT,
  EnquiryMasterCode VARCHAR(50), StudentName VARCHAR(200), FatherName VARCHAR(200), MotherName VARCHAR(200), DOB DATE,
  AadharNumber VARCHAR(20), GenderId INT, ClassIdEnquiryFor INT, MobileNo1 VARCHAR(20), MobileNo2 VARCHAR(20),
  LandlineNo VARCHAR(20), EnquiryDate DATE, CategoryId INT, SubCategory VARCHAR(100), IsEWS VARCHAR(10),
  ReferalBy VARCHAR(200), ReferalId INT, CityId INT, Pincode VARCHAR(10), AddressLine1 VARCHAR(500),
  AddressLine2 VARCHAR(500), FatherJob VARCHAR(200), FatherJobId INT, FatherMaxQualification VARCHAR(200),
  FatherMaxQualificationId INT, MotherJob VARCHAR(200), MotherJobId INT, MotherMaxQualification VARCHAR(200),
  MotherMaxQualificationId INT, FatherAadharNo VARCHAR(20), MotherAadharNo VARCHAR(20), FamilyId VARCHAR(50),
  AnniversaryDate DATE, ParentsAccountNumber VARCHAR(50), CurrentClassId INT, CurrentSchoolName VARCHAR(200),
  CurrentClassPercentage VARCHAR(20), ShiftPreferenceId INT, SpecialTalent VARCHAR(200), SpecialTalentId INT,
  SpecialProblemId INT, EnquiryDescription VARCHAR(1000), Email VARCHAR(100), FatherAnnualIncome VARCHAR(50),
  MotherAnnualIncome VARCHAR(50), Reference VARCHAR(200), AlreadyStudyingStudent VARCHAR(200),
  AlreadyStudyingStudentClass VARCHAR(100), AlreadyStudentYearOfJoining VARCHAR(20),
  RelationShipWithAlreadyStudyingStudent VARCHAR(100), IntrestedStudent1 VARCHAR(200),
  IntrestedStudent1MobileNo VARCHAR(20), IntrestedStudent2 VARCHAR(200), IntrestedStudent2MobileNo VARCHAR(20),
  AdvisorName VARCHAR(200), ContactedAgain VARCHAR(50), TotalFee VARCHAR(50), AdmissionStatusNew VARCHAR(50),
  PreviousSchoolName VARCHAR(200), RealBrother_SisterName VARCHAR(200), RealBrother_SisterAge VARCHAR(20),
  RealBrother_SisterClass VARCHAR(100), SchoolAttended VARCHAR(200), IsHousewife INT, WhatsAppNo VARCHAR(20),
  Transport INT, KnowAboutSchool VARCHAR(200), Relative_Child_Studied_InSameSchool VARCHAR(50), R_ChildName VARCHAR(200),
  R_ChildClassId INT, R_Child_JoiningYear VARCHAR(20), R_Child_Relationship VARCHAR(100), Other_Child_Intersted INT,
  OtherStudentName VARCHAR(200), OtherStudentMobileNo VARCHAR(20), FollowUP1 VARCHAR(500), FollowUP2 VARCHAR(500),
  FollowUP3 VARCHAR(500), Course VARCHAR(200), FollowUpDescription VARCHAR(1000), NextFollowUpDate DATE, StageId INT,
  Remarks VARCHAR(1000), IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  UpdatedUserID INT, UpdatedOn DATETIME, IPAddress VARCHAR(50));

-- The payment taken with a registration (one per registration) and, for the multi-mode saves, its lines.
CREATE TABLE IF NOT EXISTS RegistrationPayment (
  RegistrationPaymentId INT AUTO_INCREMENT PRIMARY KEY, StudentEnquiryMasterId INT, BranchId INT,
  TransactionType VARCHAR(50), Amount DECIMAL(12,2) DEFAULT 0, BankName VARCHAR(200), ChequeNo VARCHAR(50),
  Remarks VARCHAR(1000), IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  UpdatedUserID INT, UpdatedOn DATETIME, IPAddress VARCHAR(50));
CREATE TABLE IF NOT EXISTS RegistrationPaymentMode (
  Id INT AUTO_INCREMENT PRIMARY KEY, RegistrationPaymentId INT, TransactionType INT, Amount DECIMAL(12,2) DEFAULT 0,
  BankName VARCHAR(200), ChequeNo VARCHAR(50), Remarks VARCHAR(1000));

-- Batches: the active one is the current batch (BatchManagement.ChangeBatch sets it). No operation adds one.
CREATE TABLE IF NOT EXISTS BatchMaster (
  BatchMasterId INT AUTO_INCREMENT PRIMARY KEY, BatchNo VARCHAR(50), IsActive INT DEFAULT 0, InsertedUserID INT,
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedUserID INT, UpdatedOn DATETIME, IPAddress VARCHAR(50));

-- Two parents (ParentMaster) linked so that each sees the other's children as siblings.
CREATE TABLE IF NOT EXISTS ParentProfileMapping (
  MappingId INT AUTO_INCREMENT PRIMARY KEY, ParentId1 INT, ParentId2 INT, BranchId INT, IsActive INT DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME);

-- The downloads of a student's yellow card.
CREATE TABLE IF NOT EXISTS examptc.YellowCardDownload (
  Id INT AUTO_INCREMENT PRIMARY KEY, StudentId INT, BranchId INT, DownloadCount INT DEFAULT 0, FirstDownloadOn DATETIME,
  LastDownloadOn DATETIME);

-- Schools a student came from (existing schools) and the students mapped to each.
CREATE TABLE IF NOT EXISTS ExistingSchoolMaster (
  ExistingSchoolId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SchoolCode VARCHAR(50), SchoolName VARCHAR(200),
  AffiliationNo VARCHAR(100), Remarks VARCHAR(1000), IsActive INT DEFAULT 1, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME, IPAddress VARCHAR(50));
CREATE TABLE IF NOT EXISTS StudentExistingSchoolMapping (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StudentId INT, ExistingSchoolId INT, Remarks VARCHAR(1000),
  IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));

-- Salary: a staff member's salary of a month (SalaryId), its payments and adjustments, the balances carried from one
-- month to another, and the calculation types. Only the adjustments and the carried balances are written here.
CREATE TABLE IF NOT EXISTS Salary.StaffSalary (
  SalaryId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StaffId INT, MonthId INT, Year INT, NetSalary DECIMAL(12,2) DEFAULT 0,
  IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS Salary.SalaryPayment (
  PaymentId INT AUTO_INCREMENT PRIMARY KEY, SalaryId INT, BranchId INT, StaffId INT, MonthId INT, Amount DECIMAL(12,2) DEFAULT 0,
  PaymentDate DATE, IsDeleted INT DEFAULT 0, DeletedBy INT, DeletedRemarks VARCHAR(1000), DeletedOn DATETIME, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS Salary.SalaryAdjustment (
  AdjustmentId INT AUTO_INCREMENT PRIMARY KEY, SalaryId INT, BranchId INT, StaffId INT, MonthId INT, Year INT,
  AdjustmentAmount DECIMAL(12,2) DEFAULT 0, AllowanceID INT, AllowanceType VARCHAR(50), Remarks VARCHAR(1000),
  IsDeleted INT DEFAULT 0, DeletedBy INT, DeleteRemarks VARCHAR(1000), DeletedOn DATETIME, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS Salary.BalancePromoteLog (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StaffId INT, PrevMonthId INT, PromoteMonthId INT,
  Balance DECIMAL(12,2) DEFAULT 0, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));
CREATE TABLE IF NOT EXISTS Salary.CalculationTypeMaster (
  Id INT AUTO_INCREMENT PRIMARY KEY, CalculationType VARCHAR(100), IsActive INT DEFAULT 1);

-- Returns the name of a coded value (CommonMasterValue) of the given code.
DROP FUNCTION IF EXISTS StudentCommonName;
DELIMITER $$
CREATE FUNCTION StudentCommonName(Code VARCHAR(50), ValueCode INT) RETURNS VARCHAR(200) READS SQL DATA
BEGIN
  RETURN (SELECT v.CommonMasterValueName FROM CommonMasterValue v
    WHERE v.CommonMasterCode = Code AND v.CommonMasterValueCode = ValueCode ORDER BY v.BranchId DESC LIMIT 1);
END$$
DELIMITER ;

-- Returns the code of a coded value (CommonMasterValue) of the given code by its name.
DROP FUNCTION IF EXISTS StudentCommonCode;
DELIMITER $$
CREATE FUNCTION StudentCommonCode(Code VARCHAR(50), ValueName VARCHAR(200)) RETURNS INT READS SQL DATA
BEGIN
  RETURN (SELECT v.CommonMasterValueCode FROM CommonMasterValue v
    WHERE v.CommonMasterCode = Code AND v.CommonMasterValueName = ValueName ORDER BY v.BranchId DESC LIMIT 1);
END$$
DELIMITER ;

-- One enquiry with the columns the enquiry lists read (and the fields they filter on). Stage, test date and marks come
-- from its latest follow-up (LeadFollowUp, db/EnquiryBot.sql, loaded first), the next follow-up date too when it has one.
CREATE OR REPLACE VIEW vStudentEnquiry AS
SELECT e.StudentEnquiryMasterId, IFNULL(e.BranchId, 0) AS BranchId, b.BranchName, b.SchoolId, e.Session,
  e.EnquiryMasterCode, IFNULL(e.StudentEnquiryNumber, 0) AS StudentEnquiryNumber, e.StudentName, e.FatherName,
  e.MotherName, e.DOB, e.AadharNumber, IFNULL(e.GenderId, 0) AS GenderId, StudentCommonName('GENDER', e.GenderId) AS Gender,
  e.ClassIdEnquiryFor, c.ClassName AS ClassEnquiryFor, e.MobileNo1, e.MobileNo2, e.LandlineNo, e.EnquiryDate,
  IFNULL(e.CategoryId, 0) AS CategoryCode, StudentCommonName('CATEGORY', e.CategoryId) AS CategoryName, e.SubCategory,
  e.IsEWS, e.ReferalBy, co.CountryName, IFNULL(co.CountryMasterId, 0) AS CountryMasterId, st.StateName,
  IFNULL(st.StateMasterId, 0) AS StateMasterId, ci.CityName, IFNULL(e.CityId, 0) AS CityId, e.Pincode AS PinCode,
  e.AddressLine1, e.AddressLine2, e.FatherJob AS FatherJobName, e.FatherMaxQualification AS FatherMaxQualName,
  e.MotherJob AS MotherJobName, e.MotherMaxQualification AS MotherMaxQualName, e.FatherAadharNo, e.MotherAadharNo,
  e.FamilyId, e.AnniversaryDate AS anniversaryDate, e.ParentsAccountNumber, cc.ClassName AS CurrentClassName,
  e.CurrentClassId, e.CurrentClassPercentage, e.CurrentSchoolName, IFNULL(e.ShiftPreferenceId, 0) AS ShiftPreferenceId,
  StudentCommonName('SHIFT', e.ShiftPreferenceId) AS ShiftPreference, e.SpecialTalent AS TalentName,
  StudentCommonName('PROBLEM', e.SpecialProblemId) AS ProblemName, IFNULL(e.SpecialProblemId, 0) AS ProblemCode,
  e.EnquiryDescription, IFNULL(e.IsActive, 0) AS IsActive,
  IF(EXISTS (SELECT 1 FROM StudentMaster s WHERE s.StudentEnquiryMasterId = e.StudentEnquiryMasterId
    AND s.RegistrationDate IS NOT NULL), 1, 0) AS RegistrationStatus,
  IF(EXISTS (SELECT 1 FROM StudentMaster s WHERE s.StudentEnquiryMasterId = e.StudentEnquiryMasterId
    AND s.AdmissionDate IS NOT NULL), 1, 0) AS AdmissionStatus,
  IFNULL(f.StageId, 0) AS StageId, ls.StageName, e.FollowUP1, e.FollowUP2, e.FollowUP3, a.AppAccessDisplayName, e.Course,
  e.FollowUpDescription, DATE_FORMAT(COALESCE(f.NextFollowupDate, e.NextFollowUpDate), '%d-%m-%Y') AS NextFollowUpDate,
  DATE_FORMAT(f.TestDate, '%d-%m-%Y') AS TestDate, IFNULL(f.TestMarks, 0) AS TestMarks, e.Remarks AS EnquiryRemarks,
  e.InsertedUserID
FROM StudentEnquiryMaster e
  LEFT JOIN LeadFollowUp f ON f.FollowUpId = (SELECT MAX(f2.FollowUpId) FROM LeadFollowUp f2
    WHERE f2.StudentEnquiryId = e.StudentEnquiryMasterId)
  LEFT JOIN BranchMaster b ON b.BranchId = e.BranchId
  LEFT JOIN ClassMaster c ON c.ClassId = e.ClassIdEnquiryFor
  LEFT JOIN ClassMaster cc ON cc.ClassId = e.CurrentClassId
  LEFT JOIN CityMaster ci ON ci.CityId = e.CityId
  LEFT JOIN StateMaster st ON st.StateMasterId = ci.StateId
  LEFT JOIN CountryMaster co ON co.CountryMasterId = st.CountryId
  LEFT JOIN LeadStageMaster ls ON ls.StageId = f.StageId
  LEFT JOIN AppAccess a ON a.AppAccessId = e.InsertedUserID;

-- The student of an enquiry: adds the StudentMaster row linked to it, or brings that row's fields up to date from it.
DROP PROCEDURE IF EXISTS StudentMaster_FromEnquiry;
DELIMITER $$
CREATE PROCEDURE StudentMaster_FromEnquiry(IN EnquiryId INT, IN UserId INT, IN IP VARCHAR(50))
BEGIN
  IF NOT EXISTS (SELECT 1 FROM StudentMaster s WHERE s.StudentEnquiryMasterId = EnquiryId) THEN
    INSERT INTO StudentMaster (StudentEnquiryMasterId, IsActive, InsertedUserID, IPAddress) VALUES (EnquiryId, 1, UserId, IP);
  END IF;
  UPDATE StudentMaster s JOIN StudentEnquiryMaster e ON e.StudentEnquiryMasterId = s.StudentEnquiryMasterId
    LEFT JOIN BranchMaster b ON b.BranchId = e.BranchId
    SET s.SchoolId = b.SchoolId, s.BranchId = e.BranchId, s.Session = COALESCE(e.Session, s.Session,
      (SELECT se.Session FROM SessionMaster se WHERE se.BranchId = e.BranchId AND se.IsCurrent = 1 LIMIT 1)),
      s.StudentName = e.StudentName, s.FatherName = e.FatherName, s.MotherName = e.MotherName, s.DOB = e.DOB,
      s.GenderId = e.GenderId, s.Gender = StudentCommonName('GENDER', e.GenderId), s.ClassId = e.ClassIdEnquiryFor,
      s.MobileNo1 = e.MobileNo1, s.MobileNo2 = e.MobileNo2, s.EmailId = e.Email, s.Address = e.AddressLine1,
      s.AddressLine2 = e.AddressLine2, s.LandlineNo = e.LandlineNo, s.AadharNumber = e.AadharNumber,
      s.CategoryId = e.CategoryId, s.SubCategory = e.SubCategory, s.IsEWS = e.IsEWS, s.CityId = e.CityId,
      s.Pincode = e.Pincode, s.FatherJob = COALESCE(e.FatherJob, StudentCommonName('OCCUPATION', e.FatherJobId)),
      s.FatherMaxQualification = COALESCE(e.FatherMaxQualification, StudentCommonName('QUALIFICATION', e.FatherMaxQualificationId)),
      s.MotherJob = COALESCE(e.MotherJob, StudentCommonName('OCCUPATION', e.MotherJobId)),
      s.MotherMaxQualification = COALESCE(e.MotherMaxQualification, StudentCommonName('QUALIFICATION', e.MotherMaxQualificationId)),
      s.FatherAadharNo = e.FatherAadharNo, s.MotherAadharNo = e.MotherAadharNo, s.FamilyId = e.FamilyId,
      s.AnniversaryDate = e.AnniversaryDate, s.ParentsAccountNumber = e.ParentsAccountNumber, s.UpdatedUserID = UserId,
      s.UpdatedOn = NOW()
    WHERE s.StudentEnquiryMasterId = EnquiryId;
END$$
DELIMITER ;

-- StudentEnquiry.SaveUpdateStudentEnquiry and StudentAdmission.SaveUpdateStudentAdmission (whose form sends the coded
-- ids, the session and the admission date, and no branch: the class's branch is taken). StudentEnquiryMasterId 0 adds
-- an enquiry, another updates it (a field left out keeps its value). An admission date admits the student too.
DROP PROCEDURE IF EXISTS SP_AddUpdateSudentEnquiry;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateSudentEnquiry(INOUT StudentEnquiryMasterId INT, IN BranchId INT, IN StudentName VARCHAR(200),
  IN FatherName VARCHAR(200), IN MotherName VARCHAR(200), IN DOB DATE, IN AadharNumber VARCHAR(20), IN Gender INT,
  IN ClassIdEnquiryFor INT, IN MobileNo1 VARCHAR(20), IN MobileNo2 VARCHAR(20), IN LandlineNo VARCHAR(20),
  IN EnquiryDate DATE, IN CategoryId INT, IN SubCategory VARCHAR(100), IN IsEWS VARCHAR(10), IN ReferalBy VARCHAR(200),
  IN CityId INT, IN Pincode VARCHAR(10), IN AddressLine1 VARCHAR(500), IN AddressLine2 VARCHAR(500),
  IN FatherJob VARCHAR(200), IN FatherMaxQualification VARCHAR(200), IN MotherJob VARCHAR(200),
  IN MotherMaxQualification VARCHAR(200), IN FatherAadharNo VARCHAR(20), IN MotherAadharNo VARCHAR(20),
  IN FamilyId VARCHAR(50), IN AnniversaryDate DATE, IN BankAccountNo VARCHAR(50), IN CurrentClassId INT,
  IN CurrentSchoolName VARCHAR(200), IN CurrentClassPercentage VARCHAR(20), IN ShiftPreference INT,
  IN SpecialTalent VARCHAR(200), IN SpecialProblemId INT, IN EnquiryDescription VARCHAR(1000), IN Email VARCHAR(100),
  IN FatherAnnualIncome VARCHAR(50), IN MotherAnnualIncome VARCHAR(50), IN Reference VARCHAR(200),
  IN AlreadyStudyingStudent VARCHAR(200), IN AlreadyStudyingStudentClass VARCHAR(100),
  IN AlreadyStudentYearOfJoining VARCHAR(20), IN RelationShipWithAlreadyStudyingStudent VARCHAR(100),
  IN IntrestedStudent1 VARCHAR(200), IN IntrestedStudent1MobileNo VARCHAR(20), IN IntrestedStudent2 VARCHAR(200),
  IN IntrestedStudent2MobileNo VARCHAR(20), IN AdvisorName VARCHAR(200), IN ContactedAgain VARCHAR(50),
  IN TotalFee VARCHAR(50), IN AdmissionStatusNew VARCHAR(50), IN FollowUP1 VARCHAR(500), IN FollowUP2 VARCHAR(500),
  IN FollowUP3 VARCHAR(500), IN InsertedUserID INT, IN Course VARCHAR(200), IN FollowUpDescription VARCHAR(1000),
  IN FollowUpNewDate DATE, IN IPAddress VARCHAR(50), IN FatherJobId INT, IN FatherMaxQualificationId INT,
  IN MotherJobId INT, IN MotherMaxQualificationId INT, IN ReferalId INT, IN Session VARCHAR(20), IN SpecialTalentId INT,
  IN AdmissionDate DATE, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vBranch INT DEFAULT COALESCE(BranchId, (SELECT c.BranchId FROM ClassMaster c WHERE c.ClassId = ClassIdEnquiryFor));
  DECLARE vNumber INT;
  IF IFNULL(StudentEnquiryMasterId, 0) = 0 THEN
    SET vNumber = (SELECT IFNULL(MAX(e.StudentEnquiryNumber), 0) + 1 FROM StudentEnquiryMaster e WHERE e.BranchId = vBranch);
    INSERT INTO StudentEnquiryMaster (BranchId, StudentEnquiryNumber, EnquiryMasterCode, EnquiryDate, InsertedUserID, IPAddress)
      VALUES (vBranch, vNumber, CONCAT('ENQ', vNumber), IFNULL(EnquiryDate, CURDATE()), InsertedUserID, IPAddress);
    SET StudentEnquiryMasterId = LAST_INSERT_ID(), Rmessage = 'Enquiry saved';
  ELSE
    SET Rmessage = 'Enquiry updated';
  END IF;
  UPDATE StudentEnquiryMaster e SET e.BranchId = COALESCE(vBranch, e.BranchId), e.StudentName = COALESCE(StudentName, e.StudentName),
    e.FatherName = COALESCE(FatherName, e.FatherName), e.MotherName = COALESCE(MotherName, e.MotherName),
    e.DOB = COALESCE(DOB, e.DOB), e.AadharNumber = COALESCE(AadharNumber, e.AadharNumber),
    e.GenderId = COALESCE(Gender, e.GenderId), e.ClassIdEnquiryFor = COALESCE(ClassIdEnquiryFor, e.ClassIdEnquiryFor),
    e.MobileNo1 = COALESCE(MobileNo1, e.MobileNo1), e.MobileNo2 = COALESCE(MobileNo2, e.MobileNo2),
    e.LandlineNo = COALESCE(LandlineNo, e.LandlineNo), e.EnquiryDate = COALESCE(EnquiryDate, e.EnquiryDate),
    e.CategoryId = COALESCE(CategoryId, e.CategoryId), e.SubCategory = COALESCE(SubCategory, e.SubCategory),
    e.IsEWS = COALESCE(IsEWS, e.IsEWS), e.ReferalBy = COALESCE(ReferalBy, e.ReferalBy),
    e.CityId = COALESCE(CityId, e.CityId), e.Pincode = COALESCE(Pincode, e.Pincode),
    e.AddressLine1 = COALESCE(AddressLine1, e.AddressLine1), e.AddressLine2 = COALESCE(AddressLine2, e.AddressLine2),
    e.FatherJob = COALESCE(FatherJob, e.FatherJob),
    e.FatherMaxQualification = COALESCE(FatherMaxQualification, e.FatherMaxQualification),
    e.MotherJob = COALESCE(MotherJob, e.MotherJob),
    e.MotherMaxQualification = COALESCE(MotherMaxQualification, e.MotherMaxQualification),
    e.FatherAadharNo = COALESCE(FatherAadharNo, e.FatherAadharNo), e.MotherAadharNo = COALESCE(MotherAadharNo, e.MotherAadharNo),
    e.FamilyId = COALESCE(FamilyId, e.FamilyId), e.AnniversaryDate = COALESCE(AnniversaryDate, e.AnniversaryDate),
    e.ParentsAccountNumber = COALESCE(BankAccountNo, e.ParentsAccountNumber),
    e.CurrentClassId = COALESCE(CurrentClassId, e.CurrentClassId),
    e.CurrentSchoolName = COALESCE(CurrentSchoolName, e.CurrentSchoolName),
    e.CurrentClassPercentage = COALESCE(CurrentClassPercentage, e.CurrentClassPercentage),
    e.ShiftPreferenceId = COALESCE(ShiftPreference, e.ShiftPreferenceId),
    e.SpecialTalent = COALESCE(SpecialTalent, StudentCommonName('TALENT', SpecialTalentId), e.SpecialTalent),
    e.SpecialProblemId = COALESCE(SpecialProblemId, e.SpecialProblemId),
    e.EnquiryDescription = COALESCE(EnquiryDescription, e.EnquiryDescription), e.Email = COALESCE(Email, e.Email),
    e.FatherAnnualIncome = COALESCE(FatherAnnualIncome, e.FatherAnnualIncome),
    e.MotherAnnualIncome = COALESCE(MotherAnnualIncome, e.MotherAnnualIncome), e.Reference = COALESCE(Reference, e.Reference),
    e.AlreadyStudyingStudent = COALESCE(AlreadyStudyingStudent, e.AlreadyStudyingStudent),
    e.AlreadyStudyingStudentClass = COALESCE(AlreadyStudyingStudentClass, e.AlreadyStudyingStudentClass),
    e.AlreadyStudentYearOfJoining = COALESCE(AlreadyStudentYearOfJoining, e.AlreadyStudentYearOfJoining),
    e.RelationShipWithAlreadyStudyingStudent = COALESCE(RelationShipWithAlreadyStudyingStudent, e.RelationShipWithAlreadyStudyingStudent),
    e.IntrestedStudent1 = COALESCE(IntrestedStudent1, e.IntrestedStudent1),
    e.IntrestedStudent1MobileNo = COALESCE(IntrestedStudent1MobileNo, e.IntrestedStudent1MobileNo),
    e.IntrestedStudent2 = COALESCE(IntrestedStudent2, e.IntrestedStudent2),
    e.IntrestedStudent2MobileNo = COALESCE(IntrestedStudent2MobileNo, e.IntrestedStudent2MobileNo),
    e.AdvisorName = COALESCE(AdvisorName, e.AdvisorName), e.ContactedAgain = COALESCE(ContactedAgain, e.ContactedAgain),
    e.TotalFee = COALESCE(TotalFee, e.TotalFee), e.AdmissionStatusNew = COALESCE(AdmissionStatusNew, e.AdmissionStatusNew),
    e.FollowUP1 = COALESCE(FollowUP1, e.FollowUP1), e.FollowUP2 = COALESCE(FollowUP2, e.FollowUP2),
    e.FollowUP3 = COALESCE(FollowUP3, e.FollowUP3), e.Course = COALESCE(Course, e.Course),
    e.FollowUpDescription = COALESCE(FollowUpDescription, e.FollowUpDescription),
    e.NextFollowUpDate = COALESCE(FollowUpNewDate, e.NextFollowUpDate), e.FatherJobId = COALESCE(FatherJobId, e.FatherJobId),
    e.FatherMaxQualificationId = COALESCE(FatherMaxQualificationId, e.FatherMaxQualificationId),
    e.MotherJobId = COALESCE(MotherJobId, e.MotherJobId),
    e.MotherMaxQualificationId = COALESCE(MotherMaxQualificationId, e.MotherMaxQualificationId),
    e.ReferalId = COALESCE(ReferalId, e.ReferalId), e.Session = COALESCE(Session, e.Session),
    e.SpecialTalentId = COALESCE(SpecialTalentId, e.SpecialTalentId), e.UpdatedUserID = InsertedUserID, e.UpdatedOn = NOW()
    WHERE e.StudentEnquiryMasterId = StudentEnquiryMasterId;
  IF AdmissionDate IS NOT NULL THEN
    CALL StudentMaster_FromEnquiry(StudentEnquiryMasterId, InsertedUserID, IPAddress);
    UPDATE StudentMaster s SET s.AdmissionDate = AdmissionDate WHERE s.StudentEnquiryMasterId = StudentEnquiryMasterId;
    SET Rmessage = 'Admission saved';
  END IF;
  SET Rcode = 1;
END$$
DELIMITER ;

-- The enquiry lists: Action DELETE deactivates the enquiry; any other lists the active ones (PageSize rows at most).
DROP PROCEDURE IF EXISTS SP_GETDelStudentEnquiryList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelStudentEnquiryList(IN Action VARCHAR(20), IN PageSize INT, IN StudentEnquiryMasterId INT,
  IN BranchId INT, IN ClassId INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vRows INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
  IF Action = 'DELETE' THEN
    UPDATE StudentEnquiryMaster e SET e.IsActive = 0 WHERE e.StudentEnquiryMasterId = StudentEnquiryMasterId;
    SET Rcode = 1, Rmessage = 'Enquiry deleted';
  ELSE
    SELECT v.*, v.EnquiryRemarks AS Remarks FROM vStudentEnquiry v WHERE v.IsActive = 1
      AND (IFNULL(StudentEnquiryMasterId, 0) = 0 OR v.StudentEnquiryMasterId = StudentEnquiryMasterId)
      AND (IFNULL(BranchId, 0) = 0 OR v.BranchId = BranchId) AND (IFNULL(ClassId, 0) = 0 OR v.ClassIdEnquiryFor = ClassId)
      AND (IFNULL(SchoolId, 0) = 0 OR v.SchoolId = SchoolId)
      ORDER BY v.StudentEnquiryMasterId DESC LIMIT vRows;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- As SP_GETDelStudentEnquiryList, filtered also by creator, stage and enquiry dates. Done counts the enquiry's follow-ups;
-- NotDone flags a next follow-up date that has passed with no follow-up since, TodayFollowUP one due today.
DROP PROCEDURE IF EXISTS `SP_GETDelStudentEnquiryList_BackUp_27_July_2026`;
DELIMITER $$
CREATE PROCEDURE `SP_GETDelStudentEnquiryList_BackUp_27_July_2026`(IN Action VARCHAR(20), IN PageSize INT,
  IN StudentEnquiryMasterId INT, IN BranchId INT, IN ClassId INT, IN CreatedBy INT, IN StageId INT, IN SchoolId INT,
  IN FromDate DATE, IN ToDate DATE, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vRows INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
  IF Action = 'DELETE' THEN
    UPDATE StudentEnquiryMaster e SET e.IsActive = 0 WHERE e.StudentEnquiryMasterId = StudentEnquiryMasterId;
    SET Rcode = 1, Rmessage = 'Enquiry deleted';
  ELSE
    SELECT v.*, v.EnquiryRemarks AS Remarks, IF(STR_TO_DATE(v.NextFollowUpDate, '%d-%m-%Y') < CURDATE(), 1, 0) AS NotDone,
      (SELECT COUNT(*) FROM LeadFollowUp f WHERE f.StudentEnquiryId = v.StudentEnquiryMasterId) AS Done,
      IF(STR_TO_DATE(v.NextFollowUpDate, '%d-%m-%Y') = CURDATE(), 1, 0) AS TodayFollowUP
      FROM vStudentEnquiry v WHERE v.IsActive = 1
      AND (IFNULL(StudentEnquiryMasterId, 0) = 0 OR v.StudentEnquiryMasterId = StudentEnquiryMasterId)
      AND (IFNULL(BranchId, 0) = 0 OR v.BranchId = BranchId) AND (IFNULL(ClassId, 0) = 0 OR v.ClassIdEnquiryFor = ClassId)
      AND (CreatedBy IS NULL OR v.InsertedUserID = CreatedBy) AND (StageId IS NULL OR v.StageId = StageId)
      AND (IFNULL(SchoolId, 0) = 0 OR v.SchoolId = SchoolId)
      AND (FromDate IS NULL OR v.EnquiryDate >= FromDate) AND (ToDate IS NULL OR v.EnquiryDate <= ToDate)
      ORDER BY v.StudentEnquiryMasterId DESC LIMIT vRows;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- As SP_GETDelStudentEnquiryList, filtered by session, active flag and registration status as sent.
DROP PROCEDURE IF EXISTS SP_GETDelStudentEnquiryListForuniversity;
DELIMITER $$
CREATE PROCEDURE SP_GETDelStudentEnquiryListForuniversity(IN Action VARCHAR(20), IN PageSize INT, IN Session VARCHAR(20),
  IN StudentEnquiryMasterId INT, IN BranchId INT, IN IsActive INT, IN RegistrationStatus INT, IN ClassId INT,
  IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vRows INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
  IF Action = 'DELETE' THEN
    UPDATE StudentEnquiryMaster e SET e.IsActive = 0 WHERE e.StudentEnquiryMasterId = StudentEnquiryMasterId;
    SET Rcode = 1, Rmessage = 'Enquiry deleted';
  ELSE
    SELECT v.*, v.EnquiryRemarks AS Remarks FROM vStudentEnquiry v WHERE (IsActive IS NULL OR v.IsActive = IsActive)
      AND (RegistrationStatus IS NULL OR v.RegistrationStatus = RegistrationStatus)
      AND (IFNULL(Session, '') = '' OR v.Session = Session)
      AND (IFNULL(StudentEnquiryMasterId, 0) = 0 OR v.StudentEnquiryMasterId = StudentEnquiryMasterId)
      AND (IFNULL(BranchId, 0) = 0 OR v.BranchId = BranchId) AND (IFNULL(ClassId, 0) = 0 OR v.ClassIdEnquiryFor = ClassId)
      AND (IFNULL(SchoolId, 0) = 0 OR v.SchoolId = SchoolId)
      ORDER BY v.StudentEnquiryMasterId DESC LIMIT vRows;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- The active enquiries of one day.
DROP PROCEDURE IF EXISTS GetDatewiseStudentEnquiryList;
DELIMITER $$
CREATE PROCEDURE GetDatewiseStudentEnquiryList(IN BranchId INT, IN SchoolId INT, IN EnquiryDate DATE, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT v.*, v.EnquiryRemarks AS Remarks FROM vStudentEnquiry v WHERE v.IsActive = 1 AND v.EnquiryDate = EnquiryDate
    AND (IFNULL(BranchId, 0) = 0 OR v.BranchId = BranchId) AND (IFNULL(SchoolId, 0) = 0 OR v.SchoolId = SchoolId)
    ORDER BY v.StudentEnquiryMasterId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The number of active enquiries per day between the two dates.
DROP PROCEDURE IF EXISTS SP_GETDatewiseStudentEnquiryCountList;
DELIMITER $$
CREATE PROCEDURE SP_GETDatewiseStudentEnquiryCountList(IN BranchId INT, IN SchoolId INT, IN FromDate DATE, IN ToDate DATE,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT DATE_FORMAT(v.EnquiryDate, '%d-%m-%Y') AS EnquiryDate, COUNT(*) AS Total FROM vStudentEnquiry v
    WHERE v.IsActive = 1 AND v.EnquiryDate BETWEEN FromDate AND ToDate
      AND (IFNULL(BranchId, 0) = 0 OR v.BranchId = BranchId) AND (IFNULL(SchoolId, 0) = 0 OR v.SchoolId = SchoolId)
    GROUP BY v.EnquiryDate ORDER BY v.EnquiryDate;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- StudentRegistration.SaveUpdateStudentRegistration (and the variants below, which run it): saves the form's enquiry
-- (StudentEnquiryMasterId 0 adds one) and registers it: its student (StudentMaster) with the registration date (RegistDate,
-- else today) and a registration number of the branch, and the registration's payment (one mode, or the PaymentModes
-- lines of the multi-mode saves).
DROP PROCEDURE IF EXISTS SP_AddUpdateStudentRegistration;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateStudentRegistration(INOUT StudentEnquiryMasterId INT, IN BranchId INT,
  IN StudentName VARCHAR(200), IN FatherName VARCHAR(200), IN MotherName VARCHAR(200), IN DOB DATE,
  IN AadharNumber VARCHAR(20), IN Gender INT, IN ClassIdEnquiryFor INT, IN MobileNo1 VARCHAR(20), IN MobileNo2 VARCHAR(20),
  IN LandlineNo VARCHAR(20), IN RegistDate DATE, IN CategoryId INT, IN SubCategory VARCHAR(100), IN IsEWS VARCHAR(10),
  IN ReferalBy VARCHAR(200), IN CityId INT, IN Pincode VARCHAR(10), IN AddressLine1 VARCHAR(500), IN AddressLine2 VARCHAR(500),
  IN FatherJob VARCHAR(200), IN FatherMaxQualification VARCHAR(200), IN MotherJob VARCHAR(200),
  IN MotherMaxQualification VARCHAR(200), IN FatherAadharNo VARCHAR(20), IN MotherAadharNo VARCHAR(20),
  IN FamilyId VARCHAR(50), IN AnniversaryDate DATE, IN BankAccountNo VARCHAR(50), IN CurrentClassId INT,
  IN CurrentSchoolName VARCHAR(200), IN CurrentClassPercentage VARCHAR(20), IN ShiftPreference INT,
  IN SpecialTalent VARCHAR(200), IN SpecialProblemId INT, IN EnquiryDescription VARCHAR(1000), IN Email VARCHAR(100),
  IN FatherAnnualIncome VARCHAR(50), IN MotherAnnualIncome VARCHAR(50), IN Reference VARCHAR(200),
  IN AlreadyStudyingStudent VARCHAR(200), IN AlreadyStudyingStudentClass VARCHAR(100),
  IN AlreadyStudentYearOfJoining VARCHAR(20), IN RelationShipWithAlreadyStudyingStudent VARCHAR(100),
  IN IntrestedStudent1 VARCHAR(200), IN IntrestedStudent1MobileNo VARCHAR(20), IN IntrestedStudent2 VARCHAR(200),
  IN IntrestedStudent2MobileNo VARCHAR(20), IN AdvisorName VARCHAR(200), IN ContactedAgain VARCHAR(50),
  IN TotalFee VARCHAR(50), IN AdmissionStatusNew VARCHAR(50), IN TransactionType VARCHAR(50), IN Amount VARCHAR(20),
  IN BankName VARCHAR(200), IN ChequeNo VARCHAR(50), IN Remarks VARCHAR(1000), IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), IN PaymentModes LONGTEXT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vId INT DEFAULT IFNULL(StudentEnquiryMasterId, 0);
  DECLARE vNew INT DEFAULT NOT EXISTS (SELECT 1 FROM StudentMaster s WHERE s.StudentEnquiryMasterId = vId);
  DECLARE vPay INT;
  DECLARE vNo INT;
  CALL SP_AddUpdateSudentEnquiry(vId, BranchId, StudentName, FatherName, MotherName, DOB, AadharNumber, Gender,
    ClassIdEnquiryFor, MobileNo1, MobileNo2, LandlineNo, RegistDate, CategoryId, SubCategory, IsEWS, ReferalBy, CityId,
    Pincode, AddressLine1, AddressLine2, FatherJob, FatherMaxQualification, MotherJob, MotherMaxQualification, FatherAadharNo,
    MotherAadharNo, FamilyId, AnniversaryDate, BankAccountNo, CurrentClassId, CurrentSchoolName,
    CurrentClassPercentage, ShiftPreference, SpecialTalent, SpecialProblemId, EnquiryDescription, Email,
    FatherAnnualIncome, MotherAnnualIncome, Reference, AlreadyStudyingStudent, AlreadyStudyingStudentClass,
    AlreadyStudentYearOfJoining, RelationShipWithAlreadyStudyingStudent, IntrestedStudent1,
    IntrestedStudent1MobileNo, IntrestedStudent2, IntrestedStudent2MobileNo, AdvisorName, ContactedAgain, TotalFee,
    AdmissionStatusNew, NULL, NULL, NULL, InsertedUserID, NULL, NULL, NULL, IPAddress, NULL, NULL, NULL, NULL, NULL, NULL,
    NULL, NULL, Rcode, Rmessage);
  CALL StudentMaster_FromEnquiry(vId, InsertedUserID, IPAddress);
  SET vNo = (SELECT COUNT(*) + 1 FROM StudentMaster s WHERE s.BranchId = (SELECT e.BranchId FROM StudentEnquiryMaster e
    WHERE e.StudentEnquiryMasterId = vId) AND s.RegistrationNo IS NOT NULL);
  UPDATE StudentMaster s SET s.RegistrationDate = COALESCE(RegistDate, s.RegistrationDate, CURDATE()),
    s.RegistrationNo = IFNULL(s.RegistrationNo, vNo), s.IsRegistrationActive = IFNULL(s.IsRegistrationActive, 1)
    WHERE s.StudentEnquiryMasterId = vId;
  SET vPay = (SELECT p.RegistrationPaymentId FROM RegistrationPayment p WHERE p.StudentEnquiryMasterId = vId AND p.IsActive = 1
    LIMIT 1);
  IF vPay IS NULL THEN
    INSERT INTO RegistrationPayment (StudentEnquiryMasterId, BranchId, InsertedUserID, IPAddress)
      SELECT vId, e.BranchId, InsertedUserID, IPAddress FROM StudentEnquiryMaster e WHERE e.StudentEnquiryMasterId = vId;
    SET vPay = LAST_INSERT_ID();
  END IF;
  IF PaymentModes IS NULL THEN
    UPDATE RegistrationPayment p SET p.TransactionType = TransactionType, p.Amount = IFNULL(Amount, 0), p.BankName = BankName,
      p.ChequeNo = ChequeNo, p.Remarks = Remarks, p.UpdatedUserID = InsertedUserID, p.UpdatedOn = NOW()
      WHERE p.RegistrationPaymentId = vPay;
  ELSE
    DELETE FROM RegistrationPaymentMode WHERE RegistrationPaymentId = vPay;
    INSERT INTO RegistrationPaymentMode (RegistrationPaymentId, TransactionType, Amount, BankName, ChequeNo, Remarks)
      SELECT vPay, t.TransactionType, IFNULL(t.Amount, 0), t.BankName, t.ChequeNo, t.Remarks FROM JSON_TABLE(PaymentModes,
        '$[*]' COLUMNS (TransactionType INT PATH '$.TransactionType', Amount DECIMAL(12,2) PATH '$.Amount',
        BankName VARCHAR(200) PATH '$.BankName', ChequeNo VARCHAR(50) PATH '$.ChequeNo', Remarks VARCHAR(1000) PATH '$.Remarks')) t;
    UPDATE RegistrationPayment p SET p.TransactionType = (SELECT m.TransactionType FROM RegistrationPaymentMode m
        WHERE m.RegistrationPaymentId = vPay ORDER BY m.Id LIMIT 1),
      p.Amount = (SELECT IFNULL(SUM(m.Amount), 0) FROM RegistrationPaymentMode m WHERE m.RegistrationPaymentId = vPay),
      p.UpdatedUserID = InsertedUserID, p.UpdatedOn = NOW() WHERE p.RegistrationPaymentId = vPay;
  END IF;
  SET StudentEnquiryMasterId = vId, Rcode = 1, Rmessage = IF(vNew, 'Registration saved', 'Registration updated');
END$$
DELIMITER ;

-- StudentRegistration.SaveUpdateStudentRegistrationSessionWise: the same save.
DROP PROCEDURE IF EXISTS SP_AddUpdateStudentRegistrationSessionWise;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateStudentRegistrationSessionWise(INOUT StudentEnquiryMasterId INT, IN BranchId INT,
  IN StudentName VARCHAR(200), IN FatherName VARCHAR(200), IN MotherName VARCHAR(200), IN DOB DATE,
  IN AadharNumber VARCHAR(20), IN Gender INT, IN ClassIdEnquiryFor INT, IN MobileNo1 VARCHAR(20), IN MobileNo2 VARCHAR(20),
  IN LandlineNo VARCHAR(20), IN RegistDate DATE, IN CategoryId INT, IN SubCategory VARCHAR(100), IN IsEWS VARCHAR(10),
  IN ReferalBy VARCHAR(200), IN CityId INT, IN Pincode VARCHAR(10), IN AddressLine1 VARCHAR(500), IN AddressLine2 VARCHAR(500),
  IN FatherJob VARCHAR(200), IN FatherMaxQualification VARCHAR(200), IN MotherJob VARCHAR(200),
  IN MotherMaxQualification VARCHAR(200), IN FatherAadharNo VARCHAR(20), IN MotherAadharNo VARCHAR(20),
  IN FamilyId VARCHAR(50), IN AnniversaryDate DATE, IN BankAccountNo VARCHAR(50), IN CurrentClassId INT,
  IN CurrentSchoolName VARCHAR(200), IN CurrentClassPercentage VARCHAR(20), IN ShiftPreference INT,
  IN SpecialTalent VARCHAR(200), IN SpecialProblemId INT, IN EnquiryDescription VARCHAR(1000), IN Email VARCHAR(100),
  IN FatherAnnualIncome VARCHAR(50), IN MotherAnnualIncome VARCHAR(50), IN Reference VARCHAR(200),
  IN AlreadyStudyingStudent VARCHAR(200), IN AlreadyStudyingStudentClass VARCHAR(100),
  IN AlreadyStudentYearOfJoining VARCHAR(20), IN RelationShipWithAlreadyStudyingStudent VARCHAR(100),
  IN IntrestedStudent1 VARCHAR(200), IN IntrestedStudent1MobileNo VARCHAR(20), IN IntrestedStudent2 VARCHAR(200),
  IN IntrestedStudent2MobileNo VARCHAR(20), IN AdvisorName VARCHAR(200), IN ContactedAgain VARCHAR(50),
  IN TotalFee VARCHAR(50), IN AdmissionStatusNew VARCHAR(50), IN TransactionType VARCHAR(50), IN Amount VARCHAR(20),
  IN BankName VARCHAR(200), IN ChequeNo VARCHAR(50), IN Remarks VARCHAR(1000), IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), IN PaymentModes LONGTEXT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL SP_AddUpdateStudentRegistration(StudentEnquiryMasterId, BranchId, StudentName, FatherName, MotherName, DOB,
    AadharNumber, Gender, ClassIdEnquiryFor, MobileNo1, MobileNo2, LandlineNo, RegistDate, CategoryId, SubCategory, IsEWS, ReferalBy,
    CityId, Pincode, AddressLine1, AddressLine2, FatherJob, FatherMaxQualification, MotherJob,
    MotherMaxQualification, FatherAadharNo, MotherAadharNo, FamilyId, AnniversaryDate, BankAccountNo, CurrentClassId,
    CurrentSchoolName, CurrentClassPercentage, ShiftPreference, SpecialTalent, SpecialProblemId, EnquiryDescription,
    Email, FatherAnnualIncome, MotherAnnualIncome, Reference, AlreadyStudyingStudent, AlreadyStudyingStudentClass,
    AlreadyStudentYearOfJoining, RelationShipWithAlreadyStudyingStudent, IntrestedStudent1,
    IntrestedStudent1MobileNo, IntrestedStudent2, IntrestedStudent2MobileNo, AdvisorName, ContactedAgain, TotalFee,
    AdmissionStatusNew, TransactionType, Amount, BankName, ChequeNo, Remarks, InsertedUserID, IPAddress,
    PaymentModes, Rcode, Rmessage);
END$$
DELIMITER ;

-- The same save, with the payment in PaymentModes lines (TransactionType, Amount, BankName, ChequeNo,
-- Remarks).
DROP PROCEDURE IF EXISTS SP_AddUpdateStudentRegistrationSessionWiseMultyMode;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateStudentRegistrationSessionWiseMultyMode(INOUT StudentEnquiryMasterId INT, IN BranchId INT,
  IN StudentName VARCHAR(200), IN FatherName VARCHAR(200), IN MotherName VARCHAR(200), IN DOB DATE,
  IN AadharNumber VARCHAR(20), IN Gender INT, IN ClassIdEnquiryFor INT, IN MobileNo1 VARCHAR(20), IN MobileNo2 VARCHAR(20),
  IN LandlineNo VARCHAR(20), IN RegistDate DATE, IN CategoryId INT, IN SubCategory VARCHAR(100), IN IsEWS VARCHAR(10),
  IN ReferalBy VARCHAR(200), IN CityId INT, IN Pincode VARCHAR(10), IN AddressLine1 VARCHAR(500), IN AddressLine2 VARCHAR(500),
  IN FatherJob VARCHAR(200), IN FatherMaxQualification VARCHAR(200), IN MotherJob VARCHAR(200),
  IN MotherMaxQualification VARCHAR(200), IN FatherAadharNo VARCHAR(20), IN MotherAadharNo VARCHAR(20),
  IN FamilyId VARCHAR(50), IN AnniversaryDate DATE, IN BankAccountNo VARCHAR(50), IN CurrentClassId INT,
  IN CurrentSchoolName VARCHAR(200), IN CurrentClassPercentage VARCHAR(20), IN ShiftPreference INT,
  IN SpecialTalent VARCHAR(200), IN SpecialProblemId INT, IN EnquiryDescription VARCHAR(1000), IN Email VARCHAR(100),
  IN FatherAnnualIncome VARCHAR(50), IN MotherAnnualIncome VARCHAR(50), IN Reference VARCHAR(200),
  IN AlreadyStudyingStudent VARCHAR(200), IN AlreadyStudyingStudentClass VARCHAR(100),
  IN AlreadyStudentYearOfJoining VARCHAR(20), IN RelationShipWithAlreadyStudyingStudent VARCHAR(100),
  IN IntrestedStudent1 VARCHAR(200), IN IntrestedStudent1MobileNo VARCHAR(20), IN IntrestedStudent2 VARCHAR(200),
  IN IntrestedStudent2MobileNo VARCHAR(20), IN AdvisorName VARCHAR(200), IN ContactedAgain VARCHAR(50),
  IN TotalFee VARCHAR(50), IN AdmissionStatusNew VARCHAR(50), IN TransactionType VARCHAR(50), IN Amount VARCHAR(20),
  IN BankName VARCHAR(200), IN ChequeNo VARCHAR(50), IN Remarks VARCHAR(1000), IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), IN PaymentModes LONGTEXT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL SP_AddUpdateStudentRegistration(StudentEnquiryMasterId, BranchId, StudentName, FatherName, MotherName, DOB,
    AadharNumber, Gender, ClassIdEnquiryFor, MobileNo1, MobileNo2, LandlineNo, RegistDate, CategoryId, SubCategory, IsEWS, ReferalBy,
    CityId, Pincode, AddressLine1, AddressLine2, FatherJob, FatherMaxQualification, MotherJob,
    MotherMaxQualification, FatherAadharNo, MotherAadharNo, FamilyId, AnniversaryDate, BankAccountNo, CurrentClassId,
    CurrentSchoolName, CurrentClassPercentage, ShiftPreference, SpecialTalent, SpecialProblemId, EnquiryDescription,
    Email, FatherAnnualIncome, MotherAnnualIncome, Reference, AlreadyStudyingStudent, AlreadyStudyingStudentClass,
    AlreadyStudentYearOfJoining, RelationShipWithAlreadyStudyingStudent, IntrestedStudent1,
    IntrestedStudent1MobileNo, IntrestedStudent2, IntrestedStudent2MobileNo, AdvisorName, ContactedAgain, TotalFee,
    AdmissionStatusNew, TransactionType, Amount, BankName, ChequeNo, Remarks, InsertedUserID, IPAddress,
    PaymentModes, Rcode, Rmessage);
END$$
DELIMITER ;

-- The same save, with the payment in PaymentModes lines.
DROP PROCEDURE IF EXISTS SP_AddUpdateStudentRegistrationWiseMultyMode;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateStudentRegistrationWiseMultyMode(INOUT StudentEnquiryMasterId INT, IN BranchId INT,
  IN StudentName VARCHAR(200), IN FatherName VARCHAR(200), IN MotherName VARCHAR(200), IN DOB DATE,
  IN AadharNumber VARCHAR(20), IN Gender INT, IN ClassIdEnquiryFor INT, IN MobileNo1 VARCHAR(20), IN MobileNo2 VARCHAR(20),
  IN LandlineNo VARCHAR(20), IN RegistDate DATE, IN CategoryId INT, IN SubCategory VARCHAR(100), IN IsEWS VARCHAR(10),
  IN ReferalBy VARCHAR(200), IN CityId INT, IN Pincode VARCHAR(10), IN AddressLine1 VARCHAR(500), IN AddressLine2 VARCHAR(500),
  IN FatherJob VARCHAR(200), IN FatherMaxQualification VARCHAR(200), IN MotherJob VARCHAR(200),
  IN MotherMaxQualification VARCHAR(200), IN FatherAadharNo VARCHAR(20), IN MotherAadharNo VARCHAR(20),
  IN FamilyId VARCHAR(50), IN AnniversaryDate DATE, IN BankAccountNo VARCHAR(50), IN CurrentClassId INT,
  IN CurrentSchoolName VARCHAR(200), IN CurrentClassPercentage VARCHAR(20), IN ShiftPreference INT,
  IN SpecialTalent VARCHAR(200), IN SpecialProblemId INT, IN EnquiryDescription VARCHAR(1000), IN Email VARCHAR(100),
  IN FatherAnnualIncome VARCHAR(50), IN MotherAnnualIncome VARCHAR(50), IN Reference VARCHAR(200),
  IN AlreadyStudyingStudent VARCHAR(200), IN AlreadyStudyingStudentClass VARCHAR(100),
  IN AlreadyStudentYearOfJoining VARCHAR(20), IN RelationShipWithAlreadyStudyingStudent VARCHAR(100),
  IN IntrestedStudent1 VARCHAR(200), IN IntrestedStudent1MobileNo VARCHAR(20), IN IntrestedStudent2 VARCHAR(200),
  IN IntrestedStudent2MobileNo VARCHAR(20), IN AdvisorName VARCHAR(200), IN ContactedAgain VARCHAR(50),
  IN TotalFee VARCHAR(50), IN AdmissionStatusNew VARCHAR(50), IN TransactionType VARCHAR(50), IN Amount VARCHAR(20),
  IN BankName VARCHAR(200), IN ChequeNo VARCHAR(50), IN Remarks VARCHAR(1000), IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), IN PaymentModes LONGTEXT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL SP_AddUpdateStudentRegistration(StudentEnquiryMasterId, BranchId, StudentName, FatherName, MotherName, DOB,
    AadharNumber, Gender, ClassIdEnquiryFor, MobileNo1, MobileNo2, LandlineNo, RegistDate, CategoryId, SubCategory, IsEWS, ReferalBy,
    CityId, Pincode, AddressLine1, AddressLine2, FatherJob, FatherMaxQualification, MotherJob,
    MotherMaxQualification, FatherAadharNo, MotherAadharNo, FamilyId, AnniversaryDate, BankAccountNo, CurrentClassId,
    CurrentSchoolName, CurrentClassPercentage, ShiftPreference, SpecialTalent, SpecialProblemId, EnquiryDescription,
    Email, FatherAnnualIncome, MotherAnnualIncome, Reference, AlreadyStudyingStudent, AlreadyStudyingStudentClass,
    AlreadyStudentYearOfJoining, RelationShipWithAlreadyStudyingStudent, IntrestedStudent1,
    IntrestedStudent1MobileNo, IntrestedStudent2, IntrestedStudent2MobileNo, AdvisorName, ContactedAgain, TotalFee,
    AdmissionStatusNew, TransactionType, Amount, BankName, ChequeNo, Remarks, InsertedUserID, IPAddress,
    PaymentModes, Rcode, Rmessage);
END$$
DELIMITER ;

-- The same save with the form's sibling, relative, transport and status fields, kept on the enquiry. The IsEnquiry,
-- IsRegistration, IsAdmission and IsRegistrationActive flags of this form change nothing: the save registers.
DROP PROCEDURE IF EXISTS SP_AddUpdateStudentRegistrationForBriretecSchool;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateStudentRegistrationForBriretecSchool(INOUT StudentEnquiryMasterId INT, IN BranchId INT,
  IN StudentName VARCHAR(200), IN FatherName VARCHAR(200), IN MotherName VARCHAR(200), IN DOB DATE,
  IN AadharNumber VARCHAR(20), IN Gender INT, IN ClassIdEnquiryFor INT, IN MobileNo1 VARCHAR(20), IN MobileNo2 VARCHAR(20),
  IN LandlineNo VARCHAR(20), IN RegistDate DATE, IN CategoryId INT, IN SubCategory VARCHAR(100), IN IsEWS VARCHAR(10),
  IN ReferalBy VARCHAR(200), IN CityId INT, IN Pincode VARCHAR(10), IN AddressLine1 VARCHAR(500), IN AddressLine2 VARCHAR(500),
  IN FatherJob VARCHAR(200), IN FatherMaxQualification VARCHAR(200), IN MotherJob VARCHAR(200),
  IN MotherMaxQualification VARCHAR(200), IN FatherAadharNo VARCHAR(20), IN MotherAadharNo VARCHAR(20),
  IN FamilyId VARCHAR(50), IN AnniversaryDate DATE, IN BankAccountNo VARCHAR(50), IN CurrentClassId INT,
  IN CurrentSchoolName VARCHAR(200), IN CurrentClassPercentage VARCHAR(20), IN ShiftPreference INT,
  IN SpecialTalent VARCHAR(200), IN SpecialProblemId INT, IN EnquiryDescription VARCHAR(1000), IN Email VARCHAR(100),
  IN FatherAnnualIncome VARCHAR(50), IN MotherAnnualIncome VARCHAR(50), IN Reference VARCHAR(200),
  IN AlreadyStudyingStudent VARCHAR(200), IN AlreadyStudyingStudentClass VARCHAR(100),
  IN AlreadyStudentYearOfJoining VARCHAR(20), IN RelationShipWithAlreadyStudyingStudent VARCHAR(100),
  IN IntrestedStudent1 VARCHAR(200), IN IntrestedStudent1MobileNo VARCHAR(20), IN IntrestedStudent2 VARCHAR(200),
  IN IntrestedStudent2MobileNo VARCHAR(20), IN AdvisorName VARCHAR(200), IN ContactedAgain VARCHAR(50),
  IN TotalFee VARCHAR(50), IN AdmissionStatusNew VARCHAR(50), IN TransactionType VARCHAR(50), IN Amount VARCHAR(20),
  IN BankName VARCHAR(200), IN ChequeNo VARCHAR(50), IN Remarks VARCHAR(1000), IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), IN PaymentModes LONGTEXT,
  IN PreviousSchoolName VARCHAR(200), IN RealBrother_SisterName VARCHAR(200), IN RealBrother_SisterAge VARCHAR(20),
  IN SchoolAttended VARCHAR(200), IN RealBrother_SisterClass VARCHAR(100), IN IsHousewife INT,
  IN WhatsAppNo VARCHAR(20), IN Transport INT, IN KnowAboutSchool VARCHAR(200),
  IN Relative_Child_Studied_InSameSchool VARCHAR(50), IN R_ChildName VARCHAR(200), IN R_ChildClassId INT,
  IN R_Child_JoiningYear VARCHAR(20), IN R_Child_Relationship VARCHAR(100), IN Other_Child_Intersted INT,
  IN OtherStudentName VARCHAR(200), IN OtherStudentMobileNo VARCHAR(20), IN IsEnquiry INT, IN IsRegistration INT,
  IN IsAdmission INT, IN IsRegistrationActive INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL SP_AddUpdateStudentRegistration(StudentEnquiryMasterId, BranchId, StudentName, FatherName, MotherName, DOB,
    AadharNumber, Gender, ClassIdEnquiryFor, MobileNo1, MobileNo2, LandlineNo, RegistDate, CategoryId, SubCategory, IsEWS, ReferalBy,
    CityId, Pincode, AddressLine1, AddressLine2, FatherJob, FatherMaxQualification, MotherJob,
    MotherMaxQualification, FatherAadharNo, MotherAadharNo, FamilyId, AnniversaryDate, BankAccountNo, CurrentClassId,
    CurrentSchoolName, CurrentClassPercentage, ShiftPreference, SpecialTalent, SpecialProblemId, EnquiryDescription,
    Email, FatherAnnualIncome, MotherAnnualIncome, Reference, AlreadyStudyingStudent, AlreadyStudyingStudentClass,
    AlreadyStudentYearOfJoining, RelationShipWithAlreadyStudyingStudent, IntrestedStudent1,
    IntrestedStudent1MobileNo, IntrestedStudent2, IntrestedStudent2MobileNo, AdvisorName, ContactedAgain, TotalFee,
    AdmissionStatusNew, TransactionType, Amount, BankName, ChequeNo, Remarks, InsertedUserID, IPAddress,
    PaymentModes, Rcode, Rmessage);
  IF Rcode = 1 THEN
    UPDATE StudentEnquiryMaster e SET e.PreviousSchoolName = PreviousSchoolName,
      e.RealBrother_SisterName = RealBrother_SisterName,
      e.RealBrother_SisterAge = RealBrother_SisterAge, e.SchoolAttended = SchoolAttended,
      e.RealBrother_SisterClass = RealBrother_SisterClass, e.IsHousewife = IsHousewife, e.WhatsAppNo = WhatsAppNo,
      e.Transport = Transport, e.KnowAboutSchool = KnowAboutSchool,
      e.Relative_Child_Studied_InSameSchool = Relative_Child_Studied_InSameSchool, e.R_ChildName = R_ChildName,
      e.R_ChildClassId = R_ChildClassId, e.R_Child_JoiningYear = R_Child_JoiningYear,
      e.R_Child_Relationship = R_Child_Relationship, e.Other_Child_Intersted = Other_Child_Intersted,
      e.OtherStudentName = OtherStudentName, e.OtherStudentMobileNo = OtherStudentMobileNo
      WHERE e.StudentEnquiryMasterId = StudentEnquiryMasterId;
  END IF;
END$$
DELIMITER ;

-- One registration (a registered student with its enquiry) with the columns the registration lists read.
CREATE OR REPLACE VIEW vStudentRegistration AS
SELECT v.*, s.StudentId, s.Session AS RegistrationSession, s.RegistrationNo, s.RegistrationDate,
  IFNULL(s.IsRegistrationActive, 1) AS IsRegistrationActive, 1 AS IsRegistration,
  IF(s.AdmissionDate IS NULL, 0, 1) AS IsAdmission, s.AdmissionDate, s.AdmissionNo, s.InsertedUserID AS RegisteredBy,
  p.RegistrationPaymentId, IF(p.TransactionType REGEXP '^[0-9]+$', p.TransactionType, 0) AS TransactionTypeId,
  p.TransactionType, p.Amount, p.BankName, p.ChequeNo, p.Remarks, pa.AppAccessDisplayName AS CreatedBy
FROM vStudentEnquiry v
  JOIN StudentMaster s ON s.StudentEnquiryMasterId = v.StudentEnquiryMasterId AND s.RegistrationDate IS NOT NULL
  LEFT JOIN RegistrationPayment p ON p.StudentEnquiryMasterId = v.StudentEnquiryMasterId AND p.IsActive = 1
  LEFT JOIN AppAccess pa ON pa.AppAccessId = p.InsertedUserID;

-- StudentEnquiry.ConvertToRegistration: registers the enquiry (as SP_AddUpdateStudentRegistration, keeping the
-- enquiry's fields) with its payment.
DROP PROCEDURE IF EXISTS SP_ConvertTORegistration;
DELIMITER $$
CREATE PROCEDURE SP_ConvertTORegistration(IN TransactionType VARCHAR(50), IN Amount VARCHAR(20), IN Remarks VARCHAR(1000),
  IN StudentEnquiryMasterId INT, IN InsertedUserID INT, IN RegistrationID INT, IN RegistrationNo VARCHAR(50),
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vId INT DEFAULT StudentEnquiryMasterId;
  DECLARE vName VARCHAR(200) DEFAULT (SELECT e.StudentName FROM StudentEnquiryMaster e
    WHERE e.StudentEnquiryMasterId = StudentEnquiryMasterId AND e.IsActive = 1);
  CALL SP_AddUpdateStudentRegistration(vId, NULL, vName, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
    NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
    NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
    TransactionType, Amount, NULL, NULL, Remarks, InsertedUserID, IPAddress, NULL, Rcode, Rmessage);
  SET Rmessage = IF(Rcode = 1, 'Enquiry converted to registration', Rmessage);
END$$
DELIMITER ;

-- The registration list: Action DELETE cancels the registration; any other lists the live ones (PageSize rows at most),
-- CreatedBy 0 meaning anybody's.
DROP PROCEDURE IF EXISTS SP_GETDelStudentRegisterList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelStudentRegisterList(IN PageSize INT, IN Action VARCHAR(20), IN StudentEnquiryMasterId INT,
  IN BranchId INT, IN CreatedBy INT, IN FromDate DATE, IN ToDate DATE, IN ClassId INT, IN SchoolId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vRows INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
  IF Action = 'DELETE' THEN
    UPDATE StudentMaster s SET s.IsRegistrationActive = 0 WHERE s.StudentEnquiryMasterId = StudentEnquiryMasterId;
    SET Rcode = 1, Rmessage = 'Registration deleted';
  ELSE
    SELECT r.* FROM vStudentRegistration r WHERE r.IsRegistrationActive = 1
      AND (IFNULL(StudentEnquiryMasterId, 0) = 0 OR r.StudentEnquiryMasterId = StudentEnquiryMasterId)
      AND (IFNULL(BranchId, 0) = 0 OR r.BranchId = BranchId) AND (IFNULL(CreatedBy, 0) = 0 OR r.RegisteredBy = CreatedBy)
      AND (FromDate IS NULL OR r.RegistrationDate >= FromDate) AND (ToDate IS NULL OR r.RegistrationDate <= ToDate)
      AND (IFNULL(ClassId, 0) = 0 OR r.ClassIdEnquiryFor = ClassId) AND (IFNULL(SchoolId, 0) = 0 OR r.SchoolId = SchoolId)
      ORDER BY r.StudentEnquiryMasterId DESC LIMIT vRows;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- As SP_GETDelStudentRegisterList, by session; AdmStatus (1 admitted, 0 not) and IsRegActive filter when given.
DROP PROCEDURE IF EXISTS SP_GETDelStudentRegisterListSessionwiseWithMultyMode;
DELIMITER $$
CREATE PROCEDURE SP_GETDelStudentRegisterListSessionwiseWithMultyMode(IN PageSize INT, IN Action VARCHAR(20),
  IN StudentEnquiryMasterId INT, IN BranchId INT, IN FromDate DATE, IN ToDate DATE, IN Session VARCHAR(20), IN ClassId INT,
  IN SchoolId INT, IN AdmStatus VARCHAR(10), IN IsRegActive VARCHAR(10), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vRows INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
  IF Action = 'DELETE' THEN
    UPDATE StudentMaster s SET s.IsRegistrationActive = 0 WHERE s.StudentEnquiryMasterId = StudentEnquiryMasterId;
    SET Rcode = 1, Rmessage = 'Registration deleted';
  ELSE
    SELECT r.* FROM vStudentRegistration r
      WHERE (IFNULL(IsRegActive, '') = '' OR r.IsRegistrationActive = IsRegActive)
      AND (IFNULL(AdmStatus, '') = '' OR r.IsAdmission = AdmStatus)
      AND (IFNULL(StudentEnquiryMasterId, 0) = 0 OR r.StudentEnquiryMasterId = StudentEnquiryMasterId)
      AND (IFNULL(BranchId, 0) = 0 OR r.BranchId = BranchId) AND (IFNULL(Session, '') = '' OR r.RegistrationSession = Session)
      AND (FromDate IS NULL OR r.RegistrationDate >= FromDate) AND (ToDate IS NULL OR r.RegistrationDate <= ToDate)
      AND (IFNULL(ClassId, 0) = 0 OR r.ClassIdEnquiryFor = ClassId) AND (IFNULL(SchoolId, 0) = 0 OR r.SchoolId = SchoolId)
      ORDER BY r.StudentEnquiryMasterId DESC LIMIT vRows;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- The live registrations of one day (of every day when no date is given).
DROP PROCEDURE IF EXISTS SP_GetDatewiseStudentRegisterList;
DELIMITER $$
CREATE PROCEDURE SP_GetDatewiseStudentRegisterList(IN BranchId INT, IN SchoolId INT, IN RegistrationDate DATE,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT r.* FROM vStudentRegistration r WHERE r.IsRegistrationActive = 1
    AND (RegistrationDate IS NULL OR r.RegistrationDate = RegistrationDate)
    AND (IFNULL(BranchId, 0) = 0 OR r.BranchId = BranchId) AND (IFNULL(SchoolId, 0) = 0 OR r.SchoolId = SchoolId)
    ORDER BY r.StudentEnquiryMasterId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The number of live registrations per day between the two dates.
DROP PROCEDURE IF EXISTS SP_GETDatewiseStudentRegisterCountList;
DELIMITER $$
CREATE PROCEDURE SP_GETDatewiseStudentRegisterCountList(IN BranchId INT, IN SchoolId INT, IN FromDate DATE, IN ToDate DATE,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT DATE_FORMAT(r.RegistrationDate, '%d-%m-%Y') AS RegistrationDate, COUNT(*) AS Total FROM vStudentRegistration r
    WHERE r.IsRegistrationActive = 1 AND (FromDate IS NULL OR r.RegistrationDate >= FromDate)
      AND (ToDate IS NULL OR r.RegistrationDate <= ToDate)
      AND (IFNULL(BranchId, 0) = 0 OR r.BranchId = BranchId) AND (IFNULL(SchoolId, 0) = 0 OR r.SchoolId = SchoolId)
    GROUP BY r.RegistrationDate ORDER BY r.RegistrationDate;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The registration receipt: the registration, its payment and the branch's header.
DROP PROCEDURE IF EXISTS SP_GetRegistrationPaymentDetail;
DELIMITER $$
CREATE PROCEDURE SP_GetRegistrationPaymentDetail(IN StudentEnquiryMasterId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT r.StudentEnquiryMasterId, r.StudentName, r.FatherName, r.MotherName, r.MobileNo1, r.AddressLine1, r.AddressLine2,
    r.RegistrationSession AS Session, r.RegistrationDate, r.RegistrationNo, r.BranchId, r.TransactionType AS TrasactionType,
    IFNULL(r.CurrentClassId, 0) AS CurrentClassId, r.BranchName, b.Address AS BranchAddressLine1,
    b.AddressLine2 AS BranchAddressLine2, b.ContactNo AS BranchMobile1, b.MobileNo2 AS BranchMobile2, b.AffilatedBy,
    b.RegistrationNumber AS BranchRegistrationNo, r.ClassEnquiryFor AS ClassMasterName, r.Amount, r.BankName, r.ChequeNo,
    r.Remarks, e.Reference, r.CurrentClassPercentage, r.CurrentClassName AS PrevClass, r.CurrentSchoolName AS PrevSchool,
    r.CreatedBy
    FROM vStudentRegistration r JOIN StudentEnquiryMaster e ON e.StudentEnquiryMasterId = r.StudentEnquiryMasterId
      LEFT JOIN BranchMaster b ON b.BranchId = r.BranchId
    WHERE r.StudentEnquiryMasterId = StudentEnquiryMasterId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The registration's payment and its payment lines; Action DELETE cancels the payment (Modifyby records who did).
DROP PROCEDURE IF EXISTS SP_GetRegistrationPaymentDetailwithMultyMode;
DELIMITER $$
CREATE PROCEDURE SP_GetRegistrationPaymentDetailwithMultyMode(IN Action VARCHAR(20), IN Modifyby INT,
  IN StudentEnquiryMasterId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE RegistrationPayment p SET p.IsActive = 0, p.UpdatedUserID = Modifyby, p.UpdatedOn = NOW()
      WHERE p.StudentEnquiryMasterId = StudentEnquiryMasterId;
  END IF;
  SELECT r.StudentEnquiryMasterId, r.StudentName, r.FatherName, r.ClassEnquiryFor AS ClassName, r.RegistrationNo,
    DATE_FORMAT(r.RegistrationDate, '%d-%m-%Y') AS RegistrationDate, r.RegistrationPaymentId, r.TransactionType, r.Amount,
    r.BankName, r.ChequeNo, r.Remarks, r.CreatedBy
    FROM vStudentRegistration r WHERE r.StudentEnquiryMasterId = StudentEnquiryMasterId AND r.RegistrationPaymentId IS NOT NULL;
  SELECT m.Id, m.RegistrationPaymentId, m.TransactionType, m.Amount, m.BankName, m.ChequeNo, m.Remarks
    FROM RegistrationPaymentMode m JOIN RegistrationPayment p ON p.RegistrationPaymentId = m.RegistrationPaymentId
    WHERE p.StudentEnquiryMasterId = StudentEnquiryMasterId AND p.IsActive = 1 ORDER BY m.Id;
  SET Rcode = 1, Rmessage = IF(Action = 'DELETE', 'Payment deleted', 'Success');
END$$
DELIMITER ;

-- StudentRegistration.UpdateRemarksSlip: the remarks of the registration's receipt (RegistrationId is the
-- registration's StudentEnquiryMasterId); answers the receipt.
DROP PROCEDURE IF EXISTS UpdateSlipRemarksRegistration;
DELIMITER $$
CREATE PROCEDURE UpdateSlipRemarksRegistration(IN BranchId INT, IN RegistrationId INT, IN Remarks VARCHAR(1000),
  IN CreatedBy INT, IN IpAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE RegistrationPayment p SET p.Remarks = Remarks, p.UpdatedUserID = CreatedBy, p.UpdatedOn = NOW(),
    p.IPAddress = IpAddress WHERE p.StudentEnquiryMasterId = RegistrationId AND p.IsActive = 1;
  SELECT p.RegistrationPaymentId, p.StudentEnquiryMasterId AS RegistrationId, p.TransactionType, p.Amount, p.Remarks
    FROM RegistrationPayment p WHERE p.StudentEnquiryMasterId = RegistrationId AND p.IsActive = 1;
  SET Rcode = 1, Rmessage = 'Remarks updated';
END$$
DELIMITER ;

-- StudentRegistration.ConvertToAdmission: admits the registered student of the enquiry: section, fee group, status,
-- house, bus, subjects and transport, and an admission number of the branch when none is sent ("0"). LoginInfo stays
-- empty: no sign-in account is made here.
DROP PROCEDURE IF EXISTS SP_ConvertTOAdmission;
DELIMITER $$
CREATE PROCEDURE SP_ConvertTOAdmission(IN StudentEnquiryMasterId INT, IN SectionId INT, IN StudentAdmissionStatus VARCHAR(50),
  IN StudentFeeGroupId INT, IN AdmissionNo VARCHAR(50), IN EnrollmentNo VARCHAR(50), IN SRNNo VARCHAR(50),
  IN HouseName VARCHAR(100), IN BusNo VARCHAR(50), IN SubjectList VARCHAR(1000), IN SubjectIdList VARCHAR(500),
  IN TransportId INT, IN TerminalId INT, IN InsertedUserID INT, IN IPAddress VARCHAR(50), IN StudentId INT,
  IN RegistrationType VARCHAR(50), IN StudentType VARCHAR(50), IN InsertedType VARCHAR(50), IN StudentStatus VARCHAR(50),
  OUT Rcode INT, OUT Rmessage VARCHAR(500), OUT LoginInfo VARCHAR(500))
BEGIN
  DECLARE vStudent INT DEFAULT (SELECT s.StudentId FROM StudentMaster s WHERE s.StudentEnquiryMasterId = StudentEnquiryMasterId
    AND s.RegistrationDate IS NOT NULL);
  DECLARE vNo INT;
  SET LoginInfo = '';
  SET vNo = (SELECT COUNT(*) + 1 FROM StudentMaster s WHERE s.AdmissionNo IS NOT NULL
    AND s.BranchId = (SELECT s2.BranchId FROM StudentMaster s2 WHERE s2.StudentId = vStudent));
  UPDATE StudentMaster s SET s.SectionId = COALESCE(NULLIF(SectionId, 0), s.SectionId),
    s.StudentAdmissionStatus = COALESCE(StudentAdmissionStatus, s.StudentAdmissionStatus),
    s.FeeGroupId = COALESCE(NULLIF(StudentFeeGroupId, 0), s.FeeGroupId),
    s.AdmissionNo = COALESCE(NULLIF(AdmissionNo, '0'), s.AdmissionNo, vNo),
    s.EnrollmentNo = COALESCE(NULLIF(EnrollmentNo, '0'), s.EnrollmentNo), s.SRNNo = COALESCE(NULLIF(SRNNo, '0'), s.SRNNo),
    s.HouseName = COALESCE(HouseName, s.HouseName), s.BusNo = COALESCE(BusNo, s.BusNo),
    s.SubjectList = COALESCE(SubjectList, s.SubjectList), s.SubjectIdList = COALESCE(SubjectIdList, s.SubjectIdList),
    s.TransportId = COALESCE(NULLIF(TransportId, 0), s.TransportId), s.TerminalId = COALESCE(NULLIF(TerminalId, 0), s.TerminalId),
    s.AdmissionDate = IFNULL(s.AdmissionDate, CURDATE()), s.IsActive = 1, s.UpdatedUserID = InsertedUserID, s.UpdatedOn = NOW()
    WHERE s.StudentId = vStudent;
  SET Rcode = 1, Rmessage = 'Student admitted';
END$$
DELIMITER ;

-- The admission list: Action DELETE deactivates the admitted student; any other lists the active ones (PageSize rows at
-- most).
DROP PROCEDURE IF EXISTS SP_GETDelStudentADMISSIONList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelStudentADMISSIONList(IN Action VARCHAR(20), IN StudentEnquiryMasterId INT, IN BranchId INT,
  IN SchoolId INT, IN PageSize INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vRows INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
  IF Action = 'DELETE' THEN
    UPDATE StudentMaster s SET s.IsActive = 0 WHERE s.StudentEnquiryMasterId = StudentEnquiryMasterId;
    SET Rcode = 1, Rmessage = 'Admission deleted';
  ELSE
    SELECT v.StudentEnquiryMasterId, v.EnquiryMasterCode, v.StudentName, v.Gender, v.CurrentClassName, v.CurrentSchoolName,
      IFNULL(v.CurrentClassId, 0) AS CurrentClassId, v.ClassEnquiryFor, IFNULL(v.ClassIdEnquiryFor, 0) AS ClassIdEnquiryFor,
      v.GenderId, v.CountryName, v.CountryMasterId, v.StateName, v.StateMasterId, v.CityName, v.CityId, v.MobileNo1,
      v.MobileNo2, v.LandlineNo, v.PinCode, v.AddressLine1, v.AddressLine2, v.ShiftPreferenceId, v.ShiftPreference,
      IFNULL(CAST(e.IsEWS AS INT), 0) AS IsEWS, v.CategoryCode, v.CategoryName, v.FatherName,
      COALESCE(e.FatherMaxQualification, StudentCommonName('QUALIFICATION', e.FatherMaxQualificationId)) AS FatherMaxQualName,
      IFNULL(e.FatherMaxQualificationId, 0) AS FatherMaxQualCode,
      COALESCE(e.FatherJob, StudentCommonName('OCCUPATION', e.FatherJobId)) AS FatherJobName,
      IFNULL(e.FatherJobId, 0) AS FatherJobId, v.MotherName,
      COALESCE(e.MotherJob, StudentCommonName('OCCUPATION', e.MotherJobId)) AS MotherJobName,
      IFNULL(e.MotherJobId, 0) AS MotherJobId,
      COALESCE(e.MotherMaxQualification, StudentCommonName('QUALIFICATION', e.MotherMaxQualificationId)) AS MotherMaxQualName,
      IFNULL(e.MotherMaxQualificationId, 0) AS MotherMaxQualCode, v.TalentName, IFNULL(e.SpecialTalentId, 0) AS TalentCode,
      v.ProblemName, v.ProblemCode, v.EnquiryDescription, v.CurrentClassPercentage, IFNULL(e.ReferalId, 0) AS ReferalById,
      COALESCE(e.ReferalBy, StudentCommonName('REFERAL', e.ReferalId)) AS ReferalByName, v.BranchId, v.BranchName,
      IFNULL(s.IsActive, 0) AS IsAdmissionActive, s.AdmissionDate, s.AdmissionNo
      FROM StudentMaster s JOIN vStudentEnquiry v ON v.StudentEnquiryMasterId = s.StudentEnquiryMasterId
        JOIN StudentEnquiryMaster e ON e.StudentEnquiryMasterId = s.StudentEnquiryMasterId
      WHERE s.AdmissionDate IS NOT NULL AND s.IsActive = 1
        AND (IFNULL(StudentEnquiryMasterId, 0) = 0 OR s.StudentEnquiryMasterId = StudentEnquiryMasterId)
        AND (IFNULL(BranchId, 0) = 0 OR s.BranchId = BranchId) AND (IFNULL(SchoolId, 0) = 0 OR v.SchoolId = SchoolId)
      ORDER BY s.StudentEnquiryMasterId DESC LIMIT vRows;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- A student's siblings: the other active students of its parent and of the parents linked with it.
CREATE OR REPLACE VIEW vStudentSibling AS
SELECT x.StudentId, o.StudentId AS SiblingId, o.StudentName, c.ClassName
FROM StudentMaster x
  JOIN StudentMaster o ON o.StudentId <> x.StudentId AND o.IsActive = 1 AND (o.ParentId = x.ParentId
    OR o.ParentId IN (SELECT IF(m.ParentId1 = x.ParentId, m.ParentId2, m.ParentId1) FROM ParentProfileMapping m
      WHERE m.IsActive = 1 AND x.ParentId IN (m.ParentId1, m.ParentId2)))
  LEFT JOIN ClassMaster c ON c.ClassId = o.ClassId;

-- One student with the columns the student lists read, with its active concessions (Fee.AssignConcession), its siblings
-- and whether it has a transport route. Fields no operation records (guardians, documents checked, board roll
-- numbers...) are empty.
CREATE OR REPLACE VIEW vStudentDetail AS
SELECT s.StudentId, s.StudentId AS StudentMasterId, s.StudentEnquiryMasterId, s.Session, s.StudentName, s.EnrollmentNo,
  s.Gender, IFNULL(s.GenderId, 0) AS GenderId, ci.CityName, s.CityId, st.StateName, st.StateMasterId, co.CountryName,
  co.CountryMasterId, s.Pincode, s.DOB, s.Address AS AddressLine1, s.AddressLine2, s.MobileNo1, s.MobileNo2, s.LandlineNo,
  s.FatherName, s.MotherName, NULL AS Guardian1Name, NULL AS EducationalBackground, e.CurrentSchoolName AS CurrentSchool,
  s.SubjectList AS ClassSubjectList, c.ClassName, c.ClassName AS ClassMasterName, IFNULL(s.ClassId, 0) AS ClassMasterId,
  IFNULL(s.IsActive, 0) AS IsActive, IF(a.AppAccessId IS NULL, 0, 1) AS HaveAppacces, IFNULL(s.BranchId, 0) AS BranchId,
  b.BranchName, b.SchoolId, sec.SectionName, s.SectionId, 0 AS IsDND, s.RollNo, s.AdmissionNo AS AdmissionNumber,
  s.AadharNumber, s.ParentsAccountNumber, s.AnniversaryDate AS anniversaryDate, s.AdmissionDate,
  IFNULL(s.CategoryId, 0) AS CategoryId, StudentCommonName('CATEGORY', s.CategoryId) AS CategoryName,
  IFNULL(s.TransportId, 0) AS TransportId, tr.RouteName AS TransportName, IFNULL(s.TerminalId, 0) AS TerminalId,
  tt.TerminalName, s.FatherJob AS FatherJobName, s.FatherMaxQualification AS FatherMaxQualificationName,
  s.MotherJob AS MotherJobName, s.MotherMaxQualification AS MotherMaxQualificationName,
  s.StudentAdmissionStatus AS AdmissionStatus, s.FeeGroupId, fg.FeeGroup, s.FatherAadharNo, s.MotherAadharNo,
  s.FamilyId AS FamilyIdNo, NULL AS ACID, s.HouseName, s.ImagePath, NULL AS StudentType, s.SRNNo, s.SubCategory,
  NULL AS AppDownload, b.Address AS BranchAddress, b.ContactNo AS BranchPhoneNo, b.EmailId AS BranchEmail,
  b.RegistrationNumber AS AffiliationNo, b.BranchCode AS SchoolCode, b.LogoPath AS BranchLogo, b.WebsiteUrl,
  (SELECT bm.BatchNo FROM BatchMaster bm WHERE bm.IsActive = 1 ORDER BY bm.BatchMasterId LIMIT 1) AS CurrentBatch,
  IF(IFNULL(s.TransportId, 0) = 0, 'No', 'Yes') AS UseTransport, NULL AS UseCafeteria, s.BusNo,
  (SELECT GROUP_CONCAT(g.StudentName ORDER BY g.SiblingId SEPARATOR ', ') FROM vStudentSibling g WHERE g.StudentId = s.StudentId)
    AS SiblingName,
  (SELECT GROUP_CONCAT(g.ClassName ORDER BY g.SiblingId SEPARATOR ', ') FROM vStudentSibling g WHERE g.StudentId = s.StudentId)
    AS SiblingClass, NULL AS BloodGroup,
  NULL AS SchoolLoginCode, a.AppAccessUID AS Username, a.AppAccessPWD AS Password, s.EmailId, NULL AS annualincome,
  NULL AS hostelno, NULL AS RegistrationNoix, NULL AS RegistrationNox, NULL AS fatherimage, NULL AS motherimage,
  NULL AS GuardianImage1, NULL AS GuardianImage2, NULL AS Remarks,
  (SELECT GROUP_CONCAT(cm.ConcessionName ORDER BY ac.Caid SEPARATOR ', ') FROM Fee.AssignConcession ac
    JOIN Fee.ConcessionMaster cm ON cm.Cid = ac.Cid WHERE ac.StudentId = s.StudentId AND ac.IsActive = 1) AS ConcessionName,
  NULL AS CBSERollNoX,
  NULL AS CBSERollNoXII, 0 AS PermanentEducationNum, NULL AS ShiftRemarks, 0 AS CheckBirthCertificate, 0 AS CheckAadharCard,
  0 AS CheckFamilyId, 0 AS CheckTC, 0 AS CheckStudentImage, 0 AS CheckResult, 0 AS CheckPENNo, 0 AS CheckSRNNo,
  e.ClassIdEnquiryFor, ce.ClassName AS ClassEnquiryFor, s.ParentId
FROM StudentMaster s
  LEFT JOIN StudentEnquiryMaster e ON e.StudentEnquiryMasterId = s.StudentEnquiryMasterId
  LEFT JOIN BranchMaster b ON b.BranchId = s.BranchId
  LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
  LEFT JOIN ClassMaster ce ON ce.ClassId = e.ClassIdEnquiryFor
  LEFT JOIN SectionMaster sec ON sec.SectionId = s.SectionId
  LEFT JOIN CityMaster ci ON ci.CityId = s.CityId
  LEFT JOIN StateMaster st ON st.StateMasterId = ci.StateId
  LEFT JOIN CountryMaster co ON co.CountryMasterId = st.CountryId
  LEFT JOIN TransportRoute tr ON tr.Id = s.TransportId
  LEFT JOIN TransportTerminal tt ON tt.Id = s.TerminalId
  LEFT JOIN Fee.FeeGroupMaster fg ON fg.FeeGroupId = s.FeeGroupId
  LEFT JOIN AppAccess a ON a.AppAccessId = (SELECT MIN(a2.AppAccessId) FROM AppAccess a2 WHERE a2.StudentId = s.StudentId);

-- Student.GetDateWiseStudentAdmissionList: the students admitted between the dates (any day when none), of the class
-- and section when given, whose active flag is StudentStatus.
DROP PROCEDURE IF EXISTS SP_GETDatewiseStudentAdmissionList;
DELIMITER $$
CREATE PROCEDURE SP_GETDatewiseStudentAdmissionList(IN Action VARCHAR(20), IN SchoolId INT, IN ClassId INT, IN SectionId INT,
  IN BranchId INT, IN FromDate DATE, IN ToDate DATE, IN StudentId INT, IN StudentStatus INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT d.* FROM vStudentDetail d WHERE d.AdmissionDate IS NOT NULL
    AND (FromDate IS NULL OR d.AdmissionDate >= FromDate) AND (ToDate IS NULL OR d.AdmissionDate <= ToDate)
    AND (IFNULL(SchoolId, 0) = 0 OR d.SchoolId = SchoolId) AND (IFNULL(BranchId, 0) = 0 OR d.BranchId = BranchId)
    AND (IFNULL(ClassId, 0) = 0 OR d.ClassMasterId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR d.SectionId = SectionId)
    AND (IFNULL(StudentId, 0) = 0 OR d.StudentId = StudentId) AND (StudentStatus IS NULL OR d.IsActive = StudentStatus)
    ORDER BY d.AdmissionDate, d.StudentId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The number of students admitted per day between the dates.
DROP PROCEDURE IF EXISTS SP_GETDatewiseStudentAdmissionCountList;
DELIMITER $$
CREATE PROCEDURE SP_GETDatewiseStudentAdmissionCountList(IN SchoolId INT, IN BranchId INT, IN FromDate DATE, IN ToDate DATE,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT DATE_FORMAT(d.AdmissionDate, '%d-%m-%Y') AS AdmissionDate, COUNT(*) AS Total FROM vStudentDetail d
    WHERE d.AdmissionDate IS NOT NULL AND d.IsActive = 1 AND (FromDate IS NULL OR d.AdmissionDate >= FromDate)
      AND (ToDate IS NULL OR d.AdmissionDate <= ToDate)
      AND (IFNULL(SchoolId, 0) = 0 OR d.SchoolId = SchoolId) AND (IFNULL(BranchId, 0) = 0 OR d.BranchId = BranchId)
    GROUP BY d.AdmissionDate ORDER BY d.AdmissionDate;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.StudentLoginDetails: the students of the class and section (all when 0) with their sign-in names; the
-- student's admission status and active flag (StudentStatus) filter when given.
DROP PROCEDURE IF EXISTS StudentLoginDetails;
DELIMITER $$
CREATE PROCEDURE StudentLoginDetails(IN Action VARCHAR(20), IN AdmissionStatus VARCHAR(50), IN BranchId INT, IN ClassId INT,
  IN SectionId INT, IN StudentStatus INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT d.StudentId, d.StudentName, d.AdmissionNumber, d.EnrollmentNo, d.ClassName, d.SectionName, d.RollNo, d.FatherName,
    d.MobileNo1, d.Username, d.Password, d.HaveAppacces
    FROM vStudentDetail d WHERE d.BranchId = BranchId
      AND (IFNULL(ClassId, 0) = 0 OR d.ClassMasterId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR d.SectionId = SectionId)
      AND (IFNULL(AdmissionStatus, '') = '' OR d.AdmissionStatus = AdmissionStatus)
      AND (StudentStatus IS NULL OR d.IsActive = StudentStatus)
    ORDER BY d.ClassName, d.SectionName, d.StudentName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.GetStudentListforExam: the active students of the class (and section when given), with their subjects.
DROP PROCEDURE IF EXISTS GetStudentListforExam;
DELIMITER $$
CREATE PROCEDURE GetStudentListforExam(IN BranchId INT, IN ClassId INT, IN SectionId INT, IN ExamId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT d.StudentId, d.StudentName, d.FatherName, d.MotherName, d.ClassMasterName, d.SectionName, d.RollNo,
    d.AdmissionNumber, d.ClassSubjectList AS CompulsorySubject, NULL AS OptionalSubject, NULL AS AdditionalSubject,
    NULL AS Remarks
    FROM vStudentDetail d WHERE d.IsActive = 1 AND d.BranchId = BranchId AND d.ClassMasterId = ClassId
      AND (IFNULL(SectionId, 0) = 0 OR d.SectionId = SectionId)
    ORDER BY d.RollNo, d.StudentName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.GetStudentDetailForSLCByAdmissionNumber: the student (by admission number or id) for the leaving
-- certificate, then the student's subjects (SubjectIdList). The old class is the class the student was admitted to.
DROP PROCEDURE IF EXISTS `SP_GETStudentDetailForSLCCopy_31_March-2026`;
DELIMITER $$
CREATE PROCEDURE `SP_GETStudentDetailForSLCCopy_31_March-2026`(IN BranchId INT, IN AdmissionNumber VARCHAR(50),
  IN StudentId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT d.StudentId, d.StudentName, d.FatherName, d.MotherName, d.AddressLine1, d.AddressLine2, d.MobileNo1, d.MobileNo2,
    d.LandlineNo, d.ClassName, d.ClassMasterId AS ClassId, IFNULL(d.ClassEnquiryFor, d.ClassName) AS OldClassName,
    IFNULL(d.ClassIdEnquiryFor, d.ClassMasterId) AS OldClassId, d.ClassName AS LastClassName, d.ClassMasterId AS LastClassId,
    d.SectionName, IFNULL(d.SectionId, 0) AS SectionId, d.RollNo, d.Gender, d.CategoryName, d.SRNNo, d.SubCategory,
    d.EnrollmentNo, d.Pincode, d.CityName, d.StateName, d.CountryName, d.FatherAadharNo, d.MotherAadharNo, d.FamilyIdNo,
    d.AdmissionNumber, d.AadharNumber, d.ParentsAccountNumber, d.CurrentBatch, d.DOB AS DateOfBirth, d.AdmissionDate,
    d.BranchId, d.BranchName, d.BranchAddress, d.BranchPhoneNo, d.BranchEmail, d.AffiliationNo, d.SchoolCode, d.BranchLogo,
    NULL AS DeactivateDate, NULL AS RegistrationXI, d.RegistrationNoix, d.PermanentEducationNum
    FROM vStudentDetail d WHERE d.BranchId = BranchId AND (IFNULL(AdmissionNumber, '') = '' OR d.AdmissionNumber = AdmissionNumber)
      AND (IFNULL(StudentId, 0) = 0 OR d.StudentId = StudentId);
  SELECT DISTINCT sub.SubjectId, sub.SubjectName FROM StudentMaster s
    JOIN SubjectMaster sub ON FIND_IN_SET(sub.SubjectId, REPLACE(s.SubjectIdList, ' ', '')) > 0
    WHERE s.BranchId = BranchId AND (IFNULL(AdmissionNumber, '') = '' OR s.AdmissionNo = AdmissionNumber)
      AND (IFNULL(StudentId, 0) = 0 OR s.StudentId = StudentId)
    ORDER BY sub.SubjectName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.GetYellowCardStudentData: the students of the class (and section when given; active ones when IsActive is
-- 1). Action 1 keeps those whose yellow card was downloaded, 0 those whose was not, none all.
DROP PROCEDURE IF EXISTS examptc.GetYellowCardStudentData;
DELIMITER $$
CREATE PROCEDURE examptc.GetYellowCardStudentData(IN BranchId INT, IN ClassId INT, IN SectionId INT, IN IsActive INT,
  IN Action INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT s.StudentId, s.StudentName, s.FatherName, s.MotherName, s.AdmissionNo AS AdmissionNumber, s.RollNo, c.ClassName,
    sec.SectionName
    FROM quamerio.StudentMaster s LEFT JOIN quamerio.ClassMaster c ON c.ClassId = s.ClassId
      LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = s.SectionId
    WHERE s.BranchId = BranchId AND s.ClassId = ClassId AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
      AND (IFNULL(IsActive, 0) = 0 OR s.IsActive = 1)
      AND (Action IS NULL OR Action = EXISTS (SELECT 1 FROM examptc.YellowCardDownload y WHERE y.StudentId = s.StudentId))
    ORDER BY s.RollNo, s.StudentName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.UpdateYellowCardDownloadStatus: records one more download of the student's yellow card.
DROP PROCEDURE IF EXISTS examptc.UpdateYellowCardDownloadStatus;
DELIMITER $$
CREATE PROCEDURE examptc.UpdateYellowCardDownloadStatus(IN StudentId INT, IN BranchId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF EXISTS (SELECT 1 FROM examptc.YellowCardDownload y WHERE y.StudentId = StudentId) THEN
    UPDATE examptc.YellowCardDownload y SET y.DownloadCount = y.DownloadCount + 1, y.LastDownloadOn = NOW()
      WHERE y.StudentId = StudentId;
  ELSE
    INSERT INTO examptc.YellowCardDownload (StudentId, BranchId, DownloadCount, FirstDownloadOn, LastDownloadOn)
      VALUES (StudentId, BranchId, 1, NOW(), NOW());
  END IF;
  SET Rcode = 1, Rmessage = 'Download recorded';
END$$
DELIMITER ;

-- Student.GetStaffListForVerification: the branch's active staff. No operation records the staff's parents or a
-- verification, so those columns are empty.
DROP PROCEDURE IF EXISTS SP_GETStaffListForVerification;
DELIMITER $$
CREATE PROCEDURE SP_GETStaffListForVerification(IN BranchId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT st.StaffId AS StaffMasterId, st.StaffName, NULL AS FatherName, NULL AS MotherName, st.MobileNo1,
    NULL AS VerificationStatus
    FROM StaffMaster st WHERE st.BranchId = BranchId AND st.IsActive = 1 ORDER BY st.StaffName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- BatchManagement.GetBatchList: the batch (every batch when BatchMasterId is 0).
DROP PROCEDURE IF EXISTS SP_GETBatchList;
DELIMITER $$
CREATE PROCEDURE SP_GETBatchList(IN BatchMasterId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT b.BatchMasterId, b.BatchNo, IFNULL(b.IsActive, 0) AS IsActive FROM BatchMaster b
    WHERE IFNULL(BatchMasterId, 0) = 0 OR b.BatchMasterId = BatchMasterId ORDER BY b.BatchMasterId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- BatchManagement.ChangeBatch: makes the batch the current (active) one.
DROP PROCEDURE IF EXISTS SP_CHANGEBatch;
DELIMITER $$
CREATE PROCEDURE SP_CHANGEBatch(IN BatchMasterId INT, IN IPAddress VARCHAR(50), IN InsertedUserID VARCHAR(20),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE BatchMaster b SET b.IsActive = (b.BatchMasterId = BatchMasterId), b.UpdatedUserID = InsertedUserID,
    b.UpdatedOn = NOW(), b.IPAddress = IPAddress;
  SET Rcode = 1, Rmessage = 'Batch changed';
END$$
DELIMITER ;

-- Sibling.GetSiblingProfileListForApp: the active students of the parent and of the parents linked with it.
DROP PROCEDURE IF EXISTS GetSiblingProfileListForApp;
DELIMITER $$
CREATE PROCEDURE GetSiblingProfileListForApp(IN ParentId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT d.StudentId, d.StudentName, d.ImagePath, d.FatherName, d.ClassName, d.ClassMasterId AS classId, d.SectionName,
    IFNULL(d.SectionId, 0) AS sectionId, d.MobileNo1, d.MobileNo2, d.AddressLine1, d.AddressLine2, d.BranchId,
    IFNULL(CAST(d.RollNo AS INT), 0) AS RollNo, d.EnrollmentNo,
    IFNULL((SELECT bm.BatchMasterId FROM BatchMaster bm WHERE bm.IsActive = 1 ORDER BY bm.BatchMasterId LIMIT 1), 0) AS BatchId,
    d.CurrentBatch AS BatchNo, DATE_FORMAT(d.DOB, '%d-%m-%Y') AS DOB, d.MotherName, d.AdmissionNumber, d.SRNNo AS SrnNo,
    d.SchoolCode, d.WebsiteUrl
    FROM vStudentDetail d WHERE d.IsActive = 1 AND (d.ParentId = ParentId OR d.ParentId IN (
      SELECT IF(m.ParentId1 = ParentId, m.ParentId2, m.ParentId1) FROM ParentProfileMapping m
      WHERE m.IsActive = 1 AND ParentId IN (m.ParentId1, m.ParentId2)))
    ORDER BY d.StudentName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Sibling.SaveParentProfileMapping: Action SAVE links ParentId1 with ParentId2 (MappingId 0 adds the link, another
-- changes it), DELETE removes link MappingId; then (and for any other Action) answers the branch's live links (of
-- ParentId1 when given).
DROP PROCEDURE IF EXISTS USP_SaveParentProfileMapping;
DELIMITER $$
CREATE PROCEDURE USP_SaveParentProfileMapping(IN Action VARCHAR(20), IN MappingId INT, IN ParentId1 INT, IN ParentId2 INT,
  IN BranchId INT, IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  IF Action = 'SAVE' AND IFNULL(MappingId, 0) = 0 THEN
    INSERT INTO ParentProfileMapping (ParentId1, ParentId2, BranchId, CreatedBy) VALUES (ParentId1, ParentId2, BranchId, CreatedBy);
    SET Rmessage = 'Parents linked';
  ELSEIF Action = 'SAVE' THEN
    UPDATE ParentProfileMapping m SET m.ParentId1 = ParentId1, m.ParentId2 = ParentId2, m.UpdatedBy = CreatedBy,
      m.UpdatedOn = NOW() WHERE m.MappingId = MappingId;
    SET Rmessage = 'Link updated';
  ELSEIF Action = 'DELETE' THEN
    UPDATE ParentProfileMapping m SET m.IsActive = 0, m.UpdatedBy = CreatedBy, m.UpdatedOn = NOW() WHERE m.MappingId = MappingId;
    SET Rmessage = 'Link removed';
  END IF;
  SELECT m.MappingId, m.ParentId1, p1.FatherName AS Parent1FatherName, p1.MotherName AS Parent1MotherName, m.ParentId2,
    p2.FatherName AS Parent2FatherName, p2.MotherName AS Parent2MotherName, m.BranchId
    FROM ParentProfileMapping m LEFT JOIN ParentMaster p1 ON p1.ParentId = m.ParentId1
      LEFT JOIN ParentMaster p2 ON p2.ParentId = m.ParentId2
    WHERE m.IsActive = 1 AND (IFNULL(BranchId, 0) = 0 OR m.BranchId = BranchId)
      AND (IFNULL(ParentId1, 0) = 0 OR ParentId1 IN (m.ParentId1, m.ParentId2))
    ORDER BY m.MappingId;
END$$
DELIMITER ;

-- Student.USP_SaveExistingSchoolMaster: Action SAVE adds the school (ExistingSchoolId 0) or changes it, DELETE removes
-- it; then answers the branch's schools.
DROP PROCEDURE IF EXISTS USP_SaveExistingSchoolMaster;
DELIMITER $$
CREATE PROCEDURE USP_SaveExistingSchoolMaster(IN Action VARCHAR(20), IN BranchId INT, IN ExistingSchoolId INT,
  IN SchoolCode VARCHAR(50), IN SchoolName VARCHAR(200), IN AffiliationNo VARCHAR(100), IN Remarks VARCHAR(1000),
  IN CreatedBy INT, IN IPAddess VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  IF Action = 'SAVE' AND IFNULL(ExistingSchoolId, 0) = 0 THEN
    INSERT INTO ExistingSchoolMaster (BranchId, SchoolCode, SchoolName, AffiliationNo, Remarks, CreatedBy, IPAddress)
      VALUES (BranchId, SchoolCode, SchoolName, AffiliationNo, Remarks, CreatedBy, IPAddess);
    SET Rmessage = 'School saved';
  ELSEIF Action = 'SAVE' THEN
    UPDATE ExistingSchoolMaster x SET x.SchoolCode = SchoolCode, x.SchoolName = SchoolName, x.AffiliationNo = AffiliationNo,
      x.Remarks = Remarks, x.UpdatedBy = CreatedBy, x.UpdatedOn = NOW() WHERE x.ExistingSchoolId = ExistingSchoolId;
    SET Rmessage = 'School updated';
  ELSEIF Action = 'DELETE' THEN
    UPDATE ExistingSchoolMaster x SET x.IsActive = 0, x.UpdatedBy = CreatedBy, x.UpdatedOn = NOW()
      WHERE x.ExistingSchoolId = ExistingSchoolId;
    SET Rmessage = 'School deleted';
  END IF;
  SELECT x.ExistingSchoolId, x.BranchId, x.SchoolCode, x.SchoolName, x.AffiliationNo, x.Remarks FROM ExistingSchoolMaster x
    WHERE x.BranchId = BranchId AND x.IsActive = 1 ORDER BY x.SchoolName;
END$$
DELIMITER ;

-- Student.USP_GetExistingSchoolMaster: the branch's schools (the one school when ExistingSchoolId is given).
DROP PROCEDURE IF EXISTS USP_GetExistingSchoolMaster;
DELIMITER $$
CREATE PROCEDURE USP_GetExistingSchoolMaster(IN BranchId INT, IN ExistingSchoolId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT x.ExistingSchoolId, x.BranchId, x.SchoolCode, x.SchoolName, x.AffiliationNo, x.Remarks FROM ExistingSchoolMaster x
    WHERE x.BranchId = BranchId AND x.IsActive = 1 AND (IFNULL(ExistingSchoolId, 0) = 0 OR x.ExistingSchoolId = ExistingSchoolId)
    ORDER BY x.SchoolName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.USP_SaveStudentExistingSchoolMapping: maps each listed student (StudentList rows) to the school, in place of
-- the school it was mapped to; answers the school's students.
DROP PROCEDURE IF EXISTS USP_SaveStudentExistingSchoolMapping;
DELIMITER $$
CREATE PROCEDURE USP_SaveStudentExistingSchoolMapping(IN BranchId INT, IN ExistingSchoolId INT, IN StudentList LONGTEXT,
  IN Remarks VARCHAR(1000), IN CreatedBy INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE StudentExistingSchoolMapping m SET m.IsActive = 0 WHERE m.StudentId IN (SELECT t.StudentId FROM JSON_TABLE(StudentList,
    '$[*]' COLUMNS (StudentId INT PATH '$.StudentId')) t);
  INSERT INTO StudentExistingSchoolMapping (BranchId, StudentId, ExistingSchoolId, Remarks, CreatedBy, IPAddress)
    SELECT DISTINCT BranchId, t.StudentId, ExistingSchoolId, Remarks, CreatedBy, IPAddress
    FROM JSON_TABLE(StudentList, '$[*]' COLUMNS (StudentId INT PATH '$.StudentId')) t;
  SELECT m.Id, m.StudentId, s.StudentName, s.AdmissionNo AS AdmissionNumber, m.ExistingSchoolId, x.SchoolName, m.Remarks
    FROM StudentExistingSchoolMapping m JOIN StudentMaster s ON s.StudentId = m.StudentId
      LEFT JOIN ExistingSchoolMaster x ON x.ExistingSchoolId = m.ExistingSchoolId
    WHERE m.IsActive = 1 AND m.ExistingSchoolId = ExistingSchoolId ORDER BY s.StudentName;
  SET Rcode = 1, Rmessage = 'Students mapped';
END$$
DELIMITER ;

-- Student.USP_GetStudentExistingSchoolMapping: the active students of the class and section (all when 0) with the school
-- each is mapped to (only the students of ExistingSchoolId when given).
DROP PROCEDURE IF EXISTS USP_GetStudentExistingSchoolMapping;
DELIMITER $$
CREATE PROCEDURE USP_GetStudentExistingSchoolMapping(IN Action VARCHAR(20), IN BranchId INT, IN ClassId INT, IN SectionId INT,
  IN ExistingSchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT s.StudentId, s.StudentName, s.AdmissionNo AS AdmissionNumber, s.ClassId, c.ClassName, s.SectionId, sec.SectionName,
    IFNULL(m.ExistingSchoolId, 0) AS ExistingSchoolId, x.SchoolName, m.Remarks
    FROM StudentMaster s LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId LEFT JOIN SectionMaster sec ON sec.SectionId = s.SectionId
      LEFT JOIN StudentExistingSchoolMapping m ON m.StudentId = s.StudentId AND m.IsActive = 1
      LEFT JOIN ExistingSchoolMaster x ON x.ExistingSchoolId = m.ExistingSchoolId
    WHERE s.BranchId = BranchId AND s.IsActive = 1 AND (IFNULL(ClassId, 0) = 0 OR s.ClassId = ClassId)
      AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
      AND (IFNULL(ExistingSchoolId, 0) = 0 OR m.ExistingSchoolId = ExistingSchoolId)
    ORDER BY c.ClassName, s.StudentName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- A staff salary with what has been added (adjustments) and paid (payments not deleted) against it.
CREATE OR REPLACE VIEW Salary.vStaffSalaryBalance AS
SELECT ss.SalaryId, ss.BranchId, ss.StaffId, st.StaffName, st.StaffCategoryId, ss.MonthId, ss.Year, ss.NetSalary,
  (SELECT IFNULL(SUM(a.AdjustmentAmount), 0) FROM Salary.SalaryAdjustment a WHERE a.SalaryId = ss.SalaryId AND a.IsDeleted = 0)
    AS Adjustment,
  (SELECT IFNULL(SUM(p.Amount), 0) FROM Salary.SalaryPayment p WHERE p.SalaryId = ss.SalaryId AND p.IsDeleted = 0) AS Paid
FROM Salary.StaffSalary ss LEFT JOIN quamerio.StaffMaster st ON st.StaffId = ss.StaffId WHERE ss.IsActive = 1;

-- Student.GetPendingSalaryMonths: the months of the branch with a salary not fully paid.
DROP PROCEDURE IF EXISTS Salary.GetPedingSalaryMonth;
DELIMITER $$
CREATE PROCEDURE Salary.GetPedingSalaryMonth(IN BranchId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT b.MonthId, b.Year, COUNT(*) AS PendingStaff FROM Salary.vStaffSalaryBalance b
    WHERE b.BranchId = BranchId AND b.Paid < b.NetSalary + b.Adjustment GROUP BY b.MonthId, b.Year ORDER BY b.Year, b.MonthId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.GetPedingStaffSalaryRecord: the salaries of the month not fully paid, with their balance.
DROP PROCEDURE IF EXISTS Salary.GetPedingStaffSalaryRecord;
DELIMITER $$
CREATE PROCEDURE Salary.GetPedingStaffSalaryRecord(IN BranchId INT, IN MonthId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT b.*, b.NetSalary + b.Adjustment - b.Paid AS Balance FROM Salary.vStaffSalaryBalance b
    WHERE b.BranchId = BranchId AND b.MonthId = MonthId AND b.Paid < b.NetSalary + b.Adjustment ORDER BY b.StaffName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.UpdateBalancePromote: carries the unpaid balance of PrevMonthId of each listed staff member (StaffIds,
-- comma separated) into PromoteMonthId, as a log row; answers the rows written.
DROP PROCEDURE IF EXISTS Salary.USP_UpdateBalancePromote;
DELIMITER $$
CREATE PROCEDURE Salary.USP_UpdateBalancePromote(IN BranchId INT, IN PrevMonthId INT, IN PromoteMonthId INT,
  IN IPAddess VARCHAR(50), IN StaffIds VARCHAR(4000), IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vFirst INT DEFAULT (SELECT IFNULL(MAX(l.Id), 0) FROM Salary.BalancePromoteLog l);
  INSERT INTO Salary.BalancePromoteLog (BranchId, StaffId, PrevMonthId, PromoteMonthId, Balance, CreatedBy, IPAddress)
    SELECT BranchId, b.StaffId, PrevMonthId, PromoteMonthId, SUM(b.NetSalary + b.Adjustment - b.Paid), CreatedBy, IPAddess
    FROM Salary.vStaffSalaryBalance b WHERE b.BranchId = BranchId AND b.MonthId = PrevMonthId
      AND FIND_IN_SET(b.StaffId, REPLACE(StaffIds, ' ', '')) > 0
    GROUP BY b.StaffId;
  SELECT l.Id, l.StaffId, st.StaffName, l.PrevMonthId, l.PromoteMonthId, l.Balance FROM Salary.BalancePromoteLog l
    LEFT JOIN quamerio.StaffMaster st ON st.StaffId = l.StaffId WHERE l.Id > vFirst AND l.BranchId = BranchId ORDER BY l.Id;
  SET Rcode = 1, Rmessage = 'Balance promoted';
END$$
DELIMITER ;

-- Student.GetBalancePromoteLog: the balances carried between the two months (of the staff member when given).
DROP PROCEDURE IF EXISTS Salary.GetBalancePromoteLog;
DELIMITER $$
CREATE PROCEDURE Salary.GetBalancePromoteLog(IN BranchId INT, IN PrevMonthId INT, IN PromoteMonthId INT, IN StaffId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT l.Id, l.StaffId, st.StaffName, l.PrevMonthId, l.PromoteMonthId, l.Balance, l.CreatedBy, l.CreatedOn
    FROM Salary.BalancePromoteLog l LEFT JOIN quamerio.StaffMaster st ON st.StaffId = l.StaffId
    WHERE l.BranchId = BranchId AND l.PrevMonthId = PrevMonthId AND l.PromoteMonthId = PromoteMonthId
      AND (IFNULL(StaffId, 0) = 0 OR l.StaffId = StaffId)
    ORDER BY l.Id;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.GetCalculationTypeMaster: the calculation type (every active one when Id is 0).
DROP PROCEDURE IF EXISTS Salary.GetCalculationTypeMaster;
DELIMITER $$
CREATE PROCEDURE Salary.GetCalculationTypeMaster(IN Id INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT c.Id, c.CalculationType FROM Salary.CalculationTypeMaster c
    WHERE c.IsActive = 1 AND (IFNULL(Id, 0) = 0 OR c.Id = Id) ORDER BY c.Id;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.SaveStaffSalaryAdjustmentRecord: adds the AdjustmentData rows (SalaryId, StaffId, Year, AdjustmentAmount,
-- AllowanceID, AllowanceType, Remarks) to the month; answers the month's adjustments.
DROP PROCEDURE IF EXISTS SaveSalaryAdjustment;
DELIMITER $$
CREATE PROCEDURE SaveSalaryAdjustment(IN AdjustmentData LONGTEXT, IN CreatedBy INT, IN MonthId INT, IN BranchId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO Salary.SalaryAdjustment (SalaryId, BranchId, StaffId, MonthId, Year, AdjustmentAmount, AllowanceID,
    AllowanceType, Remarks, CreatedBy)
    SELECT t.SalaryId, BranchId, t.StaffId, MonthId, t.Year, IFNULL(t.AdjustmentAmount, 0), t.AllowanceID, t.AllowanceType,
      t.Remarks, CreatedBy
    FROM JSON_TABLE(AdjustmentData, '$[*]' COLUMNS (SalaryId INT PATH '$.SalaryId', StaffId INT PATH '$.StaffId',
      Year INT PATH '$.Year', AdjustmentAmount DECIMAL(12,2) PATH '$.AdjustmentAmount', AllowanceID INT PATH '$.AllowanceID',
      AllowanceType VARCHAR(50) PATH '$.AllowanceType', Remarks VARCHAR(1000) PATH '$.Remarks')) t;
  CALL GetSalaryAdjustment(BranchId, MonthId, Rcode, Rmessage);
  SET Rcode = 1, Rmessage = 'Adjustment saved';
END$$
DELIMITER ;

-- Student.GetSalaryAdjustment: the month's adjustments.
DROP PROCEDURE IF EXISTS GetSalaryAdjustment;
DELIMITER $$
CREATE PROCEDURE GetSalaryAdjustment(IN BranchId INT, IN MonthId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT a.AdjustmentId, a.SalaryId, a.StaffId, st.StaffName, a.MonthId, a.Year, a.AdjustmentAmount, a.AllowanceID,
    a.AllowanceType, a.Remarks FROM Salary.SalaryAdjustment a LEFT JOIN StaffMaster st ON st.StaffId = a.StaffId
    WHERE a.BranchId = BranchId AND a.MonthId = MonthId AND a.IsDeleted = 0 ORDER BY a.AdjustmentId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.DeleteSalaryAdjustment: deletes the adjustment, with who did it and why; answers it.
DROP PROCEDURE IF EXISTS Salary.DeleteSalaryAdjustment;
DELIMITER $$
CREATE PROCEDURE Salary.DeleteSalaryAdjustment(IN AdjustmentId INT, IN CreatedBy INT, IN Remarks VARCHAR(1000),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE Salary.SalaryAdjustment a SET a.IsDeleted = 1, a.DeletedBy = CreatedBy, a.DeleteRemarks = Remarks, a.DeletedOn = NOW()
    WHERE a.AdjustmentId = AdjustmentId;
  SELECT a.AdjustmentId, a.StaffId, a.MonthId, a.AdjustmentAmount, a.DeleteRemarks FROM Salary.SalaryAdjustment a
    WHERE a.AdjustmentId = AdjustmentId;
  SET Rcode = 1, Rmessage = 'Adjustment deleted';
END$$
DELIMITER ;

-- Student.GetDeleteSalaryAdjustment: the month's deleted adjustments.
DROP PROCEDURE IF EXISTS GetDeleteSalaryAdjustment;
DELIMITER $$
CREATE PROCEDURE GetDeleteSalaryAdjustment(IN BranchId INT, IN MonthId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT a.AdjustmentId, a.SalaryId, a.StaffId, st.StaffName, a.MonthId, a.AdjustmentAmount, a.AllowanceType, a.Remarks,
    a.DeletedBy, a.DeleteRemarks, a.DeletedOn FROM Salary.SalaryAdjustment a LEFT JOIN StaffMaster st ON st.StaffId = a.StaffId
    WHERE a.BranchId = BranchId AND a.MonthId = MonthId AND a.IsDeleted = 1 ORDER BY a.AdjustmentId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Student.DeleteSalaryPayment: deletes the payment, with who did it and why; answers it.
DROP PROCEDURE IF EXISTS Salary.DeleteSalaryPayment;
DELIMITER $$
CREATE PROCEDURE Salary.DeleteSalaryPayment(IN PaymentId INT, IN DeletedBy INT, IN DeletedRemarks VARCHAR(1000),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE Salary.SalaryPayment p SET p.IsDeleted = 1, p.DeletedBy = DeletedBy, p.DeletedRemarks = DeletedRemarks,
    p.DeletedOn = NOW() WHERE p.PaymentId = PaymentId;
  SELECT p.PaymentId, p.StaffId, p.MonthId, p.Amount, p.DeletedRemarks FROM Salary.SalaryPayment p WHERE p.PaymentId = PaymentId;
  SET Rcode = 1, Rmessage = 'Payment deleted';
END$$
DELIMITER ;

-- Student.GetStaffSalaryPaymentStatusdeactivate: the month's salaries of the branch (of the staff category when given)
-- with what is paid and whether they are paid.
DROP PROCEDURE IF EXISTS Salary.GetStaffSalaryPaymentStatusdeactivate;
DELIMITER $$
CREATE PROCEDURE Salary.GetStaffSalaryPaymentStatusdeactivate(IN CategoryId INT, IN MonthId INT, IN BranchId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT b.*, IF(b.Paid >= b.NetSalary + b.Adjustment, 'Paid', 'Pending') AS PaymentStatus FROM Salary.vStaffSalaryBalance b
    WHERE b.BranchId = BranchId AND b.MonthId = MonthId AND (IFNULL(CategoryId, 0) = 0 OR b.StaffCategoryId = CategoryId)
    ORDER BY b.StaffName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The spreadsheet imports: each row of lstExcel (names of classes, cities and coded values, dates as dd-mm-yyyy) is
-- saved as the matching form would save it: ENQUIRY as an enquiry, REGISTRATION as a registration with its payment,
-- ADMISSION as a registration admitted at once (with its enrolment number). Imported counts the rows saved.
DROP PROCEDURE IF EXISTS StudentImportRows;
DELIMITER $$
CREATE PROCEDURE StudentImportRows(IN Kind VARCHAR(20), IN lstExcel LONGTEXT, IN BranchId INT, IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Imported INT)
BEGIN
  DECLARE vId INT;
  DECLARE vDate DATE;
  DECLARE vCode INT;
  DECLARE vMessage VARCHAR(500);
  DECLARE vLogin VARCHAR(500);
  SET Imported = 0;
  FOR r IN (SELECT t.*, (SELECT c.ClassId FROM ClassMaster c WHERE c.BranchId = BranchId
      AND c.ClassName = COALESCE(t.ClassEnquiry, t.ClassRegistration, t.Class) LIMIT 1) AS ClassId,
    (SELECT c.ClassId FROM ClassMaster c WHERE c.BranchId = BranchId AND c.ClassName = COALESCE(t.PreviousClass, t.CurrentClass)
      LIMIT 1) AS CurrentClassId, (SELECT ci.CityId FROM CityMaster ci WHERE ci.CityName = t.City LIMIT 1) AS CityId
    FROM JSON_TABLE(lstExcel, '$[*]' COLUMNS (StudentName VARCHAR(200) PATH '$.StudentName',
      FatherName VARCHAR(200) PATH '$.FatherName', MotherName VARCHAR(200) PATH '$.MotherName', DOB VARCHAR(20) PATH '$.DOB',
      StudentAadharNumber VARCHAR(20) PATH '$.StudentAadharNumber', Gender VARCHAR(50) PATH '$.Gender',
      ClassEnquiry VARCHAR(100) PATH '$.ClassEnquiry', ClassRegistration VARCHAR(100) PATH '$.ClassRegistration',
      Class VARCHAR(100) PATH '$.Class', MobileNo1 VARCHAR(20) PATH '$.MobileNo1', MobileNo2 VARCHAR(20) PATH '$.MobileNo2',
      LandlineNo VARCHAR(20) PATH '$.LandlineNo', EnquiryDate VARCHAR(20) PATH '$.EnquiryDate',
      RegistrationDate VARCHAR(20) PATH '$.RegistrationDate', Category VARCHAR(100) PATH '$.Category',
      SubCategory VARCHAR(100) PATH '$.SubCategory', IsEWS VARCHAR(10) PATH '$.IsEWS', ReferBy VARCHAR(200) PATH '$.ReferBy',
      FatherOccupation VARCHAR(200) PATH '$.FatherOccupation', FatherQualification VARCHAR(200) PATH '$.FatherQualification',
      MotherOccupation VARCHAR(200) PATH '$.MotherOccupation', MotherQualification VARCHAR(200) PATH '$.MotherQualification',
      FatherAadharNumber VARCHAR(20) PATH '$.FatherAadharNumber', MotherAadharNumber VARCHAR(20) PATH '$.MotherAadharNumber',
      FamilyIdNumber VARCHAR(50) PATH '$.FamilyIdNumber', anniversaryDate VARCHAR(20) PATH '$.anniversaryDate',
      ParentBankAccountNumber VARCHAR(50) PATH '$.ParentBankAccountNumber', City VARCHAR(100) PATH '$.City',
      Pincode VARCHAR(10) PATH '$.Pincode', AddressLine1 VARCHAR(500) PATH '$.AddressLine1',
      AddressLine2 VARCHAR(500) PATH '$.AddressLine2', PreviousClass VARCHAR(100) PATH '$.PreviousClass',
      CurrentClass VARCHAR(100) PATH '$.CurrentClass', Percentage VARCHAR(20) PATH '$.Percentage',
      PreviousSchoolName VARCHAR(200) PATH '$.PreviousSchoolName', CurrentSchoolName VARCHAR(200) PATH '$.CurrentSchoolName',
      ShiftPrefrence VARCHAR(100) PATH '$.ShiftPrefrence', ExtraTalent VARCHAR(200) PATH '$.ExtraTalent',
      Problem VARCHAR(100) PATH '$.Problem', Description VARCHAR(1000) PATH '$.Description',
      Descriptions VARCHAR(1000) PATH '$.Descriptions', TransactionType VARCHAR(50) PATH '$.TransactionType',
      RegistrationAmount VARCHAR(20) PATH '$.RegistrationAmount', RegistrationRemarks VARCHAR(1000) PATH '$.RegistrationRemarks',
      EnrollmentNo VARCHAR(50) PATH '$.EnrollmentNo')) t) DO
    SET vId = 0, vCode = 0, vDate = STR_TO_DATE(COALESCE(r.EnquiryDate, r.RegistrationDate), '%d-%m-%Y');
    IF Kind = 'ENQUIRY' THEN
      CALL SP_AddUpdateSudentEnquiry(vId, BranchId, r.StudentName, r.FatherName, r.MotherName, STR_TO_DATE(r.DOB, '%d-%m-%Y'),
        r.StudentAadharNumber, StudentCommonCode('GENDER', r.Gender), r.ClassId, r.MobileNo1, r.MobileNo2, r.LandlineNo, vDate,
        StudentCommonCode('CATEGORY', r.Category), r.SubCategory, r.IsEWS, r.ReferBy, r.CityId, r.Pincode, r.AddressLine1,
        r.AddressLine2, r.FatherOccupation, r.FatherQualification, r.MotherOccupation, r.MotherQualification,
        r.FatherAadharNumber, r.MotherAadharNumber, r.FamilyIdNumber, STR_TO_DATE(r.anniversaryDate, '%d-%m-%Y'),
        r.ParentBankAccountNumber, r.CurrentClassId, r.PreviousSchoolName, r.Percentage,
        StudentCommonCode('SHIFT', r.ShiftPrefrence), r.ExtraTalent, StudentCommonCode('PROBLEM', r.Problem), r.Description,
        NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
        InsertedUserID, NULL, NULL, NULL, IPAddress, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, vCode, vMessage);
    ELSE
      CALL SP_AddUpdateStudentRegistration(vId, BranchId, r.StudentName, r.FatherName, r.MotherName,
        STR_TO_DATE(r.DOB, '%d-%m-%Y'), r.StudentAadharNumber, StudentCommonCode('GENDER', r.Gender), r.ClassId, r.MobileNo1,
        r.MobileNo2, r.LandlineNo, vDate, StudentCommonCode('CATEGORY', r.Category), r.SubCategory, r.IsEWS, r.ReferBy,
        r.CityId, r.Pincode, r.AddressLine1, r.AddressLine2, r.FatherOccupation, r.FatherQualification, r.MotherOccupation,
        r.MotherQualification, r.FatherAadharNumber, r.MotherAadharNumber, r.FamilyIdNumber,
        STR_TO_DATE(r.anniversaryDate, '%d-%m-%Y'), r.ParentBankAccountNumber, r.CurrentClassId,
        COALESCE(r.PreviousSchoolName, r.CurrentSchoolName), r.Percentage, StudentCommonCode('SHIFT', r.ShiftPrefrence),
        r.ExtraTalent, StudentCommonCode('PROBLEM', r.Problem), COALESCE(r.Description, r.Descriptions), NULL, NULL, NULL, NULL,
        NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, r.TransactionType, r.RegistrationAmount, NULL,
        NULL, r.RegistrationRemarks, InsertedUserID, IPAddress, NULL, vCode, vMessage);
      IF Kind = 'ADMISSION' AND vCode = 1 THEN
        CALL SP_ConvertTOAdmission(vId, NULL, NULL, NULL, '0', r.EnrollmentNo, '0', NULL, NULL, NULL, NULL, NULL, NULL,
          InsertedUserID, IPAddress, NULL, NULL, NULL, NULL, NULL, vCode, vMessage, vLogin);
      END IF;
    END IF;
    SET Imported = Imported + IF(vCode = 1, 1, 0);
  END FOR;
END$$
DELIMITER ;

-- StudentEnquiry.ImportStudentEnquiry and ImportStudentEnquiry2 (whose rows carry their IndexNo too).
DROP PROCEDURE IF EXISTS sp_ImportStudentEnquiry;
DELIMITER $$
CREATE PROCEDURE sp_ImportStudentEnquiry(IN lstExcel LONGTEXT, IN BranchId INT, IN InsertedUserID INT, IN IPAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vCount INT;
  CALL StudentImportRows('ENQUIRY', lstExcel, BranchId, InsertedUserID, IPAddress, vCount);
  SET Rcode = 1, Rmessage = CONCAT(vCount, ' enquiries imported');
END$$
DELIMITER ;
DROP PROCEDURE IF EXISTS sp_ImportStudentEnquiry_2;
DELIMITER $$
CREATE PROCEDURE sp_ImportStudentEnquiry_2(IN lstExcel LONGTEXT, IN BranchId INT, IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL sp_ImportStudentEnquiry(lstExcel, BranchId, InsertedUserID, IPAddress, Rcode, Rmessage);
END$$
DELIMITER ;

-- StudentRegistration.ImportStudentRegistration and ImportStudentRegistration2 (rows with their IndexNo).
DROP PROCEDURE IF EXISTS sp_ImportStudentRegistration;
DELIMITER $$
CREATE PROCEDURE sp_ImportStudentRegistration(IN lstExcel LONGTEXT, IN BranchId INT, IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vCount INT;
  CALL StudentImportRows('REGISTRATION', lstExcel, BranchId, InsertedUserID, IPAddress, vCount);
  SET Rcode = 1, Rmessage = CONCAT(vCount, ' registrations imported');
END$$
DELIMITER ;
DROP PROCEDURE IF EXISTS sp_ImportStudentRegistration_2;
DELIMITER $$
CREATE PROCEDURE sp_ImportStudentRegistration_2(IN lstExcel LONGTEXT, IN BranchId INT, IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL sp_ImportStudentRegistration(lstExcel, BranchId, InsertedUserID, IPAddress, Rcode, Rmessage);
END$$
DELIMITER ;

-- StudentAdmission.ImportStudentAdmission: no branch is sent; the rows go to the branch of the importing user.
DROP PROCEDURE IF EXISTS sp_ImportStudentAdmission;
DELIMITER $$
CREATE PROCEDURE sp_ImportStudentAdmission(IN lstExcel LONGTEXT, IN InsertedUserID INT, IN IPAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vCount INT;
  CALL StudentImportRows('ADMISSION', lstExcel, (SELECT a.BranchId FROM AppAccess a WHERE a.AppAccessId = InsertedUserID),
    InsertedUserID, IPAddress, vCount);
  SET Rcode = 1, Rmessage = CONCAT(vCount, ' admissions imported');
END$$
DELIMITER ;
