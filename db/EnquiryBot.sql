-- 006 EnquiryBot: call-wise references (topics, call statuses, priorities, lead stages, follow-ups) and the staff
-- evaluation form (criteria, grades, decisions, windows); plus RALVINEX's event read for a student.
-- CreatedBy of a call or follow-up is the staff member (StaffMaster) who made it.
CREATE TABLE IF NOT EXISTS CallWiseTopic (
  TopicId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SchoolId INT, TopicName VARCHAR(200), IsActive INT DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME, IpAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS CallWiseCallStatus (
  CallStatusId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SchoolId INT, CallStatus VARCHAR(200), IsActive INT DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME, IpAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS CallWisePriority (
  PriorityId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SchoolId INT, PriorityName VARCHAR(200), IsActive INT DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME, IpAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS LeadStageMaster (
  StageId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SchoolId INT, StageName VARCHAR(200), DisplayOrder INT,
  IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME,
  IpAddress VARCHAR(50));

-- A call made to a student's parents (CallWiseRefrance.AddUpdateGetCallWiseRefrance writes it).
CREATE TABLE IF NOT EXISTS CallWiseRefrance (
  CallRefranceId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StudentId INT, TopicId INT, CallStatusId INT,
  PriorityId INT, Topic VARCHAR(200), CallRemarks VARCHAR(1000), CallDatetime DATETIME DEFAULT CURRENT_TIMESTAMP,
  Status VARCHAR(50), NextDate DATE, FollowUp VARCHAR(50), ParentsResponse VARCHAR(1000), IsActive INT DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME, IpAddress VARCHAR(50));

-- Follow-ups of an enquiry and of a registration; StudentEnquiryId is the enquiry's StudentEnquiryMasterId (db/Students.sql
-- names a registration by its enquiry's id too).
CREATE TABLE IF NOT EXISTS LeadFollowUp (
  FollowUpId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SchoolId INT, StageId INT, StudentEnquiryId INT,
  NextFollowupDate DATE, TestMarks INT, TestDate DATE, Remarks VARCHAR(1000), CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME, IpAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS RegistrationLeadFollowUp (
  FollowUpId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SchoolId INT, StageId INT, StudentEnquiryId INT,
  NextFollowupDate DATE, Remarks VARCHAR(1000), CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  UpdatedBy INT, UpdatedOn DATETIME, IpAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS EvaluationCriteriaMaster (
  CriteriaId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SchoolId INT, CriteriaName VARCHAR(200), DisplayOrder INT,
  IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME,
  IpAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS EvaluationGradeMaster (
  GradeId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SchoolId INT, GradeName VARCHAR(100), GradeCode VARCHAR(20),
  Marks INT, IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT,
  UpdatedOn DATETIME, IpAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS EvaluationDecision (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SchoolId INT, DecisionName VARCHAR(200), DecisionMarks INT,
  IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME,
  IpAddress VARCHAR(50));

-- A review period (EvaluationDurationId / DurationId of the staff evaluation).
CREATE TABLE IF NOT EXISTS EvaluationWindow (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, EvaluationWindow VARCHAR(200), EvaluationWindowStart DATE,
  EvaluationWindowEnd DATE, WindowStatus VARCHAR(50), IsActive INT DEFAULT 1, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME, IpAddress VARCHAR(50));

-- One grade per staff member, criterion and review period. EvaluationForm.AddUpdateStaffEvaluation writes it; that
-- method opens its own SqlConnection, so it runs on SQL Server only.
CREATE TABLE IF NOT EXISTS StaffEvaluationDetail (
  Id INT AUTO_INCREMENT PRIMARY KEY, StaffId INT, CriteriaId INT, GradeId INT, Remarks VARCHAR(1000),
  EvaluationDurationId INT, DecisionId INT, EvaluationRemarks VARCHAR(1000), BranchId INT, SchoolId INT, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IpAddress VARCHAR(50));

-- CallWiseRefrance.AddUpdateGetCallWiseTopicList: Action save, update, remove (by TopicId within the branch and school),
-- else the branch's active topics.
DROP PROCEDURE IF EXISTS AddUpdateGetCallWisereferanceTopicList;
DELIMITER $$
CREATE PROCEDURE AddUpdateGetCallWisereferanceTopicList(IN Action VARCHAR(20), IN BranchId INT, IN SchoolId INT,
  IN TopicId INT, IN TopicName VARCHAR(200), IN CreatedBy INT, IN IpAddress VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'save' THEN
    INSERT INTO CallWiseTopic (BranchId, SchoolId, TopicName, CreatedBy, IpAddress)
      VALUES (BranchId, SchoolId, TopicName, CreatedBy, IpAddress);
    SET Rcode = 1, Rmessage = 'Topic saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE CallWiseTopic t SET t.TopicName = TopicName, t.UpdatedBy = CreatedBy, t.UpdatedOn = NOW(), t.IpAddress = IpAddress
      WHERE t.TopicId = TopicId;
    SET Rcode = 1, Rmessage = 'Topic updated';
  ELSEIF LOWER(Action) = 'remove' THEN
    UPDATE CallWiseTopic t SET t.IsActive = 0, t.UpdatedOn = NOW(), t.IpAddress = IpAddress
      WHERE t.TopicId = TopicId AND t.BranchId = BranchId AND t.SchoolId = SchoolId;
    SET Rcode = 1, Rmessage = 'Topic removed';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT t.TopicId, t.BranchId, t.SchoolId, t.TopicName, t.IsActive, t.CreatedBy, t.CreatedOn, t.UpdatedBy, t.UpdatedOn,
    t.IpAddress FROM CallWiseTopic t WHERE t.BranchId = BranchId AND t.SchoolId = SchoolId AND t.IsActive = 1
    ORDER BY t.TopicId;
END$$
DELIMITER ;

-- CallWiseRefrance.AddUpdateGetCallWiseCallStauslist: as the topics, for call statuses.
DROP PROCEDURE IF EXISTS AddUpdateGetCallStatus;
DELIMITER $$
CREATE PROCEDURE AddUpdateGetCallStatus(IN Action VARCHAR(20), IN BranchId INT, IN SchoolId INT, IN CallStatusId INT,
  IN CallStatus VARCHAR(200), IN CreatedBy INT, IN IpAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'save' THEN
    INSERT INTO CallWiseCallStatus (BranchId, SchoolId, CallStatus, CreatedBy, IpAddress)
      VALUES (BranchId, SchoolId, CallStatus, CreatedBy, IpAddress);
    SET Rcode = 1, Rmessage = 'Call status saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE CallWiseCallStatus c SET c.CallStatus = CallStatus, c.UpdatedBy = CreatedBy, c.UpdatedOn = NOW(),
      c.IpAddress = IpAddress WHERE c.CallStatusId = CallStatusId;
    SET Rcode = 1, Rmessage = 'Call status updated';
  ELSEIF LOWER(Action) = 'remove' THEN
    UPDATE CallWiseCallStatus c SET c.IsActive = 0, c.UpdatedOn = NOW(), c.IpAddress = IpAddress
      WHERE c.CallStatusId = CallStatusId AND c.BranchId = BranchId AND c.SchoolId = SchoolId;
    SET Rcode = 1, Rmessage = 'Call status removed';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT c.CallStatusId, c.BranchId, c.SchoolId, c.CallStatus, c.IsActive, c.CreatedBy, c.CreatedOn, c.UpdatedBy,
    c.UpdatedOn, c.IpAddress FROM CallWiseCallStatus c WHERE c.BranchId = BranchId AND c.SchoolId = SchoolId
    AND c.IsActive = 1 ORDER BY c.CallStatusId;
END$$
DELIMITER ;

-- CallWiseRefrance.AddUpdateGetCallWisePriorityList: as the topics, for priorities.
DROP PROCEDURE IF EXISTS AddUpdateGetCallWiseReferancePriorityList;
DELIMITER $$
CREATE PROCEDURE AddUpdateGetCallWiseReferancePriorityList(IN Action VARCHAR(20), IN BranchId INT, IN SchoolId INT,
  IN PriorityId INT, IN PriorityName VARCHAR(200), IN CreatedBy INT, IN IpAddress VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'save' THEN
    INSERT INTO CallWisePriority (BranchId, SchoolId, PriorityName, CreatedBy, IpAddress)
      VALUES (BranchId, SchoolId, PriorityName, CreatedBy, IpAddress);
    SET Rcode = 1, Rmessage = 'Priority saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE CallWisePriority p SET p.PriorityName = PriorityName, p.UpdatedBy = CreatedBy, p.UpdatedOn = NOW(),
      p.IpAddress = IpAddress WHERE p.PriorityId = PriorityId;
    SET Rcode = 1, Rmessage = 'Priority updated';
  ELSEIF LOWER(Action) = 'remove' THEN
    UPDATE CallWisePriority p SET p.IsActive = 0, p.UpdatedOn = NOW(), p.IpAddress = IpAddress
      WHERE p.PriorityId = PriorityId AND p.BranchId = BranchId AND p.SchoolId = SchoolId;
    SET Rcode = 1, Rmessage = 'Priority removed';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT p.PriorityId, p.BranchId, p.SchoolId, p.PriorityName, p.IsActive, p.CreatedBy, p.CreatedOn, p.UpdatedBy,
    p.UpdatedOn, p.IpAddress FROM CallWisePriority p WHERE p.BranchId = BranchId AND p.SchoolId = SchoolId
    AND p.IsActive = 1 ORDER BY p.PriorityId;
END$$
DELIMITER ;

-- CallWiseRefrance.AddUpdateGetLeageStageMaster: Action save, update (keeps the display order), else the stages.
DROP PROCEDURE IF EXISTS AddUpdateGetLeadStageMaster;
DELIMITER $$
CREATE PROCEDURE AddUpdateGetLeadStageMaster(IN Action VARCHAR(20), IN BranchId INT, IN SchoolId INT, IN StageId INT,
  IN StageName VARCHAR(200), IN DisplayOrder INT, IN CreatedBy INT, IN IpAddress VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'save' THEN
    INSERT INTO LeadStageMaster (BranchId, SchoolId, StageName, DisplayOrder, CreatedBy, IpAddress)
      VALUES (BranchId, SchoolId, StageName, DisplayOrder, CreatedBy, IpAddress);
    SET Rcode = 1, Rmessage = 'Stage saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE LeadStageMaster s SET s.StageName = StageName, s.DisplayOrder = IFNULL(DisplayOrder, s.DisplayOrder),
      s.UpdatedBy = CreatedBy, s.UpdatedOn = NOW(), s.IpAddress = IpAddress WHERE s.StageId = StageId;
    SET Rcode = 1, Rmessage = 'Stage updated';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT s.StageId, s.BranchId, s.SchoolId, s.StageName, s.DisplayOrder, s.CreatedBy, s.CreatedOn, s.UpdatedBy,
    s.UpdatedOn, s.IpAddress FROM LeadStageMaster s WHERE s.BranchId = BranchId AND s.SchoolId = SchoolId
    AND s.IsActive = 1 ORDER BY s.DisplayOrder, s.StageId;
END$$
DELIMITER ;

-- CallWiseRefrance.GetCallWiseRefrance: the branch's calls between the dates, narrowed by class, section, student,
-- topic, status and priority (0 for all).
DROP PROCEDURE IF EXISTS GetBranchwiseCallWiseRefer;
DELIMITER $$
CREATE PROCEDURE GetBranchwiseCallWiseRefer(IN Action VARCHAR(50), IN BranchId INT, IN ClassId INT, IN StudentId INT,
  IN SectionId INT, IN TopicId INT, IN CallStatusId INT, IN PriorityId INT, IN FromDate DATE, IN ToDate DATE,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT r.CallRefranceId, r.BranchId, r.StudentId, s.StudentName, s.FatherName, IFNULL(s.ClassId, 0) AS ClassId,
    c.ClassName, IFNULL(s.SectionId, 0) AS SectionId, sc.SectionName, r.Topic, s.MobileNo1, s.MobileNo2, r.CallRemarks,
    r.CallDatetime, r.Status, s.AdmissionNo AS AdmissionNumber, s.Address AS AddressLine1, s.AddressLine2,
    st.StaffName, r.IsActive, r.CreatedBy, r.CreatedOn, r.IpAddress, r.UpdatedBy AS Updatedby, r.UpdatedOn,
    IFNULL(r.TopicId, 0) AS TopicId, IFNULL(r.CallStatusId, 0) AS CallStatusId, IFNULL(r.PriorityId, 0) AS PriorityId,
    t.TopicName, cs.CallStatus, p.PriorityName, r.NextDate, r.FollowUp, r.ParentsResponse
    FROM CallWiseRefrance r
    JOIN StudentMaster s ON s.StudentId = r.StudentId
    LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
    LEFT JOIN SectionMaster sc ON sc.SectionId = s.SectionId
    LEFT JOIN StaffMaster st ON st.StaffId = r.CreatedBy
    LEFT JOIN CallWiseTopic t ON t.TopicId = r.TopicId
    LEFT JOIN CallWiseCallStatus cs ON cs.CallStatusId = r.CallStatusId
    LEFT JOIN CallWisePriority p ON p.PriorityId = r.PriorityId
    WHERE r.BranchId = BranchId AND r.IsActive = 1 AND DATE(r.CallDatetime) BETWEEN FromDate AND ToDate
      AND (IFNULL(ClassId, 0) = 0 OR s.ClassId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
      AND (IFNULL(StudentId, 0) = 0 OR r.StudentId = StudentId) AND (IFNULL(TopicId, 0) = 0 OR r.TopicId = TopicId)
      AND (IFNULL(CallStatusId, 0) = 0 OR r.CallStatusId = CallStatusId)
      AND (IFNULL(PriorityId, 0) = 0 OR r.PriorityId = PriorityId)
    ORDER BY r.CallDatetime DESC, r.CallRefranceId DESC;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- CallWiseRefrance.AddUpdateGetAssignEnquiryFollowup: Action save, update, else read; answers the enquiry's follow-ups
-- (every follow-up of the branch when no enquiry is given), latest first.
DROP PROCEDURE IF EXISTS AddUpdateGetLeadFollowup;
DELIMITER $$
CREATE PROCEDURE AddUpdateGetLeadFollowup(IN Action VARCHAR(20), IN BranchId INT, IN SchoolId INT, IN FollowUpId INT,
  IN StageId INT, IN StudentEnquiryId INT, IN NextFollowupDate DATE, IN TestMarks INT, IN TestDate DATE,
  IN Remarks VARCHAR(1000), IN CreatedBy INT, IN IpAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'save' THEN
    INSERT INTO LeadFollowUp (BranchId, SchoolId, StageId, StudentEnquiryId, NextFollowupDate, TestMarks, TestDate, Remarks,
      CreatedBy, IpAddress)
      VALUES (BranchId, SchoolId, StageId, StudentEnquiryId, NextFollowupDate, TestMarks, TestDate, Remarks, CreatedBy, IpAddress);
    SET Rcode = 1, Rmessage = 'Follow-up saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE LeadFollowUp f SET f.StageId = StageId, f.NextFollowupDate = NextFollowupDate, f.TestMarks = TestMarks,
      f.TestDate = TestDate, f.Remarks = Remarks, f.UpdatedBy = CreatedBy, f.UpdatedOn = NOW(), f.IpAddress = IpAddress
      WHERE f.FollowUpId = FollowUpId;
    SET Rcode = 1, Rmessage = 'Follow-up updated';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT f.FollowUpId, f.StageId, f.StudentEnquiryId, e.StudentEnquiryNumber, e.StudentName, e.ClassEnquiryFor AS ClassName,
    s.StageName, f.BranchId, f.SchoolId, f.TestMarks, DATE_FORMAT(f.NextFollowupDate, '%d-%m-%Y') AS NextFollowupDate,
    DATE_FORMAT(f.TestDate, '%d-%m-%Y') AS TestDate, f.Remarks, f.CreatedBy, f.CreatedOn, f.UpdatedBy, f.UpdatedOn,
    f.IpAddress
    FROM LeadFollowUp f
    LEFT JOIN vStudentEnquiry e ON e.StudentEnquiryMasterId = f.StudentEnquiryId
    LEFT JOIN LeadStageMaster s ON s.StageId = f.StageId
    WHERE f.BranchId = BranchId AND (IFNULL(StudentEnquiryId, 0) = 0 OR f.StudentEnquiryId = StudentEnquiryId)
    ORDER BY f.FollowUpId DESC;
END$$
DELIMITER ;

-- CallWiseRefrance.AddUpdateGetAssignRegistrationFollowup: as the enquiry follow-ups, for registrations (no test).
DROP PROCEDURE IF EXISTS AddUpdateGetRegistrationLeadFollowupNew;
DELIMITER $$
CREATE PROCEDURE AddUpdateGetRegistrationLeadFollowupNew(IN Action VARCHAR(20), IN BranchId INT, IN SchoolId INT,
  IN FollowUpId INT, IN StageId INT, IN StudentEnquiryId INT, IN NextFollowupDate DATE, IN Remarks VARCHAR(1000),
  IN CreatedBy INT, IN IpAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'save' THEN
    INSERT INTO RegistrationLeadFollowUp (BranchId, SchoolId, StageId, StudentEnquiryId, NextFollowupDate, Remarks,
      CreatedBy, IpAddress)
      VALUES (BranchId, SchoolId, StageId, StudentEnquiryId, NextFollowupDate, Remarks, CreatedBy, IpAddress);
    SET Rcode = 1, Rmessage = 'Follow-up saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE RegistrationLeadFollowUp f SET f.StageId = StageId, f.NextFollowupDate = NextFollowupDate, f.Remarks = Remarks,
      f.UpdatedBy = CreatedBy, f.UpdatedOn = NOW(), f.IpAddress = IpAddress WHERE f.FollowUpId = FollowUpId;
    SET Rcode = 1, Rmessage = 'Follow-up updated';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT f.FollowUpId, f.StageId, f.StudentEnquiryId, e.StudentName, e.ClassEnquiryFor AS ClassName, s.StageName,
    f.BranchId, f.SchoolId, DATE_FORMAT(f.NextFollowupDate, '%d-%m-%Y') AS NextFollowupDate, f.Remarks, f.CreatedBy,
    f.CreatedOn, f.UpdatedBy, f.UpdatedOn, f.IpAddress
    FROM RegistrationLeadFollowUp f
    LEFT JOIN vStudentEnquiry e ON e.StudentEnquiryMasterId = f.StudentEnquiryId
    LEFT JOIN LeadStageMaster s ON s.StageId = f.StageId
    WHERE f.BranchId = BranchId AND (IFNULL(StudentEnquiryId, 0) = 0 OR f.StudentEnquiryId = StudentEnquiryId)
    ORDER BY f.FollowUpId DESC;
END$$
DELIMITER ;

-- CallWiseRefrance.GetDateWiseAndStudentWiseFollowUpList: Action 'datewiseallstudentfollowup' lists the branch's enquiry
-- follow-ups due between the dates (by one staff member when CreatedBy is given), any other Action one enquiry's.
DROP PROCEDURE IF EXISTS GetDateWiseFollowUp;
DELIMITER $$
CREATE PROCEDURE GetDateWiseFollowUp(IN Action VARCHAR(50), IN BranchId INT, IN SchoolId INT, IN StudentEnquiryId INT,
  IN FromDate DATE, IN ToDate DATE, IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT f.FollowUpId, f.StageId, f.StudentEnquiryId, e.StudentName, e.FatherName, e.MotherName, e.ClassEnquiryFor AS Class,
    s.StageName, f.BranchId, f.SchoolId, DATE_FORMAT(f.NextFollowupDate, '%d-%m-%Y') AS NextFollowupDate,
    DATE_FORMAT(f.TestDate, '%d-%m-%Y') AS TestDate, e.Gender, e.MobileNo1, e.MobileNo2, e.AddressLine1, e.AddressLine2,
    f.Remarks, f.CreatedBy, f.CreatedOn, f.UpdatedBy, f.UpdatedOn, f.IpAddress, st.StaffName
    FROM LeadFollowUp f
    LEFT JOIN vStudentEnquiry e ON e.StudentEnquiryMasterId = f.StudentEnquiryId
    LEFT JOIN LeadStageMaster s ON s.StageId = f.StageId
    LEFT JOIN StaffMaster st ON st.StaffId = f.CreatedBy
    WHERE f.BranchId = BranchId AND IF(LOWER(Action) = 'datewiseallstudentfollowup',
      f.NextFollowupDate BETWEEN FromDate AND ToDate AND (IFNULL(CreatedBy, 0) = 0 OR f.CreatedBy = CreatedBy),
      f.StudentEnquiryId = StudentEnquiryId)
    ORDER BY f.NextFollowupDate, f.FollowUpId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- CallWiseRefrance.StaffWiseFollowUpCount: per staff member (or the one in CreatedBy), the enquiry follow-ups made
-- between the dates.
DROP PROCEDURE IF EXISTS DatewiseAndStaffwiseFollowUpcount;
DELIMITER $$
CREATE PROCEDURE DatewiseAndStaffwiseFollowUpcount(IN Action VARCHAR(50), IN BranchId INT, IN SchoolId INT,
  IN FromDate DATE, IN ToDate DATE, IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT ROW_NUMBER() OVER (ORDER BY st.StaffName, f.CreatedBy) AS SrNo, f.CreatedBy, st.StaffName,
    CAST(COUNT(*) AS CHAR) AS TotalFollowUp
    FROM LeadFollowUp f LEFT JOIN StaffMaster st ON st.StaffId = f.CreatedBy
    WHERE f.BranchId = BranchId AND DATE(f.CreatedOn) BETWEEN FromDate AND ToDate
      AND (IFNULL(CreatedBy, 0) = 0 OR f.CreatedBy = CreatedBy)
    GROUP BY f.CreatedBy, st.StaffName ORDER BY SrNo;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- EvaluationForm.AddUpdateGetEvaluationCreteria: Action save, update, remove, else the branch's active criteria.
DROP PROCEDURE IF EXISTS AddUpdateGetEvaluationCriteriaMaster;
DELIMITER $$
CREATE PROCEDURE AddUpdateGetEvaluationCriteriaMaster(IN Action VARCHAR(20), IN BranchId INT, IN SchoolId INT,
  IN CriteriaId INT, IN CriteriaName VARCHAR(200), IN DisplayOrder INT, IN CreatedBy INT, IN IpAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'save' THEN
    INSERT INTO EvaluationCriteriaMaster (BranchId, SchoolId, CriteriaName, DisplayOrder, CreatedBy, IpAddress)
      VALUES (BranchId, SchoolId, CriteriaName, DisplayOrder, CreatedBy, IpAddress);
    SET Rcode = 1, Rmessage = 'Criteria saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE EvaluationCriteriaMaster c SET c.CriteriaName = CriteriaName, c.DisplayOrder = DisplayOrder,
      c.UpdatedBy = CreatedBy, c.UpdatedOn = NOW(), c.IpAddress = IpAddress WHERE c.CriteriaId = CriteriaId;
    SET Rcode = 1, Rmessage = 'Criteria updated';
  ELSEIF LOWER(Action) = 'remove' THEN
    UPDATE EvaluationCriteriaMaster c SET c.IsActive = 0, c.UpdatedOn = NOW(), c.IpAddress = IpAddress
      WHERE c.CriteriaId = CriteriaId;
    SET Rcode = 1, Rmessage = 'Criteria removed';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT c.CriteriaId, c.BranchId, c.SchoolId, c.CriteriaName, IFNULL(c.DisplayOrder, 0) AS DisplayOrder, c.IsActive,
    IFNULL(c.CreatedBy, 0) AS CreatedBy, c.CreatedOn, c.IpAddress, c.UpdatedBy AS Updatedby, c.UpdatedOn
    FROM EvaluationCriteriaMaster c WHERE c.BranchId = BranchId AND c.SchoolId = SchoolId AND c.IsActive = 1
    ORDER BY c.DisplayOrder, c.CriteriaId;
END$$
DELIMITER ;

-- EvaluationForm.AddUpdateGetEvaluationGrade: as the criteria, for grades.
DROP PROCEDURE IF EXISTS AddUpdateGetEvaluationGradeMaster;
DELIMITER $$
CREATE PROCEDURE AddUpdateGetEvaluationGradeMaster(IN Action VARCHAR(20), IN BranchId INT, IN SchoolId INT,
  IN GradeId INT, IN GradeName VARCHAR(100), IN GradeCode VARCHAR(20), IN Marks INT, IN CreatedBy INT,
  IN IpAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'save' THEN
    INSERT INTO EvaluationGradeMaster (BranchId, SchoolId, GradeName, GradeCode, Marks, CreatedBy, IpAddress)
      VALUES (BranchId, SchoolId, GradeName, GradeCode, Marks, CreatedBy, IpAddress);
    SET Rcode = 1, Rmessage = 'Grade saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE EvaluationGradeMaster g SET g.GradeName = GradeName, g.GradeCode = GradeCode, g.Marks = Marks,
      g.UpdatedBy = CreatedBy, g.UpdatedOn = NOW(), g.IpAddress = IpAddress WHERE g.GradeId = GradeId;
    SET Rcode = 1, Rmessage = 'Grade updated';
  ELSEIF LOWER(Action) = 'remove' THEN
    UPDATE EvaluationGradeMaster g SET g.IsActive = 0, g.UpdatedOn = NOW(), g.IpAddress = IpAddress WHERE g.GradeId = GradeId;
    SET Rcode = 1, Rmessage = 'Grade removed';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT g.GradeId, g.BranchId, g.SchoolId, g.GradeName, g.GradeCode, g.Marks, g.IsActive,
    IFNULL(g.CreatedBy, 0) AS CreatedBy, g.CreatedOn, g.UpdatedBy AS Updatedby
    FROM EvaluationGradeMaster g WHERE g.BranchId = BranchId AND g.SchoolId = SchoolId AND g.IsActive = 1
    ORDER BY g.Marks DESC, g.GradeId;
END$$
DELIMITER ;

-- EvaluationForm.AddUpdateGetEvaluationDecision: as the criteria, for decisions.
DROP PROCEDURE IF EXISTS AddUpdateGetEvaluationDecisionGrace;
DELIMITER $$
CREATE PROCEDURE AddUpdateGetEvaluationDecisionGrace(IN Action VARCHAR(20), IN BranchId INT, IN SchoolId INT, IN Id INT,
  IN DecisionName VARCHAR(200), IN DecisionMarks INT, IN CreatedBy INT, IN IpAddress VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'save' THEN
    INSERT INTO EvaluationDecision (BranchId, SchoolId, DecisionName, DecisionMarks, CreatedBy, IpAddress)
      VALUES (BranchId, SchoolId, DecisionName, DecisionMarks, CreatedBy, IpAddress);
    SET Rcode = 1, Rmessage = 'Decision saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE EvaluationDecision d SET d.DecisionName = DecisionName, d.DecisionMarks = DecisionMarks,
      d.UpdatedBy = CreatedBy, d.UpdatedOn = NOW(), d.IpAddress = IpAddress WHERE d.Id = Id;
    SET Rcode = 1, Rmessage = 'Decision updated';
  ELSEIF LOWER(Action) = 'remove' THEN
    UPDATE EvaluationDecision d SET d.IsActive = 0, d.UpdatedOn = NOW(), d.IpAddress = IpAddress WHERE d.Id = Id;
    SET Rcode = 1, Rmessage = 'Decision removed';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT d.Id, d.BranchId, d.SchoolId, d.DecisionName, IFNULL(d.DecisionMarks, 0) AS DecisionMarks, d.IsActive,
    IFNULL(d.CreatedBy, 0) AS CreatedBy, d.CreatedOn, d.IpAddress, d.UpdatedOn
    FROM EvaluationDecision d WHERE d.BranchId = BranchId AND d.SchoolId = SchoolId AND d.IsActive = 1
    ORDER BY d.DecisionMarks DESC, d.Id;
END$$
DELIMITER ;

-- EvaluationForm.AddUpdateGetEvaluationWindow: Action save, update, delete, else the branch's review periods.
DROP PROCEDURE IF EXISTS SaveUpdateEvaluationWindow;
DELIMITER $$
CREATE PROCEDURE SaveUpdateEvaluationWindow(IN Action VARCHAR(20), IN Id INT, IN BranchId INT,
  IN EvaluationWindowStart DATE, IN EvaluationWindowEnd DATE, IN EvaluationWindow VARCHAR(200),
  IN WindowStatus VARCHAR(50), IN IsActive INT, IN CreatedBy INT, IN CreatedOn DATETIME, IN IpAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'save' THEN
    INSERT INTO EvaluationWindow (BranchId, EvaluationWindow, EvaluationWindowStart, EvaluationWindowEnd, WindowStatus,
      CreatedBy, IpAddress)
      VALUES (BranchId, EvaluationWindow, EvaluationWindowStart, EvaluationWindowEnd, WindowStatus, CreatedBy, IpAddress);
    SET Rcode = 1, Rmessage = 'Evaluation window saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE EvaluationWindow w SET w.EvaluationWindow = EvaluationWindow, w.EvaluationWindowStart = EvaluationWindowStart,
      w.EvaluationWindowEnd = EvaluationWindowEnd, w.WindowStatus = WindowStatus, w.UpdatedBy = CreatedBy,
      w.UpdatedOn = NOW(), w.IpAddress = IpAddress WHERE w.Id = Id;
    SET Rcode = 1, Rmessage = 'Evaluation window updated';
  ELSEIF LOWER(Action) = 'delete' THEN
    UPDATE EvaluationWindow w SET w.IsActive = 0, w.UpdatedBy = CreatedBy, w.UpdatedOn = NOW(), w.IpAddress = IpAddress
      WHERE w.Id = Id;
    SET Rcode = 1, Rmessage = 'Evaluation window deleted';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT w.Id, w.BranchId, w.EvaluationWindow, DATE_FORMAT(w.EvaluationWindowStart, '%d-%m-%Y') AS EvaluationWindowStart,
    DATE_FORMAT(w.EvaluationWindowEnd, '%d-%m-%Y') AS EvaluationWindowEnd, w.WindowStatus, w.IsActive, w.CreatedBy,
    w.CreatedOn, w.UpdatedBy, w.UpdatedOn, w.IpAddress
    FROM EvaluationWindow w WHERE w.BranchId = BranchId AND w.IsActive = 1 ORDER BY w.EvaluationWindowStart DESC, w.Id;
END$$
DELIMITER ;

-- EvaluationForm.BindStaffEvaluationCriteriaAndGrade: the grades saved for a staff member in a review period.
DROP PROCEDURE IF EXISTS BindStaffCriteriaDetails;
DELIMITER $$
CREATE PROCEDURE BindStaffCriteriaDetails(IN StaffId INT, IN DurationId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT d.StaffId, d.CriteriaId, d.GradeId, d.Remarks, d.EvaluationDurationId AS EvaluationDurationid,
    IFNULL(d.DecisionId, 0) AS DecisionId
    FROM StaffEvaluationDetail d JOIN EvaluationCriteriaMaster c ON c.CriteriaId = d.CriteriaId
    WHERE d.StaffId = StaffId AND d.EvaluationDurationId = DurationId ORDER BY c.DisplayOrder, d.CriteriaId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- EvaluationForm.StaffDetalsForEvaluationForm: the branch's active staff of a category (0 for all) with their score
-- in the review period: Count graded criteria, Marks their grades' marks, TotalMarks the branch's criteria at the top
-- grade's marks, Percentage of the two.
DROP PROCEDURE IF EXISTS GetStaffListForEvaluaionForm;
DELIMITER $$
CREATE PROCEDURE GetStaffListForEvaluaionForm(IN Action VARCHAR(50), IN BranchId INT, IN CategoryId INT, IN DurationId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE total INT DEFAULT 0;
  SELECT (SELECT COUNT(*) FROM EvaluationCriteriaMaster c WHERE c.BranchId = BranchId AND c.IsActive = 1)
    * IFNULL((SELECT MAX(g.Marks) FROM EvaluationGradeMaster g WHERE g.BranchId = BranchId AND g.IsActive = 1), 0) INTO total;
  SELECT st.StaffId, st.StaffName, st.MobileNo1, NULL AS MobileNo2, st.ImagePath, st.Address AS AddressLine1,
    NULL AS AddressLine2, NULL AS Gender, NULL AS StaffCategory, st.DesignationName, NULL AS FatherName,
    NULL AS MotherName, NULL AS HusbandName, IFNULL(st.IsActive, 1) AS IsActive, COUNT(d.Id) AS Count,
    CAST(IFNULL(SUM(g.Marks), 0) AS CHAR) AS Marks, total AS TotalMarks,
    CAST(IF(total = 0, 0, ROUND(IFNULL(SUM(g.Marks), 0) * 100 / total, 2)) AS CHAR) AS Percentage,
    IFNULL(DurationId, 0) AS DurationId
    FROM StaffMaster st
    LEFT JOIN StaffEvaluationDetail d ON d.StaffId = st.StaffId AND d.EvaluationDurationId = DurationId
    LEFT JOIN EvaluationGradeMaster g ON g.GradeId = d.GradeId
    WHERE st.BranchId = BranchId AND IFNULL(st.IsActive, 1) = 1
      AND (IFNULL(CategoryId, 0) = 0 OR st.StaffCategoryId = CategoryId)
    GROUP BY st.StaffId ORDER BY st.StaffName, st.StaffId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- RALVINEX events: an event, its category, the message sent to each student about it and each student's result.
-- EventMaster.SaveUpdateDeleteEventMaster and SaveEventSentToStudentNotification write them.
CREATE TABLE IF NOT EXISTS EventCategory (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, CategoryName VARCHAR(200), IsActive INT DEFAULT 1);

CREATE TABLE IF NOT EXISTS EventMaster (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, EventCategoryId INT, EventName VARCHAR(200), Description VARCHAR(2000),
  SentTo VARCHAR(100), FromDate DATE, ToDate DATE, StartTime VARCHAR(20), EndTime VARCHAR(20), Location VARCHAR(300),
  IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IpAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS EventSentToStudent (
  Id INT AUTO_INCREMENT PRIMARY KEY, EventId INT, StudentId INT, MobileNo1 VARCHAR(20), Title VARCHAR(300),
  SentMessageTemplate VARCHAR(2000), SentSMS VARCHAR(10), SMSResponse VARCHAR(1000),
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS EventStudentResult (
  Id INT AUTO_INCREMENT PRIMARY KEY, EventId INT, StudentId INT, Position VARCHAR(100));

-- EventMaster.ViewEventsforStudentId (GetEventDetailStudent): the events of the branch sent to a student, newest first,
-- with the student's result and the event's overall result (each placed student with his position).
CREATE DATABASE IF NOT EXISTS examptc;
DROP PROCEDURE IF EXISTS examptc.ViewEventsforStudentId;
DELIMITER $$
CREATE PROCEDURE examptc.ViewEventsforStudentId(IN BranchId INT, IN StudentId INT, IN Action VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT e.Id, e.BranchId, c.CategoryName, e.EventCategoryId, e.EventName, e.Description,
    DATE_FORMAT(e.FromDate, '%d-%m-%Y') AS FromDate, DATE_FORMAT(e.ToDate, '%d-%m-%Y') AS ToDate, e.StartTime, e.EndTime,
    e.Location AS EventLocation, e.SentTo, n.StudentId, s.StudentName, n.Title, n.SentMessageTemplate AS MessageDetail,
    n.SentSMS, n.SMSResponse, r.Position AS StudentResult,
    (SELECT GROUP_CONCAT(CONCAT(rs.StudentName, ': ', a.Position) ORDER BY a.Id SEPARATOR ', ')
       FROM quamerio.EventStudentResult a JOIN quamerio.StudentMaster rs ON rs.StudentId = a.StudentId
       WHERE a.EventId = e.Id) AS OverAllResult
    FROM quamerio.EventSentToStudent n
    JOIN quamerio.EventMaster e ON e.Id = n.EventId
    JOIN quamerio.StudentMaster s ON s.StudentId = n.StudentId
    LEFT JOIN quamerio.EventCategory c ON c.Id = e.EventCategoryId
    LEFT JOIN quamerio.EventStudentResult r ON r.EventId = e.Id AND r.StudentId = n.StudentId
    WHERE n.StudentId = StudentId AND e.BranchId = BranchId AND e.IsActive = 1
    ORDER BY e.FromDate DESC, e.Id DESC;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;
