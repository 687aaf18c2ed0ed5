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
  InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedUserID INT, UpdatedOn DATETIME);

CREATE TABLE IF NOT EXISTS SessionMaster (
  SessionId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, Session VARCHAR(20), SessionYearStart DATE,
  SessionYearEnd DATE, IsCurrent INT DEFAULT 0, IsActive INT DEFAULT 1);

CREATE TABLE IF NOT EXISTS ClassMaster (
  ClassId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, ClassName VARCHAR(100), ClassCode VARCHAR(50),
  OrderNo INT, IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS SectionMaster (
  SectionId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, ClassId INT, SectionName VARCHAR(50), ClassTeacherId INT,
  IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS SubjectMaster (
  SubjectId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SubjectName VARCHAR(100), SubjectCode VARCHAR(50),
  IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS ClassSubjectAssignment (
  ClassSubjectAssignmentId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, Session VARCHAR(20), ClassId INT,
  SectionId INT, SubjectId INT, StaffId INT, IsActive INT DEFAULT 1, InsertedUserID INT,
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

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
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedUserID INT, UpdatedOn DATETIME, IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS StaffMaster (
  StaffId INT AUTO_INCREMENT PRIMARY KEY, SchoolId INT, BranchId INT, StaffName VARCHAR(200), EmployeeCode VARCHAR(50),
  StaffCategoryId INT, DesignationName VARCHAR(100), GenderId INT, DOB DATE, MobileNo1 VARCHAR(20), EmailId VARCHAR(100),
  Address VARCHAR(500), ImagePath VARCHAR(500), JoiningDate DATE, IsActive INT DEFAULT 1, InsertedUserID INT,
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedUserID INT, UpdatedOn DATETIME, IPAddress VARCHAR(50));

-- A sign-in account: AppAccessType says who it is (admin, staff, student, parent...); StaffId or StudentId
-- links it to its person, BRID to its business relation.
CREATE TABLE IF NOT EXISTS AppAccess (
  AppAccessId INT AUTO_INCREMENT PRIMARY KEY, AppAccessUID VARCHAR(100), AppAccessPWD VARCHAR(200),
  AppAccessDisplayName VARCHAR(200), AppAccessType INT, BRID INT DEFAULT 0, SchoolId INT DEFAULT 0,
  BranchId INT DEFAULT 0, StaffId INT DEFAULT 0, StudentId INT DEFAULT 0, MobileNo VARCHAR(20), EmailId VARCHAR(100),
  MachineId VARCHAR(200), LoginImage VARCHAR(500), HaveStudy VARCHAR(10), DashboardURL VARCHAR(500),
  IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));
