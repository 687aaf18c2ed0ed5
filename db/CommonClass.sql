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
