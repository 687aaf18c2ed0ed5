-- 006 RALVINEX: student attendance (attendance groups, group mappings, daily attendance, reports), the biometric
-- attendance notifications, lesson plans (LessonPlanner) and the staff leave balance (LeaveMaster).
-- Days of the week come from the calendar (seq_1_to_7: 1 = Sunday ... 7 = Saturday, as DAYOFWEEK counts them).
CREATE DATABASE IF NOT EXISTS RALVINEX;

CREATE TABLE IF NOT EXISTS AttendanceGroupMaster (
  GroupId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, GroupName VARCHAR(200), Description VARCHAR(500),
  AllowAlternateAttendance INT DEFAULT 0, AllowMultipleAttendance INT DEFAULT 0, CountAttendanceOncePerSession INT DEFAULT 0,
  AttendanceLockDays INT DEFAULT 0, Remarks VARCHAR(500), IsActive INT DEFAULT 1, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS AttendanceGroupDay (
  MappingId INT AUTO_INCREMENT PRIMARY KEY, GroupId INT, DayId INT);
CREATE TABLE IF NOT EXISTS StudentAttendanceGroupMapping (
  MappingId INT AUTO_INCREMENT PRIMARY KEY, GroupId INT, StudentId INT, IsPrimaryGroup INT DEFAULT 0, IsActive INT DEFAULT 1,
  Remarks VARCHAR(500), CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME);
-- One row per student, group and day. AttendanceType says how it was marked: Manual (web), App or Biometric (the device).
CREATE TABLE IF NOT EXISTS StudentAttendance (
  AttendanceId INT AUTO_INCREMENT PRIMARY KEY, GroupId INT, StudentId INT, AttendanceDate DATE, AttendanceStatus VARCHAR(20),
  Remarks VARCHAR(500), AttendanceType VARCHAR(20), CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  UNIQUE KEY (GroupId, StudentId, AttendanceDate));
-- Staff punches that the biometric device writes.
CREATE TABLE IF NOT EXISTS RALVINEX.StaffBiometricAttendance (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StaffId INT, AttendanceDate DATE, InTime TIME);
-- What the biometric notifications sent, one row per student or staff member and day.
CREATE TABLE IF NOT EXISTS RALVINEX.AttendanceNotificationHistory (
  Id INT AUTO_INCREMENT PRIMARY KEY, StudentId INT, StaffId INT, AttendanceDate DATE, Title VARCHAR(200), Message VARCHAR(2000),
  MobileNo VARCHAR(20), SentSMS VARCHAR(5), SMSResponse VARCHAR(1000), SentNotification VARCHAR(5),
  NotificationResponse VARCHAR(1000), CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

DROP PROCEDURE IF EXISTS USP_GetDayMaster;
DROP PROCEDURE IF EXISTS USP_AttendanceGroupMaster_CRUD;
DROP PROCEDURE IF EXISTS USP_GetAttendanceGroupMasterForAPP;
DROP PROCEDURE IF EXISTS USP_SaveStudentAttendanceGroupMapping;
DROP PROCEDURE IF EXISTS USP_GetStudentAttendanceGroupMapping;
DROP PROCEDURE IF EXISTS USP_DeleteStudentAttendanceGroupMapping;
DROP PROCEDURE IF EXISTS USP_SaveStudentAttendance;
DROP PROCEDURE IF EXISTS USP_SaveStudentAttendanceForApp;
DROP PROCEDURE IF EXISTS USP_GetStudentAttendanceReport;
DROP PROCEDURE IF EXISTS RALVINEX.getStudentAttendanceForBiometricNotification;
DROP PROCEDURE IF EXISTS RALVINEX.UpdateAttendanceSMSandNotificationAutomatically;
DROP PROCEDURE IF EXISTS RALVINEX.getStaffAttendanceForBiometricNotification;
DROP PROCEDURE IF EXISTS RALVINEX.UpdateAttendanceSMSandNotificationAutomaticallyForStaff;
DELIMITER $$
CREATE PROCEDURE USP_GetDayMaster(IN DayId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT d.seq AS DayId, LEFT(DAYNAME(DATE '2023-01-01' + INTERVAL d.seq - 1 DAY), 3) AS DayCode,
    DAYNAME(DATE '2023-01-01' + INTERVAL d.seq - 1 DAY) AS DayName
    FROM seq_1_to_7 d WHERE IFNULL(DayId, 0) = 0 OR d.seq = DayId ORDER BY d.seq;
  SET Rcode = 1, Rmessage = 'Success';
END$$

-- Action SAVE/INSERT/UPDATE saves the group (GroupId 0 adds one) and its days (DayIds "1,2,3"), DELETE
-- deactivates it; any other action lists the branch's groups. Each answers the branch's groups.
CREATE PROCEDURE USP_AttendanceGroupMaster_CRUD(IN Action VARCHAR(20), IN GroupId INT, IN BranchId INT,
  IN AllowAlternateAttendance INT, IN AllowMultipleAttendance INT, IN CountAttendanceOncePerSession INT,
  IN AttendanceLockDays INT, IN GroupName VARCHAR(200), IN Description VARCHAR(500), IN DayIds VARCHAR(100), IN CreatedBy INT,
  IN Remarks VARCHAR(500), IN IsActive INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE id INT DEFAULT IFNULL(GroupId, 0);
  IF UPPER(Action) IN ('SAVE', 'INSERT', 'ADD', 'UPDATE') THEN
    IF id = 0 THEN
      INSERT INTO AttendanceGroupMaster (BranchId, GroupName, Description, AllowAlternateAttendance, AllowMultipleAttendance,
        CountAttendanceOncePerSession, AttendanceLockDays, Remarks, IsActive, CreatedBy)
        VALUES (BranchId, GroupName, Description, IFNULL(AllowAlternateAttendance, 0), IFNULL(AllowMultipleAttendance, 0),
          IFNULL(CountAttendanceOncePerSession, 0), IFNULL(AttendanceLockDays, 0), Remarks, 1, CreatedBy);
      SET id = LAST_INSERT_ID(), Rmessage = 'Attendance group saved';
    ELSE
      UPDATE AttendanceGroupMaster g SET g.GroupName = GroupName, g.Description = Description,
        g.AllowAlternateAttendance = IFNULL(AllowAlternateAttendance, 0), g.AllowMultipleAttendance = IFNULL(AllowMultipleAttendance, 0),
        g.CountAttendanceOncePerSession = IFNULL(CountAttendanceOncePerSession, 0),
        g.AttendanceLockDays = IFNULL(AttendanceLockDays, 0), g.Remarks = Remarks, g.IsActive = IFNULL(IsActive, 1)
        WHERE g.GroupId = id;
      SET Rmessage = 'Attendance group updated';
    END IF;
    DELETE FROM AttendanceGroupDay WHERE AttendanceGroupDay.GroupId = id;
    INSERT INTO AttendanceGroupDay (GroupId, DayId)
      SELECT id, t.DayId FROM JSON_TABLE(CONCAT('[', IFNULL(NULLIF(DayIds, ''), ''), ']'), '$[*]' COLUMNS (DayId INT PATH '$')) t;
  ELSEIF UPPER(Action) = 'DELETE' THEN
    UPDATE AttendanceGroupMaster g SET g.IsActive = 0, g.Remarks = Remarks WHERE g.GroupId = id;
    SET Rmessage = 'Attendance group deleted';
  ELSE
    SET Rmessage = 'Success';
  END IF;
  SET Rcode = 1;
  SELECT g.GroupId, g.BranchId, g.GroupName, g.Description, g.AllowAlternateAttendance, g.AllowMultipleAttendance,
    g.CountAttendanceOncePerSession, g.AttendanceLockDays, g.IsActive, g.Remarks,
    (SELECT GROUP_CONCAT(d.DayId ORDER BY d.DayId) FROM AttendanceGroupDay d WHERE d.GroupId = g.GroupId) AS DayIds
    FROM AttendanceGroupMaster g
    WHERE g.BranchId = BranchId AND g.IsActive = 1 AND (UPPER(Action) IN ('SAVE', 'INSERT', 'ADD', 'UPDATE', 'DELETE') OR id = 0 OR g.GroupId = id)
    ORDER BY g.GroupId;
END$$

CREATE PROCEDURE USP_GetAttendanceGroupMasterForAPP(IN Action VARCHAR(20), IN GroupId INT, IN BranchId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT IFNULL(d.MappingId, 0) AS MappingId, g.GroupId, g.BranchId, g.GroupName, g.Description, g.AllowAlternateAttendance,
    g.AllowMultipleAttendance, g.CountAttendanceOncePerSession, g.AttendanceLockDays, g.IsActive, IFNULL(d.DayId, 0) AS DayId,
    LEFT(DAYNAME(DATE '2023-01-01' + INTERVAL d.DayId - 1 DAY), 3) AS DayCode, DAYNAME(DATE '2023-01-01' + INTERVAL d.DayId - 1 DAY) AS DayName
    FROM AttendanceGroupMaster g LEFT JOIN AttendanceGroupDay d ON d.GroupId = g.GroupId
    WHERE g.BranchId = BranchId AND g.IsActive = 1 AND (IFNULL(GroupId, 0) = 0 OR g.GroupId = GroupId)
    ORDER BY g.GroupId, d.DayId;
  SET Rcode = 1, Rmessage = 'Success';
END$$

-- Adds the students to the group, or updates IsPrimaryGroup of a student already in it; answers the group's students.
CREATE PROCEDURE USP_SaveStudentAttendanceGroupMapping(IN GroupId INT, IN CreatedBy INT, IN StudentMapping LONGTEXT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE StudentAttendanceGroupMapping m JOIN JSON_TABLE(StudentMapping, '$[*]' COLUMNS (StudentId INT PATH '$.StudentId',
      IsPrimaryGroup INT PATH '$.IsPrimaryGroup')) t ON t.StudentId = m.StudentId
    SET m.IsPrimaryGroup = IFNULL(t.IsPrimaryGroup, 0), m.UpdatedBy = CreatedBy, m.UpdatedOn = NOW()
    WHERE m.GroupId = GroupId AND m.IsActive = 1;
  INSERT INTO StudentAttendanceGroupMapping (GroupId, StudentId, IsPrimaryGroup, CreatedBy)
    SELECT GroupId, t.StudentId, IFNULL(t.IsPrimaryGroup, 0), CreatedBy
    FROM JSON_TABLE(StudentMapping, '$[*]' COLUMNS (StudentId INT PATH '$.StudentId', IsPrimaryGroup INT PATH '$.IsPrimaryGroup')) t
    WHERE NOT EXISTS (SELECT 1 FROM StudentAttendanceGroupMapping m WHERE m.GroupId = GroupId AND m.StudentId = t.StudentId AND m.IsActive = 1);
  SELECT m.MappingId, m.GroupId, m.StudentId, m.IsPrimaryGroup FROM StudentAttendanceGroupMapping m
    WHERE m.GroupId = GroupId AND m.IsActive = 1 ORDER BY m.MappingId;
  SET Rcode = 1, Rmessage = 'Students mapped to the attendance group';
END$$

CREATE PROCEDURE USP_GetStudentAttendanceGroupMapping(IN Action VARCHAR(20), IN BranchId INT, IN ClassId INT, IN SectionId INT,
  IN GroupId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT m.MappingId, s.StudentId, IFNULL(s.AdmissionNo, '') AS AdmissionNumber, s.StudentName, c.ClassName, sc.SectionName,
    s.FatherName, s.MotherName, g.GroupId, g.GroupName, m.IsPrimaryGroup, m.IsActive,
    DATE_FORMAT(m.CreatedOn, '%Y-%m-%d %H:%i') AS CreatedOn
    FROM StudentAttendanceGroupMapping m JOIN AttendanceGroupMaster g ON g.GroupId = m.GroupId
    JOIN StudentMaster s ON s.StudentId = m.StudentId
    LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId LEFT JOIN SectionMaster sc ON sc.SectionId = s.SectionId
    WHERE m.IsActive = 1 AND g.BranchId = BranchId AND (IFNULL(GroupId, 0) = 0 OR m.GroupId = GroupId)
      AND (IFNULL(ClassId, 0) = 0 OR s.ClassId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
    ORDER BY g.GroupName, s.StudentName;
  SET Rcode = 1, Rmessage = 'Success';
END$$

CREATE PROCEDURE USP_DeleteStudentAttendanceGroupMapping(IN MappingId INT, IN Remarks VARCHAR(500), IN CreatedBy INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE StudentAttendanceGroupMapping m SET m.IsActive = 0, m.Remarks = Remarks, m.UpdatedBy = CreatedBy, m.UpdatedOn = NOW()
    WHERE m.MappingId = MappingId;
  SELECT m.MappingId, m.GroupId, m.StudentId, m.IsActive, m.Remarks FROM StudentAttendanceGroupMapping m WHERE m.MappingId = MappingId;
  SET Rcode = 1, Rmessage = 'Student removed from the attendance group';
END$$

-- Marks (or re-marks) the students of a group for a day.
CREATE PROCEDURE USP_SaveStudentAttendance(IN GroupId INT, IN CreatedBy INT, IN AttendanceDate VARCHAR(10), IN AttendanceList LONGTEXT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO StudentAttendance (GroupId, StudentId, AttendanceDate, AttendanceStatus, Remarks, AttendanceType, CreatedBy)
    SELECT GroupId, t.StudentId, AttendanceDate, t.AttendanceStatus, t.Remarks, 'Manual', CreatedBy
    FROM JSON_TABLE(AttendanceList, '$[*]' COLUMNS (StudentId INT PATH '$.StudentId',
      AttendanceStatus VARCHAR(20) PATH '$.AttendanceStatus', Remarks VARCHAR(500) PATH '$.Remarks')) t
    ON DUPLICATE KEY UPDATE AttendanceStatus = VALUES(AttendanceStatus), Remarks = VALUES(Remarks), CreatedBy = VALUES(CreatedBy);
  SET Rcode = 1, Rmessage = 'Attendance saved';
  SELECT a.AttendanceId, a.StudentId, a.AttendanceStatus, a.Remarks FROM StudentAttendance a
    WHERE a.GroupId = GroupId AND a.AttendanceDate = AttendanceDate ORDER BY a.StudentId;
END$$

-- The app marks today; a student may come by AdmissionNumber alone.
CREATE PROCEDURE USP_SaveStudentAttendanceForApp(IN BranchId INT, IN Action VARCHAR(20), IN GroupId INT, IN CreatedBy INT,
  IN AttendanceList LONGTEXT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO StudentAttendance (GroupId, StudentId, AttendanceDate, AttendanceStatus, Remarks, AttendanceType, CreatedBy)
    SELECT GroupId, IFNULL(NULLIF(t.StudentId, 0), s.StudentId), CURDATE(), t.AttendanceStatus, t.Remarks, 'App', CreatedBy
    FROM JSON_TABLE(AttendanceList, '$[*]' COLUMNS (StudentId INT PATH '$.StudentId', AdmissionNumber VARCHAR(50) PATH '$.AdmissionNumber',
      AttendanceStatus VARCHAR(20) PATH '$.AttendanceStatus', Remarks VARCHAR(500) PATH '$.Remarks')) t
    LEFT JOIN StudentMaster s ON IFNULL(t.StudentId, 0) = 0 AND s.AdmissionNo = t.AdmissionNumber AND s.BranchId = BranchId
    ON DUPLICATE KEY UPDATE AttendanceStatus = VALUES(AttendanceStatus), Remarks = VALUES(Remarks), CreatedBy = VALUES(CreatedBy);
  SELECT a.AttendanceId, a.StudentId, a.AttendanceStatus, a.Remarks FROM StudentAttendance a
    WHERE a.GroupId = GroupId AND a.AttendanceDate = CURDATE() ORDER BY a.StudentId;
  SET Rcode = 1, Rmessage = 'Attendance saved';
END$$

CREATE PROCEDURE USP_GetStudentAttendanceReport(IN Action VARCHAR(20), IN BranchId INT, IN ClassId INT, IN SectionId INT,
  IN GroupId INT, IN StudentId INT, IN FromDate VARCHAR(10), IN ToDate VARCHAR(10), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT IFNULL(s.AdmissionNo, '') AS AdmissionNumber, s.StudentId AS StudentID, s.StudentName, s.FatherName, s.MotherName,
    c.ClassName AS ClassMasterName, sc.SectionName,
    (SELECT GROUP_CONCAT(pg.GroupName ORDER BY m.IsPrimaryGroup DESC, pg.GroupName) FROM StudentAttendanceGroupMapping m
      JOIN AttendanceGroupMaster pg ON pg.GroupId = m.GroupId WHERE m.StudentId = s.StudentId AND m.IsActive = 1) AS AssignedGroupName,
    g.GroupName AS AttendanceMarkedGroupName, DATE_FORMAT(a.AttendanceDate, '%Y-%m-%d') AS AttendanceDate, a.AttendanceStatus,
    a.AttendanceType, a.Remarks
    FROM StudentAttendance a JOIN StudentMaster s ON s.StudentId = a.StudentId
    LEFT JOIN AttendanceGroupMaster g ON g.GroupId = a.GroupId
    LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId LEFT JOIN SectionMaster sc ON sc.SectionId = s.SectionId
    WHERE s.BranchId = BranchId AND a.AttendanceDate BETWEEN FromDate AND ToDate
      AND (IFNULL(ClassId, 0) = 0 OR s.ClassId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
      AND (IFNULL(GroupId, 0) = 0 OR a.GroupId = GroupId) AND (IFNULL(StudentId, 0) = 0 OR a.StudentId = StudentId)
    ORDER BY a.AttendanceDate, s.StudentName;
  SET Rcode = 1, Rmessage = 'Success';
END$$

-- Today's biometric marks of the branch's students that no notification has gone out for yet, in the row shape that
-- CommonSMSFunction.SendSMSAndNotification fills (its result columns are written as text).
CREATE PROCEDURE RALVINEX.getStudentAttendanceForBiometricNotification(IN BranchId VARCHAR(20))
BEGIN
  SELECT s.BranchId, s.StudentId, s.StudentName, s.FatherName, s.MobileNo1, s.MobileNo2, 'Y' AS UsedApp, 'N' AS UsedSMS,
    'N' AS RALVINEX, 'Attendance' AS title,
    CONCAT('Dear Parent, ', s.StudentName, ' is marked ', a.AttendanceStatus, ' on ', DATE_FORMAT(a.AttendanceDate, '%d-%m-%Y'),
      ' at ', DATE_FORMAT(a.CreatedOn, '%h:%i %p'), '.') AS Message,
    CONCAT('Dear Parent, ', s.StudentName, ' is marked ', a.AttendanceStatus, ' on ', DATE_FORMAT(a.AttendanceDate, '%d-%m-%Y'),
      ' at ', DATE_FORMAT(a.CreatedOn, '%h:%i %p'), '.') AS SentMessageTemplate,
    CAST('' AS CHAR(1000)) AS SMSResponse, CAST('' AS CHAR(5)) AS SentSMS, CAST('' AS CHAR(5)) AS SentNotification,
    CAST('' AS CHAR(1000)) AS NotificationResponse
    FROM quamerio.StudentAttendance a JOIN quamerio.StudentMaster s ON s.StudentId = a.StudentId
    WHERE s.BranchId = BranchId AND a.AttendanceType = 'Biometric' AND a.AttendanceDate = CURDATE()
      AND NOT EXISTS (SELECT 1 FROM RALVINEX.AttendanceNotificationHistory h WHERE h.StudentId = a.StudentId AND h.AttendanceDate = a.AttendanceDate)
    ORDER BY s.StudentId;
END$$

CREATE PROCEDURE RALVINEX.UpdateAttendanceSMSandNotificationAutomatically(IN ToDate VARCHAR(10), IN tpMarkAttendanceHistory LONGTEXT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO RALVINEX.AttendanceNotificationHistory (StudentId, AttendanceDate, Title, Message, MobileNo, SentSMS, SMSResponse,
    SentNotification, NotificationResponse)
    SELECT t.studentId, IFNULL(ToDate, CURDATE()), t.title, t.Message, t.MobileNo, t.sentSMS, t.smsResponse, t.sentNotification,
      t.NotificationResponse
    FROM JSON_TABLE(tpMarkAttendanceHistory, '$[*]' COLUMNS (studentId INT PATH '$.studentId', title VARCHAR(200) PATH '$.title',
      Message VARCHAR(2000) PATH '$.Message', MobileNo VARCHAR(20) PATH '$.MobileNo', sentSMS VARCHAR(5) PATH '$.sentSMS',
      smsResponse VARCHAR(1000) PATH '$.smsResponse', sentNotification VARCHAR(5) PATH '$.sentNotification',
      NotificationResponse VARCHAR(1000) PATH '$.NotificationResponse')) t;
  SET Rcode = 1, Rmessage = 'Attendance notification history saved';
END$$

-- Today's punches of the branch's staff that no notification has gone out for yet (CommonSMSFunction
-- SendStaffNotificationOnSchoolAppPro writes SentNotification and NotificationResponse as text).
CREATE PROCEDURE RALVINEX.getStaffAttendanceForBiometricNotification(IN BranchId VARCHAR(20))
BEGIN
  SELECT s.BranchId, s.StaffId, s.StaffName, s.MobileNo1, 'Staff Attendance' AS Title,
    CONCAT('Dear ', s.StaffName, ', your attendance is marked on ', DATE_FORMAT(b.AttendanceDate, '%d-%m-%Y'), ' at ',
      TIME_FORMAT(MIN(b.InTime), '%h:%i %p'), '.') AS Message,
    CAST('' AS CHAR(5)) AS SentNotification, CAST('' AS CHAR(1000)) AS NotificationResponse
    FROM RALVINEX.StaffBiometricAttendance b JOIN quamerio.StaffMaster s ON s.StaffId = b.StaffId
    WHERE b.BranchId = BranchId AND b.AttendanceDate = CURDATE()
      AND NOT EXISTS (SELECT 1 FROM RALVINEX.AttendanceNotificationHistory h WHERE h.StaffId = b.StaffId AND h.AttendanceDate = b.AttendanceDate)
    GROUP BY s.StaffId, b.AttendanceDate ORDER BY s.StaffId;
END$$

CREATE PROCEDURE RALVINEX.UpdateAttendanceSMSandNotificationAutomaticallyForStaff(IN ToDate VARCHAR(10),
  IN tpMarkAttendanceHistory LONGTEXT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO RALVINEX.AttendanceNotificationHistory (StaffId, AttendanceDate, Title, Message, MobileNo, SentNotification, NotificationResponse)
    SELECT t.StaffId, IFNULL(ToDate, CURDATE()), t.Title, t.Message, t.MobileNo1, t.SentNotification, t.NotificationResponse
    FROM JSON_TABLE(tpMarkAttendanceHistory, '$[*]' COLUMNS (StaffId INT PATH '$.StaffId', Title VARCHAR(200) PATH '$.Title',
      Message VARCHAR(2000) PATH '$.Message', MobileNo1 VARCHAR(20) PATH '$.MobileNo1', SentNotification VARCHAR(5) PATH '$.SentNotification',
      NotificationResponse VARCHAR(1000) PATH '$.NotificationResponse')) t;
  SET Rcode = 1, Rmessage = 'Staff attendance notification history saved';
END$$
DELIMITER ;

-- Lesson plans: a plan (class, section, teacher, subject, category, week) with its lesson days; the teacher answers
-- each day (TeacherResponse, one of the school's LessonPlanStatusMaster statuses; "Done" counts as done).
CREATE TABLE IF NOT EXISTS LessonCategoryMaster (
  CategoryMasterId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, CategoryName VARCHAR(200), IsActive INT DEFAULT 1, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS LessonWeekMaster (
  WeekId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, WeekName VARCHAR(100), FromDate DATE, ToDate DATE, IsActive INT DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS LessonPlanStatusMaster (
  Id INT AUTO_INCREMENT PRIMARY KEY, SchoolId INT, Status VARCHAR(50), IsActive INT DEFAULT 1, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME);
CREATE TABLE IF NOT EXISTS LessonPlannerMaster (
  LessonMasterId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, ClassId INT, SectionId INT, TeacherId INT, SubjectId INT,
  Subject VARCHAR(100), CategoryId INT, WeekId INT, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IpAddress VARCHAR(50));
CREATE TABLE IF NOT EXISTS LessonPlannerDetail (
  Id INT AUTO_INCREMENT PRIMARY KEY, LessonMasterId INT, RowNo INT, LessonDate DATE, ChapterId INT, Description VARCHAR(2000),
  Remarks VARCHAR(1000), Status VARCHAR(50), IsEvent VARCHAR(10), IsHoliday VARCHAR(10), TeacherResponse VARCHAR(50),
  TeacherRemarks VARCHAR(1000), TeacherResponseDate DATETIME, IsActive INT DEFAULT 1);

-- Staff leave: leave types, the days assigned to a staff member per type, and the leave requests.
CREATE TABLE IF NOT EXISTS LeaveTypeMaster (
  LeaveTypeId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, LeaveTypeName VARCHAR(100), IsActive INT DEFAULT 1);
CREATE TABLE IF NOT EXISTS StaffLeaveAssign (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StaffId INT, LeaveTypeId INT, LeaveBalance INT, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS StaffLeaveApply (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StaffId INT, LeaveTypeId INT, LeaveDayType VARCHAR(20), LeaveSession VARCHAR(20),
  LeaveAddress VARCHAR(500), FromDate DATE, ToDate DATE, LeaveDuration INT, Remarks VARCHAR(1000),
  LeaveStatus VARCHAR(20) DEFAULT 'Pending', LeaveStatusRemarks VARCHAR(500), ApprovedDate DATETIME, IsActive INT DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

DROP PROCEDURE IF EXISTS SaveLessonPlannerNew;
DROP PROCEDURE IF EXISTS GetLessonPlanDetailRecord;
DROP PROCEDURE IF EXISTS GetLessonPlannerDetailByStaffId;
DROP PROCEDURE IF EXISTS GetStudentWiseLeassonPlanDetails;
DROP PROCEDURE IF EXISTS GetStaffLessonPlanStatus;
DROP PROCEDURE IF EXISTS SaveTeacherResponseLessonPlanner;
DROP PROCEDURE IF EXISTS GetLessonPlanCountClassWise;
DROP PROCEDURE IF EXISTS GetLessonPlanCountSubjectWise;
DROP PROCEDURE IF EXISTS GetLessonPlanCountStaffWise;
DROP PROCEDURE IF EXISTS USP_GetStaffLeaveBalanceReport;
DELIMITER $$
-- LessonMasterId 0 adds a plan; a day with Id 0 is added, another is updated.
CREATE PROCEDURE SaveLessonPlannerNew(IN BranchId INT, IN ClassId INT, IN SectionId INT, IN TeacherId INT, IN SubjectId INT,
  IN Subject VARCHAR(100), IN LessonMasterId INT, IN CategoryId INT, IN WeekId INT, IN CreateBy INT, IN LessonPlannerRecord LONGTEXT,
  IN IpAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE id INT DEFAULT IFNULL(LessonMasterId, 0);
  IF id = 0 THEN
    INSERT INTO LessonPlannerMaster (BranchId, ClassId, SectionId, TeacherId, SubjectId, Subject, CategoryId, WeekId, CreatedBy, IpAddress)
      VALUES (BranchId, ClassId, SectionId, TeacherId, SubjectId, Subject, CategoryId, WeekId, CreateBy, IpAddress);
    SET id = LAST_INSERT_ID();
  ELSE
    UPDATE LessonPlannerMaster p SET p.ClassId = ClassId, p.SectionId = SectionId, p.TeacherId = TeacherId, p.SubjectId = SubjectId,
      p.Subject = Subject, p.CategoryId = CategoryId, p.WeekId = WeekId WHERE p.LessonMasterId = id;
  END IF;
  UPDATE LessonPlannerDetail d JOIN JSON_TABLE(LessonPlannerRecord, '$[*]' COLUMNS (Id INT PATH '$.Id', LessonDate DATE PATH '$.LessonDate',
      ChapterId INT PATH '$.ChapterId', Description VARCHAR(2000) PATH '$.Description', Remarks VARCHAR(1000) PATH '$.Remarks',
      Status VARCHAR(50) PATH '$.Status', IsEvent VARCHAR(10) PATH '$.IsEvent', IsHoliday VARCHAR(10) PATH '$.IsHoliday')) t ON t.Id = d.Id
    SET d.LessonDate = t.LessonDate, d.ChapterId = t.ChapterId, d.Description = t.Description, d.Remarks = t.Remarks,
      d.Status = t.Status, d.IsEvent = t.IsEvent, d.IsHoliday = t.IsHoliday
    WHERE d.LessonMasterId = id;
  INSERT INTO LessonPlannerDetail (LessonMasterId, RowNo, LessonDate, ChapterId, Description, Remarks, Status, IsEvent, IsHoliday)
    SELECT id, t.RowNo, t.LessonDate, t.ChapterId, t.Description, t.Remarks, t.Status, t.IsEvent, t.IsHoliday
    FROM JSON_TABLE(LessonPlannerRecord, '$[*]' COLUMNS (Id INT PATH '$.Id', RowNo INT PATH '$.RowNo', LessonDate DATE PATH '$.LessonDate',
      ChapterId INT PATH '$.ChapterId', Description VARCHAR(2000) PATH '$.Description', Remarks VARCHAR(1000) PATH '$.Remarks',
      Status VARCHAR(50) PATH '$.Status', IsEvent VARCHAR(10) PATH '$.IsEvent', IsHoliday VARCHAR(10) PATH '$.IsHoliday')) t
    WHERE IFNULL(t.Id, 0) = 0;
  SET Rcode = 1, Rmessage = 'Lesson plan saved';
END$$

-- The lesson days of a branch's plans, filtered by staff, category, subject, week, class and section (0 = all);
-- Action DONE or NOTDONE keeps only the days answered "Done" or the others.
CREATE PROCEDURE GetLessonPlanDetailRecord(IN Action VARCHAR(20), IN BranchId INT, IN StaffId INT, IN CategoryId INT, IN SubjectId INT,
  IN WeekId INT, IN ClassId INT, IN SectionId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT d.TeacherRemarks, p.SubjectId, p.Subject, p.ClassId, c.ClassName, p.SectionId, sc.SectionName, p.BranchId, p.TeacherId,
    st.EmployeeCode AS StaffCode, st.StaffName, d.Id, p.LessonMasterId, DATE_FORMAT(d.LessonDate, '%Y-%m-%d') AS LessonDate,
    ch.ChapterName, d.Description, d.Remarks, d.TeacherResponse, DATE_FORMAT(d.TeacherResponseDate, '%Y-%m-%d %H:%i') AS TeacherResponseDate,
    w.WeekName, cat.CategoryName
    FROM LessonPlannerDetail d JOIN LessonPlannerMaster p ON p.LessonMasterId = d.LessonMasterId
    LEFT JOIN ClassMaster c ON c.ClassId = p.ClassId LEFT JOIN SectionMaster sc ON sc.SectionId = p.SectionId
    LEFT JOIN StaffMaster st ON st.StaffId = p.TeacherId LEFT JOIN ChapterMaster ch ON ch.ChapterMasterId = d.ChapterId
    LEFT JOIN LessonWeekMaster w ON w.WeekId = p.WeekId LEFT JOIN LessonCategoryMaster cat ON cat.CategoryMasterId = p.CategoryId
    WHERE d.IsActive = 1 AND p.BranchId = BranchId AND (IFNULL(StaffId, 0) = 0 OR p.TeacherId = StaffId)
      AND (IFNULL(CategoryId, 0) = 0 OR p.CategoryId = CategoryId) AND (IFNULL(SubjectId, 0) = 0 OR p.SubjectId = SubjectId)
      AND (IFNULL(WeekId, 0) = 0 OR p.WeekId = WeekId) AND (IFNULL(ClassId, 0) = 0 OR p.ClassId = ClassId)
      AND (IFNULL(SectionId, 0) = 0 OR p.SectionId = SectionId)
      AND (UPPER(IFNULL(Action, '')) NOT IN ('DONE', 'NOTDONE') OR (IFNULL(d.TeacherResponse, '') = 'Done') = (UPPER(Action) = 'DONE'))
    ORDER BY d.LessonDate, d.RowNo, d.Id;
  SET Rcode = 1, Rmessage = 'Success';
END$$

CREATE PROCEDURE GetLessonPlannerDetailByStaffId(IN BranchId INT, IN StaffId INT, IN ClassId INT, IN SectionId INT, IN CategoryId INT,
  IN SubjectId INT, IN WeekId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL GetLessonPlanDetailRecord(NULL, BranchId, StaffId, CategoryId, SubjectId, WeekId, ClassId, SectionId, Rcode, Rmessage);
END$$

CREATE PROCEDURE GetStudentWiseLeassonPlanDetails(IN BranchId INT, IN StudentId INT, IN SubjectId INT, IN WeekId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT p.TeacherId, p.ClassId, p.SectionId, p.SubjectId, p.WeekId, p.LessonMasterId, d.ChapterId, d.Status, p.Subject,
    ch.ChapterName AS LessionName, d.TeacherResponse AS LessionStatus, ch.ChapterName, d.Description, d.Remarks, d.TeacherResponse,
    w.WeekName, DATE_FORMAT(d.LessonDate, '%Y-%m-%d') AS LessonDate
    FROM StudentMaster s JOIN LessonPlannerMaster p ON p.ClassId = s.ClassId AND p.SectionId = s.SectionId
    JOIN LessonPlannerDetail d ON d.LessonMasterId = p.LessonMasterId AND d.IsActive = 1
    LEFT JOIN ChapterMaster ch ON ch.ChapterMasterId = d.ChapterId LEFT JOIN LessonWeekMaster w ON w.WeekId = p.WeekId
    WHERE s.StudentId = StudentId AND p.BranchId = BranchId AND (IFNULL(SubjectId, 0) = 0 OR p.SubjectId = SubjectId)
      AND (IFNULL(WeekId, 0) = 0 OR p.WeekId = WeekId)
    ORDER BY d.LessonDate, d.RowNo, d.Id;
  SET Rcode = 1, Rmessage = 'Success';
END$$

CREATE PROCEDURE GetStaffLessonPlanStatus(IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT t.Id, t.Status, t.IsActive, t.SchoolId, t.CreatedBy, DATE_FORMAT(t.CreatedOn, '%Y-%m-%d %H:%i') AS CreatedOn, t.UpdatedBy,
    DATE_FORMAT(t.UpdatedOn, '%Y-%m-%d %H:%i') AS UpdatedOn
    FROM LessonPlanStatusMaster t WHERE t.SchoolId = SchoolId AND t.IsActive = 1 ORDER BY t.Id;
  SET Rcode = 1, Rmessage = 'Success';
END$$

-- The teacher's answer to one lesson day; answers the teacher's lesson days.
CREATE PROCEDURE SaveTeacherResponseLessonPlanner(IN BranchId INT, IN StaffId INT, IN CategoryId INT, IN CreatedBy INT, IN Id INT,
  IN TeacherResponse VARCHAR(50), IN SubjectId INT, IN TeacherRemarks VARCHAR(1000), IN IpAddress VARCHAR(50), IN WeekId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE LessonPlannerDetail d SET d.TeacherResponse = TeacherResponse, d.TeacherRemarks = TeacherRemarks, d.TeacherResponseDate = NOW()
    WHERE d.Id = Id;
  CALL GetLessonPlanDetailRecord(NULL, BranchId, StaffId, CategoryId, SubjectId, WeekId, 0, 0, Rcode, Rmessage);
  SET Rcode = 1, Rmessage = 'Response saved';
END$$

CREATE PROCEDURE GetLessonPlanCountClassWise(IN BranchId INT, IN StaffId INT, IN CategoryId INT, IN SubjectId INT, IN WeekId INT,
  IN ClassId INT, IN SectionId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT GROUP_CONCAT(DISTINCT ch.ChapterName) AS ChapterName, w.WeekName, cat.CategoryName, p.ClassId, c.ClassName, p.SectionId,
    sc.SectionName, COUNT(*) AS TotalLessons, SUM(IFNULL(d.TeacherResponse, '') = 'Done') AS TotalDone,
    SUM(IFNULL(d.TeacherResponse, '') <> 'Done') AS TotalNotDone,
    CAST(ROUND(100 * SUM(IFNULL(d.TeacherResponse, '') = 'Done') / COUNT(*), 2) AS CHAR) AS DonePercentage
    FROM LessonPlannerDetail d JOIN LessonPlannerMaster p ON p.LessonMasterId = d.LessonMasterId
    LEFT JOIN ClassMaster c ON c.ClassId = p.ClassId LEFT JOIN SectionMaster sc ON sc.SectionId = p.SectionId
    LEFT JOIN ChapterMaster ch ON ch.ChapterMasterId = d.ChapterId LEFT JOIN LessonWeekMaster w ON w.WeekId = p.WeekId
    LEFT JOIN LessonCategoryMaster cat ON cat.CategoryMasterId = p.CategoryId
    WHERE d.IsActive = 1 AND p.BranchId = BranchId AND (IFNULL(StaffId, 0) = 0 OR p.TeacherId = StaffId)
      AND (IFNULL(CategoryId, 0) = 0 OR p.CategoryId = CategoryId) AND (IFNULL(SubjectId, 0) = 0 OR p.SubjectId = SubjectId)
      AND (IFNULL(WeekId, 0) = 0 OR p.WeekId = WeekId) AND (IFNULL(ClassId, 0) = 0 OR p.ClassId = ClassId)
      AND (IFNULL(SectionId, 0) = 0 OR p.SectionId = SectionId)
    GROUP BY p.ClassId, p.SectionId, p.WeekId, p.CategoryId ORDER BY c.ClassName, sc.SectionName, w.WeekName;
  SET Rcode = 1, Rmessage = 'Success';
END$$

CREATE PROCEDURE GetLessonPlanCountSubjectWise(IN BranchId INT, IN StaffId INT, IN CategoryId INT, IN SubjectId INT, IN WeekId INT,
  IN ClassId INT, IN SectionId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT p.ClassId, c.ClassName, p.SectionId, sc.SectionName, p.SubjectId, IFNULL(sb.SubjectName, MAX(p.Subject)) AS SubjectName,
    COUNT(*) AS TotalLessons, SUM(IFNULL(d.TeacherResponse, '') = 'Done') AS TotalDone,
    SUM(IFNULL(d.TeacherResponse, '') <> 'Done') AS TotalNotDone,
    CAST(ROUND(100 * SUM(IFNULL(d.TeacherResponse, '') = 'Done') / COUNT(*), 2) AS CHAR) AS DonePercentage
    FROM LessonPlannerDetail d JOIN LessonPlannerMaster p ON p.LessonMasterId = d.LessonMasterId
    LEFT JOIN ClassMaster c ON c.ClassId = p.ClassId LEFT JOIN SectionMaster sc ON sc.SectionId = p.SectionId
    LEFT JOIN SubjectMaster sb ON sb.SubjectId = p.SubjectId
    WHERE d.IsActive = 1 AND p.BranchId = BranchId AND (IFNULL(StaffId, 0) = 0 OR p.TeacherId = StaffId)
      AND (IFNULL(CategoryId, 0) = 0 OR p.CategoryId = CategoryId) AND (IFNULL(SubjectId, 0) = 0 OR p.SubjectId = SubjectId)
      AND (IFNULL(WeekId, 0) = 0 OR p.WeekId = WeekId) AND (IFNULL(ClassId, 0) = 0 OR p.ClassId = ClassId)
      AND (IFNULL(SectionId, 0) = 0 OR p.SectionId = SectionId)
    GROUP BY p.ClassId, p.SectionId, p.SubjectId ORDER BY c.ClassName, sc.SectionName, SubjectName;
  SET Rcode = 1, Rmessage = 'Success';
END$$

CREATE PROCEDURE GetLessonPlanCountStaffWise(IN BranchId INT, IN StaffId INT, IN CategoryId INT, IN SubjectId INT, IN WeekId INT,
  IN ClassId INT, IN SectionId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT p.TeacherId AS StaffId, st.StaffName, w.WeekName, cat.CategoryName, GROUP_CONCAT(DISTINCT ch.ChapterName) AS ChapterName,
    st.DesignationName, CAST(st.StaffCategoryId AS CHAR) AS StaffCategory, COUNT(*) AS TotalLessons,
    SUM(IFNULL(d.TeacherResponse, '') = 'Done') AS TotalDone, SUM(IFNULL(d.TeacherResponse, '') <> 'Done') AS TotalNotDone,
    CAST(ROUND(100 * SUM(IFNULL(d.TeacherResponse, '') = 'Done') / COUNT(*), 2) AS CHAR) AS DonePercentage
    FROM LessonPlannerDetail d JOIN LessonPlannerMaster p ON p.LessonMasterId = d.LessonMasterId
    LEFT JOIN StaffMaster st ON st.StaffId = p.TeacherId LEFT JOIN ChapterMaster ch ON ch.ChapterMasterId = d.ChapterId
    LEFT JOIN LessonWeekMaster w ON w.WeekId = p.WeekId LEFT JOIN LessonCategoryMaster cat ON cat.CategoryMasterId = p.CategoryId
    WHERE d.IsActive = 1 AND p.BranchId = BranchId AND (IFNULL(StaffId, 0) = 0 OR p.TeacherId = StaffId)
      AND (IFNULL(CategoryId, 0) = 0 OR p.CategoryId = CategoryId) AND (IFNULL(SubjectId, 0) = 0 OR p.SubjectId = SubjectId)
      AND (IFNULL(WeekId, 0) = 0 OR p.WeekId = WeekId) AND (IFNULL(ClassId, 0) = 0 OR p.ClassId = ClassId)
      AND (IFNULL(SectionId, 0) = 0 OR p.SectionId = SectionId)
    GROUP BY p.TeacherId, p.WeekId, p.CategoryId ORDER BY st.StaffName, w.WeekName;
  SET Rcode = 1, Rmessage = 'Success';
END$$

-- Per staff member and leave type of the branch: the days assigned, taken (approved requests), pending and left.
CREATE PROCEDURE USP_GetStaffLeaveBalanceReport(IN StaffId INT, IN BranchId INT, IN StaffCategoryId INT, IN DesignationId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT s.StaffId, s.StaffName, s.EmployeeCode AS StaffCode, s.DesignationName, lt.LeaveTypeId, lt.LeaveTypeName,
    IFNULL(a.LeaveBalance, 0) AS TotalLeave, IFNULL(l.Taken, 0) AS LeaveTaken, IFNULL(l.Pending, 0) AS LeavePending,
    IFNULL(a.LeaveBalance, 0) - IFNULL(l.Taken, 0) AS LeaveBalance
    FROM StaffMaster s JOIN LeaveTypeMaster lt ON lt.BranchId = s.BranchId AND lt.IsActive = 1
    LEFT JOIN (SELECT x.StaffId, x.LeaveTypeId, CAST(SUM(x.LeaveBalance) AS SIGNED) AS LeaveBalance FROM StaffLeaveAssign x GROUP BY x.StaffId, x.LeaveTypeId) a
      ON a.StaffId = s.StaffId AND a.LeaveTypeId = lt.LeaveTypeId
    LEFT JOIN (SELECT r.StaffId, r.LeaveTypeId, CAST(SUM(IF(r.LeaveStatus = 'Approved', r.LeaveDuration, 0)) AS SIGNED) AS Taken,
        CAST(SUM(IF(IFNULL(r.LeaveStatus, 'Pending') = 'Pending', r.LeaveDuration, 0)) AS SIGNED) AS Pending
        FROM StaffLeaveApply r WHERE r.IsActive = 1 GROUP BY r.StaffId, r.LeaveTypeId) l
      ON l.StaffId = s.StaffId AND l.LeaveTypeId = lt.LeaveTypeId
    WHERE s.BranchId = BranchId AND s.IsActive = 1 AND (IFNULL(StaffId, 0) = 0 OR s.StaffId = StaffId)
      AND (IFNULL(StaffCategoryId, 0) = 0 OR s.StaffCategoryId = StaffCategoryId)
      AND (IFNULL(DesignationId, 0) = 0 OR s.DesignationId = DesignationId)
    ORDER BY s.StaffName, lt.LeaveTypeName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;
