-- 006 API_Layer (AllApi): company labs.
CREATE TABLE IF NOT EXISTS OrgMaster (OrgMasterId INT PRIMARY KEY, OrgName VARCHAR(200));
CREATE TABLE IF NOT EXISTS CompanyLab (
  LabId INT AUTO_INCREMENT PRIMARY KEY, LabName VARCHAR(200), LabType VARCHAR(100), OrganisationId INT,
  IsActive INT, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));

DROP PROCEDURE IF EXISTS SP_AddUpdateGetCompanyLab;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateGetCompanyLab(IN Action VARCHAR(20), IN LabId INT, IN LabName VARCHAR(200), IN LabType VARCHAR(100),
  IN OrganisationId INT, IN IsActive INT, IN CreatedBy INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'ADD' THEN
    INSERT INTO CompanyLab (LabName, LabType, OrganisationId, IsActive, CreatedBy, IPAddress)
      VALUES (LabName, LabType, OrganisationId, IsActive, CreatedBy, IPAddress);
    SET Rcode = 1, Rmessage = 'Lab saved';
  ELSEIF Action = 'UPDATE' THEN
    UPDATE CompanyLab l SET l.LabName = LabName, l.LabType = LabType, l.OrganisationId = OrganisationId, l.IsActive = IsActive
      WHERE l.LabId = LabId;
    SET Rcode = 1, Rmessage = 'Lab updated';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT l.LabId, l.LabName, l.LabType, l.OrganisationId AS OrgMasterId, o.OrgName, l.CreatedBy, l.CreatedOn, l.IsActive
    FROM CompanyLab l LEFT JOIN OrgMaster o ON o.OrgMasterId = l.OrganisationId
    WHERE (LabId = 0 OR l.LabId = LabId) AND (OrganisationId = 0 OR l.OrganisationId = OrganisationId);
END$$
DELIMITER ;
