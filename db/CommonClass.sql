-- 005 CommonClass: the students that share an enrollment number (StudentMaster in School.sql).
DROP PROCEDURE IF EXISTS SP_GETLinkupInfoList;
DELIMITER $$
CREATE PROCEDURE SP_GETLinkupInfoList(IN EnrollmentNo VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT s.StudentId AS StudentMasterId FROM StudentMaster s WHERE s.EnrollmentNo = EnrollmentNo ORDER BY s.StudentId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- An app access row made for a business relation (CreateAppAccess), in AppAccess (School.sql).
DROP PROCEDURE IF EXISTS SP_CreateCommonAppAccess;
DELIMITER $$
CREATE PROCEDURE SP_CreateCommonAppAccess(IN AppAccessType INT, IN SchoolId INT, IN BRId VARCHAR(50), IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode INT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO AppAccess (AppAccessType, SchoolId, BRID, InsertedUserID, IPAddress)
    VALUES (AppAccessType, SchoolId, BRId, InsertedUserID, IPAddress);
  SET Rcode = 1, Rmessage = CONCAT('App access created for BR ', BRId, ' by user ', InsertedUserID);
END$$
DELIMITER ;
