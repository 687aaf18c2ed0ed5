-- 008 MIS: sales dashboard (opportunity amounts, lead counts, recent activity) per company and member.
CREATE TABLE IF NOT EXISTS MisOpportunity (
  OpportunityId INT AUTO_INCREMENT PRIMARY KEY, CompanyID INT, MemberID INT, Status VARCHAR(10), Amount DECIMAL(18,2), CreatedOn DATETIME);
CREATE TABLE IF NOT EXISTS MisActivityDetail (
  ActivityDetailId INT AUTO_INCREMENT PRIMARY KEY, CompanyID INT, MemberID INT, CreatedByName VARCHAR(100),
  ActivityDetails VARCHAR(500), ActivityOpration VARCHAR(50), UpdatedOn DATETIME);

DROP PROCEDURE IF EXISTS pi_getdashboarddetail;
DROP PROCEDURE IF EXISTS pi_get_dashboard_activity_detail;
DELIMITER $$
CREATE PROCEDURE pi_getdashboarddetail(IN SPMemberListId VARCHAR(4000), IN SPCompanyID INT, IN SPPageIndex INT, IN SPPageSize INT,
  IN SPModuleId INT, OUT rcode SMALLINT, OUT rmessage VARCHAR(500))
BEGIN
  SELECT IFNULL(SUM(IF(Status = 'Open', Amount, 0)), 0) AS Amtopenoppo, IFNULL(SUM(IF(Status = 'Won', Amount, 0)), 0) AS AmtWonoppo,
    IFNULL(SUM(IF(Status = 'Closed', Amount, 0)), 0) AS AmtCloseoppo, IFNULL(SUM(IF(Status = 'Lost', Amount, 0)), 0) AS AmtLostoppo,
    IFNULL(SUM(YEARWEEK(CreatedOn) = YEARWEEK(NOW())), 0) AS CThisWeekLead,
    IFNULL(SUM(YEARWEEK(CreatedOn) = YEARWEEK(NOW() - INTERVAL 1 WEEK)), 0) AS CLastWeekLead,
    IFNULL(SUM(EXTRACT(YEAR_MONTH FROM CreatedOn) = EXTRACT(YEAR_MONTH FROM NOW())), 0) AS CThisMonthLead,
    IFNULL(SUM(EXTRACT(YEAR_MONTH FROM CreatedOn) = EXTRACT(YEAR_MONTH FROM NOW() - INTERVAL 1 MONTH)), 0) AS CLastMonthLead
    FROM MisOpportunity WHERE CompanyID = SPCompanyID AND FIND_IN_SET(MemberID, SPMemberListId);
  CALL pi_get_dashboard_activity_detail(SPMemberListId, SPPageIndex, SPPageSize, rcode, rmessage);
END$$
CREATE PROCEDURE pi_get_dashboard_activity_detail(IN SPMemberListId VARCHAR(4000), IN SPPageIndex INT, IN SPPageSize INT,
  OUT rcode SMALLINT, OUT rmessage VARCHAR(500))
BEGIN
  DECLARE take INT DEFAULT IF(SPPageSize > 0, SPPageSize, 20);
  DECLARE skip INT DEFAULT GREATEST(SPPageIndex - 1, 0) * take;
  SELECT ActivityDetailId AS Activitydetailid, CreatedByName, ActivityDetails, ActivityOpration,
    TIMESTAMPDIFF(HOUR, UpdatedOn, NOW()) AS UpdatedTimeHour
    FROM MisActivityDetail WHERE FIND_IN_SET(MemberID, SPMemberListId)
    ORDER BY UpdatedOn DESC LIMIT skip, take;
  SET rcode = 1, rmessage = 'Success';
END$$
DELIMITER ;
