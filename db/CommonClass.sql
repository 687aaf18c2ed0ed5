-- 005 CommonClass: students linked to an enrollment number.
CREATE TABLE IF NOT EXISTS StudentLinkup (StudentMasterId INT PRIMARY KEY, EnrollmentNo VARCHAR(50));
INSERT IGNORE INTO StudentLinkup VALUES (101, 'ENR-2024-001'), (102, 'ENR-2024-001'), (103, 'ENR-2024-002');

DROP PROCEDURE IF EXISTS SP_GETLinkupInfoList;
DELIMITER $$
CREATE PROCEDURE SP_GETLinkupInfoList(IN EnrollmentNo VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT s.StudentMasterId FROM StudentLinkup s WHERE s.EnrollmentNo = EnrollmentNo ORDER BY s.StudentMasterId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- App access rows made for a business relation (CreateAppAccess).
CREATE TABLE IF NOT EXISTS CommonAppAccess (
  AppAccessId INT AUTO_INCREMENT PRIMARY KEY, AppAccessTypeId INT, SchoolId INT, BRId VARCHAR(50), InsertedUserId INT,
  IPAddress VARCHAR(50), InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

DROP PROCEDURE IF EXISTS SP_CreateCommonAppAccess;
DELIMITER $$
CREATE PROCEDURE SP_CreateCommonAppAccess(IN AppAccessType INT, IN SchoolId INT, IN BRId VARCHAR(50), IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode INT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO CommonAppAccess (AppAccessTypeId, SchoolId, BRId, InsertedUserId, IPAddress)
    VALUES (AppAccessType, SchoolId, BRId, InsertedUserID, IPAddress);
  SET Rcode = 1, Rmessage = CONCAT('App access created for BR ', BRId, ' by user ', InsertedUserID);
END$$
DELIMITER ;
