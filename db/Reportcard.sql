-- 006 report card (RALVINEX ReportCardTestType, TestMarks; Reportcard scholasticMaster, StudentReappearSubject;
-- GALMEVIO SaveRank): examinations, tools (scholastic, semi, co-scholastic, discipline, other details, grade subject),
-- their assignment to classes and subjects, marks, report card results and ranks, re-appear applications.
-- ReportCard.InsertStudentReExamApplication is run by a method that opens SqlConnection itself: it stays on SQL Server,
-- and the application tables below are only read and updated here.
-- Each procedure declares its parameters in the order its caller adds them: MySqlConnector finds no parameter list for a
-- procedure whose schema is spelled in capitals (ReportCard.X) and then binds the values by position.
CREATE DATABASE IF NOT EXISTS ReportCard;
CREATE DATABASE IF NOT EXISTS RALVINEX;

CREATE TABLE IF NOT EXISTS ReportCard.ExamMaster (
  ExamId INT AUTO_INCREMENT PRIMARY KEY, SchoolId INT, BranchId INT, Session VARCHAR(20), ExamName VARCHAR(200),
  DisplayExamName VARCHAR(200), ExamCode VARCHAR(50), ExamCategory VARCHAR(100), ExamMonth VARCHAR(50), ExamType VARCHAR(50),
  ReappearFormStart DATE, ReappearFormEnd DATE, ResultDeclareDate DATE, ExamStatus VARCHAR(50), IsResultLock INT DEFAULT 0,
  Status INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS ReportCard.ExamClass (
  ExamClassId INT AUTO_INCREMENT PRIMARY KEY, ExamId INT, ClassId INT, SectionId INT DEFAULT 0);
-- ToolType: Scholastic, Semi, CoScholastic, Discipline, OtherDetails, GradeSubject.
CREATE TABLE IF NOT EXISTS ReportCard.ExamTool (
  ExamToolId INT AUTO_INCREMENT PRIMARY KEY, ToolType VARCHAR(20), ExamToolName VARCHAR(200), ExamToolStatus VARCHAR(20) DEFAULT 'Active',
  Session VARCHAR(20), SchoolId INT, BranchId INT, ClassId INT DEFAULT 0, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
-- A tool of ToolType assigned in an exam to a class (and subject; a semi tool under its scholastic ExamToolId).
CREATE TABLE IF NOT EXISTS ReportCard.AssignExamTool (
  AssignExamToolId INT AUTO_INCREMENT PRIMARY KEY, ToolType VARCHAR(20), SchoolId INT, BranchId INT, Session VARCHAR(20), ClassId INT,
  ExamId INT, SubjectId INT DEFAULT 0, ExamToolId INT, ExamSemiToolId INT DEFAULT 0, AssignedMaxMarks DECIMAL(8,2),
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS ReportCard.ExamSchoMarks (
  ExamSchoMarksId INT AUTO_INCREMENT PRIMARY KEY, StudentId INT, ClassId INT, SectionId INT, SubjectId INT, ExamId INT, ExamToolId INT,
  AssignExamToolId INT, Session VARCHAR(20), BranchId INT, MarksObtain VARCHAR(20), AcademicClassId INT, AcademicSectionId INT,
  AcademicSubjectID INT, AcadmicSemesterNo INT, ExamType VARCHAR(50), AttempNo INT, IsLocked INT DEFAULT 0, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedOn DATETIME, IpAddress VARCHAR(50));
CREATE TABLE IF NOT EXISTS ReportCard.ReportCardResult (
  ReportCardResultId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, ClassId INT, SectionId INT, ExamId INT, StudentId INT,
  Percentage DECIMAL(8,2), Marks DECIMAL(10,2), Term VARCHAR(50), Attendance VARCHAR(20), CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS ReportCard.ReportCardResultDetail (
  ReportCardResultDetailId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, ClassId INT, SectionId INT, SubjectId INT, ExamId INT,
  StudentId INT, MarksObtain DECIMAL(10,2), Term VARCHAR(50), CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
-- A subject a student failed in an exam: the subjects a re-appear application is made for.
CREATE TABLE IF NOT EXISTS ReportCard.FailedExamSubject (
  FailedExamSubjectId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StudentId INT, ExamId INT, SubjectId INT, ExamSchoMarksId INT,
  Marks INT, AcadmicSubjectId INT DEFAULT 0);
CREATE TABLE IF NOT EXISTS ReportCard.StudentReExamApplication (
  ApplicationId INT AUTO_INCREMENT PRIMARY KEY, ApplicationNo VARCHAR(50), ApplicationType VARCHAR(50), SchoolId INT, BranchId INT,
  StudentId INT, ExamId INT, FailedExamId INT, Status VARCHAR(50), Remarks VARCHAR(500), AppliedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  SubmittedOn DATETIME, CreatedBy INT, UpdatedBy INT, UpdatedOn DATETIME);
CREATE TABLE IF NOT EXISTS ReportCard.StudentReExamApplicationDetail (
  ApplicationDetailId INT AUTO_INCREMENT PRIMARY KEY, ApplicationId INT, FailedSubjectId INT, AcadmicSubjectId INT DEFAULT 0,
  AttemptNo INT DEFAULT 1, IsSelected TINYINT(1) DEFAULT 1, FailedExamSubjectId INT, Fees DECIMAL(10,2) DEFAULT 0,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
-- Class test marks (TestMarks.GetTestMarksRecordForSessionCompare).
CREATE TABLE IF NOT EXISTS ReportCard.TestMarks (
  TestMarksId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, Session VARCHAR(20), StudentId INT, ClassId INT, SectionId INT,
  SubjectId INT, TestType VARCHAR(100), TestDate DATE, MaxMarks DECIMAL(8,2), MarksObtain DECIMAL(8,2));

-- A date sent as text, dd/MM/yyyy or yyyy-MM-dd; empty is NULL.
DROP FUNCTION IF EXISTS ReportCard.ToDate;
DELIMITER $$
CREATE FUNCTION ReportCard.ToDate(Value VARCHAR(30)) RETURNS DATE DETERMINISTIC
BEGIN
  IF IFNULL(Value, '') = '' THEN RETURN NULL; END IF;
  IF Value REGEXP '^[0-9]{1,2}[/-][0-9]{1,2}[/-][0-9]{4}' THEN RETURN STR_TO_DATE(LEFT(REPLACE(Value, '-', '/'), 10), '%d/%m/%Y'); END IF;
  RETURN STR_TO_DATE(LEFT(Value, 10), '%Y-%m-%d');
END$$
DELIMITER ;

-- Examinations ---------------------------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS ReportCard.CreateExaminationForCalmelia;
DELIMITER $$
CREATE PROCEDURE ReportCard.CreateExaminationForCalmelia(IN Action VARCHAR(50), IN ExamName VARCHAR(200), IN DisplayExamName VARCHAR(200),
  IN ExamCode VARCHAR(50), IN ExamCategory VARCHAR(100), IN ExamMonth VARCHAR(50), IN Session VARCHAR(20), IN ExamType VARCHAR(50),
  IN ReAppearStart VARCHAR(30), IN ReAppearEnd VARCHAR(30), IN ResultDeclaration VARCHAR(30), IN ExamStatus VARCHAR(50), IN BranchId INT,
  IN SchoolId INT, IN ClassList LONGTEXT, IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE NewExamId INT;
  IF Action = 'insert' THEN
    INSERT INTO ReportCard.ExamMaster (SchoolId, BranchId, Session, ExamName, DisplayExamName, ExamCode, ExamCategory, ExamMonth, ExamType,
      ReappearFormStart, ReappearFormEnd, ResultDeclareDate, ExamStatus, CreatedBy)
      VALUES (SchoolId, BranchId, Session, ExamName, DisplayExamName, ExamCode, ExamCategory, ExamMonth, ExamType,
      ReportCard.ToDate(ReAppearStart), ReportCard.ToDate(ReAppearEnd), ReportCard.ToDate(ResultDeclaration), ExamStatus, CreatedBy);
    SET NewExamId = LAST_INSERT_ID();
    INSERT INTO ReportCard.ExamClass (ExamId, ClassId, SectionId)
      SELECT NewExamId, j.ClassId, IFNULL(j.SectionId, 0)
      FROM JSON_TABLE(ClassList, '$[*]' COLUMNS (ClassId INT PATH '$.ClassId', SectionId INT PATH '$.SectionId')) j;
    SET Rcode = 1, Rmessage = 'Examination created';
  ELSE
    SET Rcode = 0, Rmessage = 'Unknown action';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.CreateExaminationNew;
DELIMITER $$
CREATE PROCEDURE ReportCard.CreateExaminationNew(IN Action VARCHAR(50), IN ExamName VARCHAR(200), IN ExamCode VARCHAR(50),
  IN ExamCategory VARCHAR(100), IN ExamMonth VARCHAR(50), IN Session VARCHAR(20), IN ExamStatus VARCHAR(50), IN BranchId INT,
  IN SchoolId INT, IN ClassList LONGTEXT, IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.CreateExaminationForCalmelia(Action, ExamName, ExamName, ExamCode, ExamCategory, ExamMonth, Session, NULL, NULL, NULL,
    NULL, ExamStatus, BranchId, SchoolId, ClassList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.ShowExaminationUNI;
DELIMITER $$
CREATE PROCEDURE ReportCard.ShowExaminationUNI(IN Action VARCHAR(50), IN ExamId BIGINT, IN ClassId INT, IN ExamName VARCHAR(200),
  IN ExamCategory VARCHAR(100), IN ExamMonth VARCHAR(50), IN ExamCode VARCHAR(50), IN Session VARCHAR(20), IN BranchId INT, IN SchoolId INT,
  IN DisplayExamName VARCHAR(200), IN ResultDecDate VARCHAR(30), IN ReAppearFormStart VARCHAR(30), IN ReAppearFormEnd VARCHAR(30),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'update' THEN
    UPDATE ReportCard.ExamMaster e SET e.ExamName = IFNULL(ExamName, e.ExamName), e.DisplayExamName = IFNULL(DisplayExamName, e.DisplayExamName),
      e.ExamCode = IFNULL(ExamCode, e.ExamCode), e.ExamCategory = IFNULL(ExamCategory, e.ExamCategory), e.ExamMonth = IFNULL(ExamMonth, e.ExamMonth),
      e.ResultDeclareDate = IFNULL(ReportCard.ToDate(ResultDecDate), e.ResultDeclareDate),
      e.ReappearFormStart = IFNULL(ReportCard.ToDate(ReAppearFormStart), e.ReappearFormStart),
      e.ReappearFormEnd = IFNULL(ReportCard.ToDate(ReAppearFormEnd), e.ReappearFormEnd)
      WHERE e.ExamId = ExamId;
    SET Rcode = 1, Rmessage = 'Examination updated';
  ELSEIF Action = 'delete' THEN
    DELETE c FROM ReportCard.ExamClass c WHERE c.ExamId = ExamId;
    DELETE e FROM ReportCard.ExamMaster e WHERE e.ExamId = ExamId;
    SET Rcode = 1, Rmessage = 'Examination deleted';
  ELSE
    SET Rcode = 1, Rmessage = 'Show Record';
  END IF;
  SELECT e.ExamId, e.BranchId, e.ExamName, e.DisplayExamName, e.ExamCode, e.Session, IFNULL(c.ClassId, 0) AS ClassId,
    IFNULL(cm.ClassName, '') AS ClassName, e.ExamStatus, e.ExamCategory, e.ExamMonth, DATE_FORMAT(e.CreatedOn, '%d/%m/%Y') AS CreatedOn,
    IFNULL(e.CreatedBy, 0) AS CreatedBy, IFNULL(a.AppAccessDisplayName, '') AS UserName, s.SectionName, e.ReappearFormStart,
    e.ReappearFormEnd, e.ResultDeclareDate, e.ExamType, e.IsResultLock, e.Status, 0 AS AcademicClassId, 0 AS AcademicSectionId,
    0 AS AcademicSemesterNo, 0 AS AcademicSession
  FROM ReportCard.ExamMaster e
  LEFT JOIN ReportCard.ExamClass c ON c.ExamId = e.ExamId
  LEFT JOIN quamerio.ClassMaster cm ON cm.ClassId = c.ClassId
  LEFT JOIN quamerio.SectionMaster s ON s.SectionId = c.SectionId
  LEFT JOIN quamerio.AppAccess a ON a.AppAccessId = e.CreatedBy
  WHERE e.BranchId = BranchId AND (IFNULL(Session, '') = '' OR e.Session = Session)
    AND (IFNULL(ExamId, 0) = 0 OR Action = 'delete' OR e.ExamId = ExamId) AND (IFNULL(ClassId, 0) = 0 OR c.ClassId = ClassId)
  ORDER BY e.ExamId, c.ExamClassId;
END$$
DELIMITER ;

-- The exams a student has marks in.
DROP PROCEDURE IF EXISTS ReportCard.ComparisonExamDropdownlist;
DELIMITER $$
CREATE PROCEDURE ReportCard.ComparisonExamDropdownlist(IN StudentId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT e.ExamId, e.ExamName, e.ExamCode, e.ExamStatus, e.Session, e.ExamCategory, e.ExamMonth, e.BranchId
  FROM ReportCard.ExamMaster e
  WHERE EXISTS (SELECT 1 FROM ReportCard.ExamSchoMarks m WHERE m.ExamId = e.ExamId AND m.StudentId = StudentId)
  ORDER BY e.ExamId;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Tools ----------------------------------------------------------------------------------------------------------------

-- Lists the tools of one ToolType for the Show... procedures: "update" renames ExamToolId, "delete" removes it, and the
-- list follows; "getexamtools" lists the branch's tools whatever tool id, name and class were sent.
DROP PROCEDURE IF EXISTS ReportCard.ShowTools;
DELIMITER $$
CREATE PROCEDURE ReportCard.ShowTools(IN Kind VARCHAR(20), IN Action VARCHAR(50), IN ExamToolId INT, IN ExamToolName VARCHAR(200),
  IN ClassId INT, IN BranchId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'update' THEN
    UPDATE ReportCard.ExamTool t SET t.ExamToolName = IFNULL(ExamToolName, t.ExamToolName) WHERE t.ExamToolId = ExamToolId AND t.ToolType = Kind;
    SET Rcode = 1, Rmessage = 'Tool updated';
  ELSEIF Action = 'delete' THEN
    DELETE t FROM ReportCard.ExamTool t WHERE t.ExamToolId = ExamToolId AND t.ToolType = Kind;
    SET Rcode = 1, Rmessage = 'Tool deleted';
  ELSE
    SET Rcode = 1, Rmessage = 'Show Record';
  END IF;
  DROP TEMPORARY TABLE IF EXISTS ReportCard.ToolRows;
  CREATE TEMPORARY TABLE ReportCard.ToolRows AS
    SELECT t.ExamToolId, t.ExamToolName, t.ExamToolStatus, t.Session, t.BranchId, IFNULL(a.AppAccessDisplayName, '') AS UserName
    FROM ReportCard.ExamTool t LEFT JOIN quamerio.AppAccess a ON a.AppAccessId = t.CreatedBy
    WHERE t.ToolType = Kind AND t.BranchId = BranchId
      AND (Action IN ('update', 'delete', 'getexamtools') OR IFNULL(ExamToolId, 0) = 0 OR t.ExamToolId = ExamToolId)
      AND (Action = 'getexamtools' OR IFNULL(ClassId, 0) = 0 OR t.ClassId IN (0, ClassId))
    ORDER BY t.ExamToolId;
  IF Kind = 'Semi' THEN
    SELECT r.ExamToolId AS ExamSemiToolId, r.ExamToolName AS ExamSemiToolName, r.ExamToolStatus AS ExamSemiToolStatus, r.Session, r.BranchId,
      r.UserName FROM ReportCard.ToolRows r;
  ELSE
    SELECT r.ExamToolId, r.ExamToolName, r.ExamToolStatus, r.Session, r.BranchId, r.UserName FROM ReportCard.ToolRows r;
  END IF;
  DROP TEMPORARY TABLE ReportCard.ToolRows;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.ShowExaminationToolsDev;
DELIMITER $$
CREATE PROCEDURE ReportCard.ShowExaminationToolsDev(IN Action VARCHAR(50), IN ExamId BIGINT, IN ExamToolId INT, IN ExamToolName VARCHAR(200),
  IN ClassId INT, IN BranchId INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.ShowTools('Scholastic', Action, ExamToolId, ExamToolName, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.ShowCoScholasticExaminationToolsSample;
DELIMITER $$
CREATE PROCEDURE ReportCard.ShowCoScholasticExaminationToolsSample(IN Action VARCHAR(50), IN ExamId BIGINT, IN ExamToolId INT,
  IN ExamToolName VARCHAR(200), IN ClassId INT, IN BranchId INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.ShowTools('CoScholastic', Action, ExamToolId, ExamToolName, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.ShowDisciplineExaminationToolsSample;
DELIMITER $$
CREATE PROCEDURE ReportCard.ShowDisciplineExaminationToolsSample(IN Action VARCHAR(50), IN ExamId BIGINT, IN ExamToolId INT,
  IN ExamToolName VARCHAR(200), IN ClassId INT, IN BranchId INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.ShowTools('Discipline', Action, ExamToolId, ExamToolName, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.ShowDisciplineExaminationToolsNew;
DELIMITER $$
CREATE PROCEDURE ReportCard.ShowDisciplineExaminationToolsNew(IN Action VARCHAR(50), IN ExamId BIGINT, IN ExamToolId INT,
  IN ExamToolName VARCHAR(200), IN ClassId INT, IN BranchId INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.ShowTools('Discipline', Action, ExamToolId, ExamToolName, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.ShowExaminationSemiToolsJalravo;
DELIMITER $$
CREATE PROCEDURE ReportCard.ShowExaminationSemiToolsJalravo(IN Action VARCHAR(50), IN ExamId BIGINT, IN ExamSemiToolId INT,
  IN ExamSemiToolName VARCHAR(200), IN ClassId INT, IN BranchId INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.ShowTools('Semi', Action, ExamSemiToolId, ExamSemiToolName, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.ShowExaminationSemiToolsNew;
DELIMITER $$
CREATE PROCEDURE ReportCard.ShowExaminationSemiToolsNew(IN Action VARCHAR(50), IN ExamId BIGINT, IN ExamSemiToolId INT,
  IN ExamSemiToolName VARCHAR(200), IN ClassId INT, IN BranchId INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.ShowTools('Semi', Action, ExamSemiToolId, ExamSemiToolName, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.ShowOtherDetailsToolsNew;
DELIMITER $$
CREATE PROCEDURE ReportCard.ShowOtherDetailsToolsNew(IN Action VARCHAR(50), IN ExamId BIGINT, IN ExamToolId INT, IN ExamToolName VARCHAR(200),
  IN ClassId INT, IN BranchId INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.ShowTools('OtherDetails', Action, ExamToolId, ExamToolName, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.ShowGradeSubjectToolsCustom;
DELIMITER $$
CREATE PROCEDURE ReportCard.ShowGradeSubjectToolsCustom(IN Action VARCHAR(50), IN ExamId BIGINT, IN ExamToolId INT, IN ExamToolName VARCHAR(200),
  IN ClassId INT, IN BranchId INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.ShowTools('GradeSubject', Action, ExamToolId, ExamToolName, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.ShowGradeSubjectToolsNew;
DELIMITER $$
CREATE PROCEDURE ReportCard.ShowGradeSubjectToolsNew(IN Action VARCHAR(50), IN ExamId BIGINT, IN ExamToolId INT, IN ExamToolName VARCHAR(200),
  IN ClassId INT, IN BranchId INT, IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.ShowTools('GradeSubject', Action, ExamToolId, ExamToolName, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

-- A scholastic tool for each branch/class row of BranchList; a name the branch and class already have is refused.
DROP PROCEDURE IF EXISTS ReportCard.AddExamToolNewSchl;
DELIMITER $$
CREATE PROCEDURE ReportCard.AddExamToolNewSchl(IN Action VARCHAR(50), IN Session VARCHAR(20), IN ExamToolName VARCHAR(200),
  IN ClassList LONGTEXT, IN CreatedBy INT, IN BranchList LONGTEXT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF EXISTS (SELECT 1 FROM ReportCard.ExamTool t
      JOIN JSON_TABLE(BranchList, '$[*]' COLUMNS (ClassId INT PATH '$.ClassId', BranchId INT PATH '$.BranchId')) j
        ON t.BranchId = j.BranchId AND t.ClassId = IFNULL(j.ClassId, 0)
      WHERE t.ToolType = 'Scholastic' AND t.ExamToolName = ExamToolName) THEN
    SET Rcode = 0, Rmessage = 'Tool already exists';
  ELSE
    INSERT INTO ReportCard.ExamTool (ToolType, ExamToolName, Session, SchoolId, BranchId, ClassId, CreatedBy)
      SELECT 'Scholastic', ExamToolName, Session, j.SchoolId, j.BranchId, IFNULL(j.ClassId, 0), CreatedBy
      FROM JSON_TABLE(BranchList, '$[*]' COLUMNS (ClassId INT PATH '$.ClassId', BranchId INT PATH '$.BranchId',
        SchoolId INT PATH '$.SchoolId')) j;
    SET Rcode = 1, Rmessage = 'Tool saved';
  END IF;
END$$
DELIMITER ;

-- The classes of the listed branches that carry the listed class names.
DROP PROCEDURE IF EXISTS ReportCard.AddExamToolTesting;
DELIMITER $$
CREATE PROCEDURE ReportCard.AddExamToolTesting(IN Action VARCHAR(50), IN Session VARCHAR(20), IN ExamToolName VARCHAR(200),
  IN ClassList LONGTEXT, IN BranchList LONGTEXT, IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT DISTINCT c.BranchId, c.ClassId AS ClassMasterId, IFNULL(b.SchoolId, IFNULL(bm.SchoolId, 0)) AS SchoolId
  FROM quamerio.ClassMaster c
  JOIN JSON_TABLE(BranchList, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId', SchoolId INT PATH '$.SchoolId')) b ON b.BranchId = c.BranchId
  LEFT JOIN quamerio.BranchMaster bm ON bm.BranchId = c.BranchId
  WHERE c.ClassName IN (SELECT n.ClassName FROM JSON_TABLE(ClassList, '$[*]' COLUMNS (ClassName VARCHAR(100) PATH '$.ClassName')) n)
  ORDER BY c.BranchId, c.ClassId;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Saves the names of ToolList (ExamToolName or ExamSemiToolName) as tools of one ToolType; names the branch has are skipped.
DROP PROCEDURE IF EXISTS ReportCard.AddTools;
DELIMITER $$
CREATE PROCEDURE ReportCard.AddTools(IN Kind VARCHAR(20), IN SchoolId INT, IN BranchId INT, IN Session VARCHAR(20), IN ToolList LONGTEXT,
  IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO ReportCard.ExamTool (ToolType, ExamToolName, Session, SchoolId, BranchId, CreatedBy)
    SELECT DISTINCT Kind, COALESCE(j.ExamToolName, j.ExamSemiToolName), Session, SchoolId, BranchId, CreatedBy
    FROM JSON_TABLE(ToolList, '$[*]' COLUMNS (ExamToolName VARCHAR(200) PATH '$.ExamToolName',
      ExamSemiToolName VARCHAR(200) PATH '$.ExamSemiToolName')) j
    WHERE IFNULL(COALESCE(j.ExamToolName, j.ExamSemiToolName), '') <> ''
      AND NOT EXISTS (SELECT 1 FROM ReportCard.ExamTool t WHERE t.ToolType = Kind AND t.BranchId = BranchId
        AND t.ExamToolName = COALESCE(j.ExamToolName, j.ExamSemiToolName));
  SET Rcode = 1, Rmessage = CONCAT(ROW_COUNT(), ' tool(s) saved');
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.AddCoScholasticExamToolNew;
DELIMITER $$
CREATE PROCEDURE ReportCard.AddCoScholasticExamToolNew(IN Action VARCHAR(50), IN SchoolId INT, IN BranchId INT, IN Session VARCHAR(20),
  IN ExamToolList LONGTEXT, IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.AddTools('CoScholastic', SchoolId, BranchId, Session, ExamToolList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.AddDisciplineExaminationToolNew;
DELIMITER $$
CREATE PROCEDURE ReportCard.AddDisciplineExaminationToolNew(IN Action VARCHAR(50), IN SchoolId INT, IN BranchId INT, IN ExamToolList LONGTEXT,
  IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.AddTools('Discipline', SchoolId, BranchId, NULL, ExamToolList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.AddExaminationSemiToolNew;
DELIMITER $$
CREATE PROCEDURE ReportCard.AddExaminationSemiToolNew(IN Action VARCHAR(50), IN SchoolId INT, IN BranchId INT, IN ExamSemiToolList LONGTEXT,
  IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.AddTools('Semi', SchoolId, BranchId, NULL, ExamSemiToolList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.AddOtherDetailsToolNew;
DELIMITER $$
CREATE PROCEDURE ReportCard.AddOtherDetailsToolNew(IN Action VARCHAR(50), IN SchoolId INT, IN BranchId INT, IN ExamToolList LONGTEXT,
  IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.AddTools('OtherDetails', SchoolId, BranchId, NULL, ExamToolList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.AddGradeSubjectToolNew;
DELIMITER $$
CREATE PROCEDURE ReportCard.AddGradeSubjectToolNew(IN Action VARCHAR(50), IN SchoolId INT, IN BranchId INT, IN ExamToolList LONGTEXT,
  IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.AddTools('GradeSubject', SchoolId, BranchId, NULL, ExamToolList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

-- Tool assignment ------------------------------------------------------------------------------------------------------

-- Assigns each row of ExamSubjectToolList (class, exam, subject, tool, semi tool) as a tool of one ToolType; a row
-- already assigned is skipped. The session is the exam's.
DROP PROCEDURE IF EXISTS ReportCard.AssignTools;
DELIMITER $$
CREATE PROCEDURE ReportCard.AssignTools(IN Kind VARCHAR(20), IN ExamSubjectToolList LONGTEXT, IN CreatedBy INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO ReportCard.AssignExamTool (ToolType, SchoolId, BranchId, Session, ClassId, ExamId, SubjectId, ExamToolId, ExamSemiToolId, CreatedBy)
    SELECT DISTINCT Kind, j.SchoolId, j.BranchId, e.Session, j.ClassId, j.ExamId, IFNULL(j.SubjectId, 0), j.ExamToolId,
      IFNULL(j.ExamSemiToolId, 0), CreatedBy
    FROM JSON_TABLE(ExamSubjectToolList, '$[*]' COLUMNS (SchoolId INT PATH '$.SchoolId', BranchId INT PATH '$.BranchId',
      ClassId INT PATH '$.ClassId', ExamId INT PATH '$.ExamId', SubjectId INT PATH '$.SubjectId', ExamToolId INT PATH '$.ExamToolId',
      ExamSemiToolId INT PATH '$.ExamSemiToolId')) j
    JOIN ReportCard.ExamMaster e ON e.ExamId = j.ExamId
    WHERE NOT EXISTS (SELECT 1 FROM ReportCard.AssignExamTool x WHERE x.ToolType = Kind AND x.ExamId = j.ExamId AND x.ClassId = j.ClassId
      AND x.SubjectId = IFNULL(j.SubjectId, 0) AND x.ExamToolId = j.ExamToolId AND x.ExamSemiToolId = IFNULL(j.ExamSemiToolId, 0));
  SET Rcode = 1, Rmessage = CONCAT(ROW_COUNT(), ' tool(s) assigned');
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.AssignExamToolsSubjectwiseDev;
DELIMITER $$
CREATE PROCEDURE ReportCard.AssignExamToolsSubjectwiseDev(IN Action VARCHAR(50), IN ExamSubjectToolList LONGTEXT, IN CreatedBy INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.AssignTools('Scholastic', ExamSubjectToolList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.AssignExamSemiToolsSubjectwiseJalravo;
DELIMITER $$
CREATE PROCEDURE ReportCard.AssignExamSemiToolsSubjectwiseJalravo(IN Action VARCHAR(50), IN ExamSubjectToolList LONGTEXT, IN CreatedBy INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.AssignTools('Semi', ExamSubjectToolList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.AssignCoScholasticToolsSample;
DELIMITER $$
CREATE PROCEDURE ReportCard.AssignCoScholasticToolsSample(IN Action VARCHAR(50), IN ExamSubjectToolList LONGTEXT, IN CreatedBy INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.AssignTools('CoScholastic', ExamSubjectToolList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.AssignDisciplineToolsSample;
DELIMITER $$
CREATE PROCEDURE ReportCard.AssignDisciplineToolsSample(IN Action VARCHAR(50), IN ExamSubjectToolList LONGTEXT, IN CreatedBy INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.AssignTools('Discipline', ExamSubjectToolList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.AssignOtherDetailsToolsSample;
DELIMITER $$
CREATE PROCEDURE ReportCard.AssignOtherDetailsToolsSample(IN Action VARCHAR(50), IN ExamSubjectToolList LONGTEXT, IN CreatedBy INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.AssignTools('OtherDetails', ExamSubjectToolList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.AssignGradeSubjectToolsCustom;
DELIMITER $$
CREATE PROCEDURE ReportCard.AssignGradeSubjectToolsCustom(IN Action VARCHAR(50), IN ExamSubjectToolList LONGTEXT, IN CreatedBy INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.AssignTools('GradeSubject', ExamSubjectToolList, CreatedBy, Rcode, Rmessage);
END$$
DELIMITER ;

-- Scholastic assignments, one row per exam, class and subject with its tools' names in ToolsList.
DROP PROCEDURE IF EXISTS ReportCard.GetAssignedToolsDev;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetAssignedToolsDev(IN Action VARCHAR(50), IN ExamId BIGINT, IN ClassId INT, IN BranchId INT, IN SchoolId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT x.ExamId, e.ExamName, IFNULL(s.SubjectName, '') AS SubjectName, x.SubjectId, x.Session, x.ClassId, IFNULL(c.ClassName, '') AS ClassName,
    GROUP_CONCAT(t.ExamToolName ORDER BY x.AssignExamToolId SEPARATOR ', ') AS ToolsList, MIN(x.AssignExamToolId) AS AssignExamToolId
  FROM ReportCard.AssignExamTool x
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = x.SubjectId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = x.ClassId
  WHERE x.ToolType = 'Scholastic' AND x.BranchId = BranchId AND (IFNULL(ExamId, 0) = 0 OR x.ExamId = ExamId)
    AND (IFNULL(ClassId, 0) = 0 OR x.ClassId = ClassId)
  GROUP BY x.ExamId, e.ExamName, s.SubjectName, x.SubjectId, x.Session, x.ClassId, c.ClassName
  ORDER BY x.ExamId, x.ClassId, x.SubjectId;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Removes the scholastic tools (and the semi tools under them) of each listed exam, class and subject.
DROP PROCEDURE IF EXISTS ReportCard.UnAssginToolDev;
DELIMITER $$
CREATE PROCEDURE ReportCard.UnAssginToolDev(IN Action VARCHAR(50), IN DeleteToolsList LONGTEXT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DELETE x FROM ReportCard.AssignExamTool x
    JOIN JSON_TABLE(DeleteToolsList, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId', ClassId INT PATH '$.ClassId', ExamId INT PATH '$.ExamId',
      SubjectId INT PATH '$.SubjectId')) j
      ON x.BranchId = j.BranchId AND x.ClassId = j.ClassId AND x.ExamId = j.ExamId AND x.SubjectId = j.SubjectId
    WHERE x.ToolType IN ('Scholastic', 'Semi');
  IF ROW_COUNT() > 0 THEN
    SET Rcode = 1, Rmessage = 'Tools unassigned';
  ELSE
    SET Rcode = 0, Rmessage = 'No assigned tool found';
  END IF;
END$$
DELIMITER ;

-- Semi tools assigned, one row per exam, class, subject and scholastic tool with the semi tools' names.
DROP PROCEDURE IF EXISTS ReportCard.GetAssignedSemiToolsJalravo;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetAssignedSemiToolsJalravo(IN Action VARCHAR(50), IN ExamId BIGINT, IN ClassId INT, IN BranchId INT,
  IN SchoolId INT, IN SubjectId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT x.ExamId, e.ExamName, IFNULL(s.SubjectName, '') AS SubjectName, x.SubjectId, x.Session, x.ClassId, IFNULL(c.ClassName, '') AS ClassName,
    GROUP_CONCAT(st.ExamToolName ORDER BY x.AssignExamToolId SEPARATOR ', ') AS ExamSemiToolName, t.ExamToolName,
    MIN(x.AssignExamToolId) AS AssignExamToolId
  FROM ReportCard.AssignExamTool x
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  JOIN ReportCard.ExamTool st ON st.ExamToolId = x.ExamSemiToolId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = x.SubjectId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = x.ClassId
  WHERE x.ToolType = 'Semi' AND x.BranchId = BranchId AND (IFNULL(ExamId, 0) = 0 OR x.ExamId = ExamId)
    AND (IFNULL(ClassId, 0) = 0 OR x.ClassId = ClassId) AND (IFNULL(SubjectId, 0) = 0 OR x.SubjectId = SubjectId)
  GROUP BY x.ExamId, e.ExamName, s.SubjectName, x.SubjectId, x.Session, x.ClassId, c.ClassName, x.ExamToolId, t.ExamToolName
  ORDER BY x.ExamId, x.ClassId, x.SubjectId, x.ExamToolId;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- For semi tools: "getsubjectwise" lists the scholastic tools of a subject, "getsssignedsubjectwise" the exams and
-- subjects that have semi tools, any other action the exams and subjects that have scholastic tools.
DROP PROCEDURE IF EXISTS ReportCard.GetAssignedToolsForSemiToolsJalravo;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetAssignedToolsForSemiToolsJalravo(IN Action VARCHAR(50), IN ExamId BIGINT, IN ClassId INT, IN BranchId INT,
  IN SchoolId INT, IN SubjectId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'getsubjectwise' THEN
    SELECT x.ExamId, e.ExamName, IFNULL(s.SubjectName, '') AS SubjectName, x.SubjectId, x.Session, x.ClassId,
      IFNULL(c.ClassName, '') AS ClassName, t.ExamToolName, x.ExamToolId
    FROM ReportCard.AssignExamTool x
    JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId
    JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
    LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = x.SubjectId
    LEFT JOIN quamerio.ClassMaster c ON c.ClassId = x.ClassId
    WHERE x.ToolType = 'Scholastic' AND x.BranchId = BranchId AND (IFNULL(ExamId, 0) = 0 OR x.ExamId = ExamId)
      AND (IFNULL(ClassId, 0) = 0 OR x.ClassId = ClassId) AND (IFNULL(SubjectId, 0) = 0 OR x.SubjectId = SubjectId)
    ORDER BY x.AssignExamToolId;
  ELSE
    SELECT DISTINCT x.ExamId, e.ExamName, IFNULL(s.SubjectName, '') AS SubjectName, x.SubjectId, x.Session, x.ClassId,
      IFNULL(c.ClassName, '') AS ClassName
    FROM ReportCard.AssignExamTool x
    JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId
    LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = x.SubjectId
    LEFT JOIN quamerio.ClassMaster c ON c.ClassId = x.ClassId
    WHERE x.ToolType = IF(Action = 'getsssignedsubjectwise', 'Semi', 'Scholastic') AND x.BranchId = BranchId
      AND (IFNULL(ExamId, 0) = 0 OR x.ExamId = ExamId) AND (IFNULL(ClassId, 0) = 0 OR x.ClassId = ClassId)
      AND (IFNULL(SubjectId, 0) = 0 OR x.SubjectId = SubjectId)
    ORDER BY x.ExamId, x.SubjectId;
  END IF;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Tools of one ToolType assigned without a subject, one row per exam and class with the tools' names.
DROP PROCEDURE IF EXISTS ReportCard.GetAssignedClassTools;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetAssignedClassTools(IN Kind VARCHAR(20), IN ExamId BIGINT, IN ClassId INT, IN BranchId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT x.ExamId, e.ExamName, x.Session, x.ClassId, IFNULL(c.ClassName, '') AS ClassName,
    GROUP_CONCAT(t.ExamToolName ORDER BY x.AssignExamToolId SEPARATOR ', ') AS ExamToolName, MIN(x.AssignExamToolId) AS AssignExamToolId
  FROM ReportCard.AssignExamTool x
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = x.ClassId
  WHERE x.ToolType = Kind AND x.BranchId = BranchId AND (IFNULL(ExamId, 0) = 0 OR x.ExamId = ExamId)
    AND (IFNULL(ClassId, 0) = 0 OR x.ClassId = ClassId)
  GROUP BY x.ExamId, e.ExamName, x.Session, x.ClassId, c.ClassName
  ORDER BY x.ExamId, x.ClassId;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.GetCoScholasticAssignedToolsJalravo;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetCoScholasticAssignedToolsJalravo(IN Action VARCHAR(50), IN ExamId BIGINT, IN ClassId INT, IN BranchId INT,
  IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.GetAssignedClassTools('CoScholastic', ExamId, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.GetDisciplineAssignedToolsSample;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetDisciplineAssignedToolsSample(IN Action VARCHAR(50), IN ExamId BIGINT, IN ClassId INT, IN BranchId INT,
  IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.GetAssignedClassTools('Discipline', ExamId, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.GetOtherDetailsAssignedToolsSample;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetOtherDetailsAssignedToolsSample(IN Action VARCHAR(50), IN ExamId BIGINT, IN ClassId INT, IN BranchId INT,
  IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.GetAssignedClassTools('OtherDetails', ExamId, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.GetGradeSubjectAssignedToolsCustom;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetGradeSubjectAssignedToolsCustom(IN Action VARCHAR(50), IN ExamId BIGINT, IN ClassId INT, IN BranchId INT,
  IN SchoolId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.GetAssignedClassTools('GradeSubject', ExamId, ClassId, BranchId, Rcode, Rmessage);
END$$
DELIMITER ;

-- The scholastic tools assigned to a subject in an exam.
DROP PROCEDURE IF EXISTS ReportCard.GetExaminationToolExamWise;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetExaminationToolExamWise(IN SubjectId INT, IN BranchId INT, IN ExamId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT DISTINCT t.ExamToolId, t.ExamToolName
  FROM ReportCard.AssignExamTool x JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  WHERE x.ToolType = 'Scholastic' AND x.BranchId = BranchId AND x.ExamId = ExamId AND x.SubjectId = SubjectId
  ORDER BY t.ExamToolId;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.gettoolnameFordropdownsubjectwise;
DELIMITER $$
CREATE PROCEDURE ReportCard.gettoolnameFordropdownsubjectwise(IN Action VARCHAR(50), IN BranchId INT, IN ClassId INT, IN ExamId INT,
  IN SubjectId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT DISTINCT t.ExamToolId, t.ExamToolName
  FROM ReportCard.AssignExamTool x JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  WHERE x.ToolType = 'Scholastic' AND x.BranchId = BranchId AND x.ExamId = ExamId AND x.SubjectId = SubjectId
    AND (IFNULL(ClassId, 0) = 0 OR x.ClassId = ClassId)
  ORDER BY t.ExamToolId;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Marks ----------------------------------------------------------------------------------------------------------------

-- For each scholastic tool of the exam and class (and subject) and each section: students, marks filled and not filled.
DROP PROCEDURE IF EXISTS ReportCard.PendingMarksReport;
DELIMITER $$
CREATE PROCEDURE ReportCard.PendingMarksReport(IN Action VARCHAR(50), IN BranchId INT, IN ClassId INT, IN SectionId INT, IN ExamId INT,
  IN SubjectId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT x.SubjectId, IFNULL(s.SubjectName, '') AS SubjectName, IFNULL(c.ClassName, '') AS ClassName, IFNULL(sec.SectionName, '') AS Section,
    COUNT(*) AS TotalStudents, SUM(IF(IFNULL(m.MarksObtain, '') = '', 1, 0)) AS NotFilled, SUM(IF(IFNULL(m.MarksObtain, '') = '', 0, 1)) AS Filled,
    x.AssignExamToolId, x.ExamToolId, t.ExamToolName AS ToolName
  FROM ReportCard.AssignExamTool x
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  JOIN quamerio.StudentMaster st ON st.ClassId = x.ClassId AND st.BranchId = x.BranchId AND st.IsActive = 1
  LEFT JOIN ReportCard.ExamSchoMarks m ON m.StudentId = st.StudentId AND m.AssignExamToolId = x.AssignExamToolId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = x.SubjectId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = x.ClassId
  LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = st.SectionId
  WHERE x.ToolType = 'Scholastic' AND x.BranchId = BranchId AND x.ExamId = ExamId AND x.ClassId = ClassId
    AND (IFNULL(SectionId, 0) = 0 OR st.SectionId = SectionId) AND (IFNULL(SubjectId, 0) = 0 OR x.SubjectId = SubjectId)
  GROUP BY x.AssignExamToolId, x.SubjectId, s.SubjectName, c.ClassName, st.SectionId, sec.SectionName, x.ExamToolId, t.ExamToolName
  ORDER BY x.SubjectId, x.AssignExamToolId, st.SectionId;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Marks entry for a subject's tools in an exam: the class's students (for an exam of type re-appear, the students who
-- applied for the subject) with their marks, then the tools.
DROP PROCEDURE IF EXISTS ReportCard.GetScholasticMarksEntryRegularReappearDetails;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetScholasticMarksEntryRegularReappearDetails(IN Action VARCHAR(50), IN SchoolId INT, IN BranchId INT,
  IN Session VARCHAR(20), IN ClassId INT, IN SectionId INT, IN SubjectId INT, IN ExamId BIGINT, IN ExamToolId BIGINT, IN StudentId BIGINT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE ReAppear INT DEFAULT IFNULL((SELECT LOWER(REPLACE(e.ExamType, '-', '')) = 'reappear' FROM ReportCard.ExamMaster e
    WHERE e.ExamId = ExamId), 0);
  SELECT st.StudentId, st.StudentName, IFNULL(st.AdmissionNo, '') AS AdmissionNumber, st.FatherName, st.RollNo, st.ClassId,
    IFNULL(c.ClassName, '') AS ClassName, IFNULL(st.SectionId, 0) AS SectionId, IFNULL(sec.SectionName, '') AS SectionName,
    IFNULL(s.SubjectName, '') AS SubjectName, x.SubjectId AS SubjectMasterID, e.ExamName, x.ExamId, t.ExamToolName, x.ExamToolId,
    x.AssignExamToolId, m.MarksObtain, x.AssignedMaxMarks, IFNULL(m.CreatedBy, 0) AS CreatedBy, IFNULL(a.AppAccessDisplayName, '') AS StaffName,
    DATE_FORMAT(m.UpdatedOn, '%d/%m/%Y %H:%i') AS UpdatedOn, IFNULL(m.IsLocked, 0) AS IsLocked, IFNULL(m.AcademicClassId, 0) AS AcademicClassId,
    IFNULL(m.AcademicSectionId, 0) AS AcademicSectionId, IFNULL(m.AcadmicSemesterNo, 0) AS AcadmicSemesterNo,
    IFNULL(m.AcademicSubjectID, 0) AS AcademicSubjectID, m.AttempNo, IFNULL(m.ExamType, e.ExamType) AS ExamType
  FROM quamerio.StudentMaster st
  JOIN ReportCard.AssignExamTool x ON x.ToolType = 'Scholastic' AND x.ExamId = ExamId AND x.ClassId = st.ClassId AND x.SubjectId = SubjectId
    AND (IFNULL(ExamToolId, 0) = 0 OR x.ExamToolId = ExamToolId)
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  LEFT JOIN ReportCard.ExamSchoMarks m ON m.StudentId = st.StudentId AND m.AssignExamToolId = x.AssignExamToolId
  LEFT JOIN quamerio.AppAccess a ON a.AppAccessId = m.CreatedBy
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = st.ClassId
  LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = st.SectionId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = x.SubjectId
  WHERE st.BranchId = BranchId AND st.ClassId = ClassId AND st.IsActive = 1 AND (IFNULL(SectionId, 0) = 0 OR st.SectionId = SectionId)
    AND (IFNULL(Session, '') = '' OR st.Session = Session) AND (IFNULL(StudentId, 0) = 0 OR st.StudentId = StudentId)
    AND (ReAppear = 0 OR EXISTS (SELECT 1 FROM ReportCard.StudentReExamApplication ap
      JOIN ReportCard.StudentReExamApplicationDetail d ON d.ApplicationId = ap.ApplicationId
      WHERE ap.StudentId = st.StudentId AND ap.ExamId = x.ExamId AND d.FailedSubjectId = x.SubjectId AND d.IsSelected = 1))
  ORDER BY st.SectionId, st.RollNo, st.StudentName, x.AssignExamToolId;
  SELECT x.ClassId, IFNULL(s.SubjectName, '') AS SubjectName, x.SubjectId, e.ExamName, x.ExamId, t.ExamToolName, x.ExamToolId,
    x.AssignExamToolId, x.AssignedMaxMarks
  FROM ReportCard.AssignExamTool x
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = x.SubjectId
  WHERE x.ToolType = 'Scholastic' AND x.ExamId = ExamId AND x.ClassId = ClassId AND x.SubjectId = SubjectId
    AND (IFNULL(ExamToolId, 0) = 0 OR x.ExamToolId = ExamToolId)
  ORDER BY x.AssignExamToolId;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS ReportCard.GetScholasticDetailsForMarksEntryWithParticularExamTool;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetScholasticDetailsForMarksEntryWithParticularExamTool(IN Action VARCHAR(50), IN SchoolId INT, IN BranchId INT,
  IN Session VARCHAR(20), IN ClassId INT, IN SectionId INT, IN SubjectId INT, IN ExamId BIGINT, IN ExamToolId BIGINT, IN StudentId BIGINT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL ReportCard.GetScholasticMarksEntryRegularReappearDetails(Action, SchoolId, BranchId, Session, ClassId, SectionId, SubjectId, ExamId,
    ExamToolId, StudentId, Rcode, Rmessage);
END$$
DELIMITER ;

-- Saves each row of ScholasticMarksList: a student's marks for an assigned tool (per exam type and attempt), replacing
-- the marks saved before.
DROP PROCEDURE IF EXISTS ReportCard.SaveScholasticMarksDetailsNew;
DELIMITER $$
CREATE PROCEDURE ReportCard.SaveScholasticMarksDetailsNew(IN ScholasticMarksList LONGTEXT, IN IpAddress VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  DROP TEMPORARY TABLE IF EXISTS ReportCard.MarksRows;
  CREATE TEMPORARY TABLE ReportCard.MarksRows AS
    SELECT * FROM JSON_TABLE(ScholasticMarksList, '$[*]' COLUMNS (StudentId INT PATH '$.StudentId', ClassId INT PATH '$.ClassId',
      SubjectId INT PATH '$.SubjectId', ExamId INT PATH '$.ExamId', ExamToolId INT PATH '$.ExamToolId',
      AssignExamToolId INT PATH '$.AssignExamToolId', Session VARCHAR(20) PATH '$.Session', BranchId INT PATH '$.BranchId',
      CreatedBy INT PATH '$.CreatedBy', MarksObtain VARCHAR(20) PATH '$.MarksObtain', AcademicClassId INT PATH '$.AcademicClassId',
      AcademicSectionId INT PATH '$.AcademicSectionId', AcademicSubjectID INT PATH '$.AcademicSubjectID',
      AcadmicSemesterNo INT PATH '$.AcadmicSemesterNo', ExamType VARCHAR(50) PATH '$.ExamType', SectionId INT PATH '$.SectionId',
      AttempNo INT PATH '$.AttempNo')) j;
  UPDATE ReportCard.ExamSchoMarks m JOIN ReportCard.MarksRows j ON m.StudentId = j.StudentId AND m.AssignExamToolId = j.AssignExamToolId
      AND IFNULL(m.ExamType, '') = IFNULL(j.ExamType, '') AND IFNULL(m.AttempNo, 0) = IFNULL(j.AttempNo, 0)
    SET m.MarksObtain = j.MarksObtain, m.AcademicClassId = j.AcademicClassId, m.AcademicSectionId = j.AcademicSectionId,
      m.AcademicSubjectID = j.AcademicSubjectID, m.AcadmicSemesterNo = j.AcadmicSemesterNo, m.CreatedBy = j.CreatedBy,
      m.UpdatedOn = NOW(), m.IpAddress = IpAddress;
  INSERT INTO ReportCard.ExamSchoMarks (StudentId, ClassId, SectionId, SubjectId, ExamId, ExamToolId, AssignExamToolId, Session, BranchId,
      MarksObtain, AcademicClassId, AcademicSectionId, AcademicSubjectID, AcadmicSemesterNo, ExamType, AttempNo, CreatedBy, UpdatedOn, IpAddress)
    SELECT j.StudentId, j.ClassId, j.SectionId, j.SubjectId, j.ExamId, j.ExamToolId, j.AssignExamToolId, j.Session, j.BranchId, j.MarksObtain,
      j.AcademicClassId, j.AcademicSectionId, j.AcademicSubjectID, j.AcadmicSemesterNo, j.ExamType, j.AttempNo, j.CreatedBy, NOW(), IpAddress
    FROM ReportCard.MarksRows j
    WHERE NOT EXISTS (SELECT 1 FROM ReportCard.ExamSchoMarks m WHERE m.StudentId = j.StudentId AND m.AssignExamToolId = j.AssignExamToolId
      AND IFNULL(m.ExamType, '') = IFNULL(j.ExamType, '') AND IFNULL(m.AttempNo, 0) = IFNULL(j.AttempNo, 0));
  DROP TEMPORARY TABLE ReportCard.MarksRows;
  SET Rcode = 1, Rmessage = 'Marks saved';
END$$
DELIMITER ;

-- Report card ----------------------------------------------------------------------------------------------------------

-- The report card of the listed students (else the class's): school, scholastic marks, scholastic headers, the tools
-- of each other type assigned to the class in the session's exams, semi tools, and the saved results.
DROP PROCEDURE IF EXISTS ReportCard.GetReportCardForSelectedStudents2026;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetReportCardForSelectedStudents2026(IN Action VARCHAR(50), IN BranchId INT, IN SchoolId INT, IN Session VARCHAR(20),
  IN ClassId INT, IN SectionId INT, IN studentId LONGTEXT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DROP TEMPORARY TABLE IF EXISTS ReportCard.CardStudents;
  CREATE TEMPORARY TABLE ReportCard.CardStudents AS
    SELECT st.StudentId, st.StudentName, st.AdmissionNo AS AdmissionNumber, st.RollNo, st.FatherName, st.MotherName,
      DATE_FORMAT(st.DOB, '%d/%m/%Y') AS DOB, st.ClassId, IFNULL(c.ClassName, '') AS ClassName, st.SectionId,
      IFNULL(sec.SectionName, '') AS SectionName
    FROM quamerio.StudentMaster st
    LEFT JOIN quamerio.ClassMaster c ON c.ClassId = st.ClassId
    LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = st.SectionId
    WHERE st.BranchId = BranchId AND st.ClassId = ClassId AND (IFNULL(SectionId, 0) = 0 OR st.SectionId = SectionId)
      AND (st.StudentId IN (SELECT j.studentId FROM JSON_TABLE(studentId, '$[*]' COLUMNS (studentId INT PATH '$.studentId')) j)
        OR (JSON_LENGTH(IFNULL(studentId, '[]')) = 0 AND st.IsActive = 1));
  SELECT IFNULL(sc.SchoolName, '') AS SchoolName, b.BranchName, b.Address, b.ContactNo, b.EmailId, IFNULL(b.LogoPath, sc.LogoPath) AS LogoPath,
    Session AS Session
  FROM quamerio.BranchMaster b LEFT JOIN quamerio.SchoolMaster sc ON sc.SchoolId = b.SchoolId
  WHERE b.BranchId = BranchId;
  SELECT cs.*, x.ExamId, e.ExamName, x.SubjectId, IFNULL(s.SubjectName, '') AS SubjectName, x.ExamToolId, t.ExamToolName,
    x.AssignExamToolId, x.AssignedMaxMarks, m.MarksObtain
  FROM ReportCard.CardStudents cs
  JOIN ReportCard.ExamSchoMarks m ON m.StudentId = cs.StudentId
  JOIN ReportCard.AssignExamTool x ON x.AssignExamToolId = m.AssignExamToolId AND x.ToolType = 'Scholastic'
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId AND (IFNULL(Session, '') = '' OR e.Session = Session)
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = x.SubjectId
  ORDER BY cs.StudentId, x.ExamId, x.SubjectId, x.AssignExamToolId;
  SELECT x.ExamId, e.ExamName, e.DisplayExamName, x.SubjectId, IFNULL(s.SubjectName, '') AS SubjectName, x.ExamToolId, t.ExamToolName,
    x.AssignExamToolId, x.AssignedMaxMarks
  FROM ReportCard.AssignExamTool x
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId AND (IFNULL(Session, '') = '' OR e.Session = Session)
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = x.SubjectId
  WHERE x.ToolType = 'Scholastic' AND x.BranchId = BranchId AND x.ClassId = ClassId
  ORDER BY x.ExamId, x.SubjectId, x.AssignExamToolId;
  SELECT cs.StudentId, cs.StudentName, x.ExamId, e.ExamName, x.ExamToolId, t.ExamToolName, x.AssignExamToolId
  FROM ReportCard.CardStudents cs
  JOIN ReportCard.AssignExamTool x ON x.ToolType = 'CoScholastic' AND x.ClassId = cs.ClassId AND x.BranchId = BranchId
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId AND (IFNULL(Session, '') = '' OR e.Session = Session)
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId ORDER BY cs.StudentId, x.ExamId, x.AssignExamToolId;
  SELECT cs.StudentId, cs.StudentName, x.ExamId, e.ExamName, x.ExamToolId, t.ExamToolName, x.AssignExamToolId
  FROM ReportCard.CardStudents cs
  JOIN ReportCard.AssignExamTool x ON x.ToolType = 'Discipline' AND x.ClassId = cs.ClassId AND x.BranchId = BranchId
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId AND (IFNULL(Session, '') = '' OR e.Session = Session)
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId ORDER BY cs.StudentId, x.ExamId, x.AssignExamToolId;
  SELECT cs.StudentId, cs.StudentName, x.ExamId, e.ExamName, x.ExamToolId, t.ExamToolName, x.AssignExamToolId
  FROM ReportCard.CardStudents cs
  JOIN ReportCard.AssignExamTool x ON x.ToolType = 'OtherDetails' AND x.ClassId = cs.ClassId AND x.BranchId = BranchId
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId AND (IFNULL(Session, '') = '' OR e.Session = Session)
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId ORDER BY cs.StudentId, x.ExamId, x.AssignExamToolId;
  SELECT cs.StudentId, cs.StudentName, x.ExamId, e.ExamName, x.ExamToolId, t.ExamToolName, x.AssignExamToolId
  FROM ReportCard.CardStudents cs
  JOIN ReportCard.AssignExamTool x ON x.ToolType = 'GradeSubject' AND x.ClassId = cs.ClassId AND x.BranchId = BranchId
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId AND (IFNULL(Session, '') = '' OR e.Session = Session)
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId ORDER BY cs.StudentId, x.ExamId, x.AssignExamToolId;
  SELECT cs.StudentId, cs.StudentName, x.ExamId, e.ExamName, x.SubjectId, x.ExamToolId, t.ExamToolName, x.ExamSemiToolId,
    st.ExamToolName AS ExamSemiToolName, x.AssignExamToolId
  FROM ReportCard.CardStudents cs
  JOIN ReportCard.AssignExamTool x ON x.ToolType = 'Semi' AND x.ClassId = cs.ClassId AND x.BranchId = BranchId
  JOIN ReportCard.ExamMaster e ON e.ExamId = x.ExamId AND (IFNULL(Session, '') = '' OR e.Session = Session)
  JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  JOIN ReportCard.ExamTool st ON st.ExamToolId = x.ExamSemiToolId ORDER BY cs.StudentId, x.ExamId, x.AssignExamToolId;
  SELECT cs.StudentId, cs.StudentName, r.ExamId, r.Term, r.Marks, r.Percentage, r.Attendance
  FROM ReportCard.CardStudents cs JOIN ReportCard.ReportCardResult r ON r.StudentId = cs.StudentId
  ORDER BY cs.StudentId, r.ExamId;
  DROP TEMPORARY TABLE ReportCard.CardStudents;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Regular and re-appear marks of the listed students (else the class's) in an exam, then the students, the subjects and
-- tools assigned in the exam, and the class's subject assignments.
DROP PROCEDURE IF EXISTS ReportCard.GetStudentRegularReAppearExamRecord;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetStudentRegularReAppearExamRecord(IN Action VARCHAR(50), IN BranchId INT, IN ClassId INT, IN SectionId INT,
  IN ExamId BIGINT, IN studentId LONGTEXT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DROP TEMPORARY TABLE IF EXISTS ReportCard.RecordStudents;
  CREATE TEMPORARY TABLE ReportCard.RecordStudents AS
    SELECT st.StudentId, st.StudentName, st.AdmissionNo AS AdmissionNumber, st.RollNo, st.FatherName, st.ClassId, st.SectionId
    FROM quamerio.StudentMaster st
    WHERE st.BranchId = BranchId AND st.ClassId = ClassId AND (IFNULL(SectionId, 0) = 0 OR st.SectionId = SectionId)
      AND (st.StudentId IN (SELECT j.studentId FROM JSON_TABLE(studentId, '$[*]' COLUMNS (studentId INT PATH '$.studentId')) j)
        OR (JSON_LENGTH(IFNULL(studentId, '[]')) = 0 AND st.IsActive = 1));
  SELECT rs.StudentId, rs.StudentName, rs.AdmissionNumber, rs.RollNo, m.ExamId, m.SubjectId, IFNULL(s.SubjectName, '') AS SubjectName,
    m.ExamToolId, t.ExamToolName, m.AssignExamToolId, m.MarksObtain, m.ExamType, m.AttempNo
  FROM ReportCard.RecordStudents rs
  JOIN ReportCard.ExamSchoMarks m ON m.StudentId = rs.StudentId AND m.ExamId = ExamId
  LEFT JOIN ReportCard.ExamTool t ON t.ExamToolId = m.ExamToolId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = m.SubjectId
  ORDER BY rs.StudentId, m.SubjectId, m.AssignExamToolId, m.AttempNo;
  SELECT rs.* FROM ReportCard.RecordStudents rs ORDER BY rs.StudentId;
  SELECT DISTINCT x.SubjectId, IFNULL(s.SubjectName, '') AS SubjectName
  FROM ReportCard.AssignExamTool x LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = x.SubjectId
  WHERE x.ToolType = 'Scholastic' AND x.ExamId = ExamId AND x.ClassId = ClassId ORDER BY x.SubjectId;
  SELECT x.AssignExamToolId, x.SubjectId, x.ExamToolId, t.ExamToolName, x.AssignedMaxMarks
  FROM ReportCard.AssignExamTool x JOIN ReportCard.ExamTool t ON t.ExamToolId = x.ExamToolId
  WHERE x.ToolType = 'Scholastic' AND x.ExamId = ExamId AND x.ClassId = ClassId ORDER BY x.SubjectId, x.AssignExamToolId;
  SELECT a.ClassSubjectAssignmentId, a.ClassId, a.SectionId, a.SubjectId, IFNULL(s.SubjectName, '') AS SubjectName, a.StaffId
  FROM quamerio.ClassSubjectAssignment a LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = a.SubjectId
  WHERE a.BranchId = BranchId AND a.ClassId = ClassId AND (IFNULL(SectionId, 0) = 0 OR IFNULL(a.SectionId, 0) IN (0, SectionId))
    AND a.IsActive = 1
  ORDER BY a.SubjectId;
  DROP TEMPORARY TABLE ReportCard.RecordStudents;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Saves each student's result (percentage, marks, attendance) and subject marks for an exam and term, replacing what
-- was saved before for that student, exam and term.
DROP PROCEDURE IF EXISTS AL_SaveReportCardResult;
DELIMITER $$
CREATE PROCEDURE AL_SaveReportCardResult(IN ReportCardResult LONGTEXT, IN ReportCardResultDetails LONGTEXT, IN CreatedBy INT,
  OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS ResultRows;
  CREATE TEMPORARY TABLE ResultRows AS
    SELECT * FROM JSON_TABLE(ReportCardResult, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId', ClassId INT PATH '$.ClassId',
      SectionId INT PATH '$.SectionId', ExamId INT PATH '$.ExamId', StudentId INT PATH '$.StudentId',
      Percentage DECIMAL(8,2) PATH '$.Percentage', Marks DECIMAL(10,2) PATH '$.Marks', Term VARCHAR(50) PATH '$.Term',
      Attendance VARCHAR(20) PATH '$.Attendance')) j;
  DROP TEMPORARY TABLE IF EXISTS ResultDetailRows;
  CREATE TEMPORARY TABLE ResultDetailRows AS
    SELECT * FROM JSON_TABLE(ReportCardResultDetails, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId', ClassId INT PATH '$.ClassId',
      SectionId INT PATH '$.SectionId', SubjectId INT PATH '$.SubjectId', ExamId INT PATH '$.ExamId', StudentId INT PATH '$.StudentId',
      MarksObtain DECIMAL(10,2) PATH '$.MarksObtain', Term VARCHAR(50) PATH '$.Term')) j;
  DELETE r FROM ReportCard.ReportCardResult r JOIN ResultRows j
    ON r.StudentId = j.StudentId AND r.ExamId = j.ExamId AND IFNULL(r.Term, '') = IFNULL(j.Term, '');
  DELETE d FROM ReportCard.ReportCardResultDetail d JOIN (SELECT DISTINCT k.StudentId, k.ExamId, k.Term FROM ResultDetailRows k) j
    ON d.StudentId = j.StudentId AND d.ExamId = j.ExamId AND IFNULL(d.Term, '') = IFNULL(j.Term, '');
  INSERT INTO ReportCard.ReportCardResult (BranchId, ClassId, SectionId, ExamId, StudentId, Percentage, Marks, Term, Attendance, CreatedBy)
    SELECT j.BranchId, j.ClassId, j.SectionId, j.ExamId, j.StudentId, j.Percentage, j.Marks, j.Term, j.Attendance, CreatedBy FROM ResultRows j;
  INSERT INTO ReportCard.ReportCardResultDetail (BranchId, ClassId, SectionId, SubjectId, ExamId, StudentId, MarksObtain, Term, CreatedBy)
    SELECT j.BranchId, j.ClassId, j.SectionId, j.SubjectId, j.ExamId, j.StudentId, j.MarksObtain, j.Term, CreatedBy FROM ResultDetailRows j;
  DROP TEMPORARY TABLE ResultRows;
  DROP TEMPORARY TABLE ResultDetailRows;
  SET Rcode = 1, Rmessage = 'Report card results saved';
END$$
DELIMITER ;

-- The saved results of a class (or section) and term with the students' positions by percentage, by attendance, and in
-- each subject by marks.
DROP PROCEDURE IF EXISTS GetTopperResults;
DELIMITER $$
CREATE PROCEDURE GetTopperResults(IN BranchId INT, IN ClassId INT, IN SectionId INT, IN Term VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT r.StudentId, st.StudentName, st.AdmissionNo AS AdmissionNumber, r.ExamId, r.ClassId AS ClassID, r.SectionId AS SectionID, r.Term,
    IFNULL(c.ClassName, '') AS ClassName, IFNULL(sec.SectionName, '') AS SectionName,
    RANK() OVER (PARTITION BY r.ExamId, r.Term ORDER BY r.Percentage DESC) AS Position, st.RollNo, r.Marks AS GrandTotal, r.Percentage
  FROM ReportCard.ReportCardResult r
  JOIN quamerio.StudentMaster st ON st.StudentId = r.StudentId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = r.ClassId
  LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = r.SectionId
  WHERE r.BranchId = BranchId AND r.ClassId = ClassId AND (IFNULL(SectionId, 0) = 0 OR r.SectionId = SectionId)
    AND (IFNULL(Term, '') = '' OR r.Term = Term)
  ORDER BY r.ExamId, r.Term, Position, st.StudentName;
  SELECT a.StudentId, st.StudentName, st.AdmissionNo AS AdmissionNumber, a.ExamId, a.ClassId AS ClassID, a.SectionId AS SectionID, a.Term,
    IFNULL(c.ClassName, '') AS ClassName, IFNULL(sec.SectionName, '') AS SectionName,
    RANK() OVER (PARTITION BY a.ExamId, a.Term ORDER BY a.AttendancePercentage DESC) AS RankNo, st.RollNo, a.Attendance,
    a.AttendancePercentage
  FROM (SELECT r.*, IF(r.Attendance LIKE '%/%',
      ROUND(CAST(SUBSTRING_INDEX(r.Attendance, '/', 1) AS DECIMAL(10,2)) * 100 / NULLIF(CAST(SUBSTRING_INDEX(r.Attendance, '/', -1) AS DECIMAL(10,2)), 0), 2),
      CAST(r.Attendance AS DECIMAL(10,2))) AS AttendancePercentage
    FROM ReportCard.ReportCardResult r
    WHERE r.BranchId = BranchId AND r.ClassId = ClassId AND (IFNULL(SectionId, 0) = 0 OR r.SectionId = SectionId)
      AND (IFNULL(Term, '') = '' OR r.Term = Term) AND IFNULL(r.Attendance, '') <> '') a
  JOIN quamerio.StudentMaster st ON st.StudentId = a.StudentId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = a.ClassId
  LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = a.SectionId
  ORDER BY a.ExamId, a.Term, RankNo, st.StudentName;
  SELECT d.StudentId, d.SubjectId, st.StudentName, st.AdmissionNo AS AdmissionNumber, d.MarksObtain, IFNULL(s.SubjectName, '') AS SubjectName,
    d.ExamId, d.ClassId AS ClassID, d.Term, IFNULL(c.ClassName, '') AS ClassMasterName, IFNULL(sec.SectionName, '') AS SectionName,
    RANK() OVER (PARTITION BY d.ExamId, d.Term, d.SubjectId ORDER BY d.MarksObtain DESC) AS RankNo, st.RollNo
  FROM ReportCard.ReportCardResultDetail d
  JOIN quamerio.StudentMaster st ON st.StudentId = d.StudentId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = d.SubjectId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = d.ClassId
  LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = d.SectionId
  WHERE d.BranchId = BranchId AND d.ClassId = ClassId AND (IFNULL(SectionId, 0) = 0 OR d.SectionId = SectionId)
    AND (IFNULL(Term, '') = '' OR d.Term = Term)
  ORDER BY d.ExamId, d.Term, d.SubjectId, RankNo, st.StudentName;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- The students of a class (or section) that has the subject assigned.
DROP PROCEDURE IF EXISTS GetStudentSubjectsDetailsSubjectWise;
DELIMITER $$
CREATE PROCEDURE GetStudentSubjectsDetailsSubjectWise(IN ClassId INT, IN BranchId INT, IN SectionId INT, IN SubjectId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT st.StudentId, st.StudentName, st.AdmissionNo AS AdmissionNumber, st.RollNo, st.ClassId, IFNULL(c.ClassName, '') AS ClassName,
    st.SectionId, IFNULL(sec.SectionName, '') AS SectionName, s.SubjectId, s.SubjectName
  FROM quamerio.StudentMaster st
  JOIN quamerio.SubjectMaster s ON s.SubjectId = SubjectId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = st.ClassId
  LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = st.SectionId
  WHERE st.BranchId = BranchId AND st.ClassId = ClassId AND st.IsActive = 1 AND (IFNULL(SectionId, 0) = 0 OR st.SectionId = SectionId)
    AND EXISTS (SELECT 1 FROM quamerio.ClassSubjectAssignment a WHERE a.ClassId = st.ClassId AND a.SubjectId = SubjectId AND a.IsActive = 1
      AND IFNULL(a.SectionId, 0) IN (0, st.SectionId))
  ORDER BY st.SectionId, st.RollNo, st.StudentName;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Class test marks ------------------------------------------------------------------------------------------------------

-- A student's class test marks in a subject and test type, one row per test across sessions.
DROP PROCEDURE IF EXISTS GetTestMarksRecordForSessionCompare;
DELIMITER $$
CREATE PROCEDURE GetTestMarksRecordForSessionCompare(IN BranchId INT, IN StudentId INT, IN SubjectId INT, IN TestType VARCHAR(100),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT tm.StudentId, st.AdmissionNo AS Admissionnumber, st.StudentName, IFNULL(c.ClassName, '') AS ClassName,
    IFNULL(sec.SectionName, '') AS SectionName, tm.TestType, IFNULL(s.SubjectName, '') AS Subject, tm.Session,
    DATE_FORMAT(tm.TestDate, '%d/%m/%Y') AS Testdate, tm.MaxMarks, CONCAT(CAST(tm.MarksObtain AS DOUBLE), '/', CAST(tm.MaxMarks AS DOUBLE)) AS DisplayMarks,
    ROUND(tm.MarksObtain * 100 / NULLIF(tm.MaxMarks, 0), 2) AS Percentage
  FROM ReportCard.TestMarks tm
  JOIN quamerio.StudentMaster st ON st.StudentId = tm.StudentId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = tm.ClassId
  LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = tm.SectionId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = tm.SubjectId
  WHERE tm.BranchId = BranchId AND tm.StudentId = StudentId AND (IFNULL(SubjectId, 0) = 0 OR tm.SubjectId = SubjectId)
    AND (IFNULL(TestType, '') = '' OR tm.TestType = TestType)
  ORDER BY tm.Session, tm.TestDate;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Re-appear ------------------------------------------------------------------------------------------------------------

-- Students of a branch (or one student) with the subjects they failed.
DROP PROCEDURE IF EXISTS GetStudentwiseReappearSubjectList;
DELIMITER $$
CREATE PROCEDURE GetStudentwiseReappearSubjectList(IN StudentMasterId INT, IN Action VARCHAR(50), IN BranchId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT st.StudentId AS StudentMasterId, st.StudentName, st.ClassId, IFNULL(c.ClassName, '') AS ClassName, IFNULL(st.SectionId, 0) AS SectionId,
    IFNULL(sec.SectionName, '') AS SectionName, st.BranchId, IFNULL(CAST(st.RollNo AS SIGNED), 0) AS RollNo, st.MobileNo1, st.MobileNo2,
    st.Address AS AddressLine1, '' AS AddressLine2, 0 AS AcademicClassId, '' AS AcademicClassName, '' AS AcademicSection
  FROM quamerio.StudentMaster st
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = st.ClassId
  LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = st.SectionId
  WHERE st.BranchId = BranchId AND (IFNULL(StudentMasterId, 0) = 0 OR st.StudentId = StudentMasterId)
    AND EXISTS (SELECT 1 FROM ReportCard.FailedExamSubject f WHERE f.StudentId = st.StudentId)
  ORDER BY st.ClassId, st.SectionId, st.StudentName;
  SELECT f.FailedExamSubjectId, f.StudentId AS StudentMasterId, st.ClassId, IFNULL(c.ClassName, '') AS ClassName,
    IFNULL(st.SectionId, 0) AS SectionId, IFNULL(sec.SectionName, '') AS SectionName, f.SubjectId, IFNULL(s.SubjectName, '') AS SubjectName,
    0 AS AcademicClassId, '' AS AcademicClassName, 0 AS AcademicSectionId, '' AS AcademicSectionName, IFNULL(f.ExamSchoMarksId, 0) AS ExamSchoMarksId,
    f.ExamId, IFNULL(e.ExamName, '') AS ExamName, IFNULL(f.AcadmicSubjectId, 0) AS AcadmicSubjectId, '' AS AcademicSubjectName,
    IFNULL(f.Marks, 0) AS Marks
  FROM ReportCard.FailedExamSubject f
  JOIN quamerio.StudentMaster st ON st.StudentId = f.StudentId
  LEFT JOIN ReportCard.ExamMaster e ON e.ExamId = f.ExamId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = st.ClassId
  LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = st.SectionId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = f.SubjectId
  WHERE st.BranchId = BranchId AND (IFNULL(StudentMasterId, 0) = 0 OR f.StudentId = StudentMasterId)
  ORDER BY f.StudentId, f.ExamId, f.SubjectId;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Re-appear applications of a branch, class, section, exam or student, then their subject lines.
DROP PROCEDURE IF EXISTS ReportCard.GetBranchAndClassWiseAppliedReAppearForm;
DELIMITER $$
CREATE PROCEDURE ReportCard.GetBranchAndClassWiseAppliedReAppearForm(IN Action VARCHAR(50), IN BranchId INT, IN ClassId INT, IN SectionId INT,
  IN ExamId BIGINT, IN StudentId BIGINT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DROP TEMPORARY TABLE IF EXISTS ReportCard.Applications;
  CREATE TEMPORARY TABLE ReportCard.Applications AS
    SELECT ap.*, st.StudentName, st.FatherName, st.MotherName, st.MobileNo1, st.Address, st.ClassId, st.SectionId, st.Session AS StudentSession
    FROM ReportCard.StudentReExamApplication ap JOIN quamerio.StudentMaster st ON st.StudentId = ap.StudentId
    WHERE ap.BranchId = BranchId AND (IFNULL(ClassId, 0) = 0 OR st.ClassId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR st.SectionId = SectionId)
      AND (IFNULL(ExamId, 0) = 0 OR ap.ExamId = ExamId) AND (IFNULL(StudentId, 0) = 0 OR ap.StudentId = StudentId);
  SELECT 0 AS AcadmicClassId, 0 AS AcadmicSectionId, 0 AS AcadmicSemesterNo, '' AS AcademicClassName, '' AS AcademicSectionName,
    ap.Address AS AddressLine1, '' AS AddressLine2, ap.ApplicationNo, ap.ApplicationType, DATE_FORMAT(ap.AppliedOn, '%d/%m/%Y') AS AppliedOn,
    ap.ApplicationId AS ApllicationId, ap.BranchId, IFNULL(c.ClassName, '') AS ClassName, IFNULL(ap.ClassId, 0) AS CurrentClassId, ap.ExamId,
    IFNULL(e.ExamName, '') AS ExamName, e.Session AS ExamSession, IFNULL(ap.FailedExamId, 0) AS FailedExamId, ap.FatherName, ap.MobileNo1,
    ap.MotherName, IFNULL(ap.SchoolId, 0) AS SchoolId, IFNULL(ap.SectionId, 0) AS SectionId, IFNULL(sec.SectionName, '') AS SectionName,
    ap.StudentSession AS Session, ap.Status, ap.StudentId, ap.StudentName, DATE_FORMAT(ap.SubmittedOn, '%d/%m/%Y') AS SubmittedOn,
    (SELECT COUNT(*) FROM ReportCard.StudentReExamApplicationDetail d WHERE d.ApplicationId = ap.ApplicationId) AS TotalSubjects
  FROM ReportCard.Applications ap
  LEFT JOIN ReportCard.ExamMaster e ON e.ExamId = ap.ExamId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = ap.ClassId
  LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = ap.SectionId
  ORDER BY ap.ApplicationId;
  SELECT '' AS AcademicSubjectName, IFNULL(d.AcadmicSubjectId, 0) AS AcadmicSubjectId, d.ApplicationDetailId, IFNULL(d.AttemptNo, 0) AS AttemptNo,
    ap.BranchId, DATE_FORMAT(d.CreatedOn, '%d/%m/%Y') AS CreatedOn, ap.ExamId, IFNULL(e.ExamName, '') AS ExamName,
    IFNULL(ap.FailedExamId, 0) AS FailedExamId, IFNULL(fe.ExamName, '') AS FailedExamName, IFNULL(d.FailedExamSubjectId, 0) AS FailedExamSubjectId,
    IFNULL(d.FailedSubjectId, 0) AS FailedSubjectId, IFNULL(d.Fees, 0) AS Fees, IFNULL(d.IsSelected, 0) AS IsSelected,
    ap.ApplicationId AS ReApplicationId, IFNULL(ap.SchoolId, 0) AS SchoolId, ap.StudentId, ap.StudentName, IFNULL(d.FailedSubjectId, 0) AS SubjectId,
    IFNULL(s.SubjectName, '') AS SubjectName
  FROM ReportCard.Applications ap
  JOIN ReportCard.StudentReExamApplicationDetail d ON d.ApplicationId = ap.ApplicationId
  LEFT JOIN ReportCard.ExamMaster e ON e.ExamId = ap.ExamId
  LEFT JOIN ReportCard.ExamMaster fe ON fe.ExamId = ap.FailedExamId
  LEFT JOIN quamerio.SubjectMaster s ON s.SubjectId = d.FailedSubjectId
  ORDER BY ap.ApplicationId, d.ApplicationDetailId;
  DROP TEMPORARY TABLE ReportCard.Applications;
  SET Rcode = 1, Rmessage = 'Show Record';
END$$
DELIMITER ;

-- Sets an application's status to the Action sent (e.g. Approved, Rejected), with the remarks.
DROP PROCEDURE IF EXISTS ReportCard.UpdateReAppearApplicationStatus;
DELIMITER $$
CREATE PROCEDURE ReportCard.UpdateReAppearApplicationStatus(IN Action VARCHAR(50), IN Id INT, IN BranchId INT, IN CreatedBy INT,
  IN Remarks VARCHAR(500), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE ReportCard.StudentReExamApplication ap SET ap.Status = Action, ap.Remarks = Remarks, ap.UpdatedBy = CreatedBy, ap.UpdatedOn = NOW()
    WHERE ap.ApplicationId = Id;
  SET Rcode = 1, Rmessage = CONCAT('Application ', Action);
END$$
DELIMITER ;

-- Classes and sections -------------------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS RALVINEX.`GetAllClass&SectionByBranchId`;
DELIMITER $$
CREATE PROCEDURE RALVINEX.`GetAllClass&SectionByBranchId`(IN BranchId INT)
BEGIN
  SELECT c.ClassId, c.ClassName, s.SectionId, s.SectionName, 0 AS AcademicSectionId
  FROM quamerio.ClassMaster c JOIN quamerio.SectionMaster s ON s.ClassId = c.ClassId AND s.IsActive = 1
  WHERE c.BranchId = BranchId AND c.IsActive = 1
  ORDER BY c.OrderNo, c.ClassId, s.SectionName;
END$$
DELIMITER ;
