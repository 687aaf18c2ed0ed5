-- Masters group: sign-in and sign-up, tokens, menus and dashboards, branches, academic classes,
-- subjects, periods, countries/states/cities, common master lists, business relations, birthdays,
-- and 005 CommonClass's history, products and rights check. The masters themselves (branch, class,
-- student, staff, app access...) are in School.sql.
-- AppAccessType values these procedures write: 3 a student (SP_StudentSignUp), 5 a signed-up user (SP_UserSignUp).

-- A signed-up user's profile; AppAccessId is the account SP_UserSignUp made for it.
CREATE TABLE IF NOT EXISTS UserMaster (
  UserId INT AUTO_INCREMENT PRIMARY KEY, AppAccessId INT, Name VARCHAR(200), GenderId INT, CityId INT,
  MobileNo1 VARCHAR(20), AddressLine1 VARCHAR(500), AddressLine2 VARCHAR(500), DOB VARCHAR(20), Pincode VARCHAR(10),
  EmailId VARCHAR(100), MachineId VARCHAR(200), InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

-- Keys handed out at sign-in (SP_CreateValidateToken).
CREATE TABLE IF NOT EXISTS TokenMaster (
  TokenId INT AUTO_INCREMENT PRIMARY KEY, TokenKey VARCHAR(1000), InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

-- Menus: categories, menus, and which menus an app access type of a school (or a staff member) sees.
CREATE TABLE IF NOT EXISTS MenuCategory (
  CategoryId INT AUTO_INCREMENT PRIMARY KEY, CategoryName VARCHAR(100), CategoryIcon VARCHAR(200),
  CategoryWebIcon VARCHAR(200), OrderNo INT DEFAULT 0);
CREATE TABLE IF NOT EXISTS MenuMaster (
  MenuId INT AUTO_INCREMENT PRIMARY KEY, CategoryId INT, MenuName VARCHAR(100), URL VARCHAR(500), AppURL VARCHAR(500),
  MenuIcon VARCHAR(200), MenuAppIcon VARCHAR(200), IsTopMenu INT DEFAULT 0, OrderNo INT DEFAULT 0, IsActive INT DEFAULT 1);
CREATE TABLE IF NOT EXISTS MenuAssignment (
  MenuAssignmentId INT AUTO_INCREMENT PRIMARY KEY, MenuId INT, SchoolId INT, AppAccessType INT);
CREATE TABLE IF NOT EXISTS MenuStaffAssignment (
  MenuStaffAssignmentId INT AUTO_INCREMENT PRIMARY KEY, MenuId INT, SchoolId INT, StaffId INT);
-- Advertisements shown on the parents' app dashboard of a branch.
CREATE TABLE IF NOT EXISTS DashboardAd (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, ImagePath VARCHAR(500), Url VARCHAR(500), IsActive INT DEFAULT 1);
-- A school's public page links (sp_DashboardMorePageLinks).
CREATE TABLE IF NOT EXISTS SchoolPageLink (
  SchoolId INT PRIMARY KEY, Enquiry VARCHAR(500), Registration VARCHAR(500), Admission VARCHAR(500), Visitors VARCHAR(500));

CREATE TABLE IF NOT EXISTS PeriodMaster (
  PeriodId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, PeriodName VARCHAR(100), StartTime VARCHAR(20),
  EndTime VARCHAR(20), IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS CountryMaster (CountryMasterId INT AUTO_INCREMENT PRIMARY KEY, CountryName VARCHAR(100));
CREATE TABLE IF NOT EXISTS StateMaster (
  StateMasterId INT AUTO_INCREMENT PRIMARY KEY, CountryId INT, StateName VARCHAR(100));
CREATE TABLE IF NOT EXISTS CityMaster (
  CityId INT AUTO_INCREMENT PRIMARY KEY, StateId INT, CityName VARCHAR(100), PinCode VARCHAR(10));

-- Common master lists (a code such as GENDER or RELIGION and its values, per branch; BranchId 0 for every branch).
CREATE TABLE IF NOT EXISTS CommonMasterValue (
  CommonMasterValueId INT AUTO_INCREMENT PRIMARY KEY, CommonMasterCode VARCHAR(50), BranchId INT DEFAULT 0,
  CommonMasterValueCode VARCHAR(50), CommonMasterValueName VARCHAR(200), IsActive INT DEFAULT 1);

CREATE TABLE IF NOT EXISTS BRTypeMaster (
  BRTypeId INT AUTO_INCREMENT PRIMARY KEY, BRTypeName VARCHAR(100), IsActive INT DEFAULT 1);
CREATE TABLE IF NOT EXISTS BusinessRelation (
  BRId INT AUTO_INCREMENT PRIMARY KEY, BRTypeId INT, BRName VARCHAR(200), CP1Name VARCHAR(200), CP1No VARCHAR(20),
  CP1Email VARCHAR(100), CP2Name VARCHAR(200), CP2No VARCHAR(20), CP2Email VARCHAR(100), PanNo VARCHAR(20),
  AccountNo VARCHAR(50), IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

-- 005 CommonClass: change history of a record (one row per changed field), products, rights.
CREATE TABLE IF NOT EXISTS ProjectHistory (
  HistoryId INT AUTO_INCREMENT PRIMARY KEY, HistoryType VARCHAR(50), MainTableID INT, HistoryCode INT,
  History VARCHAR(200), HistoryFieldCode INT, HistoryName VARCHAR(200), FieldValue_OLD VARCHAR(1000),
  FieldValue_NEW VARCHAR(1000), Remark VARCHAR(500), InsertedUserID INT, InsertedDate DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));
CREATE TABLE IF NOT EXISTS ProductMaster (
  ProductID INT AUTO_INCREMENT PRIMARY KEY, ProductName VARCHAR(200), IsActive INT DEFAULT 1,
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS AppAccessRight (
  AppAccessRightId INT AUTO_INCREMENT PRIMARY KEY, AppAccessId INT, RightID VARCHAR(50), EntityID VARCHAR(50),
  CompanyID INT DEFAULT 0);

-- ---------------------------------------------------------------- sign-in
DROP PROCEDURE IF EXISTS SP_CreateValidateToken;
DELIMITER $$
CREATE PROCEDURE SP_CreateValidateToken(IN Action VARCHAR(20), IN TokenKey VARCHAR(1000), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'CREATE' THEN
    INSERT INTO TokenMaster (TokenKey) VALUES (TokenKey);
    SET Rcode = 1, Rmessage = 'Token created';
  ELSEIF EXISTS (SELECT 1 FROM TokenMaster t WHERE t.TokenKey = TokenKey) THEN
    SET Rcode = 1, Rmessage = 'Valid token';
  ELSE
    SET Rcode = 0, Rmessage = 'Invalid token';
  END IF;
END$$
DELIMITER ;

-- The account whose user name and password (case and all) match; then its branches and the app access types of its person.
DROP PROCEDURE IF EXISTS UserValidate;
DELIMITER $$
CREATE PROCEDURE UserValidate(IN CompanyCode VARCHAR(50), IN UserName VARCHAR(100), IN Password VARCHAR(200),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vId INT;
  SET vId = (SELECT a.AppAccessId FROM AppAccess a
    WHERE a.AppAccessUID = UserName AND BINARY a.AppAccessPWD = Password AND a.IsActive = 1 LIMIT 1);
  IF vId IS NULL THEN
    SET Rcode = 0, Rmessage = 'Invalid user name or password';
  ELSE
    SELECT a.AppAccessId, a.AppAccessDisplayName, IFNULL(a.AppAccessType, 0) AS AppAccessType, IFNULL(a.BRID, 0) AS BRID,
      a.LoginImage, a.HaveStudy, a.DashboardURL, IFNULL(a.SchoolId, 0) AS SchoolId, IFNULL(a.BranchId, 0) AS BranchId,
      s.SchoolName, IFNULL(a.StudentId, 0) AS StudentId
      FROM AppAccess a LEFT JOIN SchoolMaster s ON s.SchoolId = a.SchoolId WHERE a.AppAccessId = vId;
    SELECT b.BranchId, b.BranchName FROM AppAccess a
      JOIN BranchMaster b ON b.BranchId = a.BranchId
        OR (IFNULL(a.BranchId, 0) = 0 AND IFNULL(a.SchoolId, 0) > 0 AND b.SchoolId = a.SchoolId)
      WHERE a.AppAccessId = vId AND b.IsActive = 1 ORDER BY b.BranchName;
    SELECT DISTINCT IFNULL(o.AppAccessType, 0) AS AppAccessType FROM AppAccess a
      JOIN AppAccess o ON o.AppAccessId = a.AppAccessId OR (IFNULL(a.StaffId, 0) > 0 AND o.StaffId = a.StaffId AND o.IsActive = 1)
      WHERE a.AppAccessId = vId;
    SET Rcode = 1, Rmessage = 'Login successful';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_ChangePassword;
DELIMITER $$
CREATE PROCEDURE SP_ChangePassword(IN AppAccessId VARCHAR(20), IN OldPassword VARCHAR(200), IN NewPassword VARCHAR(200),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE AppAccess a SET a.AppAccessPWD = NewPassword
    WHERE a.AppAccessId = AppAccessId AND BINARY a.AppAccessPWD = OldPassword;
  IF ROW_COUNT() > 0 THEN
    SET Rcode = 1, Rmessage = 'Password changed';
  ELSE
    SET Rcode = 0, Rmessage = 'Old password does not match';
  END IF;
END$$
DELIMITER ;

-- The OTP was checked before this call (VerifyOTP): the new password is set as it comes.
DROP PROCEDURE IF EXISTS SP_ChangePasswordByOTP;
DELIMITER $$
CREATE PROCEDURE SP_ChangePasswordByOTP(IN AppAccessId VARCHAR(20), IN NewPassword VARCHAR(200), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE AppAccess a SET a.AppAccessPWD = NewPassword WHERE a.AppAccessId = AppAccessId;
  SET Rcode = 1, Rmessage = 'Password changed';
END$$
DELIMITER ;

-- A student signs up with the enrollment number of a student of the school; the number is the user name.
DROP PROCEDURE IF EXISTS SP_StudentSignUp;
DELIMITER $$
CREATE PROCEDURE SP_StudentSignUp(IN MachineId VARCHAR(200), IN EnrollmentNo VARCHAR(50), IN Password VARCHAR(200),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vStudent INT;
  SET vStudent = (SELECT s.StudentId FROM StudentMaster s WHERE s.EnrollmentNo = EnrollmentNo AND s.IsActive = 1
    ORDER BY s.StudentId DESC LIMIT 1);
  IF EXISTS (SELECT 1 FROM AppAccess a WHERE a.AppAccessUID = EnrollmentNo) THEN
    SET Rcode = 0, Rmessage = 'This enrollment number is already signed up';
  ELSE
    INSERT INTO AppAccess (AppAccessUID, AppAccessPWD, AppAccessDisplayName, AppAccessType, SchoolId, BranchId, StudentId,
        MobileNo, EmailId, MachineId, LoginImage)
      SELECT EnrollmentNo, Password, s.StudentName, 3, IFNULL(s.SchoolId, 0), IFNULL(s.BranchId, 0), s.StudentId, s.MobileNo1,
        s.EmailId, MachineId, s.ImagePath FROM StudentMaster s WHERE s.StudentId = vStudent;
    SET Rcode = 1, Rmessage = 'Signed up';
  END IF;
END$$
DELIMITER ;

-- A user signs up with a mobile number, which is the user name; UserId comes back with the new user's id.
DROP PROCEDURE IF EXISTS SP_UserSignUp;
DELIMITER $$
CREATE PROCEDURE SP_UserSignUp(IN MachineId VARCHAR(200), INOUT UserId INT, IN Name VARCHAR(200), IN Password VARCHAR(200),
  IN GenderId INT, IN CityId INT, IN MobileNo1 VARCHAR(20), IN AddressLine1 VARCHAR(500), IN AddressLine2 VARCHAR(500),
  IN DOB VARCHAR(20), IN Pincode VARCHAR(10), IN EmailId VARCHAR(100), IN InsertedUserID INT, IN IPAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vAccess INT;
  IF EXISTS (SELECT 1 FROM AppAccess a WHERE a.AppAccessUID = MobileNo1) THEN
    SET Rcode = 0, Rmessage = 'This mobile number is already signed up';
  ELSE
    INSERT INTO AppAccess (AppAccessUID, AppAccessPWD, AppAccessDisplayName, AppAccessType, MobileNo, EmailId, MachineId,
        InsertedUserID, IPAddress)
      VALUES (MobileNo1, Password, Name, 5, MobileNo1, EmailId, MachineId, InsertedUserID, IPAddress);
    SET vAccess = LAST_INSERT_ID();
    INSERT INTO UserMaster (AppAccessId, Name, GenderId, CityId, MobileNo1, AddressLine1, AddressLine2, DOB, Pincode, EmailId,
        MachineId, InsertedUserID, IPAddress)
      VALUES (vAccess, Name, GenderId, CityId, MobileNo1, AddressLine1, AddressLine2, DOB, Pincode, EmailId, MachineId,
        InsertedUserID, IPAddress);
    SET UserId = LAST_INSERT_ID();
    SELECT a.AppAccessId, a.AppAccessDisplayName, a.AppAccessType, IFNULL(a.BRID, 0) AS BRID, a.LoginImage, a.HaveStudy
      FROM AppAccess a WHERE a.AppAccessId = vAccess;
    SET Rcode = 1, Rmessage = 'Signed up';
  END IF;
END$$
DELIMITER ;

-- ---------------------------------------------------------------- menus
-- The menus of an app access type in a school, their categories, and the top menus among them.
DROP PROCEDURE IF EXISTS usp_BindMenu;
DELIMITER $$
CREATE PROCEDURE usp_BindMenu(IN AppAccessTypeID INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT m.MenuId, m.URL, m.MenuName, IFNULL(m.CategoryId, 0) AS CategoryId, m.MenuIcon, m.AppURL, m.MenuAppIcon
    FROM MenuMaster m JOIN MenuAssignment ma ON ma.MenuId = m.MenuId
    WHERE ma.AppAccessType = AppAccessTypeID AND ma.SchoolId = SchoolId AND m.IsActive = 1 ORDER BY m.OrderNo, m.MenuId;
  SELECT c.CategoryId, c.CategoryName, c.CategoryIcon, c.CategoryWebIcon FROM MenuCategory c
    WHERE c.CategoryId IN (SELECT m.CategoryId FROM MenuMaster m JOIN MenuAssignment ma ON ma.MenuId = m.MenuId
      WHERE ma.AppAccessType = AppAccessTypeID AND ma.SchoolId = SchoolId AND m.IsActive = 1)
    ORDER BY c.OrderNo, c.CategoryId;
  SELECT m.MenuId, m.URL, m.MenuName, IFNULL(m.CategoryId, 0) AS CategoryId, m.MenuIcon, m.AppURL, m.MenuAppIcon
    FROM MenuMaster m JOIN MenuAssignment ma ON ma.MenuId = m.MenuId
    WHERE ma.AppAccessType = AppAccessTypeID AND ma.SchoolId = SchoolId AND m.IsActive = 1 AND m.IsTopMenu = 1
    ORDER BY m.OrderNo, m.MenuId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS usp_BindMenuForNewDashboard;
DELIMITER $$
CREATE PROCEDURE usp_BindMenuForNewDashboard(IN AppAccessTypeID INT, IN SchoolId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  CALL usp_BindMenu(AppAccessTypeID, SchoolId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS BindOnlyAssignedMenus;
DELIMITER $$
CREATE PROCEDURE BindOnlyAssignedMenus(IN AppAccessTypeID INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT m.MenuId, m.URL, m.MenuName, IFNULL(m.CategoryId, 0) AS CategoryId, m.MenuIcon, m.AppURL, m.MenuAppIcon
    FROM MenuMaster m JOIN MenuAssignment ma ON ma.MenuId = m.MenuId
    WHERE ma.AppAccessType = AppAccessTypeID AND ma.SchoolId = SchoolId AND m.IsActive = 1 ORDER BY m.OrderNo, m.MenuId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The menus assigned to a staff member in a school, and their categories.
DROP PROCEDURE IF EXISTS usp_BindMenuStaffWise;
DELIMITER $$
CREATE PROCEDURE usp_BindMenuStaffWise(IN StaffId INT, IN Action VARCHAR(20), IN SchoolId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT m.URL, m.MenuId, m.MenuName, IFNULL(m.CategoryId, 0) AS CategoryId, m.MenuIcon, m.AppURL, m.MenuAppIcon
    FROM MenuMaster m JOIN MenuStaffAssignment ms ON ms.MenuId = m.MenuId
    WHERE ms.StaffId = StaffId AND ms.SchoolId = SchoolId AND m.IsActive = 1 ORDER BY m.OrderNo, m.MenuId;
  SELECT c.CategoryId, c.CategoryName, c.CategoryIcon FROM MenuCategory c
    WHERE c.CategoryId IN (SELECT m.CategoryId FROM MenuMaster m JOIN MenuStaffAssignment ms ON ms.MenuId = m.MenuId
      WHERE ms.StaffId = StaffId AND ms.SchoolId = SchoolId AND m.IsActive = 1)
    ORDER BY c.OrderNo, c.CategoryId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The parents' app: the menus of the type, the branch's ads, and whether the student's picture may be changed.
DROP PROCEDURE IF EXISTS BindMenuUserWiseOfParentsApp;
DELIMITER $$
CREATE PROCEDURE BindMenuUserWiseOfParentsApp(IN AppAccessTypeID INT, IN SchoolId INT, IN BranchId INT, IN AppAccessId INT,
  IN ParentId INT, IN StudentId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL usp_BindMenu(AppAccessTypeID, SchoolId, Rcode, Rmessage);
  SELECT d.Id, d.ImagePath, d.Url, d.BranchId FROM DashboardAd d WHERE d.BranchId = BranchId AND d.IsActive = 1 ORDER BY d.Id;
  SELECT IFNULL((SELECT b.PermissionStudentImage FROM BranchMaster b WHERE b.BranchId = BranchId), 0) AS PermissionStudentImage;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS BindMenuUserWiseOfCalmelia;
DELIMITER $$
CREATE PROCEDURE BindMenuUserWiseOfCalmelia(IN AppAccessTypeID INT, IN SchoolId INT, IN BranchId INT, IN AppAccessId INT,
  IN ParentId INT, IN StudentId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL BindMenuUserWiseOfParentsApp(AppAccessTypeID, SchoolId, BranchId, AppAccessId, ParentId, StudentId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS sp_DashboardMorePageLinks;
DELIMITER $$
CREATE PROCEDURE sp_DashboardMorePageLinks(IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT p.SchoolId, p.Enquiry, p.Registration, p.Admission, p.Visitors FROM SchoolPageLink p WHERE p.SchoolId = SchoolId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- ---------------------------------------------------------------- dashboards (exams: OnlineExam.sql)
-- The dashboard of a school (SchoolId), a branch (BranchId) or a head of department (StaffId: the class subjects
-- assigned to the staff member): counts of exams and students, the exams whose status is a request (awaiting
-- approval), and the exams whose end date has passed.
DROP PROCEDURE IF EXISTS DashboardExamSets;
DELIMITER $$
CREATE PROCEDURE DashboardExamSets(IN SchoolId INT, IN BranchId INT, IN StaffId INT)
BEGIN
  SELECT (SELECT COUNT(*) FROM ExamMaster e LEFT JOIN BranchMaster b ON b.BranchId = e.BranchId
        LEFT JOIN ClassSubjectAssignment a ON a.ClassSubjectAssignmentId = e.ClassSubjectId
      WHERE e.IsActive = 1 AND (SchoolId IS NULL OR b.SchoolId = SchoolId) AND (BranchId IS NULL OR e.BranchId = BranchId)
        AND (StaffId IS NULL OR a.StaffId = StaffId)) AS ExamCount,
    (SELECT COUNT(*) FROM StudentMaster s WHERE s.IsActive = 1 AND (SchoolId IS NULL OR s.SchoolId = SchoolId)
      AND (BranchId IS NULL OR s.BranchId = BranchId)
      AND (StaffId IS NULL OR EXISTS (SELECT 1 FROM ClassSubjectAssignment a WHERE a.StaffId = StaffId AND a.ClassId = s.ClassId
        AND a.BranchId = s.BranchId))) AS StudentCount;
  SELECT e.ExamId, e.ExamName, e.ExamCode, e.ExamStatus, e.ExamStartDate, e.ExamEndDate, e.ExamStartTime, e.ExamEndTime,
      c.ClassName AS ClassMasterName, sub.SubjectName, e.IsActive, e.Description, e.Reason AS FinalizeRemarks
    FROM ExamMaster e LEFT JOIN BranchMaster b ON b.BranchId = e.BranchId
      LEFT JOIN ClassSubjectAssignment a ON a.ClassSubjectAssignmentId = e.ClassSubjectId
      LEFT JOIN ClassMaster c ON c.ClassId = a.ClassId LEFT JOIN SubjectMaster sub ON sub.SubjectId = a.SubjectId
    WHERE e.IsActive = 1 AND (SchoolId IS NULL OR b.SchoolId = SchoolId) AND (BranchId IS NULL OR e.BranchId = BranchId)
      AND (StaffId IS NULL OR a.StaffId = StaffId)
      AND UPPER(e.ExamStatus) LIKE 'REQUEST%' AND e.ExamStartDate IS NOT NULL AND e.ExamEndDate IS NOT NULL
    ORDER BY e.ExamStartDate, e.ExamId;
  SELECT e.ExamId, e.ExamName, e.ExamCode, e.ExamStatus, e.ExamStartDate, e.ExamEndDate, e.ExamStartTime, e.ExamEndTime,
      c.ClassName AS ClassMasterName, sub.SubjectName, e.IsActive, e.Description
    FROM ExamMaster e LEFT JOIN BranchMaster b ON b.BranchId = e.BranchId
      LEFT JOIN ClassSubjectAssignment a ON a.ClassSubjectAssignmentId = e.ClassSubjectId
      LEFT JOIN ClassMaster c ON c.ClassId = a.ClassId LEFT JOIN SubjectMaster sub ON sub.SubjectId = a.SubjectId
    WHERE e.IsActive = 1 AND (SchoolId IS NULL OR b.SchoolId = SchoolId) AND (BranchId IS NULL OR e.BranchId = BranchId)
      AND (StaffId IS NULL OR a.StaffId = StaffId)
      AND e.ExamEndDate < CURDATE() AND e.ExamStartDate IS NOT NULL
    ORDER BY e.ExamEndDate DESC, e.ExamId;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_BindAdminDashboard;
DELIMITER $$
CREATE PROCEDURE SP_BindAdminDashboard(IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL DashboardExamSets(SchoolId, NULL, NULL);
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_BindBranchAdminDashboard;
DELIMITER $$
CREATE PROCEDURE SP_BindBranchAdminDashboard(IN BranchId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL DashboardExamSets(NULL, BranchId, NULL);
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_BindHODDashboard;
DELIMITER $$
CREATE PROCEDURE SP_BindHODDashboard(IN StaffId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL DashboardExamSets(NULL, NULL, StaffId);
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- A student's progress in each module of the exams it is enrolled in (starting between fromdate and todate; '' no bound):
-- its questions, those answered and those left blank, and whether the module was started or completed.
DROP PROCEDURE IF EXISTS usp_BindModuleStatus;
DELIMITER $$
CREATE PROCEDURE usp_BindModuleStatus(IN StudentID INT, IN fromdate VARCHAR(20), IN todate VARCHAR(20), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT e.ExamName, m.ModuleTitle,
    (SELECT COUNT(*) FROM QuestionMaster q WHERE q.ModuleId = m.ModuleId) AS TotalCount,
    (SELECT COUNT(*) FROM StudentAnswer sa WHERE sa.ModuleId = m.ModuleId AND sa.StudentId = StudentID
      AND IFNULL(sa.SelectedAnswer, '') <> '') AS TotalAttempted,
    (SELECT COUNT(*) FROM StudentAnswer sa WHERE sa.ModuleId = m.ModuleId AND sa.StudentId = StudentID
      AND IFNULL(sa.SelectedAnswer, '') = '') AS Skipped,
    CASE WHEN t.IsCompleted = 1 THEN 'Completed' WHEN t.StudentModuleAttemptId IS NOT NULL THEN 'Started' ELSE 'Not Started' END
      AS ModuleStatus,
    DATE_FORMAT(e.ExamStartDate, '%d-%m-%Y') AS ExamStartDate, e.ExamStartTime, sub.SubjectName
    FROM ExamStudent es JOIN ExamMaster e ON e.ExamId = es.ExamId JOIN ModuleMaster m ON m.ExamId = e.ExamId AND m.IsActive = 1
      LEFT JOIN StudentModuleAttempt t ON t.ModuleId = m.ModuleId AND t.StudentId = es.StudentId
      LEFT JOIN ClassSubjectAssignment a ON a.ClassSubjectAssignmentId = e.ClassSubjectId
      LEFT JOIN SubjectMaster sub ON sub.SubjectId = a.SubjectId
    WHERE es.StudentId = StudentID AND e.IsActive = 1
      AND (IFNULL(fromdate, '') = '' OR e.ExamStartDate >= fromdate) AND (IFNULL(todate, '') = '' OR e.ExamStartDate <= todate)
    ORDER BY e.ExamStartDate, e.ExamId, m.ModuleId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- ---------------------------------------------------------------- branches
CREATE DATABASE IF NOT EXISTS SuperAdmin;

-- BranchId 0 adds a branch, another updates it; BranchId comes back with the branch's id.
DROP PROCEDURE IF EXISTS SuperAdmin.SP_AddUpdateBranchForNewPRoject;
DELIMITER $$
CREATE PROCEDURE SuperAdmin.SP_AddUpdateBranchForNewPRoject(IN SchoolId INT, INOUT BranchId INT, IN BranchName VARCHAR(200),
  IN BranchCode VARCHAR(50), IN CityId INT, IN MobileNo1 VARCHAR(20), IN MobileNo2 VARCHAR(20), IN LandlineNo VARCHAR(20),
  IN Pincode VARCHAR(10), IN AddressLine1 VARCHAR(500), IN AddressLine2 VARCHAR(500), IN SocityName VARCHAR(200),
  IN AffilatedBy VARCHAR(100), IN Email VARCHAR(100), IN WebsiteUrl VARCHAR(500), IN BranchLogo VARCHAR(500),
  IN RegistrationNumber VARCHAR(100), IN ReceiptNumberSequence VARCHAR(50), IN AdmissionNumberSequence VARCHAR(50),
  IN SameTimeExamResult INT, IN WebURL VARCHAR(500), IN RegistrationNumberSequence VARCHAR(50), IN DirectorName VARCHAR(200),
  IN DirectorContact VARCHAR(20), IN PrincipalName VARCHAR(200), IN PrincipalContact VARCHAR(20), IN ReferredBy VARCHAR(200),
  IN ProjectStartdate DATE, IN ClientType VARCHAR(50), IN PlanName VARCHAR(100), IN MobileAppStatus INT,
  IN MobileAppSMSStatus INT, IN ERPSMSStatus INT, IN MobileAppStartDate DATE, IN Latitude VARCHAR(50), IN Longitude VARCHAR(50),
  IN InsertedUserID INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(BranchId, 0) = 0 THEN
    INSERT INTO quamerio.BranchMaster (SchoolId, BranchName, BranchCode, CityId, ContactNo, MobileNo2, LandlineNo, Pincode,
        Address, AddressLine2, SocityName, AffilatedBy, EmailId, WebsiteUrl, LogoPath, RegistrationNumber, ReceiptNumberSequence,
        AdmissionNumberSequence, SameTimeExamResult, WebURL, RegistrationNumberSequence, DirectorName, DirectorContact,
        PrincipalName, PrincipalContact, ReferredBy, ProjectStartdate, ClientType, PlanName, MobileAppStatus, MobileAppSMSStatus,
        ERPSMSStatus, MobileAppStartDate, Latitude, Longitude, InsertedUserID)
      VALUES (SchoolId, BranchName, BranchCode, CityId, MobileNo1, MobileNo2, LandlineNo, Pincode, AddressLine1, AddressLine2,
        SocityName, AffilatedBy, Email, WebsiteUrl, BranchLogo, RegistrationNumber, ReceiptNumberSequence,
        AdmissionNumberSequence, SameTimeExamResult, WebURL, RegistrationNumberSequence, DirectorName, DirectorContact,
        PrincipalName, PrincipalContact, ReferredBy, ProjectStartdate, ClientType, PlanName, MobileAppStatus, MobileAppSMSStatus,
        ERPSMSStatus, MobileAppStartDate, Latitude, Longitude, InsertedUserID);
    SET BranchId = LAST_INSERT_ID(), Rcode = 1, Rmessage = 'Branch saved';
  ELSE
    UPDATE quamerio.BranchMaster b SET b.SchoolId = SchoolId, b.BranchName = BranchName, b.BranchCode = BranchCode,
        b.CityId = CityId, b.ContactNo = MobileNo1, b.MobileNo2 = MobileNo2, b.LandlineNo = LandlineNo, b.Pincode = Pincode,
        b.Address = AddressLine1, b.AddressLine2 = AddressLine2, b.SocityName = SocityName, b.AffilatedBy = AffilatedBy,
        b.EmailId = Email, b.WebsiteUrl = WebsiteUrl, b.LogoPath = BranchLogo, b.RegistrationNumber = RegistrationNumber,
        b.ReceiptNumberSequence = ReceiptNumberSequence, b.AdmissionNumberSequence = AdmissionNumberSequence,
        b.SameTimeExamResult = SameTimeExamResult, b.WebURL = WebURL, b.RegistrationNumberSequence = RegistrationNumberSequence,
        b.DirectorName = DirectorName, b.DirectorContact = DirectorContact, b.PrincipalName = PrincipalName,
        b.PrincipalContact = PrincipalContact, b.ReferredBy = ReferredBy, b.ProjectStartdate = ProjectStartdate,
        b.ClientType = ClientType, b.PlanName = PlanName, b.MobileAppStatus = MobileAppStatus,
        b.MobileAppSMSStatus = MobileAppSMSStatus, b.ERPSMSStatus = ERPSMSStatus, b.MobileAppStartDate = MobileAppStartDate,
        b.Latitude = Latitude, b.Longitude = Longitude, b.UpdatedUserID = InsertedUserID, b.UpdatedOn = NOW()
      WHERE b.BranchId = BranchId;
    SET Rcode = 1, Rmessage = 'Branch updated';
  END IF;
END$$
DELIMITER ;

-- The same save without the location (the older screen).
DROP PROCEDURE IF EXISTS SuperAdmin.SP_AddUpdateBranch;
DELIMITER $$
CREATE PROCEDURE SuperAdmin.SP_AddUpdateBranch(IN SchoolId INT, INOUT BranchId INT, IN BranchName VARCHAR(200),
  IN BranchCode VARCHAR(50), IN CityId INT, IN MobileNo1 VARCHAR(20), IN MobileNo2 VARCHAR(20), IN LandlineNo VARCHAR(20),
  IN Pincode VARCHAR(10), IN AddressLine1 VARCHAR(500), IN AddressLine2 VARCHAR(500), IN SocityName VARCHAR(200),
  IN AffilatedBy VARCHAR(100), IN Email VARCHAR(100), IN WebsiteUrl VARCHAR(500), IN BranchLogo VARCHAR(500),
  IN RegistrationNumber VARCHAR(100), IN ReceiptNumberSequence VARCHAR(50), IN AdmissionNumberSequence VARCHAR(50),
  IN SameTimeExamResult INT, IN WebURL VARCHAR(500), IN RegistrationNumberSequence VARCHAR(50), IN DirectorName VARCHAR(200),
  IN DirectorContact VARCHAR(20), IN PrincipalName VARCHAR(200), IN PrincipalContact VARCHAR(20), IN ReferredBy VARCHAR(200),
  IN ProjectStartdate DATE, IN ClientType VARCHAR(50), IN PlanName VARCHAR(100), IN MobileAppStatus INT,
  IN MobileAppSMSStatus INT, IN ERPSMSStatus INT, IN MobileAppStartDate DATE, IN InsertedUserID INT, IN IPAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vLatitude, vLongitude VARCHAR(50);
  SET vLatitude = (SELECT b.Latitude FROM quamerio.BranchMaster b WHERE b.BranchId = BranchId),
    vLongitude = (SELECT b.Longitude FROM quamerio.BranchMaster b WHERE b.BranchId = BranchId);
  CALL SuperAdmin.SP_AddUpdateBranchForNewPRoject(SchoolId, BranchId, BranchName, BranchCode, CityId, MobileNo1, MobileNo2,
    LandlineNo, Pincode, AddressLine1, AddressLine2, SocityName, AffilatedBy, Email, WebsiteUrl, BranchLogo, RegistrationNumber,
    ReceiptNumberSequence, AdmissionNumberSequence, SameTimeExamResult, WebURL, RegistrationNumberSequence, DirectorName,
    DirectorContact, PrincipalName, PrincipalContact, ReferredBy, ProjectStartdate, ClientType, PlanName, MobileAppStatus,
    MobileAppSMSStatus, ERPSMSStatus, MobileAppStartDate, vLatitude, vLongitude, InsertedUserID, IPAddress, Rcode, Rmessage);
END$$
DELIMITER ;

-- The sessions a student is enrolled in: every row of the student's enrollment number.
DROP PROCEDURE IF EXISTS GetStudentWiseSession;
DELIMITER $$
CREATE PROCEDURE GetStudentWiseSession(IN StudentId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT s.Session, IFNULL(s.BranchId, 0) AS BranchId, s.StudentId, IFNULL(s.SchoolId, 0) AS SchoolId,
    s.AdmissionNo AS AdmissionNumber, c.ClassName AS ClassMasterName
    FROM StudentMaster s LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
    WHERE s.StudentId = StudentId OR s.EnrollmentNo = (SELECT e.EnrollmentNo FROM StudentMaster e WHERE e.StudentId = StudentId)
    ORDER BY s.Session;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Branches with their strength (students of the session), those whose IsActive is Status.
DROP PROCEDURE IF EXISTS BranchReportForSuperAdminNew;
DELIMITER $$
CREATE PROCEDURE BranchReportForSuperAdminNew(IN Session VARCHAR(20), IN Status INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT b.BranchId, b.BranchName, b.BranchCode, sc.SchoolName, b.IsActive,
    (SELECT COUNT(*) FROM StudentMaster s WHERE s.BranchId = b.BranchId AND s.Session = Session AND s.IsActive = 1) AS Strength
    FROM BranchMaster b LEFT JOIN SchoolMaster sc ON sc.SchoolId = b.SchoolId
    WHERE b.IsActive = Status ORDER BY b.BranchName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The same report, with the admissions of a day.
DROP PROCEDURE IF EXISTS BranchReportForSuperAdminNotuse;
DELIMITER $$
CREATE PROCEDURE BranchReportForSuperAdminNotuse(IN Action VARCHAR(20), IN Session VARCHAR(20), IN Status INT, IN Date DATE,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT b.BranchId, b.BranchName, b.BranchCode, sc.SchoolName, b.IsActive,
    (SELECT COUNT(*) FROM StudentMaster s WHERE s.BranchId = b.BranchId AND s.Session = Session AND s.IsActive = 1) AS Strength,
    (SELECT COUNT(*) FROM StudentMaster s WHERE s.BranchId = b.BranchId AND s.AdmissionDate = Date) AS Admissions
    FROM BranchMaster b LEFT JOIN SchoolMaster sc ON sc.SchoolId = b.SchoolId
    WHERE b.IsActive = Status ORDER BY b.BranchName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Counts per branch, then per school, for a session.
DROP PROCEDURE IF EXISTS getSchoolDetailCount;
DELIMITER $$
CREATE PROCEDURE getSchoolDetailCount(IN Session VARCHAR(20), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT b.BranchId, b.BranchName, b.SchoolId,
    (SELECT COUNT(*) FROM StudentMaster s WHERE s.BranchId = b.BranchId AND s.Session = Session AND s.IsActive = 1) AS StudentCount,
    (SELECT COUNT(*) FROM StaffMaster t WHERE t.BranchId = b.BranchId AND t.IsActive = 1) AS StaffCount
    FROM BranchMaster b WHERE b.IsActive = 1 ORDER BY b.BranchName;
  SELECT sc.SchoolId, sc.SchoolName,
    (SELECT COUNT(*) FROM BranchMaster b WHERE b.SchoolId = sc.SchoolId AND b.IsActive = 1) AS BranchCount,
    (SELECT COUNT(*) FROM StudentMaster s WHERE s.SchoolId = sc.SchoolId AND s.Session = Session AND s.IsActive = 1) AS StudentCount
    FROM SchoolMaster sc WHERE sc.IsActive = 1 ORDER BY sc.SchoolName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS getSchoolDetailList;
DELIMITER $$
CREATE PROCEDURE getSchoolDetailList(IN Action VARCHAR(20), IN Session VARCHAR(20), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT sc.SchoolId, sc.SchoolName, sc.CompanyCode, sc.ContactNo, sc.EmailId, b.BranchId, b.BranchName, b.BranchCode,
    (SELECT COUNT(*) FROM StudentMaster s WHERE s.BranchId = b.BranchId AND s.Session = Session AND s.IsActive = 1) AS StudentCount
    FROM SchoolMaster sc JOIN BranchMaster b ON b.SchoolId = sc.SchoolId
    WHERE sc.IsActive = 1 AND b.IsActive = 1 ORDER BY sc.SchoolName, b.BranchName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- ---------------------------------------------------------------- classes, subjects, periods
-- Each row of TVP: ClassMasterId 0 adds an academic class of the school, another updates it; answers the saved rows.
DROP PROCEDURE IF EXISTS usp_AddUpdateAcademicClassMaster;
DELIMITER $$
CREATE PROCEDURE usp_AddUpdateAcademicClassMaster(IN TVP LONGTEXT, IN Action VARCHAR(20), IN ExecutedBy INT,
  IN ExecutionIP VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vFirst INT;
  SET vFirst = (SELECT IFNULL(MAX(c.ClassId), 0) + 1 FROM ClassMaster c);
  UPDATE ClassMaster c JOIN JSON_TABLE(TVP, '$[*]' COLUMNS (ClassMasterId INT PATH '$.ClassMasterId',
      ClassMasterCode VARCHAR(50) PATH '$.ClassMasterCode', ClassMasterName VARCHAR(100) PATH '$.ClassMasterName',
      IsActive INT PATH '$.IsActive', SecurityAmount DECIMAL(12,2) PATH '$.SecurityAmount', SchoolId INT PATH '$.SchoolId',
      `Level` VARCHAR(50) PATH '$.Level', DisplayClassName VARCHAR(100) PATH '$.DisplayClassName',
      ClassInception INT PATH '$.ClassInception', ClassDuration DECIMAL(6,2) PATH '$.ClassDuration',
      Pattern VARCHAR(50) PATH '$.Pattern')) t ON t.ClassMasterId = c.ClassId
    SET c.ClassCode = t.ClassMasterCode, c.ClassName = t.ClassMasterName, c.IsActive = t.IsActive,
      c.SecurityAmount = t.SecurityAmount, c.SchoolId = t.SchoolId, c.`Level` = t.`Level`, c.DisplayClassName = t.DisplayClassName,
      c.ClassInception = t.ClassInception, c.ClassDuration = t.ClassDuration, c.Pattern = t.Pattern;
  INSERT INTO ClassMaster (ClassCode, ClassName, IsActive, SecurityAmount, SchoolId, `Level`, DisplayClassName, ClassInception,
      ClassDuration, Pattern, InsertedUserID)
    SELECT t.ClassMasterCode, t.ClassMasterName, t.IsActive, t.SecurityAmount, t.SchoolId, t.`Level`, t.DisplayClassName,
      t.ClassInception, t.ClassDuration, t.Pattern, ExecutedBy
    FROM JSON_TABLE(TVP, '$[*]' COLUMNS (ClassMasterId INT PATH '$.ClassMasterId',
      ClassMasterCode VARCHAR(50) PATH '$.ClassMasterCode', ClassMasterName VARCHAR(100) PATH '$.ClassMasterName',
      IsActive INT PATH '$.IsActive', SecurityAmount DECIMAL(12,2) PATH '$.SecurityAmount', SchoolId INT PATH '$.SchoolId',
      `Level` VARCHAR(50) PATH '$.Level', DisplayClassName VARCHAR(100) PATH '$.DisplayClassName',
      ClassInception INT PATH '$.ClassInception', ClassDuration DECIMAL(6,2) PATH '$.ClassDuration',
      Pattern VARCHAR(50) PATH '$.Pattern')) t WHERE IFNULL(t.ClassMasterId, 0) = 0;
  SELECT c.ClassId AS ClassMasterId, c.ClassCode AS ClassMasterCode, c.ClassName AS ClassMasterName, c.IsActive,
    c.SecurityAmount, c.SchoolId, c.`Level`, c.DisplayClassName, c.ClassInception, c.ClassDuration, c.Pattern
    FROM ClassMaster c WHERE c.ClassId >= vFirst
      OR c.ClassId IN (SELECT t.ClassMasterId FROM JSON_TABLE(TVP, '$[*]' COLUMNS (ClassMasterId INT PATH '$.ClassMasterId')) t)
    ORDER BY c.ClassId;
  SET Rcode = 1, Rmessage = 'Classes saved';
END$$
DELIMITER ;

-- Action ASSIGN puts each listed class (ClassMasterId, BranchId) in its branch; any other lists the school's
-- academic classes (of BranchId when one is given).
DROP PROCEDURE IF EXISTS usp_getAssignAcademicClassMaster;
DELIMITER $$
CREATE PROCEDURE usp_getAssignAcademicClassMaster(IN ClassMasterIds LONGTEXT, IN Action VARCHAR(20), IN SchoolId INT,
  IN BranchId INT, IN ExecutedBy INT, IN ExecutionIP VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'ASSIGN' THEN
    UPDATE ClassMaster c JOIN JSON_TABLE(ClassMasterIds, '$[*]' COLUMNS (ClassMasterId INT PATH '$.ClassMasterId',
        BranchId INT PATH '$.BranchId')) t ON t.ClassMasterId = c.ClassId
      SET c.BranchId = t.BranchId;
    SET Rcode = 1, Rmessage = 'Classes assigned';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT c.ClassId AS ClassMasterId, c.ClassCode AS ClassMasterCode, c.ClassName AS ClassMasterName, c.DisplayClassName,
    IFNULL(c.BranchId, 0) AS BranchId, b.BranchName, c.IsActive
    FROM ClassMaster c LEFT JOIN BranchMaster b ON b.BranchId = c.BranchId
    WHERE c.SchoolId = SchoolId AND (IFNULL(BranchId, 0) = 0 OR c.BranchId = BranchId) ORDER BY c.ClassId;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS sp_ImportClass;
DELIMITER $$
CREATE PROCEDURE sp_ImportClass(IN lstExcel LONGTEXT, IN InsertedUserID INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO ClassMaster (ClassCode, ClassName, InsertedUserID)
    SELECT t.ClassMasterCode, t.ClassMasterName, InsertedUserID FROM JSON_TABLE(lstExcel, '$[*]' COLUMNS (
      ClassMasterCode VARCHAR(50) PATH '$.ClassMasterCode', ClassMasterName VARCHAR(100) PATH '$.ClassMasterName')) t;
  SET Rcode = 1, Rmessage = CONCAT(ROW_COUNT(), ' classes imported');
END$$
DELIMITER ;

-- The subjects assigned to the student's class (and section) in the student's session.
DROP PROCEDURE IF EXISTS StudentWiseSubjectLst;
DELIMITER $$
CREATE PROCEDURE StudentWiseSubjectLst(IN StudentId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT a.ClassSubjectAssignmentId, a.SubjectId AS SubjectMasterID, sub.SubjectName, sub.SubjectCode, a.IsActive,
    IFNULL(a.IsMandatory, 1) AS IsMandatory, IFNULL(a.IsReportCard, 1) AS IsReportCard
    FROM StudentMaster s
    JOIN ClassSubjectAssignment a ON a.ClassId = s.ClassId AND a.BranchId = s.BranchId AND a.Session = s.Session
      AND (IFNULL(a.SectionId, 0) = 0 OR a.SectionId = s.SectionId)
    JOIN SubjectMaster sub ON sub.SubjectId = a.SubjectId
    WHERE s.StudentId = StudentId AND a.IsActive = 1 ORDER BY sub.SubjectName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Action DELETE deactivates a period; any other lists the active periods (of PeriodMasterId or BranchId when given).
DROP PROCEDURE IF EXISTS SP_GETDelPeriodMasterList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelPeriodMasterList(IN Action VARCHAR(20), IN PeriodMasterId INT, IN BranchId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE PeriodMaster p SET p.IsActive = 0 WHERE p.PeriodId = PeriodMasterId;
    SET Rcode = 1, Rmessage = 'Period deleted';
  ELSE
    SELECT p.PeriodId, p.PeriodName, p.StartTime, p.EndTime, p.BranchId, b.BranchName, p.IsActive,
      IFNULL(b.SchoolId, 0) AS SchoolId, s.SchoolName
      FROM PeriodMaster p LEFT JOIN BranchMaster b ON b.BranchId = p.BranchId LEFT JOIN SchoolMaster s ON s.SchoolId = b.SchoolId
      WHERE p.IsActive = 1 AND (IFNULL(PeriodMasterId, 0) = 0 OR p.PeriodId = PeriodMasterId)
        AND (IFNULL(BranchId, 0) = 0 OR p.BranchId = BranchId)
      ORDER BY p.StartTime, p.PeriodId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- PeriodMasterId 0 adds a period, another updates it.
DROP PROCEDURE IF EXISTS SP_AddUpdatePeriodMaster;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdatePeriodMaster(IN PeriodMasterId INT, IN BranchId INT, IN PeriodMasterName VARCHAR(100),
  IN StartTime VARCHAR(20), IN EndTime VARCHAR(20), IN InsertedUserID INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(PeriodMasterId, 0) = 0 THEN
    INSERT INTO PeriodMaster (BranchId, PeriodName, StartTime, EndTime, InsertedUserID, IPAddress)
      VALUES (BranchId, PeriodMasterName, StartTime, EndTime, InsertedUserID, IPAddress);
    SET Rcode = 1, Rmessage = 'Period saved';
  ELSE
    UPDATE PeriodMaster p SET p.BranchId = BranchId, p.PeriodName = PeriodMasterName, p.StartTime = StartTime,
      p.EndTime = EndTime WHERE p.PeriodId = PeriodMasterId;
    SET Rcode = 1, Rmessage = 'Period updated';
  END IF;
END$$
DELIMITER ;

-- ---------------------------------------------------------------- common lists
DROP PROCEDURE IF EXISTS SP_GETCountryList;
DELIMITER $$
CREATE PROCEDURE SP_GETCountryList(IN CountryId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT c.CountryMasterId, c.CountryName FROM CountryMaster c
    WHERE IFNULL(CountryId, 0) = 0 OR c.CountryMasterId = CountryId ORDER BY c.CountryName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETStateList;
DELIMITER $$
CREATE PROCEDURE SP_GETStateList(IN CountryId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT s.StateMasterId, s.StateName FROM StateMaster s
    WHERE IFNULL(CountryId, 0) = 0 OR s.CountryId = CountryId ORDER BY s.StateName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETCityList;
DELIMITER $$
CREATE PROCEDURE SP_GETCityList(IN StateId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT c.CityId, c.CityName, c.PinCode FROM CityMaster c
    WHERE IFNULL(StateId, 0) = 0 OR c.StateId = StateId ORDER BY c.CityName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The values of a common master code for a branch (with those for every branch).
DROP PROCEDURE IF EXISTS SP_GETCommonDataList;
DELIMITER $$
CREATE PROCEDURE SP_GETCommonDataList(IN BranchId INT, IN CommonMasterCode VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT v.CommonMasterValueCode, v.CommonMasterValueName FROM CommonMasterValue v
    WHERE v.CommonMasterCode = CommonMasterCode AND v.IsActive = 1
      AND (IFNULL(BranchId, 0) = 0 OR v.BranchId IN (0, BranchId))
    ORDER BY v.CommonMasterValueName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETCommonDataListByBranch;
DELIMITER $$
CREATE PROCEDURE SP_GETCommonDataListByBranch(IN BranchList LONGTEXT, IN CommonMasterCode VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT DISTINCT v.CommonMasterValueCode, v.CommonMasterValueName FROM CommonMasterValue v
    WHERE v.CommonMasterCode = CommonMasterCode AND v.IsActive = 1
      AND (v.BranchId = 0 OR v.BranchId IN (SELECT t.BranchId FROM JSON_TABLE(BranchList, '$[*]' COLUMNS (
        BranchId INT PATH '$.BranchId')) t))
    ORDER BY v.CommonMasterValueName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Action names whose picture CommonId is: STUDENT, STAFF, BRANCH (logo) or SCHOOL (logo).
DROP PROCEDURE IF EXISTS SP_UpdateImage;
DELIMITER $$
CREATE PROCEDURE SP_UpdateImage(IN Action VARCHAR(20), IN Path VARCHAR(500), IN CommonId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'STUDENT' THEN
    UPDATE StudentMaster s SET s.ImagePath = Path WHERE s.StudentId = CommonId;
  ELSEIF Action = 'STAFF' THEN
    UPDATE StaffMaster s SET s.ImagePath = Path WHERE s.StaffId = CommonId;
  ELSEIF Action = 'BRANCH' THEN
    UPDATE BranchMaster b SET b.LogoPath = Path WHERE b.BranchId = CommonId;
  ELSEIF Action = 'SCHOOL' THEN
    UPDATE SchoolMaster s SET s.LogoPath = Path WHERE s.SchoolId = CommonId;
  END IF;
  IF Action IN ('STUDENT', 'STAFF', 'BRANCH', 'SCHOOL') THEN
    SET Rcode = 1, Rmessage = 'Image updated';
  ELSE
    SET Rcode = 0, Rmessage = 'Unknown action';
  END IF;
END$$
DELIMITER ;

-- ---------------------------------------------------------------- business relations
-- Action DELETE deactivates a relation; any other lists the active ones (of BRId when given).
DROP PROCEDURE IF EXISTS SP_GETDelBRList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelBRList(IN Action VARCHAR(20), IN BRId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE BusinessRelation r SET r.IsActive = 0 WHERE r.BRId = BRId;
    SET Rcode = 1, Rmessage = 'Business relation deleted';
  ELSE
    SELECT r.BRId, r.BRName, t.BRTypeName, IFNULL(r.BRTypeId, 0) AS BRTypeId, r.CP1Name, r.CP1No, r.CP1Email, r.CP2Name,
      r.CP2No, r.CP2Email, r.PanNo, r.AccountNo, r.IsActive
      FROM BusinessRelation r LEFT JOIN BRTypeMaster t ON t.BRTypeId = r.BRTypeId
      WHERE r.IsActive = 1 AND (IFNULL(BRId, 0) = 0 OR r.BRId = BRId) ORDER BY r.BRName;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETBRTypeList;
DELIMITER $$
CREATE PROCEDURE SP_GETBRTypeList(IN BRTypeId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT t.BRTypeId, t.BRTypeName, t.IsActive FROM BRTypeMaster t
    WHERE t.IsActive = 1 AND (IFNULL(BRTypeId, 0) = 0 OR t.BRTypeId = BRTypeId) ORDER BY t.BRTypeName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- BRId 0 adds a relation, another updates it; BRId comes back with its id.
DROP PROCEDURE IF EXISTS SP_AddUpdateBusinessRelation;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateBusinessRelation(INOUT BRId INT, IN BRType INT, IN BRName VARCHAR(200), IN CP1Name VARCHAR(200),
  IN CP1No VARCHAR(20), IN CP1Email VARCHAR(100), IN CP2Name VARCHAR(200), IN CP2No VARCHAR(20), IN CP2Email VARCHAR(100),
  IN PanNo VARCHAR(20), IN AccountNo VARCHAR(50), IN InsertedUserID INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(BRId, 0) = 0 THEN
    INSERT INTO BusinessRelation (BRTypeId, BRName, CP1Name, CP1No, CP1Email, CP2Name, CP2No, CP2Email, PanNo, AccountNo,
        InsertedUserID, IPAddress)
      VALUES (BRType, BRName, CP1Name, CP1No, CP1Email, CP2Name, CP2No, CP2Email, PanNo, AccountNo, InsertedUserID, IPAddress);
    SET BRId = LAST_INSERT_ID(), Rcode = 1, Rmessage = 'Business relation saved';
  ELSE
    UPDATE BusinessRelation r SET r.BRTypeId = BRType, r.BRName = BRName, r.CP1Name = CP1Name, r.CP1No = CP1No,
      r.CP1Email = CP1Email, r.CP2Name = CP2Name, r.CP2No = CP2No, r.CP2Email = CP2Email, r.PanNo = PanNo,
      r.AccountNo = AccountNo WHERE r.BRId = BRId;
    SET Rcode = 1, Rmessage = 'Business relation updated';
  END IF;
END$$
DELIMITER ;

-- ---------------------------------------------------------------- birthdays
-- The active students of a branch whose birthday is today.
DROP PROCEDURE IF EXISTS SP_GetBirthdayDetails;
DELIMITER $$
CREATE PROCEDURE SP_GetBirthdayDetails(IN BranchId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT s.StudentId AS StudentMasterId, s.StudentName, s.DOB, s.IsActive, IFNULL(s.SectionId, 0) AS SectionMasterId,
    sec.SectionName, c.ClassCode AS ClassMasterCode, IFNULL(s.ClassId, 0) AS ClassMasterId, c.ClassName AS ClassMasterName
    FROM StudentMaster s LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId LEFT JOIN SectionMaster sec ON sec.SectionId = s.SectionId
    WHERE s.BranchId = BranchId AND s.IsActive = 1 AND MONTH(s.DOB) = MONTH(CURDATE()) AND DAY(s.DOB) = DAY(CURDATE())
    ORDER BY s.StudentName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- ---------------------------------------------------------------- 005 CommonClass: history, products, rights
-- The change history of a record: one row per changed field, grouped by HistoryCode.
DROP PROCEDURE IF EXISTS project_history_manage;
DELIMITER $$
CREATE PROCEDURE project_history_manage(INOUT SPAction VARCHAR(50), IN SPMainTableID INT, IN SPUserId INT,
  IN SPIPAddess VARCHAR(50), OUT rcode SMALLINT, OUT rmessage VARCHAR(500))
BEGIN
  SELECT h.HistoryCode, h.History, IFNULL(h.HistoryFieldCode, 0) AS HistoryFieldCode, h.HistoryName, h.FieldValue_OLD,
    h.FieldValue_NEW FROM ProjectHistory h WHERE h.MainTableID = SPMainTableID ORDER BY h.HistoryCode, h.HistoryId;
  SET rcode = 1, rmessage = 'Success';
END$$
DELIMITER ;

-- History of one type for a record: its history codes, then their rows.
DROP PROCEDURE IF EXISTS pi_proj_get_common_history;
DELIMITER $$
CREATE PROCEDURE pi_proj_get_common_history(IN SPHistoryType VARCHAR(50), IN SPMainTableID INT, OUT rcode SMALLINT,
  OUT rmessage VARCHAR(500))
BEGIN
  SELECT h.HistoryCode, MIN(h.History) AS HistoryName FROM ProjectHistory h
    WHERE h.HistoryType = SPHistoryType AND h.MainTableID = SPMainTableID GROUP BY h.HistoryCode ORDER BY h.HistoryCode;
  SELECT h.HistoryCode, h.HistoryName, h.FieldValue_OLD, h.FieldValue_NEW, h.Remark, h.InsertedDate FROM ProjectHistory h
    WHERE h.HistoryType = SPHistoryType AND h.MainTableID = SPMainTableID ORDER BY h.HistoryCode, h.HistoryId;
  SET rcode = 1, rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS GetProductList;
DELIMITER $$
CREATE PROCEDURE GetProductList(OUT rcode SMALLINT, OUT rmessage VARCHAR(500))
BEGIN
  SELECT p.ProductID, p.ProductName FROM ProductMaster p WHERE p.IsActive = 1 ORDER BY p.ProductName;
  SET rcode = 1, rmessage = 'Success';
END$$
DELIMITER ;

-- SPProductID 0 adds a product, another renames it.
DROP PROCEDURE IF EXISTS SaveProductMaster;
DELIMITER $$
CREATE PROCEDURE SaveProductMaster(IN SPProductID INT, IN SPProductName VARCHAR(200), OUT rcode SMALLINT,
  OUT rmessage VARCHAR(500))
BEGIN
  IF IFNULL(SPProductID, 0) = 0 THEN
    INSERT INTO ProductMaster (ProductName) VALUES (SPProductName);
    SET rcode = 1, rmessage = 'Product saved';
  ELSE
    UPDATE ProductMaster p SET p.ProductName = SPProductName WHERE p.ProductID = SPProductID;
    SET rcode = 1, rmessage = 'Product updated';
  END IF;
END$$
DELIMITER ;

-- How many rights of this id the account has on the entity (CommonMethods.CheckRights reads it as a scalar).
DROP PROCEDURE IF EXISTS pi_CheckRight;
DELIMITER $$
CREATE PROCEDURE pi_CheckRight(IN SPRightID VARCHAR(50), IN SPAppAccessID INT, IN SPEntityID VARCHAR(50))
BEGIN
  SELECT COUNT(*) FROM AppAccessRight r
    WHERE r.RightID = SPRightID AND r.AppAccessId = SPAppAccessID AND r.EntityID = SPEntityID;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS pi_CheckRight_ByCompany;
DELIMITER $$
CREATE PROCEDURE pi_CheckRight_ByCompany(IN SPRightID VARCHAR(50), IN SPAppAccessID INT, IN SPEntityID VARCHAR(50),
  IN SPCompanyID INT)
BEGIN
  SELECT COUNT(*) FROM AppAccessRight r
    WHERE r.RightID = SPRightID AND r.AppAccessId = SPAppAccessID AND r.EntityID = SPEntityID AND r.CompanyID = SPCompanyID;
END$$
DELIMITER ;
