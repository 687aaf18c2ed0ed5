-- 006 RALVINEX CommonSMSFunction (SendStaffNotification, the attendance notifications): the SMS gateway credentials
-- of a branch, the pages allowed to send SMS to everyone, the apps' push credentials (FCMAuthToken: the app's
-- service-account JSON, whose token_uri names where the access token is asked for) and the device tokens of app
-- logins (AppAccess.NotificationKey and DeviceType, in School.sql).
CREATE DATABASE IF NOT EXISTS RALVINEX;
CREATE DATABASE IF NOT EXISTS valbefen;

CREATE TABLE IF NOT EXISTS RALVINEX.SMSApiCredential (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, tokenKey VARCHAR(200), senderId VARCHAR(50), userName VARCHAR(100),
  Password VARCHAR(100), ClientId VARCHAR(100), ApiKey VARCHAR(200), IsActive INT DEFAULT 1);
CREATE TABLE IF NOT EXISTS RALVINEX.PagewiseSMSSetting (
  Id INT AUTO_INCREMENT PRIMARY KEY, PageName VARCHAR(100), IsActive INT DEFAULT 1);
-- AppName says which app and device a row serves (e.g. "parent app" for android parents, "schoolappproandroid" for staff).
CREATE TABLE IF NOT EXISTS RALVINEX.AppSetting (
  Id INT AUTO_INCREMENT PRIMARY KEY, AppName VARCHAR(100), AppSenderId VARCHAR(100), AppSenderAuthKey VARCHAR(500),
  FCMAuthToken LONGTEXT, IsActive INT DEFAULT 1);

DROP PROCEDURE IF EXISTS RALVINEX.prGetSMSApiCredential;
DROP PROCEDURE IF EXISTS RALVINEX.prGetpagewiseSMSSetting;
DROP PROCEDURE IF EXISTS RALVINEX.getAppSetting;
DROP PROCEDURE IF EXISTS RALVINEX.getSchoolAppProSetting;
DROP PROCEDURE IF EXISTS RALVINEX.GetStudentNotificationDeviceKeyByStudentIdList;
DROP PROCEDURE IF EXISTS GetStaffNotificationDeviceKeyByAppAccessIdList;
DROP PROCEDURE IF EXISTS valbefen.GetStaffNotificationDeviceKeyByAppAccessIdListForSchoolAppPro;
DELIMITER $$
CREATE PROCEDURE RALVINEX.prGetSMSApiCredential(IN BranchId INT)
BEGIN
  SELECT c.tokenKey, c.senderId, c.userName, c.Password, c.ClientId, c.ApiKey FROM RALVINEX.SMSApiCredential c
    WHERE c.BranchId = BranchId AND c.IsActive = 1 ORDER BY c.Id DESC LIMIT 1;
END$$

-- How many settings let the page send SMS to every student (not only those who took SMS).
CREATE PROCEDURE RALVINEX.prGetpagewiseSMSSetting(IN pageName VARCHAR(100))
BEGIN
  SELECT COUNT(*) FROM RALVINEX.PagewiseSMSSetting p WHERE p.PageName = pageName AND p.IsActive = 1;
END$$

CREATE PROCEDURE RALVINEX.getAppSetting()
BEGIN
  SELECT a.AppName, a.AppSenderId, a.AppSenderAuthKey, a.FCMAuthToken FROM RALVINEX.AppSetting a WHERE a.IsActive = 1 ORDER BY a.Id;
END$$

CREATE PROCEDURE RALVINEX.getSchoolAppProSetting()
BEGIN
  SELECT a.AppName, a.AppSenderId, a.AppSenderAuthKey, a.FCMAuthToken FROM RALVINEX.AppSetting a
    WHERE a.IsActive = 1 AND a.AppName LIKE 'schoolapppro%' ORDER BY a.Id;
END$$

-- studentIdTable: [{"sid": ...}]. The devices of the students' app logins.
CREATE PROCEDURE RALVINEX.GetStudentNotificationDeviceKeyByStudentIdList(IN studentIdTable LONGTEXT)
BEGIN
  SELECT a.StudentId, a.NotificationKey, a.DeviceType
    FROM quamerio.AppAccess a JOIN JSON_TABLE(studentIdTable, '$[*]' COLUMNS (sid INT PATH '$.sid')) t ON t.sid = a.StudentId
    WHERE a.StudentId > 0 AND a.IsActive = 1 AND IFNULL(a.NotificationKey, '') <> '' ORDER BY a.AppAccessId;
END$$

-- studentIdTable: [{"sid": staff app-access id}]. The devices of those staff logins; EnrollmentNo (and StudentId, which
-- CommonSMSFunction.sendStaffNotification matches on) carry the app-access id back.
CREATE PROCEDURE GetStaffNotificationDeviceKeyByAppAccessIdList(IN studentIdTable LONGTEXT)
BEGIN
  SELECT a.AppAccessId AS EnrollmentNo, a.AppAccessId AS StudentId, a.NotificationKey, a.DeviceType
    FROM AppAccess a JOIN JSON_TABLE(studentIdTable, '$[*]' COLUMNS (sid INT PATH '$.sid')) t ON t.sid = a.AppAccessId
    WHERE a.StaffId > 0 AND a.IsActive = 1 AND IFNULL(a.NotificationKey, '') <> '' ORDER BY a.AppAccessId;
END$$

CREATE PROCEDURE valbefen.GetStaffNotificationDeviceKeyByAppAccessIdListForSchoolAppPro(IN studentIdTable LONGTEXT)
BEGIN
  SELECT a.StaffId AS EnrollmentNo, a.NotificationKey, a.DeviceType
    FROM quamerio.AppAccess a JOIN JSON_TABLE(studentIdTable, '$[*]' COLUMNS (sid INT PATH '$.sid')) t ON t.sid = a.StaffId
    WHERE a.StaffId > 0 AND a.IsActive = 1 AND IFNULL(a.NotificationKey, '') <> '' ORDER BY a.AppAccessId;
END$$
DELIMITER ;
