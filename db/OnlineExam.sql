-- 006 VALRIVEX online exam: exams of a class subject and the students enrolled in them, the questions of an exam's
-- modules (ModuleMaster, written by SaveUpdateModule, is in QuestionBank.sql), a student's attempt at a module, the
-- answers a student saves and the checking of subjective ones, and previous years' question papers.
-- A question's marks are its own (subjective) or else its module's QuestionMark (objective). ModuleType 2 is subjective.
CREATE TABLE IF NOT EXISTS ExamMaster (
  ExamId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, ExamName VARCHAR(200), ExamCode VARCHAR(50), ClassSubjectId INT,
  Description VARCHAR(1000), ExamStartDate DATE, ExamEndDate DATE, ExamStartTime VARCHAR(20), ExamEndTime VARCHAR(20),
  IsMultiModule INT DEFAULT 0, ExamStatus VARCHAR(50), ExamFinalStatus INT DEFAULT 0, Reason VARCHAR(500),
  IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedUserID INT,
  UpdatedOn DATETIME, IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS ExamStudent (
  ExamStudentId INT AUTO_INCREMENT PRIMARY KEY, ExamId INT, StudentId INT, InsertedUserID INT,
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50), UNIQUE KEY (ExamId, StudentId));

-- A question of an exam module; SerialNo orders the module's questions (QuestionNumber 1, 2... in that order).
CREATE TABLE IF NOT EXISTS QuestionMaster (
  QuestionId INT AUTO_INCREMENT PRIMARY KEY, ModuleId INT, SerialNo INT, Question TEXT, QuestionImage VARCHAR(500),
  AnswerOption1 VARCHAR(1000), AnswerOption2 VARCHAR(1000), AnswerOption3 VARCHAR(1000), AnswerOption4 VARCHAR(1000),
  AnswerOptionImage1 VARCHAR(500), AnswerOptionImage2 VARCHAR(500), AnswerOptionImage3 VARCHAR(500),
  AnswerOptionImage4 VARCHAR(500), CorrectOption VARCHAR(50), CorrectOptionText VARCHAR(1000), QuestionMarks INT,
  WebURL VARCHAR(500), IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

-- A student's answer to a question: an empty SelectedAnswer is a skipped question. MarksObtained, CheckedAnswer and
-- CheckerComment are the checker's (subjective modules).
CREATE TABLE IF NOT EXISTS StudentAnswer (
  StudentAnswerId INT AUTO_INCREMENT PRIMARY KEY, StudentId INT, QuestionId INT, ModuleId INT, SelectedAnswer TEXT,
  TimeConsumed INT, MarksObtained INT, CheckedAnswer TEXT, CheckerComment VARCHAR(1000), CheckedUserID INT,
  CheckedOn DATETIME, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UNIQUE KEY (StudentId, QuestionId));

-- A student's attempt at a module: started when the questions are first read, completed by InsertModuleCompletion,
-- its checking finalized by FinalizeModuleChecking.
CREATE TABLE IF NOT EXISTS StudentModuleAttempt (
  StudentModuleAttemptId INT AUTO_INCREMENT PRIMARY KEY, StudentId INT, ModuleId INT, StartedOn DATETIME,
  IsCompleted INT DEFAULT 0, CompletedOn DATETIME, IsCheckingFinalized INT DEFAULT 0, FinalizedUserID INT,
  FinalizedOn DATETIME, IPAddress VARCHAR(50), UNIQUE KEY (StudentId, ModuleId));

-- The question a student is on in a module.
CREATE TABLE IF NOT EXISTS ModuleCurrentQuestion (
  Idnum INT AUTO_INCREMENT PRIMARY KEY, ModuleID INT, QuestionID INT, StudentID INT, InsertUserID INT,
  InsertDateTime DATETIME DEFAULT CURRENT_TIMESTAMP, UNIQUE KEY (ModuleID, StudentID));

-- Previous years' question papers: QuestionType 1 a paper of a class subject (CommonId = ClassSubjectAssignmentId),
-- 2 a paper of a chapter (CommonId = ChapterMasterId); each paper has documents.
CREATE TABLE IF NOT EXISTS QuestionPaperYearMaster (
  QPYearMasterId INT AUTO_INCREMENT PRIMARY KEY, YearName INT, IsActive INT DEFAULT 1);

CREATE TABLE IF NOT EXISTS QuestionPaper (
  QuestionPaperHeaderId INT AUTO_INCREMENT PRIMARY KEY, QuestionPaperHeader VARCHAR(500), QuestionYear INT,
  QuestionType INT, CommonId INT, QuestionDescription VARCHAR(1000), IsActive INT DEFAULT 1, InsertedUserID INT,
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS QuestionPaperDocument (
  DocumentId INT AUTO_INCREMENT PRIMARY KEY, QuestionPaperHeaderId INT, DocumentName VARCHAR(500), FullPath VARCHAR(1000),
  DocumentType VARCHAR(50), IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

-- An exam with the names of its class, subject and branch, as the exam lists show it.
CREATE OR REPLACE VIEW ExamListView AS
  SELECT e.ExamId, e.ExamName, e.ExamCode, e.ExamStatus, cm.ClassName AS ClassMasterName, IFNULL(a.ClassId, 0) AS ClassMasterId,
    s.SubjectName, IFNULL(a.SubjectId, 0) AS SubjectMasterID, IFNULL(e.ClassSubjectId, 0) AS ClassSubjectId, e.IsActive,
    e.Description, DATE_FORMAT(e.ExamStartDate, '%d-%m-%Y') AS ExamStartDate, DATE_FORMAT(e.ExamEndDate, '%d-%m-%Y') AS ExamEndDate,
    e.ExamStartTime, e.ExamEndTime, IFNULL(e.IsMultiModule, 0) AS IsMultiModule, '' AS ViewButtons, IFNULL(e.BranchId, 0) AS BranchId,
    b.BranchName, DATE_FORMAT(e.ExamStartDate, '%d %b %Y') AS NewExamStartDate, DATE_FORMAT(e.ExamEndDate, '%d %b %Y') AS NewExamEndDate,
    e.ExamStartTime AS NewExamStartTime, e.ExamEndTime AS NewExamEndTime, IFNULL(e.ExamFinalStatus, 0) AS ExamFinalStatus,
    e.ExamStartDate AS StartDate, e.ExamEndDate AS EndDate
  FROM ExamMaster e LEFT JOIN ClassSubjectAssignment a ON a.ClassSubjectAssignmentId = e.ClassSubjectId
    LEFT JOIN ClassMaster cm ON cm.ClassId = a.ClassId LEFT JOIN SubjectMaster s ON s.SubjectId = a.SubjectId
    LEFT JOIN BranchMaster b ON b.BranchId = e.BranchId;

-- The text of an option named by its number (1-4) or letter (A-D); any other value is taken as the text itself.
DROP FUNCTION IF EXISTS ExamOptionText;
DELIMITER $$
CREATE FUNCTION ExamOptionText(Opt VARCHAR(1000), O1 VARCHAR(1000), O2 VARCHAR(1000), O3 VARCHAR(1000), O4 VARCHAR(1000))
  RETURNS VARCHAR(1000) DETERMINISTIC
BEGIN
  RETURN CASE UPPER(TRIM(Opt)) WHEN '1' THEN O1 WHEN 'A' THEN O1 WHEN '2' THEN O2 WHEN 'B' THEN O2
    WHEN '3' THEN O3 WHEN 'C' THEN O3 WHEN '4' THEN O4 WHEN 'D' THEN O4 ELSE Opt END;
END$$
DELIMITER ;

-- A module's total marks.
DROP FUNCTION IF EXISTS ExamModuleTotalMarks;
DELIMITER $$
CREATE FUNCTION ExamModuleTotalMarks(ModuleId INT) RETURNS INT READS SQL DATA
BEGIN
  RETURN (SELECT IFNULL(SUM(IFNULL(q.QuestionMarks, IFNULL(m.QuestionMark, 0))), 0)
    FROM QuestionMaster q LEFT JOIN ModuleMaster m ON m.ModuleId = q.ModuleId WHERE q.ModuleId = ModuleId AND q.IsActive = 1);
END$$
DELIMITER ;

-- A student's score in a module: subjective, the checker's marks; objective, the marks of each right answer, less the
-- module's NegativeMarkingPercentage of a question's marks for each wrong one when the module has negative marking.
DROP FUNCTION IF EXISTS ExamModuleScore;
DELIMITER $$
CREATE FUNCTION ExamModuleScore(StudentId INT, ModuleId INT) RETURNS INT READS SQL DATA
BEGIN
  RETURN (SELECT ROUND(IFNULL(SUM(CASE
      WHEN m.ModuleType = 2 THEN IFNULL(a.MarksObtained, 0)
      WHEN IFNULL(TRIM(a.SelectedAnswer), '') = '' THEN 0
      WHEN UPPER(TRIM(a.SelectedAnswer)) = UPPER(TRIM(q.CorrectOption)) THEN IFNULL(q.QuestionMarks, IFNULL(m.QuestionMark, 0))
      WHEN m.IsNegativeMarking = 1 THEN -IFNULL(q.QuestionMarks, IFNULL(m.QuestionMark, 0)) * IFNULL(m.NegativeMarkingPercentage, 0) / 100
      ELSE 0 END), 0))
    FROM StudentAnswer a JOIN QuestionMaster q ON q.QuestionId = a.QuestionId AND q.IsActive = 1
      LEFT JOIN ModuleMaster m ON m.ModuleId = q.ModuleId
    WHERE a.StudentId = StudentId AND q.ModuleId = ModuleId);
END$$
DELIMITER ;

-- Exams ---------------------------------------------------------------------------------------------------------------
-- Dates come as yyyy-MM-dd; a new exam gets the code EX00001...
DROP PROCEDURE IF EXISTS SP_AddUpdateExam;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateExam(INOUT ExamId INT, IN BranchId INT, IN ExamName VARCHAR(200), IN ClassSubjectId INT,
  IN Description VARCHAR(1000), IN ExamStartDate DATE, IN ExamEndDate DATE, IN ExamStartTime VARCHAR(20),
  IN ExamEndTime VARCHAR(20), IN IsMultiModule INT, IN UserId INT, IN IPAddess VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(ExamId, 0) = 0 THEN
    INSERT INTO ExamMaster (BranchId, ExamName, ClassSubjectId, Description, ExamStartDate, ExamEndDate, ExamStartTime,
      ExamEndTime, IsMultiModule, InsertedUserID, IPAddress)
      VALUES (BranchId, ExamName, ClassSubjectId, Description, ExamStartDate, ExamEndDate, ExamStartTime, ExamEndTime,
        IsMultiModule, UserId, IPAddess);
    SET ExamId = LAST_INSERT_ID();
    UPDATE ExamMaster e SET e.ExamCode = CONCAT('EX', LPAD(ExamId, 5, '0')) WHERE e.ExamId = ExamId;
    SET Rcode = 1, Rmessage = 'Exam saved';
  ELSE
    UPDATE ExamMaster e SET e.BranchId = BranchId, e.ExamName = ExamName, e.ClassSubjectId = ClassSubjectId,
      e.Description = Description, e.ExamStartDate = ExamStartDate, e.ExamEndDate = ExamEndDate,
      e.ExamStartTime = ExamStartTime, e.ExamEndTime = ExamEndTime, e.IsMultiModule = IsMultiModule,
      e.UpdatedUserID = UserId, e.UpdatedOn = NOW(), e.IPAddress = IPAddess
      WHERE e.ExamId = ExamId;
    SET Rcode = 1, Rmessage = 'Exam updated';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_AddUpdateExamNew;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateExamNew(INOUT ExamId INT, IN BranchId INT, IN ExamName VARCHAR(200), IN ClassSubjectId INT,
  IN Description VARCHAR(1000), IN ExamStartDate DATE, IN ExamEndDate DATE, IN ExamStartTime VARCHAR(20),
  IN ExamEndTime VARCHAR(20), IN IsMultiModule INT, IN UserId INT, IN IPAddess VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL SP_AddUpdateExam(ExamId, BranchId, ExamName, ClassSubjectId, Description, ExamStartDate, ExamEndDate, ExamStartTime,
    ExamEndTime, IsMultiModule, UserId, IPAddess, Rcode, Rmessage);
END$$
DELIMITER ;

-- The exams of a branch / class subject / one exam (0 or NULL: all); Action 'DELETE' deactivates ExamId.
DROP PROCEDURE IF EXISTS SP_GETDelExamListNew;
DELIMITER $$
CREATE PROCEDURE SP_GETDelExamListNew(IN Action VARCHAR(20), IN BranchId INT, IN ClassSubjectId INT, IN ExamId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE ExamMaster e SET e.IsActive = 0 WHERE e.ExamId = ExamId;
    SET Rcode = 1, Rmessage = 'Exam deleted';
  ELSE
    SELECT v.* FROM ExamListView v
      WHERE v.IsActive = 1 AND (IFNULL(BranchId, 0) = 0 OR v.BranchId = BranchId)
        AND (IFNULL(ClassSubjectId, 0) = 0 OR v.ClassSubjectId = ClassSubjectId) AND (IFNULL(ExamId, 0) = 0 OR v.ExamId = ExamId)
      ORDER BY v.StartDate DESC, v.ExamId DESC;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETDelExamList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelExamList(IN Action VARCHAR(20), IN BranchId INT, IN ClassSubjectId INT, IN ExamId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL SP_GETDelExamListNew(Action, BranchId, ClassSubjectId, ExamId, Rcode, Rmessage);
END$$
DELIMITER ;

-- Exams whose ExamStatus (FinalizeUnfinalizeExam) is a request.
DROP PROCEDURE IF EXISTS SP_GETRequestedExamList;
DELIMITER $$
CREATE PROCEDURE SP_GETRequestedExamList(OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT v.* FROM ExamListView v WHERE v.IsActive = 1 AND UPPER(v.ExamStatus) LIKE 'REQUEST%' ORDER BY v.ExamId DESC;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The exams of a class subject running on StartDate (NULL: all).
DROP PROCEDURE IF EXISTS SP_GetExamClassSubjectDateWise;
DELIMITER $$
CREATE PROCEDURE SP_GetExamClassSubjectDateWise(IN ClassSubjectId INT, IN StartDate DATE, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT e.ExamId, e.ExamName, e.Description FROM ExamMaster e
    WHERE e.IsActive = 1 AND e.ClassSubjectId = ClassSubjectId
      AND (StartDate IS NULL OR StartDate BETWEEN e.ExamStartDate AND IFNULL(e.ExamEndDate, e.ExamStartDate))
    ORDER BY e.ExamStartDate, e.ExamId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- ExamStatus 'Finalize'/'Finalized'/'1' finalizes the exam (ExamFinalStatus 1); any other status unfinalizes it.
DROP PROCEDURE IF EXISTS SP_Finalizeunfinalizeexam;
DELIMITER $$
CREATE PROCEDURE SP_Finalizeunfinalizeexam(IN ExamId INT, IN ExamStatus VARCHAR(50), IN Reason VARCHAR(500), IN UserId VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE ExamMaster e SET e.ExamStatus = ExamStatus, e.Reason = Reason,
    e.ExamFinalStatus = IF(UPPER(ExamStatus) IN ('1', 'FINALIZE', 'FINALIZED'), 1, 0), e.UpdatedUserID = NULLIF(UserId, ''),
    e.UpdatedOn = NOW()
    WHERE e.ExamId = ExamId;
  SET Rcode = 1, Rmessage = IF(UPPER(ExamStatus) IN ('1', 'FINALIZE', 'FINALIZED'), 'Exam finalized', 'Exam status saved');
END$$
DELIMITER ;

-- The exams' modules of a branch, with how many questions each holds of its NoOfQuestion.
DROP PROCEDURE IF EXISTS SP_GetExamModuleList;
DELIMITER $$
CREATE PROCEDURE SP_GetExamModuleList(IN BranchId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT v.ExamId, v.ExamName, v.SubjectName, v.ClassMasterName AS ClassName, v.NewExamStartDate, v.ExamFinalStatus,
    m.ModuleId AS ModuleID, m.ModuleTitle, IFNULL(m.ModuleType, 1) AS ModuleTypeId,
    CONCAT((SELECT COUNT(*) FROM QuestionMaster q WHERE q.ModuleId = m.ModuleId AND q.IsActive = 1), ' / ',
      IFNULL(m.NoOfQuestion, 0)) AS QuestionSummery
    FROM ExamListView v JOIN ModuleMaster m ON m.ExamId = v.ExamId AND m.IsActive = 1
    WHERE v.IsActive = 1 AND (IFNULL(BranchId, 0) = 0 OR v.BranchId = BranchId)
    ORDER BY v.ExamId DESC, m.ModuleId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Enrollment ----------------------------------------------------------------------------------------------------------
-- Action 'ENROLLED': the students enrolled in ExamId; otherwise the students of the class (and section) of the class
-- subject (ClassSubjectId, else the exam's) not enrolled yet.
DROP PROCEDURE IF EXISTS SP_GetStudentForExamEnrollment;
DELIMITER $$
CREATE PROCEDURE SP_GetStudentForExamEnrollment(IN Action VARCHAR(20), IN ClassSubjectId INT, IN ExamId INT, IN BranchId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'ENROLLED' THEN
    SELECT st.StudentId AS StudentMasterId, st.StudentName, st.EnrollmentNo, st.AdmissionNo AS AdmissionNumber, st.RollNo,
      sec.SectionName AS Section, cm.ClassName AS Class
      FROM ExamStudent x JOIN StudentMaster st ON st.StudentId = x.StudentId
        LEFT JOIN ClassMaster cm ON cm.ClassId = st.ClassId LEFT JOIN SectionMaster sec ON sec.SectionId = st.SectionId
      WHERE x.ExamId = ExamId ORDER BY st.StudentName;
  ELSE
    SELECT st.StudentId AS StudentMasterId, st.StudentName, st.EnrollmentNo, st.AdmissionNo AS AdmissionNumber, st.RollNo,
      sec.SectionName AS Section, cm.ClassName AS Class
      FROM ClassSubjectAssignment a JOIN StudentMaster st ON st.ClassId = a.ClassId
          AND (IFNULL(a.SectionId, 0) = 0 OR st.SectionId = a.SectionId)
        LEFT JOIN ClassMaster cm ON cm.ClassId = st.ClassId LEFT JOIN SectionMaster sec ON sec.SectionId = st.SectionId
      WHERE a.ClassSubjectAssignmentId = IFNULL(NULLIF(ClassSubjectId, 0), (SELECT e.ClassSubjectId FROM ExamMaster e WHERE e.ExamId = ExamId))
        AND st.IsActive = 1 AND (IFNULL(BranchId, 0) = 0 OR st.BranchId = BranchId)
        AND NOT EXISTS (SELECT 1 FROM ExamStudent x WHERE x.ExamId = ExamId AND x.StudentId = st.StudentId)
      ORDER BY st.StudentName;
  END IF;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Action 'ENROLL' enrolls the students of the comma list StudentListId in ExamId, 'UNENROLL' takes them out.
DROP PROCEDURE IF EXISTS SP_EnrollUnEnrollStudentExamNew;
DELIMITER $$
CREATE PROCEDURE SP_EnrollUnEnrollStudentExamNew(IN Action VARCHAR(20), IN ExamId INT, IN StudentListId VARCHAR(4000),
  IN CreatedBy INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'ENROLL' THEN
    INSERT IGNORE INTO ExamStudent (ExamId, StudentId, InsertedUserID, IPAddress)
      SELECT ExamId, x.Id, CreatedBy, IPAddress FROM JSON_TABLE(CONCAT('[', StudentListId, ']'), '$[*]' COLUMNS (Id INT PATH '$')) x;
    SET Rcode = 1, Rmessage = 'Students enrolled';
  ELSEIF Action = 'UNENROLL' THEN
    DELETE s FROM ExamStudent s WHERE s.ExamId = ExamId AND FIND_IN_SET(s.StudentId, REPLACE(StudentListId, ' ', '')) > 0;
    SET Rcode = 1, Rmessage = 'Students unenrolled';
  ELSE
    SET Rcode = 0, Rmessage = 'Unknown action';
  END IF;
END$$
DELIMITER ;

-- A student's exams and modules -----------------------------------------------------------------------------------------
-- Each module of each exam the student is enrolled in (TimeType 2: question-wise time, else module-wise).
DROP PROCEDURE IF EXISTS SP_GETStudentWiseExamList;
DELIMITER $$
CREATE PROCEDURE SP_GETStudentWiseExamList(IN StudentID INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT v.ExamId, v.ExamName, v.ExamCode, v.ClassMasterName, v.ClassMasterId, v.SubjectName, v.SubjectMasterID,
    v.ClassSubjectId, v.IsActive, v.Description, v.ExamStartDate, m.ModuleId AS ModuleID, m.ModuleTitle,
    IF(m.TimeType = 2, 1, 0) AS IsQuestionWiseTime, IF(m.TimeType = 2, 0, 1) AS IsModuleWiseTime,
    IFNULL(m.QuestionWiseTime, 0) AS QuestionWiseTime, IFNULL(m.ModuleWiseTime, 0) AS ModuleWiseTime
    FROM ExamStudent x JOIN ExamListView v ON v.ExamId = x.ExamId AND v.IsActive = 1
      JOIN ModuleMaster m ON m.ExamId = v.ExamId AND m.IsActive = 1
    WHERE x.StudentId = StudentID ORDER BY v.StartDate, v.ExamId, m.ModuleId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The exams the student is enrolled in whose dates include today.
DROP PROCEDURE IF EXISTS SP_GetExamListForAttemption;
DELIMITER $$
CREATE PROCEDURE SP_GetExamListForAttemption(IN StudentID INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT v.ExamId, v.ExamName, v.Description, v.ExamStartDate, v.ExamStartTime, v.ExamEndDate, v.ExamEndTime
    FROM ExamStudent x JOIN ExamListView v ON v.ExamId = x.ExamId
    WHERE x.StudentId = StudentID AND v.IsActive = 1 AND (v.StartDate IS NULL OR v.StartDate <= CURDATE())
      AND (v.EndDate IS NULL OR v.EndDate >= CURDATE())
    ORDER BY v.StartDate, v.ExamId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The modules of an exam the student has not completed.
DROP PROCEDURE IF EXISTS SP_GetModuleListExamWiseForAttemption;
DELIMITER $$
CREATE PROCEDURE SP_GetModuleListExamWiseForAttemption(IN studentid INT, IN examid INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT m.ModuleId AS ModuleID, m.ModuleTitle, IF(m.TimeType = 2, 1, 0) AS IsQuestionWiseTime,
    IF(m.TimeType = 2, 0, 1) AS IsModuleWiseTime, IFNULL(m.QuestionWiseTime, 0) AS QuestionWiseTime,
    IFNULL(m.ModuleWiseTime, 0) AS ModuleWiseTime, IFNULL(m.IsNegativeMarking, 0) AS IsNegativeMarking,
    IFNULL(m.NegativeMarkingPercentage, 0) AS NegativeMarkingPercentage, v.ClassMasterName,
    IF(m.ModuleType = 2, 'Subjective', 'Objective') AS ModuleTypeName, IFNULL(m.ModuleType, 1) AS ModuleType
    FROM ModuleMaster m JOIN ExamListView v ON v.ExamId = m.ExamId
    WHERE m.ExamId = examid AND m.IsActive = 1
      AND NOT EXISTS (SELECT 1 FROM StudentModuleAttempt t WHERE t.StudentId = studentid AND t.ModuleId = m.ModuleId
        AND t.IsCompleted = 1)
    ORDER BY m.ModuleId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The modules the student has completed.
DROP PROCEDURE IF EXISTS SP_AttempedModuleListStudentwise;
DELIMITER $$
CREATE PROCEDURE SP_AttempedModuleListStudentwise(IN StudentID INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT v.ExamId, v.ExamName, v.Description, v.ExamStartDate, v.ExamStartTime, v.ExamEndDate, v.ExamEndTime,
    m.ModuleId AS ModuleID, m.ModuleTitle
    FROM StudentModuleAttempt t JOIN ModuleMaster m ON m.ModuleId = t.ModuleId JOIN ExamListView v ON v.ExamId = m.ExamId
    WHERE t.StudentId = StudentID AND t.IsCompleted = 1 ORDER BY t.CompletedOn, m.ModuleId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETModuleDetails;
DELIMITER $$
CREATE PROCEDURE SP_GETModuleDetails(IN ModuleID INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT IFNULL(m.ExamId, 0) AS ExamId, e.ExamName, m.ModuleTitle, m.ModuleId AS ModuleID,
    IF(m.TimeType = 2, 1, 0) AS IsQuestionWiseTime, IF(m.TimeType = 2, 0, 1) AS IsModuleWiseTime,
    IFNULL(m.QuestionWiseTime, 0) AS QuestionWiseTime, IFNULL(m.ModuleWiseTime, 0) AS ModuleWiseTime
    FROM ModuleMaster m LEFT JOIN ExamMaster e ON e.ExamId = m.ExamId WHERE m.ModuleId = ModuleID;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETModuleExamWise;
DELIMITER $$
CREATE PROCEDURE SP_GETModuleExamWise(IN studentid INT, IN moduleid INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  CALL SP_GETModuleDetails(moduleid, Rcode, Rmessage);
END$$
DELIMITER ;

-- Taking a module ---------------------------------------------------------------------------------------------------------
-- The questions the student still has to answer (QuestionStatus 1 not answered, 2 skipped), numbered in the module's
-- order, each with the module's TotalQuestion; none once the student has completed the module. The first read starts
-- the attempt; DateTime answers the time it started.
DROP PROCEDURE IF EXISTS SP_GetModuleWiseQuestions;
DELIMITER $$
CREATE PROCEDURE SP_GetModuleWiseQuestions(INOUT DateTime VARCHAR(50), IN StudentID INT, IN ModuleID INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT IGNORE INTO StudentModuleAttempt (StudentId, ModuleId, StartedOn) VALUES (StudentID, ModuleID, NOW());
  SELECT DATE_FORMAT(IFNULL(t.StartedOn, NOW()), '%Y-%m-%d %H:%i:%s') INTO DateTime FROM StudentModuleAttempt t
    WHERE t.StudentId = StudentID AND t.ModuleId = ModuleID;
  SELECT x.* FROM (
    SELECT ROW_NUMBER() OVER (ORDER BY q.SerialNo, q.QuestionId) AS QuestionNumber, q.QuestionId AS QuestionID,
      IFNULL(a.StudentAnswerId, 0) AS AnsweredQuestionID, e.ExamName, q.ModuleId AS ModuleID, m.ModuleTitle AS ModuleName,
      q.Question, q.AnswerOption1, q.AnswerOption2, q.AnswerOption3, q.AnswerOption4, a.SelectedAnswer AS Answer,
      COUNT(*) OVER () AS TotalQuestion,
      CASE WHEN a.StudentAnswerId IS NULL THEN '1' WHEN IFNULL(TRIM(a.SelectedAnswer), '') = '' THEN '2' ELSE '3' END AS QuestionStatus,
      q.QuestionImage, q.WebURL, IFNULL(q.QuestionMarks, IFNULL(m.QuestionMark, 0)) AS QuestionMarks
    FROM QuestionMaster q LEFT JOIN ModuleMaster m ON m.ModuleId = q.ModuleId LEFT JOIN ExamMaster e ON e.ExamId = m.ExamId
      LEFT JOIN StudentAnswer a ON a.QuestionId = q.QuestionId AND a.StudentId = StudentID
    WHERE q.ModuleId = ModuleID AND q.IsActive = 1) x
    WHERE x.QuestionStatus <> '3' AND NOT EXISTS (SELECT 1 FROM StudentModuleAttempt t WHERE t.StudentId = StudentID
      AND t.ModuleId = ModuleID AND t.IsCompleted = 1)
    ORDER BY x.QuestionNumber;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The same for a subjective module.
DROP PROCEDURE IF EXISTS SP_GetModuleWiseQuestionsSubjective;
DELIMITER $$
CREATE PROCEDURE SP_GetModuleWiseQuestionsSubjective(IN StudentID INT, IN ModuleID INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE Started VARCHAR(50);
  CALL SP_GetModuleWiseQuestions(Started, StudentID, ModuleID, Rcode, Rmessage);
END$$
DELIMITER ;

-- Saves (or replaces) the student's answer to a question; an empty answer skips it.
DROP PROCEDURE IF EXISTS sp_InsertQuestionAnswer;
DELIMITER $$
CREATE PROCEDURE sp_InsertQuestionAnswer(IN StudentID INT, IN QuestionID INT, IN SelectedAnswer TEXT, IN TimeConsumed INT,
  IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF EXISTS (SELECT 1 FROM StudentAnswer a WHERE a.StudentId = StudentID AND a.QuestionId = QuestionID) THEN
    UPDATE StudentAnswer a SET a.SelectedAnswer = SelectedAnswer, a.TimeConsumed = TimeConsumed, a.InsertedUserID = CreatedBy,
      a.InsertedOn = NOW()
      WHERE a.StudentId = StudentID AND a.QuestionId = QuestionID;
    SET Rcode = 1, Rmessage = 'Answer saved';
  ELSE
    INSERT INTO StudentAnswer (StudentId, QuestionId, ModuleId, SelectedAnswer, TimeConsumed, InsertedUserID)
      SELECT StudentID, q.QuestionId, q.ModuleId, SelectedAnswer, TimeConsumed, CreatedBy FROM QuestionMaster q
      WHERE q.QuestionId = QuestionID;
    SET Rcode = 1, Rmessage = 'Answer saved';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GetModuleCurrentQuestion;
DELIMITER $$
CREATE PROCEDURE SP_GetModuleCurrentQuestion(IN ModuleID BIGINT, IN StudentID BIGINT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT c.Idnum, c.ModuleID, c.QuestionID, c.StudentID, IFNULL(c.InsertUserID, 0) AS InsertUserID, c.InsertDateTime
    FROM ModuleCurrentQuestion c WHERE c.ModuleID = ModuleID AND c.StudentID = StudentID;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_AddUpdateModuleCurrentQuestion;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateModuleCurrentQuestion(IN ModuleID BIGINT, IN QuestionID BIGINT, IN StudentID BIGINT,
  IN InsertedUserID BIGINT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF EXISTS (SELECT 1 FROM ModuleCurrentQuestion c WHERE c.ModuleID = ModuleID AND c.StudentID = StudentID) THEN
    UPDATE ModuleCurrentQuestion c SET c.QuestionID = QuestionID, c.InsertUserID = InsertedUserID, c.InsertDateTime = NOW()
      WHERE c.ModuleID = ModuleID AND c.StudentID = StudentID;
  ELSE
    INSERT INTO ModuleCurrentQuestion (ModuleID, QuestionID, StudentID, InsertUserID)
      VALUES (ModuleID, QuestionID, StudentID, InsertedUserID);
  END IF;
  SET Rcode = 1, Rmessage = 'Current question saved';
END$$
DELIMITER ;

-- Completes the student's attempt; SameTimeExamResult 1 when the result can be shown now (objective), 0 when it waits
-- for checking (subjective).
DROP PROCEDURE IF EXISTS SP_AddModuleCompletedClass;
DELIMITER $$
CREATE PROCEDURE SP_AddModuleCompletedClass(IN studentid INT, IN moduleid INT, OUT Rcode SMALLINT,
  OUT SameTimeExamResult SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT IGNORE INTO StudentModuleAttempt (StudentId, ModuleId, StartedOn) VALUES (studentid, moduleid, NOW());
  UPDATE StudentModuleAttempt t SET t.IsCompleted = 1, t.CompletedOn = NOW() WHERE t.StudentId = studentid AND t.ModuleId = moduleid;
  SET SameTimeExamResult = IF(IFNULL((SELECT m.ModuleType FROM ModuleMaster m WHERE m.ModuleId = moduleid), 1) = 2, 0, 1);
  SET Rcode = 1, Rmessage = 'Module completed';
END$$
DELIMITER ;

-- Takes back the student's attempt at a module: answers, current question and completion.
DROP PROCEDURE IF EXISTS SP_ResetExamStudentwise;
DELIMITER $$
CREATE PROCEDURE SP_ResetExamStudentwise(IN StudentId INT, IN ModuleId INT, IN InsertedUserID INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  DELETE a FROM StudentAnswer a WHERE a.StudentId = StudentId AND a.ModuleId = ModuleId;
  DELETE c FROM ModuleCurrentQuestion c WHERE c.StudentID = StudentId AND c.ModuleID = ModuleId;
  DELETE t FROM StudentModuleAttempt t WHERE t.StudentId = StudentId AND t.ModuleId = ModuleId;
  SET Rcode = 1, Rmessage = 'Exam reset';
END$$
DELIMITER ;

-- Questions of a module ---------------------------------------------------------------------------------------------------
-- The caller reads Rcode back as the question's id; Rcode stays 1.
DROP PROCEDURE IF EXISTS SP_AddUpdateQuestion;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateQuestion(IN ModuleID INT, IN QuestionID INT, IN Question TEXT, IN AnswerOption1 VARCHAR(1000),
  IN AnswerOption2 VARCHAR(1000), IN AnswerOption3 VARCHAR(1000), IN AnswerOption4 VARCHAR(1000), IN CorrectOption VARCHAR(50),
  IN QuestionImage VARCHAR(500), IN InsertedUserID INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(QuestionID, 0) = 0 THEN
    INSERT INTO QuestionMaster (ModuleId, SerialNo, Question, AnswerOption1, AnswerOption2, AnswerOption3, AnswerOption4,
      CorrectOption, QuestionImage, InsertedUserID, IPAddress)
      SELECT ModuleID, IFNULL(MAX(q.SerialNo), 0) + 1, Question, AnswerOption1, AnswerOption2, AnswerOption3, AnswerOption4,
        CorrectOption, QuestionImage, InsertedUserID, IPAddress FROM QuestionMaster q WHERE q.ModuleId = ModuleID;
    SET Rcode = 1, Rmessage = 'Question saved';
  ELSE
    UPDATE QuestionMaster q SET q.ModuleId = ModuleID, q.Question = Question, q.AnswerOption1 = AnswerOption1,
      q.AnswerOption2 = AnswerOption2, q.AnswerOption3 = AnswerOption3, q.AnswerOption4 = AnswerOption4,
      q.CorrectOption = CorrectOption, q.QuestionImage = QuestionImage, q.IPAddress = IPAddress
      WHERE q.QuestionId = QuestionID;
    SET Rcode = 1, Rmessage = 'Question updated';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_AddUpdateQuestionSubjective;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateQuestionSubjective(IN ModuleID INT, IN QuestionID INT, IN Question TEXT,
  IN QuestionImage VARCHAR(500), IN QuestionMark INT, IN InsertedUserID INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(QuestionID, 0) = 0 THEN
    INSERT INTO QuestionMaster (ModuleId, SerialNo, Question, QuestionImage, QuestionMarks, InsertedUserID, IPAddress)
      SELECT ModuleID, IFNULL(MAX(q.SerialNo), 0) + 1, Question, QuestionImage, QuestionMark, InsertedUserID, IPAddress
      FROM QuestionMaster q WHERE q.ModuleId = ModuleID;
    SET Rcode = 1, Rmessage = 'Question saved';
  ELSE
    UPDATE QuestionMaster q SET q.ModuleId = ModuleID, q.Question = Question, q.QuestionImage = QuestionImage,
      q.QuestionMarks = QuestionMark, q.IPAddress = IPAddress
      WHERE q.QuestionId = QuestionID;
    SET Rcode = 1, Rmessage = 'Question updated';
  END IF;
END$$
DELIMITER ;

-- QuestionList: JSON rows {QuestionMasterId (0: new), QuestionNumber, QuestionText, QuestionImage, AnswerOptionA..D,
-- AnswerOptionImageA..D, CorrectAnswerOption, CorrectAnswerOptionText} of ModuleId.
DROP PROCEDURE IF EXISTS SP_AddExamQuestions;
DELIMITER $$
CREATE PROCEDURE SP_AddExamQuestions(IN Action VARCHAR(20), IN ModuleId INT, IN QuestionId INT, IN QuestionList LONGTEXT,
  IN CreatedBy INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE LastNo INT;
  SELECT IFNULL(MAX(q.SerialNo), 0) INTO LastNo FROM QuestionMaster q WHERE q.ModuleId = ModuleId;
  UPDATE QuestionMaster q JOIN JSON_TABLE(QuestionList, '$[*]' COLUMNS (QuestionMasterId INT PATH '$.QuestionMasterId',
      QuestionNumber INT PATH '$.QuestionNumber', QuestionText TEXT PATH '$.QuestionText',
      QuestionImage VARCHAR(500) PATH '$.QuestionImage', AnswerOptionA VARCHAR(1000) PATH '$.AnswerOptionA',
      AnswerOptionImageA VARCHAR(500) PATH '$.AnswerOptionImageA', AnswerOptionB VARCHAR(1000) PATH '$.AnswerOptionB',
      AnswerOptionImageB VARCHAR(500) PATH '$.AnswerOptionImageB', AnswerOptionC VARCHAR(1000) PATH '$.AnswerOptionC',
      AnswerOptionImageC VARCHAR(500) PATH '$.AnswerOptionImageC', AnswerOptionD VARCHAR(1000) PATH '$.AnswerOptionD',
      AnswerOptionImageD VARCHAR(500) PATH '$.AnswerOptionImageD', CorrectAnswerOption VARCHAR(50) PATH '$.CorrectAnswerOption',
      CorrectAnswerOptionText VARCHAR(1000) PATH '$.CorrectAnswerOptionText')) x ON q.QuestionId = x.QuestionMasterId
    SET q.SerialNo = IFNULL(NULLIF(x.QuestionNumber, 0), q.SerialNo), q.Question = x.QuestionText,
      q.QuestionImage = x.QuestionImage, q.AnswerOption1 = x.AnswerOptionA, q.AnswerOptionImage1 = x.AnswerOptionImageA,
      q.AnswerOption2 = x.AnswerOptionB, q.AnswerOptionImage2 = x.AnswerOptionImageB, q.AnswerOption3 = x.AnswerOptionC,
      q.AnswerOptionImage3 = x.AnswerOptionImageC, q.AnswerOption4 = x.AnswerOptionD, q.AnswerOptionImage4 = x.AnswerOptionImageD,
      q.CorrectOption = x.CorrectAnswerOption, q.CorrectOptionText = x.CorrectAnswerOptionText, q.IPAddress = IPAddress
    WHERE q.ModuleId = ModuleId;
  INSERT INTO QuestionMaster (ModuleId, SerialNo, Question, QuestionImage, AnswerOption1, AnswerOptionImage1, AnswerOption2,
    AnswerOptionImage2, AnswerOption3, AnswerOptionImage3, AnswerOption4, AnswerOptionImage4, CorrectOption, CorrectOptionText,
    InsertedUserID, IPAddress)
    SELECT ModuleId, IFNULL(NULLIF(x.QuestionNumber, 0), LastNo + x.n), x.QuestionText, x.QuestionImage, x.AnswerOptionA,
      x.AnswerOptionImageA, x.AnswerOptionB, x.AnswerOptionImageB, x.AnswerOptionC, x.AnswerOptionImageC, x.AnswerOptionD,
      x.AnswerOptionImageD, x.CorrectAnswerOption, x.CorrectAnswerOptionText, CreatedBy, IPAddress
    FROM JSON_TABLE(QuestionList, '$[*]' COLUMNS (n FOR ORDINALITY, QuestionMasterId INT PATH '$.QuestionMasterId',
      QuestionNumber INT PATH '$.QuestionNumber', QuestionText TEXT PATH '$.QuestionText',
      QuestionImage VARCHAR(500) PATH '$.QuestionImage', AnswerOptionA VARCHAR(1000) PATH '$.AnswerOptionA',
      AnswerOptionImageA VARCHAR(500) PATH '$.AnswerOptionImageA', AnswerOptionB VARCHAR(1000) PATH '$.AnswerOptionB',
      AnswerOptionImageB VARCHAR(500) PATH '$.AnswerOptionImageB', AnswerOptionC VARCHAR(1000) PATH '$.AnswerOptionC',
      AnswerOptionImageC VARCHAR(500) PATH '$.AnswerOptionImageC', AnswerOptionD VARCHAR(1000) PATH '$.AnswerOptionD',
      AnswerOptionImageD VARCHAR(500) PATH '$.AnswerOptionImageD', CorrectAnswerOption VARCHAR(50) PATH '$.CorrectAnswerOption',
      CorrectAnswerOptionText VARCHAR(1000) PATH '$.CorrectAnswerOptionText')) x
    WHERE IFNULL(x.QuestionMasterId, 0) = 0;
  SET Rcode = 1, Rmessage = 'Questions saved';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_DeleteExamQuestions;
DELIMITER $$
CREATE PROCEDURE SP_DeleteExamQuestions(IN Action VARCHAR(20), IN QuestionId INT, IN CreatedBy INT, IN IPAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE QuestionMaster q SET q.IsActive = 0, q.IPAddress = IPAddress WHERE q.QuestionId = QuestionId;
  SET Rcode = 1, Rmessage = 'Question deleted';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GetModuleWiseExamQuestionsList;
DELIMITER $$
CREATE PROCEDURE SP_GetModuleWiseExamQuestionsList(IN Action VARCHAR(20), IN ModuleId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT q.QuestionId AS QuestionID, q.SerialNo, q.Question, q.QuestionImage, q.AnswerOption1, q.AnswerOptionImage1,
    q.AnswerOption2, q.AnswerOptionImage2, q.AnswerOption3, q.AnswerOptionImage3, q.AnswerOption4, q.AnswerOptionImage4,
    q.CorrectOption, IFNULL(q.CorrectOptionText, ExamOptionText(q.CorrectOption, q.AnswerOption1, q.AnswerOption2,
      q.AnswerOption3, q.AnswerOption4)) AS CorrectOptionText
    FROM QuestionMaster q WHERE q.ModuleId = ModuleId AND q.IsActive = 1 ORDER BY q.SerialNo, q.QuestionId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The questions of a module, with its exam and branch.
DROP PROCEDURE IF EXISTS SP_GETQuestionListModuleWise;
DELIMITER $$
CREATE PROCEDURE SP_GETQuestionListModuleWise(IN ModuleId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT v.BranchId, v.BranchName, IFNULL(m.ExamId, 0) AS ExamId, v.ExamName, q.ModuleId AS ModuleID, m.ModuleTitle,
    q.QuestionId AS QuestionID, q.Question, q.AnswerOption1, q.AnswerOption2, q.AnswerOption3, q.AnswerOption4,
    q.CorrectOption, q.QuestionImage, IFNULL(q.QuestionMarks, IFNULL(m.QuestionMark, 0)) AS QuestionMarks
    FROM QuestionMaster q LEFT JOIN ModuleMaster m ON m.ModuleId = q.ModuleId LEFT JOIN ExamListView v ON v.ExamId = m.ExamId
    WHERE q.ModuleId = ModuleId AND q.IsActive = 1 ORDER BY q.SerialNo, q.QuestionId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GetQuestionList;
DELIMITER $$
CREATE PROCEDURE SP_GetQuestionList(IN ModuleId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT q.ModuleId AS ModuleID, q.QuestionId AS QuestionID, q.Question, q.AnswerOption1, q.AnswerOption2, q.AnswerOption3,
    q.AnswerOption4, q.CorrectOption, q.QuestionImage, IFNULL(q.QuestionMarks, m.QuestionMark) AS QuestionMarks
    FROM QuestionMaster q LEFT JOIN ModuleMaster m ON m.ModuleId = q.ModuleId
    WHERE q.ModuleId = ModuleId AND q.IsActive = 1 ORDER BY q.SerialNo, q.QuestionId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- One question (QuestionID) or all; Action 'DELETE' deletes QuestionID.
DROP PROCEDURE IF EXISTS SP_GETDelQuestionList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelQuestionList(IN Action VARCHAR(20), IN QuestionID INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE QuestionMaster q SET q.IsActive = 0 WHERE q.QuestionId = QuestionID;
    SET Rcode = 1, Rmessage = 'Question deleted';
  ELSE
    SELECT q.QuestionId AS QuestionID, IFNULL(q.ModuleId, 0) AS ModuleID, e.ExamName, m.ModuleTitle, q.Question,
      q.AnswerOption1, q.AnswerOption2, q.AnswerOption3, q.AnswerOption4, q.CorrectOption
      FROM QuestionMaster q LEFT JOIN ModuleMaster m ON m.ModuleId = q.ModuleId LEFT JOIN ExamMaster e ON e.ExamId = m.ExamId
      WHERE q.IsActive = 1 AND (IFNULL(QuestionID, 0) = 0 OR q.QuestionId = QuestionID) ORDER BY q.ModuleId, q.SerialNo, q.QuestionId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- Deletes the questions of the comma list selectedid; answers the questions left in their modules.
DROP PROCEDURE IF EXISTS SP_DeleteSelectedQuestionList;
DELIMITER $$
CREATE PROCEDURE SP_DeleteSelectedQuestionList(IN selectedid VARCHAR(4000), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE QuestionMaster q SET q.IsActive = 0 WHERE FIND_IN_SET(q.QuestionId, REPLACE(selectedid, ' ', '')) > 0;
  SELECT q.QuestionId AS QuestionID, IFNULL(q.ModuleId, 0) AS ModuleID, e.ExamName, m.ModuleTitle, q.Question,
    q.AnswerOption1, q.AnswerOption2, q.AnswerOption3, q.AnswerOption4, q.CorrectOption
    FROM QuestionMaster q LEFT JOIN ModuleMaster m ON m.ModuleId = q.ModuleId LEFT JOIN ExamMaster e ON e.ExamId = m.ExamId
    WHERE q.IsActive = 1 AND q.ModuleId IN (SELECT d.ModuleId FROM QuestionMaster d
      WHERE FIND_IN_SET(d.QuestionId, REPLACE(selectedid, ' ', '')) > 0)
    ORDER BY q.ModuleId, q.SerialNo, q.QuestionId;
  SET Rcode = 1, Rmessage = 'Questions deleted';
END$$
DELIMITER ;

-- The modules of ExamId (or one module); Action 'DELETE' deletes ModuleId.
DROP PROCEDURE IF EXISTS SP_GETDelModuleList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelModuleList(IN Action VARCHAR(20), IN ModuleId INT, IN ExamId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE ModuleMaster m SET m.IsActive = 0 WHERE m.ModuleId = ModuleId;
    SET Rcode = 1, Rmessage = 'Module deleted';
  ELSE
    SELECT m.ModuleId AS ModuleID, m.ModuleTitle, IF(m.ModuleType = 2, 'Subjective', 'Objective') AS ModuleType
      FROM ModuleMaster m
      WHERE m.IsActive = 1 AND (IFNULL(ExamId, 0) = 0 OR m.ExamId = ExamId) AND (IFNULL(ModuleId, 0) = 0 OR m.ModuleId = ModuleId)
      ORDER BY m.ModuleId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- lstExcel: JSON rows {Question, AnswerOption1..4, CorrectOption} added to moduleid.
DROP PROCEDURE IF EXISTS sp_ImportQuestionare;
DELIMITER $$
CREATE PROCEDURE sp_ImportQuestionare(IN lstExcel LONGTEXT, IN examid INT, IN moduleid INT, IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE LastNo INT;
  SELECT IFNULL(MAX(q.SerialNo), 0) INTO LastNo FROM QuestionMaster q WHERE q.ModuleId = moduleid;
  INSERT INTO QuestionMaster (ModuleId, SerialNo, Question, AnswerOption1, AnswerOption2, AnswerOption3, AnswerOption4,
    CorrectOption, InsertedUserID, IPAddress)
    SELECT moduleid, LastNo + x.n, x.Question, x.AnswerOption1, x.AnswerOption2, x.AnswerOption3, x.AnswerOption4,
      x.CorrectOption, InsertedUserID, IPAddress
    FROM JSON_TABLE(lstExcel, '$[*]' COLUMNS (n FOR ORDINALITY, Question TEXT PATH '$.Question',
      AnswerOption1 VARCHAR(1000) PATH '$.AnswerOption1', AnswerOption2 VARCHAR(1000) PATH '$.AnswerOption2',
      AnswerOption3 VARCHAR(1000) PATH '$.AnswerOption3', AnswerOption4 VARCHAR(1000) PATH '$.AnswerOption4',
      CorrectOption VARCHAR(50) PATH '$.CorrectOption')) x;
  SET Rcode = 1, Rmessage = CONCAT(ROW_COUNT(), ' questions imported');
END$$
DELIMITER ;

-- lstExcel: JSON rows {Question, QuestionMarks} added to moduleid.
DROP PROCEDURE IF EXISTS sp_ImportQuestionareSubjective;
DELIMITER $$
CREATE PROCEDURE sp_ImportQuestionareSubjective(IN lstExcel LONGTEXT, IN examid INT, IN moduleid INT, IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE LastNo INT;
  SELECT IFNULL(MAX(q.SerialNo), 0) INTO LastNo FROM QuestionMaster q WHERE q.ModuleId = moduleid;
  INSERT INTO QuestionMaster (ModuleId, SerialNo, Question, QuestionMarks, InsertedUserID, IPAddress)
    SELECT moduleid, LastNo + x.n, x.Question, x.QuestionMarks, InsertedUserID, IPAddress
    FROM JSON_TABLE(lstExcel, '$[*]' COLUMNS (n FOR ORDINALITY, Question TEXT PATH '$.Question',
      QuestionMarks INT PATH '$.QuestionMarks')) x;
  SET Rcode = 1, Rmessage = CONCAT(ROW_COUNT(), ' questions imported');
END$$
DELIMITER ;

-- Checking and results ----------------------------------------------------------------------------------------------------
-- The students who answered in the module.
DROP PROCEDURE IF EXISTS SP_GetStudentListExamModuleWiseForChecking;
DELIMITER $$
CREATE PROCEDURE SP_GetStudentListExamModuleWiseForChecking(IN ModuleId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT st.StudentId AS StudentMasterId, st.StudentName, cm.ClassName, sec.SectionName AS Section, st.EnrollmentNo, st.RollNo
    FROM StudentMaster st LEFT JOIN ClassMaster cm ON cm.ClassId = st.ClassId LEFT JOIN SectionMaster sec ON sec.SectionId = st.SectionId
    WHERE st.StudentId IN (SELECT a.StudentId FROM StudentAnswer a WHERE a.ModuleId = ModuleId)
    ORDER BY st.StudentName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Each question of the module with the student's answer and its checking.
DROP PROCEDURE IF EXISTS SP_GetQuestionListModuleStudentWiseForChecking;
DELIMITER $$
CREATE PROCEDURE SP_GetQuestionListModuleStudentWiseForChecking(IN studentid INT, IN ModuleId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT q.QuestionId, q.Question, q.QuestionImage, IFNULL(q.QuestionMarks, IFNULL(m.QuestionMark, 0)) AS QuestionMarks,
    a.SelectedAnswer AS Answer, IFNULL(a.MarksObtained, 0) AS MarksObtained, a.CheckedAnswer, a.CheckerComment
    FROM QuestionMaster q LEFT JOIN ModuleMaster m ON m.ModuleId = q.ModuleId
      LEFT JOIN StudentAnswer a ON a.QuestionId = q.QuestionId AND a.StudentId = studentid
    WHERE q.ModuleId = ModuleId AND q.IsActive = 1 ORDER BY q.SerialNo, q.QuestionId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- lstExcel: JSON rows {QuestionId, QuestionMark (the marks given), StudentId, CheckerComment, CheckerAnswer}.
DROP PROCEDURE IF EXISTS SP_CheckQuestionModuleStudentwise;
DELIMITER $$
CREATE PROCEDURE SP_CheckQuestionModuleStudentwise(IN lstExcel LONGTEXT, IN InsertedUserID INT, IN IPAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  UPDATE StudentAnswer a JOIN JSON_TABLE(lstExcel, '$[*]' COLUMNS (QuestionId INT PATH '$.QuestionId',
      QuestionMark INT PATH '$.QuestionMark', StudentId INT PATH '$.StudentId', CheckerComment VARCHAR(1000) PATH '$.CheckerComment',
      CheckerAnswer TEXT PATH '$.CheckerAnswer')) x ON a.QuestionId = x.QuestionId AND a.StudentId = x.StudentId
    SET a.MarksObtained = x.QuestionMark, a.CheckerComment = x.CheckerComment, a.CheckedAnswer = x.CheckerAnswer,
      a.CheckedUserID = InsertedUserID, a.CheckedOn = NOW();
  SET Rcode = 1, Rmessage = 'Answers checked';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_FinalizeModuleChecking;
DELIMITER $$
CREATE PROCEDURE SP_FinalizeModuleChecking(IN StudentId INT, IN ModuleId INT, IN InsertedUserID INT, IN IPAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT IGNORE INTO StudentModuleAttempt (StudentId, ModuleId) VALUES (StudentId, ModuleId);
  UPDATE StudentModuleAttempt t SET t.IsCheckingFinalized = 1, t.FinalizedUserID = InsertedUserID, t.FinalizedOn = NOW(),
    t.IPAddress = IPAddress
    WHERE t.StudentId = StudentId AND t.ModuleId = ModuleId;
  SET Rcode = 1, Rmessage = 'Checking finalized';
END$$
DELIMITER ;

-- The student's result in a module (a question not answered counts as skipped).
DROP PROCEDURE IF EXISTS SP_GetExamResult;
DELIMITER $$
CREATE PROCEDURE SP_GetExamResult(IN studentid INT, IN ModuleId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT COUNT(*) AS TotalQuestion, IFNULL(SUM(IFNULL(TRIM(a.SelectedAnswer), '') <> ''), 0) AS AttempedQuestion,
    COUNT(*) - IFNULL(SUM(IFNULL(TRIM(a.SelectedAnswer), '') <> ''), 0) AS SkippedQuestion,
    IFNULL(SUM(IFNULL(TRIM(a.SelectedAnswer), '') <> '' AND UPPER(TRIM(a.SelectedAnswer)) = UPPER(TRIM(q.CorrectOption))), 0) AS RightQuestion,
    IFNULL(SUM(IFNULL(TRIM(a.SelectedAnswer), '') <> '' AND UPPER(TRIM(a.SelectedAnswer)) <> UPPER(TRIM(q.CorrectOption))), 0) AS WrongQuestion,
    ExamModuleScore(studentid, ModuleId) AS Score,
    IFNULL((SELECT m.ModuleType FROM ModuleMaster m WHERE m.ModuleId = ModuleId), 1) AS ModuleType
    FROM QuestionMaster q LEFT JOIN StudentAnswer a ON a.QuestionId = q.QuestionId AND a.StudentId = studentid
    WHERE q.ModuleId = ModuleId AND q.IsActive = 1;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Each question of the module (or of every module of the exam) with the right and the student's option and its text;
-- Status 'RIGHT', 'WRONG' or 'SKIPPED' keeps only those questions.
DROP PROCEDURE IF EXISTS SP_GetModuleResultDetailStudentWiseForQuiz;
DELIMITER $$
CREATE PROCEDURE SP_GetModuleResultDetailStudentWiseForQuiz(IN studentid INT, IN ModuleId INT, IN Status VARCHAR(20),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT x.* FROM (
    SELECT ROW_NUMBER() OVER (ORDER BY q.SerialNo, q.QuestionId) AS SerialNo, q.Question, q.AnswerOption1, q.AnswerOption2,
      q.AnswerOption3, q.AnswerOption4, q.CorrectOption, a.SelectedAnswer AS MySelectedOption,
      IFNULL(q.CorrectOptionText, ExamOptionText(q.CorrectOption, q.AnswerOption1, q.AnswerOption2, q.AnswerOption3, q.AnswerOption4)) AS CorrectAnswer,
      ExamOptionText(a.SelectedAnswer, q.AnswerOption1, q.AnswerOption2, q.AnswerOption3, q.AnswerOption4) AS MySelectedAnswer,
      q.QuestionImage, q.WebURL,
      CASE WHEN IFNULL(TRIM(a.SelectedAnswer), '') = '' THEN 'SKIPPED'
        WHEN UPPER(TRIM(a.SelectedAnswer)) = UPPER(TRIM(q.CorrectOption)) THEN 'RIGHT' ELSE 'WRONG' END AS AnswerStatus
    FROM QuestionMaster q LEFT JOIN StudentAnswer a ON a.QuestionId = q.QuestionId AND a.StudentId = studentid
    WHERE q.ModuleId = ModuleId AND q.IsActive = 1) x
    WHERE UPPER(IFNULL(Status, '')) NOT IN ('RIGHT', 'WRONG', 'SKIPPED') OR x.AnswerStatus = UPPER(Status)
    ORDER BY x.SerialNo;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GetModuleResultDetailStudentWise;
DELIMITER $$
CREATE PROCEDURE SP_GetModuleResultDetailStudentWise(IN studentid INT, IN ModuleId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  CALL SP_GetModuleResultDetailStudentWiseForQuiz(studentid, ModuleId, NULL, Rcode, Rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GetExamResultDetailStudentWise;
DELIMITER $$
CREATE PROCEDURE SP_GetExamResultDetailStudentWise(IN studentid INT, IN ExamID INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT q.Question, q.AnswerOption1, q.AnswerOption2, q.AnswerOption3, q.AnswerOption4, q.CorrectOption,
    a.SelectedAnswer AS MySelectedOption,
    IFNULL(q.CorrectOptionText, ExamOptionText(q.CorrectOption, q.AnswerOption1, q.AnswerOption2, q.AnswerOption3, q.AnswerOption4)) AS CorrectAnswer,
    ExamOptionText(a.SelectedAnswer, q.AnswerOption1, q.AnswerOption2, q.AnswerOption3, q.AnswerOption4) AS MySelectedAnswer,
    q.QuestionImage, q.WebURL
    FROM ModuleMaster m JOIN QuestionMaster q ON q.ModuleId = m.ModuleId AND q.IsActive = 1
      LEFT JOIN StudentAnswer a ON a.QuestionId = q.QuestionId AND a.StudentId = studentid
    WHERE m.ExamId = ExamID AND m.IsActive = 1 ORDER BY m.ModuleId, q.SerialNo, q.QuestionId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GetModuleResultDetailStudentWiseSubjective;
DELIMITER $$
CREATE PROCEDURE SP_GetModuleResultDetailStudentWiseSubjective(IN studentid INT, IN ModuleId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  SELECT q.Question, a.SelectedAnswer AS MySelectedAnswer, q.QuestionImage, q.WebURL,
    IFNULL(q.QuestionMarks, IFNULL(m.QuestionMark, 0)) AS QuestionMarks, IFNULL(a.MarksObtained, 0) AS MarksObtained,
    a.CheckerComment
    FROM QuestionMaster q LEFT JOIN ModuleMaster m ON m.ModuleId = q.ModuleId
      LEFT JOIN StudentAnswer a ON a.QuestionId = q.QuestionId AND a.StudentId = studentid
    WHERE q.ModuleId = ModuleId AND q.IsActive = 1 ORDER BY q.SerialNo, q.QuestionId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Each student who answered in the module: its marks and the module's total.
DROP PROCEDURE IF EXISTS SP_ModulewiseResultForTeacher;
DELIMITER $$
CREATE PROCEDURE SP_ModulewiseResultForTeacher(IN ModuleId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT ExamModuleTotalMarks(ModuleId) AS TotalQuestionMarks, ExamModuleScore(st.StudentId, ModuleId) AS Marks,
    st.StudentId, st.StudentName, cm.ClassName AS ClassMasterName, sec.SectionName, st.EnrollmentNo
    FROM StudentMaster st LEFT JOIN ClassMaster cm ON cm.ClassId = st.ClassId LEFT JOIN SectionMaster sec ON sec.SectionId = st.SectionId
    WHERE st.StudentId IN (SELECT a.StudentId FROM StudentAnswer a WHERE a.ModuleId = ModuleId)
    ORDER BY st.StudentName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Each student who answered in the exam: its marks and the total over the exam's modules.
DROP PROCEDURE IF EXISTS SP_ExamwiseResultForTeacher;
DELIMITER $$
CREATE PROCEDURE SP_ExamwiseResultForTeacher(IN ExamID INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT IFNULL((SELECT SUM(ExamModuleTotalMarks(m.ModuleId)) FROM ModuleMaster m WHERE m.ExamId = ExamID AND m.IsActive = 1), 0) AS TotalQuestionMarks,
    IFNULL((SELECT SUM(ExamModuleScore(st.StudentId, m.ModuleId)) FROM ModuleMaster m WHERE m.ExamId = ExamID AND m.IsActive = 1), 0) AS Marks,
    st.StudentId, st.StudentName, cm.ClassName AS ClassMasterName, sec.SectionName, st.EnrollmentNo
    FROM StudentMaster st LEFT JOIN ClassMaster cm ON cm.ClassId = st.ClassId LEFT JOIN SectionMaster sec ON sec.SectionId = st.SectionId
    WHERE st.StudentId IN (SELECT a.StudentId FROM StudentAnswer a JOIN ModuleMaster m ON m.ModuleId = a.ModuleId WHERE m.ExamId = ExamID)
    ORDER BY st.StudentName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Question papers -----------------------------------------------------------------------------------------------------------
-- Action 'DELETE' deactivates QPYearMasterId; otherwise the active years (or one).
DROP PROCEDURE IF EXISTS SP_GETDelQuestionPaperYearMasterList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelQuestionPaperYearMasterList(IN Action VARCHAR(20), IN QPYearMasterId INT, OUT Rcode SMALLINT,
  OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE QuestionPaperYearMaster y SET y.IsActive = 0 WHERE y.QPYearMasterId = QPYearMasterId;
    SET Rcode = 1, Rmessage = 'Year deleted';
  ELSE
    SELECT y.QPYearMasterId, IFNULL(y.YearName, 0) AS YearName, y.IsActive FROM QuestionPaperYearMaster y
      WHERE y.IsActive = 1 AND (IFNULL(QPYearMasterId, 0) = 0 OR y.QPYearMasterId = QPYearMasterId) ORDER BY y.YearName DESC;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_AddUpdateQuestionPaper;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateQuestionPaper(INOUT QuestionPaperHeaderId INT, IN QuestionPaperHeader VARCHAR(500),
  IN QuestionYear INT, IN QuestionType INT, IN CommonId INT, IN QuestionDescription VARCHAR(1000), IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(QuestionPaperHeaderId, 0) = 0 THEN
    INSERT INTO QuestionPaper (QuestionPaperHeader, QuestionYear, QuestionType, CommonId, QuestionDescription, InsertedUserID, IPAddress)
      VALUES (QuestionPaperHeader, QuestionYear, QuestionType, CommonId, QuestionDescription, InsertedUserID, IPAddress);
    SET QuestionPaperHeaderId = LAST_INSERT_ID(), Rcode = 1, Rmessage = 'Question paper saved';
  ELSE
    UPDATE QuestionPaper p SET p.QuestionPaperHeader = QuestionPaperHeader, p.QuestionYear = QuestionYear,
      p.QuestionType = QuestionType, p.CommonId = CommonId, p.QuestionDescription = QuestionDescription, p.IPAddress = IPAddress
      WHERE p.QuestionPaperHeaderId = QuestionPaperHeaderId;
    SET Rcode = 1, Rmessage = 'Question paper updated';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_QuestionPaperDocument;
DELIMITER $$
CREATE PROCEDURE SP_QuestionPaperDocument(INOUT QuestionPaperDocumentId INT, IN QuestionPaperHeaderId INT,
  IN DocumentName VARCHAR(500), IN FullPath VARCHAR(1000), IN DocumentType VARCHAR(50), IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(QuestionPaperDocumentId, 0) = 0 THEN
    INSERT INTO QuestionPaperDocument (QuestionPaperHeaderId, DocumentName, FullPath, DocumentType, InsertedUserID, IPAddress)
      VALUES (QuestionPaperHeaderId, DocumentName, FullPath, DocumentType, InsertedUserID, IPAddress);
    SET QuestionPaperDocumentId = LAST_INSERT_ID();
  ELSE
    UPDATE QuestionPaperDocument d SET d.QuestionPaperHeaderId = QuestionPaperHeaderId, d.DocumentName = DocumentName,
      d.FullPath = FullPath, d.DocumentType = DocumentType, d.IPAddress = IPAddress
      WHERE d.DocumentId = QuestionPaperDocumentId;
  END IF;
  SET Rcode = 1, Rmessage = 'Document saved';
END$$
DELIMITER ;

-- The papers of CommonId and QuestionType (0 or NULL: any) or one paper, then their documents; Action 'DELETE'
-- deactivates QuestionPaperId.
DROP PROCEDURE IF EXISTS SP_GETDelQuestionPaperList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelQuestionPaperList(IN Action VARCHAR(20), IN QuestionPaperId INT, IN CommonId INT, IN QuestionType INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE QuestionPaper p SET p.IsActive = 0 WHERE p.QuestionPaperHeaderId = QuestionPaperId;
    SET Rcode = 1, Rmessage = 'Question paper deleted';
  ELSE
    SELECT p.QuestionPaperHeaderId, p.QuestionPaperHeader, p.QuestionType, p.QuestionDescription, p.IsActive,
      IFNULL(p.QuestionYear, 0) AS QuestionYear
      FROM QuestionPaper p
      WHERE p.IsActive = 1 AND (IFNULL(QuestionPaperId, 0) = 0 OR p.QuestionPaperHeaderId = QuestionPaperId)
        AND (IFNULL(CommonId, 0) = 0 OR p.CommonId = CommonId) AND (IFNULL(QuestionType, 0) = 0 OR p.QuestionType = QuestionType)
      ORDER BY p.QuestionYear DESC, p.QuestionPaperHeaderId;
    SELECT d.QuestionPaperHeaderId, d.DocumentId, d.DocumentName, d.DocumentType, d.FullPath
      FROM QuestionPaperDocument d JOIN QuestionPaper p ON p.QuestionPaperHeaderId = d.QuestionPaperHeaderId
      WHERE d.IsActive = 1 AND p.IsActive = 1 AND (IFNULL(QuestionPaperId, 0) = 0 OR p.QuestionPaperHeaderId = QuestionPaperId)
        AND (IFNULL(CommonId, 0) = 0 OR p.CommonId = CommonId) AND (IFNULL(QuestionType, 0) = 0 OR p.QuestionType = QuestionType)
      ORDER BY d.DocumentId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- What a student sees for a class subject (Action 'GETCHAPTERANDDOCUMENTOFSUBECT', CommonId = ClassSubjectAssignmentId:
-- its chapters and papers) or a chapter ('GETTOPICANDDOCUMENTOFCHAPTER', CommonId = ChapterMasterId: its topics and
-- papers), then the papers' documents; Year and QuestionPaperId (empty or 0: any) narrow the papers.
DROP PROCEDURE IF EXISTS SP_GETQuestionPaperDetailList;
DELIMITER $$
CREATE PROCEDURE SP_GETQuestionPaperDetailList(IN Action VARCHAR(50), IN StudentId INT, IN CommonId INT, IN Year VARCHAR(10),
  IN QuestionPaperId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE PaperType INT DEFAULT IF(Action = 'GETTOPICANDDOCUMENTOFCHAPTER', 2, 1);
  IF PaperType = 1 THEN
    SELECT c.ChapterMasterId, c.ChapterName FROM ChapterMaster c
      WHERE c.ClassSubjectAssignmentId = CommonId AND c.IsActive = 1 ORDER BY c.ChapterCode, c.ChapterMasterId;
  ELSE
    SELECT t.TopicMasterId, t.TopicName, c.ChapterName FROM TopicMaster t JOIN ChapterMaster c ON c.ChapterMasterId = t.ChapterMasterId
      WHERE t.ChapterMasterId = CommonId AND t.IsActive = 1 ORDER BY t.TopicCode, t.TopicMasterId;
  END IF;
  SELECT p.QuestionPaperHeaderId, p.QuestionPaperHeader, IFNULL(p.QuestionYear, 0) AS QuestionYear FROM QuestionPaper p
    WHERE p.IsActive = 1 AND p.QuestionType = PaperType AND p.CommonId = CommonId
      AND (IFNULL(Year, '') IN ('', '0') OR p.QuestionYear = Year)
      AND (IFNULL(QuestionPaperId, 0) = 0 OR p.QuestionPaperHeaderId = QuestionPaperId)
    ORDER BY p.QuestionYear DESC, p.QuestionPaperHeaderId;
  SELECT d.QuestionPaperHeaderId, d.DocumentId, d.DocumentName, d.DocumentType, d.FullPath
    FROM QuestionPaperDocument d JOIN QuestionPaper p ON p.QuestionPaperHeaderId = d.QuestionPaperHeaderId
    WHERE d.IsActive = 1 AND p.IsActive = 1 AND p.QuestionType = PaperType AND p.CommonId = CommonId
      AND (IFNULL(Year, '') IN ('', '0') OR p.QuestionYear = Year)
      AND (IFNULL(QuestionPaperId, 0) = 0 OR p.QuestionPaperHeaderId = QuestionPaperId)
    ORDER BY d.DocumentId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;
