-- Masters that several modules read and write: school, branch, session, class, section, subject,
-- class-subject assignment, parent, student, staff and app access (sign-in). One table per entity;
-- a module adds the columns it needs here. Loaded before the module files (db/mariadb.sh).
CREATE TABLE IF NOT EXISTS SchoolMaster (
  SchoolId INT AUTO_INCREMENT PRIMARY KEY, SchoolName VARCHAR(200), CompanyCode VARCHAR(50), Address VARCHAR(500),
  ContactNo VARCHAR(20), EmailId VARCHAR(100), LogoPath VARCHAR(500), IsActive INT DEFAULT 1,
  InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS BranchMaster (
  BranchId INT AUTO_INCREMENT PRIMARY KEY, SchoolId INT, BranchName VARCHAR(200), BranchCode VARCHAR(50),
  Address VARCHAR(500), CityId INT, StateId INT, CountryId INT, Pincode VARCHAR(10), ContactNo VARCHAR(20),
  EmailId VARCHAR(100), LogoPath VARCHAR(500), IsActive INT DEFAULT 1,
  InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedUserID INT, UpdatedOn DATETIME,
  -- Masters.sql
  MobileNo2 VARCHAR(20), LandlineNo VARCHAR(20), AddressLine2 VARCHAR(500), SocityName VARCHAR(200),
  AffilatedBy VARCHAR(100), WebsiteUrl VARCHAR(500), RegistrationNumber VARCHAR(100),
  ReceiptNumberSequence VARCHAR(50), AdmissionNumberSequence VARCHAR(50), RegistrationNumberSequence VARCHAR(50),
  SameTimeExamResult INT DEFAULT 0, WebURL VARCHAR(500), DirectorName VARCHAR(200), DirectorContact VARCHAR(20),
  PrincipalName VARCHAR(200), PrincipalContact VARCHAR(20), ReferredBy VARCHAR(200), ProjectStartdate DATE,
  ClientType VARCHAR(50), PlanName VARCHAR(100), MobileAppStatus INT DEFAULT 0, MobileAppSMSStatus INT DEFAULT 0,
  ERPSMSStatus INT DEFAULT 0, MobileAppStartDate DATE, Latitude VARCHAR(50), Longitude VARCHAR(50),
  PermissionStudentImage INT DEFAULT 0);

CREATE TABLE IF NOT EXISTS SessionMaster (
  SessionId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, Session VARCHAR(20), SessionYearStart DATE,
  SessionYearEnd DATE, IsCurrent INT DEFAULT 0, IsActive INT DEFAULT 1);

CREATE TABLE IF NOT EXISTS ClassMaster (
  ClassId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, ClassName VARCHAR(100), ClassCode VARCHAR(50),
  OrderNo INT, IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  -- Masters.sql
  SchoolId INT, SecurityAmount DECIMAL(12,2) DEFAULT 0, `Level` VARCHAR(50), DisplayClassName VARCHAR(100),
  ClassInception INT DEFAULT 0, ClassDuration DECIMAL(6,2) DEFAULT 0, Pattern VARCHAR(50));

CREATE TABLE IF NOT EXISTS SectionMaster (
  SectionId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, ClassId INT, SectionName VARCHAR(50), ClassTeacherId INT,
  IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS SubjectMaster (
  SubjectId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SubjectName VARCHAR(100), SubjectCode VARCHAR(50),
  IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS ClassSubjectAssignment (
  ClassSubjectAssignmentId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, Session VARCHAR(20), ClassId INT,
  SectionId INT, SubjectId INT, StaffId INT, IsActive INT DEFAULT 1, InsertedUserID INT,
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  -- Masters.sql
  IsMandatory INT DEFAULT 1, IsReportCard INT DEFAULT 1);

CREATE TABLE IF NOT EXISTS ParentMaster (
  ParentId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, FatherName VARCHAR(200), MotherName VARCHAR(200),
  FatherMob VARCHAR(20), MotherMob VARCHAR(20), FatherEmail VARCHAR(100), MotherEmail VARCHAR(100),
  FatherJob VARCHAR(200), MotherJob VARCHAR(200), Address VARCHAR(500), IsActive INT DEFAULT 1,
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS StudentMaster (
  StudentId INT AUTO_INCREMENT PRIMARY KEY, SchoolId INT, BranchId INT, Session VARCHAR(20), EnrollmentNo VARCHAR(50),
  AdmissionNo VARCHAR(50), RegistrationNo VARCHAR(50), StudentName VARCHAR(200), ClassId INT, SectionId INT,
  RollNo VARCHAR(20), DOB DATE, GenderId INT, Gender VARCHAR(20), ParentId INT, FatherName VARCHAR(200),
  MotherName VARCHAR(200), MobileNo1 VARCHAR(20), MobileNo2 VARCHAR(20), EmailId VARCHAR(100), Address VARCHAR(500),
  ImagePath VARCHAR(500), AdmissionDate DATE, IsActive INT DEFAULT 1, InsertedUserID INT,
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedUserID INT, UpdatedOn DATETIME, IPAddress VARCHAR(50),
  -- Students.sql (registration, admission)
  StudentEnquiryMasterId INT, RegistrationDate DATE, IsRegistrationActive INT DEFAULT 1, AadharNumber VARCHAR(20),
  LandlineNo VARCHAR(20), CategoryId INT, SubCategory VARCHAR(100), IsEWS VARCHAR(10), CityId INT,
  Pincode VARCHAR(10), AddressLine2 VARCHAR(500), FatherJob VARCHAR(200), FatherMaxQualification VARCHAR(200),
  MotherJob VARCHAR(200), MotherMaxQualification VARCHAR(200), FatherAadharNo VARCHAR(20),
  MotherAadharNo VARCHAR(20), FamilyId VARCHAR(50), AnniversaryDate DATE, ParentsAccountNumber VARCHAR(50),
  StudentAdmissionStatus VARCHAR(50), SRNNo VARCHAR(50), HouseName VARCHAR(100), BusNo VARCHAR(50), TransportId INT,
  TerminalId INT, SubjectList VARCHAR(1000), SubjectIdList VARCHAR(500),
  -- Fees.sql
  FeeGroupId INT);

CREATE TABLE IF NOT EXISTS StaffMaster (
  StaffId INT AUTO_INCREMENT PRIMARY KEY, SchoolId INT, BranchId INT, StaffName VARCHAR(200), EmployeeCode VARCHAR(50),
  StaffCategoryId INT, DesignationName VARCHAR(100), GenderId INT, DOB DATE, MobileNo1 VARCHAR(20), EmailId VARCHAR(100),
  Address VARCHAR(500), ImagePath VARCHAR(500), JoiningDate DATE, IsActive INT DEFAULT 1, InsertedUserID INT,
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedUserID INT, UpdatedOn DATETIME, IPAddress VARCHAR(50),
  -- Attendance.sql, Notifications.sql
  DesignationId INT);

-- A sign-in account: AppAccessType says who it is (admin, staff, student, parent...); StaffId or StudentId
-- links it to its person, BRID to its business relation.
CREATE TABLE IF NOT EXISTS AppAccess (
  AppAccessId INT AUTO_INCREMENT PRIMARY KEY, AppAccessUID VARCHAR(100), AppAccessPWD VARCHAR(200),
  AppAccessDisplayName VARCHAR(200), AppAccessType INT, BRID INT DEFAULT 0, SchoolId INT DEFAULT 0,
  BranchId INT DEFAULT 0, StaffId INT DEFAULT 0, StudentId INT DEFAULT 0, MobileNo VARCHAR(20), EmailId VARCHAR(100),
  MachineId VARCHAR(200), LoginImage VARCHAR(500), HaveStudy VARCHAR(10), DashboardURL VARCHAR(500),
  IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50),
  -- Attendance.sql, Notifications.sql
  NotificationKey VARCHAR(500), DeviceType VARCHAR(50));
