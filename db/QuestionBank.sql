-- 006 VALRIVEX question bank: chapters and topics of a class subject, study questions of a topic (and who finished a
-- topic), the multiple-choice question bank, exam modules, and packages (classes and exams sold to users).
-- A chapter hangs on a class-subject assignment (ClassSubjectAssignment in School.sql); names come from the masters.
CREATE TABLE IF NOT EXISTS ChapterMaster (
  ChapterMasterId INT AUTO_INCREMENT PRIMARY KEY, ClassSubjectAssignmentId INT, ChapterName VARCHAR(200), ChapterCode INT,
  ChapterDescription VARCHAR(500), IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS TopicMaster (
  TopicMasterId INT AUTO_INCREMENT PRIMARY KEY, ChapterMasterId INT, TopicName VARCHAR(200), TopicCode INT,
  TopicDescription VARCHAR(500), IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS StudyQuestionBank (
  StudyQuestionBankId INT AUTO_INCREMENT PRIMARY KEY, TopicMasterId INT, QuestionTitle TEXT, QuestionAnswer TEXT,
  IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));

-- A student who finished studying a topic.
CREATE TABLE IF NOT EXISTS TopicStudentwiseStudy (
  TopicStudentwiseStudyId INT AUTO_INCREMENT PRIMARY KEY, TopicMasterId INT, StudentId INT, InsertedUserID INT,
  InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS QuestionBank (
  QuestionBankId INT AUTO_INCREMENT PRIMARY KEY, ClassId INT, SubjectId INT, Question TEXT, QuestionImage VARCHAR(500),
  AnswerOption1 VARCHAR(1000), AnswerOption2 VARCHAR(1000), AnswerOption3 VARCHAR(1000), AnswerOption4 VARCHAR(1000),
  CorrectOption VARCHAR(50), IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

-- A module (section) of an online exam; ModuleType 2 is subjective, any other objective; TimeType 2 is question-wise time.
CREATE TABLE IF NOT EXISTS ModuleMaster (
  ModuleId INT AUTO_INCREMENT PRIMARY KEY, ExamId INT, ModuleTitle VARCHAR(200), NoOfQuestion INT, QuestionMark INT,
  TimeType INT, QuestionWiseTime INT, ModuleWiseTime INT, IsNegativeMarking INT, NegativeMarkingPercentage INT,
  ModuleType INT, IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS PackageMaster (
  PackageMasterId INT AUTO_INCREMENT PRIMARY KEY, PackageName VARCHAR(200), PackageCode VARCHAR(50), ValidityInDays INT,
  Cost DECIMAL(12,2), Description VARCHAR(1000), NoOfClass INT, NoOfExam INT, IsActive INT DEFAULT 1,
  IsFinalize INT DEFAULT 0, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));

-- What a package holds: DetailTypeId 1 a class (ClassOrExamId = ClassId), 2 an exam (ClassOrExamId = ExamId).
CREATE TABLE IF NOT EXISTS PackageDetail (
  PackageDetailId INT AUTO_INCREMENT PRIMARY KEY, PackageMasterId INT, DetailTypeId INT, ClassOrExamId INT,
  InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));

-- A package a user bought: it runs ValidityInDays from the day of purchase.
CREATE TABLE IF NOT EXISTS UserPackageAssignment (
  UserPackageAssignmentId INT AUTO_INCREMENT PRIMARY KEY, PackageMasterId INT, UserId INT, StartDate DATE, ExpireDate DATE,
  IsActive INT DEFAULT 1, InsertedUserID INT, InsertedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));

-- Chapters ------------------------------------------------------------------------------------------------------------
DROP PROCEDURE IF EXISTS SP_AddUpdateChapter;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateChapter(INOUT ChapterId INT, IN ClassSubjectId INT, IN ChapterName VARCHAR(200),
  IN ChapterCode INT, IN ChapterDescription VARCHAR(500), IN IPAddress VARCHAR(50), IN InsertedUserID INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(ChapterId, 0) = 0 THEN
    INSERT INTO ChapterMaster (ClassSubjectAssignmentId, ChapterName, ChapterCode, ChapterDescription, InsertedUserID, IPAddress)
      VALUES (ClassSubjectId, ChapterName, ChapterCode, ChapterDescription, InsertedUserID, IPAddress);
    SET ChapterId = LAST_INSERT_ID(), Rcode = 1, Rmessage = 'Chapter saved';
  ELSE
    UPDATE ChapterMaster c SET c.ClassSubjectAssignmentId = ClassSubjectId, c.ChapterName = ChapterName,
      c.ChapterCode = ChapterCode, c.ChapterDescription = ChapterDescription, c.IPAddress = IPAddress
      WHERE c.ChapterMasterId = ChapterId;
    SET Rcode = 1, Rmessage = 'Chapter updated';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETDelChapterList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelChapterList(IN Action VARCHAR(20), IN ChapterMasterId INT, IN ClassSubjectId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE ChapterMaster c SET c.IsActive = 0 WHERE c.ChapterMasterId = ChapterMasterId;
    SET Rcode = 1, Rmessage = 'Chapter deleted';
  ELSE
    SELECT c.ChapterMasterId, c.ChapterName, c.ChapterDescription, IFNULL(c.ChapterCode, 0) AS ChapterCode, c.IsActive,
      cm.ClassName, s.SubjectName, IFNULL(a.ClassId, 0) AS ClassMasterId,
      IFNULL(c.ClassSubjectAssignmentId, 0) AS ClassSubjectAssignmentId
      FROM ChapterMaster c LEFT JOIN ClassSubjectAssignment a ON a.ClassSubjectAssignmentId = c.ClassSubjectAssignmentId
        LEFT JOIN ClassMaster cm ON cm.ClassId = a.ClassId LEFT JOIN SubjectMaster s ON s.SubjectId = a.SubjectId
      WHERE c.IsActive = 1 AND (IFNULL(ClassSubjectId, 0) = 0 OR c.ClassSubjectAssignmentId = ClassSubjectId)
        AND (IFNULL(ChapterMasterId, 0) = 0 OR c.ChapterMasterId = ChapterMasterId) ORDER BY c.ChapterCode, c.ChapterMasterId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- Topics --------------------------------------------------------------------------------------------------------------
DROP PROCEDURE IF EXISTS SP_AddUpdateTopic;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateTopic(INOUT TopicId INT, IN ChapterId INT, IN TopicName VARCHAR(200), IN TopicCode INT,
  IN TopicDescription VARCHAR(500), IN IPAddress VARCHAR(50), IN InsertedUserID INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(TopicId, 0) = 0 THEN
    INSERT INTO TopicMaster (ChapterMasterId, TopicName, TopicCode, TopicDescription, InsertedUserID, IPAddress)
      VALUES (ChapterId, TopicName, TopicCode, TopicDescription, InsertedUserID, IPAddress);
    SET TopicId = LAST_INSERT_ID(), Rcode = 1, Rmessage = 'Topic saved';
  ELSE
    UPDATE TopicMaster t SET t.ChapterMasterId = ChapterId, t.TopicName = TopicName, t.TopicCode = TopicCode,
      t.TopicDescription = TopicDescription, t.IPAddress = IPAddress WHERE t.TopicMasterId = TopicId;
    SET Rcode = 1, Rmessage = 'Topic updated';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETDelTopicList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelTopicList(IN Action VARCHAR(20), IN ChapterMasterId INT, IN TopicMasterId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE TopicMaster t SET t.IsActive = 0 WHERE t.TopicMasterId = TopicMasterId;
    SET Rcode = 1, Rmessage = 'Topic deleted';
  ELSE
    SELECT t.TopicMasterId, t.TopicName, t.TopicDescription, IFNULL(t.TopicCode, 0) AS TopicCode, t.IsActive,
      IFNULL(t.ChapterMasterId, 0) AS ChapterMasterId, c.ChapterName, IFNULL(a.SubjectId, 0) AS SubjectMasterID, s.SubjectName,
      IFNULL(a.ClassId, 0) AS ClassMasterId, cm.ClassName AS ClassMasterName, IFNULL(c.ClassSubjectAssignmentId, 0) AS ClassSubjectId
      FROM TopicMaster t LEFT JOIN ChapterMaster c ON c.ChapterMasterId = t.ChapterMasterId
        LEFT JOIN ClassSubjectAssignment a ON a.ClassSubjectAssignmentId = c.ClassSubjectAssignmentId
        LEFT JOIN ClassMaster cm ON cm.ClassId = a.ClassId LEFT JOIN SubjectMaster s ON s.SubjectId = a.SubjectId
      WHERE t.IsActive = 1 AND (IFNULL(ChapterMasterId, 0) = 0 OR t.ChapterMasterId = ChapterMasterId)
        AND (IFNULL(TopicMasterId, 0) = 0 OR t.TopicMasterId = TopicMasterId) ORDER BY t.TopicCode, t.TopicMasterId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- Study questions -----------------------------------------------------------------------------------------------------
DROP PROCEDURE IF EXISTS SP_AddUpdateStudyQuestionBank;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateStudyQuestionBank(INOUT StudyQuestionBankId INT, IN QuestionTitle TEXT, IN QuestionAnswer TEXT,
  IN TopicId INT, IN InsertedUserID INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(StudyQuestionBankId, 0) = 0 THEN
    INSERT INTO StudyQuestionBank (TopicMasterId, QuestionTitle, QuestionAnswer, InsertedUserID, IPAddress)
      VALUES (TopicId, QuestionTitle, QuestionAnswer, InsertedUserID, IPAddress);
    SET StudyQuestionBankId = LAST_INSERT_ID(), Rcode = 1, Rmessage = 'Question saved';
  ELSE
    UPDATE StudyQuestionBank q SET q.TopicMasterId = TopicId, q.QuestionTitle = QuestionTitle, q.QuestionAnswer = QuestionAnswer,
      q.IPAddress = IPAddress WHERE q.StudyQuestionBankId = StudyQuestionBankId;
    SET Rcode = 1, Rmessage = 'Question updated';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETDelStudyQuestionBankList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelStudyQuestionBankList(IN Action VARCHAR(20), IN StudyQuestionBankId INT, IN ClassSubjectId INT,
  IN ChapterId INT, IN TopicId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE StudyQuestionBank q SET q.IsActive = 0 WHERE q.StudyQuestionBankId = StudyQuestionBankId;
    SET Rcode = 1, Rmessage = 'Question deleted';
  ELSE
    SELECT q.StudyQuestionBankId, q.QuestionTitle, q.QuestionAnswer, IFNULL(q.TopicMasterId, 0) AS TopicId, t.TopicName,
      IFNULL(t.ChapterMasterId, 0) AS ChapterId, c.ChapterName, IFNULL(a.SubjectId, 0) AS SubjectMasterId, s.SubjectName,
      IFNULL(a.ClassId, 0) AS ClassMasterId, cm.ClassName AS ClassMasterName, IFNULL(c.ClassSubjectAssignmentId, 0) AS ClassSubjectId
      FROM StudyQuestionBank q LEFT JOIN TopicMaster t ON t.TopicMasterId = q.TopicMasterId
        LEFT JOIN ChapterMaster c ON c.ChapterMasterId = t.ChapterMasterId
        LEFT JOIN ClassSubjectAssignment a ON a.ClassSubjectAssignmentId = c.ClassSubjectAssignmentId
        LEFT JOIN ClassMaster cm ON cm.ClassId = a.ClassId LEFT JOIN SubjectMaster s ON s.SubjectId = a.SubjectId
      WHERE q.IsActive = 1 AND (IFNULL(StudyQuestionBankId, 0) = 0 OR q.StudyQuestionBankId = StudyQuestionBankId)
        AND (IFNULL(TopicId, 0) = 0 OR q.TopicMasterId = TopicId) AND (IFNULL(ChapterId, 0) = 0 OR t.ChapterMasterId = ChapterId)
        AND (IFNULL(ClassSubjectId, 0) = 0 OR c.ClassSubjectAssignmentId = ClassSubjectId)
      ORDER BY q.StudyQuestionBankId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- lstExcel: JSON rows {QuestionTitle, QuestionAnswer}, all for one topic.
DROP PROCEDURE IF EXISTS sp_ImportQuestionForStudy;
DELIMITER $$
CREATE PROCEDURE sp_ImportQuestionForStudy(IN lstExcel LONGTEXT, IN TopicId INT, IN InsertedUserID INT, IN IPAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO StudyQuestionBank (TopicMasterId, QuestionTitle, QuestionAnswer, InsertedUserID, IPAddress)
    SELECT TopicId, x.QuestionTitle, x.QuestionAnswer, InsertedUserID, IPAddress
    FROM JSON_TABLE(lstExcel, '$[*]' COLUMNS (QuestionTitle TEXT PATH '$.QuestionTitle', QuestionAnswer TEXT PATH '$.QuestionAnswer')) x;
  SET Rcode = 1, Rmessage = CONCAT(ROW_COUNT(), ' questions imported');
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_FinishTopicStudent;
DELIMITER $$
CREATE PROCEDURE SP_FinishTopicStudent(INOUT TopicStudentwiseStudyId INT, IN TopicId INT, IN StudentId INT, IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(TopicStudentwiseStudyId, 0) = 0 THEN
    INSERT INTO TopicStudentwiseStudy (TopicMasterId, StudentId, InsertedUserID, IPAddress)
      VALUES (TopicId, StudentId, InsertedUserID, IPAddress);
    SET TopicStudentwiseStudyId = LAST_INSERT_ID();
  ELSE
    UPDATE TopicStudentwiseStudy f SET f.TopicMasterId = TopicId, f.StudentId = StudentId, f.IPAddress = IPAddress
      WHERE f.TopicStudentwiseStudyId = TopicStudentwiseStudyId;
  END IF;
  SET Rcode = 1, Rmessage = 'Topic finished';
END$$
DELIMITER ;

-- What a student studies, by Action: 'CLASS' the student's class (ClassMasterId, ClassMasterName), then that class's
-- subjects; 'SUBJECT' the subjects of ClassId; 'CHAPTER' the chapters of ClassSubjectId, then their topics (with the
-- student's IsStudyDone); 'TOPIC' the topics of ChapterId; 'QUESTION' the questions of TopicId.
DROP PROCEDURE IF EXISTS SP_GETStudentStudyDetail;
DELIMITER $$
CREATE PROCEDURE SP_GETStudentStudyDetail(IN Action VARCHAR(20), IN StudentId INT, IN ClassSubjectId INT, IN ClassId INT,
  IN ChapterId INT, IN TopicId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  IF Action = 'CLASS' THEN
    SELECT cm.ClassId AS ClassMasterId, cm.ClassName AS ClassMasterName
      FROM StudentMaster st JOIN ClassMaster cm ON cm.ClassId = st.ClassId WHERE st.StudentId = StudentId;
    SELECT s.SubjectName, s.SubjectId AS SubjectMasterID, a.ClassId AS ClassMasterId, a.ClassSubjectAssignmentId
      FROM StudentMaster st JOIN ClassSubjectAssignment a ON a.ClassId = st.ClassId AND a.IsActive = 1
        AND (IFNULL(a.SectionId, 0) = 0 OR a.SectionId = st.SectionId)
        JOIN SubjectMaster s ON s.SubjectId = a.SubjectId
      WHERE st.StudentId = StudentId ORDER BY s.SubjectName;
  ELSEIF Action = 'SUBJECT' THEN
    SELECT s.SubjectName, s.SubjectId AS SubjectMasterID, a.ClassSubjectAssignmentId
      FROM ClassSubjectAssignment a JOIN SubjectMaster s ON s.SubjectId = a.SubjectId
      WHERE a.ClassId = ClassId AND a.IsActive = 1 ORDER BY s.SubjectName;
  ELSEIF Action = 'CHAPTER' THEN
    SELECT c.ChapterMasterId, c.ChapterName, c.ChapterDescription FROM ChapterMaster c
      WHERE c.ClassSubjectAssignmentId = ClassSubjectId AND c.IsActive = 1 ORDER BY c.ChapterCode, c.ChapterMasterId;
    SELECT t.ChapterMasterId, t.TopicMasterId, t.TopicName,
      (SELECT COUNT(*) FROM StudyQuestionBank q WHERE q.TopicMasterId = t.TopicMasterId AND q.IsActive = 1) AS QuestionCount,
      EXISTS (SELECT 1 FROM TopicStudentwiseStudy f WHERE f.TopicMasterId = t.TopicMasterId AND f.StudentId = StudentId) AS IsStudyDone
      FROM TopicMaster t JOIN ChapterMaster c ON c.ChapterMasterId = t.ChapterMasterId
      WHERE c.ClassSubjectAssignmentId = ClassSubjectId AND c.IsActive = 1 AND t.IsActive = 1 ORDER BY t.TopicCode, t.TopicMasterId;
  ELSEIF Action = 'TOPIC' THEN
    SELECT t.TopicMasterId, t.TopicName, t.TopicDescription,
      (SELECT COUNT(*) FROM StudyQuestionBank q WHERE q.TopicMasterId = t.TopicMasterId AND q.IsActive = 1) AS QuestionCount,
      EXISTS (SELECT 1 FROM TopicStudentwiseStudy f WHERE f.TopicMasterId = t.TopicMasterId AND f.StudentId = StudentId) AS IsStudyDone
      FROM TopicMaster t WHERE t.ChapterMasterId = ChapterId AND t.IsActive = 1 ORDER BY t.TopicCode, t.TopicMasterId;
  ELSEIF Action = 'QUESTION' THEN
    SELECT q.StudyQuestionBankId, q.QuestionTitle, q.QuestionAnswer, q.TopicMasterId AS TopicId FROM StudyQuestionBank q
      WHERE q.TopicMasterId = TopicId AND q.IsActive = 1 ORDER BY q.StudyQuestionBankId;
  ELSE
    SET Rcode = 0, Rmessage = 'Unknown action';
  END IF;
END$$
DELIMITER ;

-- Question bank (multiple choice, by class and subject) -------------------------------------------------------------------
-- The caller reads Rcode back as the question's id; Rcode stays 1.
DROP PROCEDURE IF EXISTS SP_AddUpdateQuestionBank;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateQuestionBank(IN QuestionBankId INT, IN Question TEXT, IN ClassId INT, IN SubjectId INT,
  IN AnswerOption1 VARCHAR(1000), IN AnswerOption2 VARCHAR(1000), IN AnswerOption3 VARCHAR(1000), IN AnswerOption4 VARCHAR(1000),
  IN CorrectOption VARCHAR(50), IN QuestionImage VARCHAR(500), IN InsertedUserID INT, IN IPAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(QuestionBankId, 0) = 0 THEN
    INSERT INTO QuestionBank (ClassId, SubjectId, Question, QuestionImage, AnswerOption1, AnswerOption2, AnswerOption3,
      AnswerOption4, CorrectOption, InsertedUserID, IPAddress)
      VALUES (ClassId, SubjectId, Question, QuestionImage, AnswerOption1, AnswerOption2, AnswerOption3, AnswerOption4,
        CorrectOption, InsertedUserID, IPAddress);
    SET Rcode = 1, Rmessage = 'Question saved';
  ELSE
    UPDATE QuestionBank b SET b.ClassId = ClassId, b.SubjectId = SubjectId, b.Question = Question, b.QuestionImage = QuestionImage,
      b.AnswerOption1 = AnswerOption1, b.AnswerOption2 = AnswerOption2, b.AnswerOption3 = AnswerOption3,
      b.AnswerOption4 = AnswerOption4, b.CorrectOption = CorrectOption, b.IPAddress = IPAddress
      WHERE b.QuestionBankId = QuestionBankId;
    SET Rcode = 1, Rmessage = 'Question updated';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETDelQuestionListFromBank;
DELIMITER $$
CREATE PROCEDURE SP_GETDelQuestionListFromBank(IN Action VARCHAR(20), IN QuestionBankId INT, IN ClassId INT, IN SubjectId INT,
  IN moduleid INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE QuestionBank b SET b.IsActive = 0 WHERE b.QuestionBankId = QuestionBankId;
    SET Rcode = 1, Rmessage = 'Question deleted';
  ELSE
    SELECT b.QuestionBankId, b.Question, b.AnswerOption1, b.AnswerOption2, b.AnswerOption3, b.AnswerOption4, b.CorrectOption,
      IFNULL(b.SubjectId, 0) AS SubjectMasterID, IFNULL(b.ClassId, 0) AS ClassMasterId, s.SubjectName,
      cm.ClassName AS ClassMasterName, b.QuestionImage, IFNULL(cm.BranchId, 0) AS BranchId, br.BranchName
      FROM QuestionBank b LEFT JOIN ClassMaster cm ON cm.ClassId = b.ClassId LEFT JOIN SubjectMaster s ON s.SubjectId = b.SubjectId
        LEFT JOIN BranchMaster br ON br.BranchId = cm.BranchId
      WHERE b.IsActive = 1 AND (IFNULL(QuestionBankId, 0) = 0 OR b.QuestionBankId = QuestionBankId)
        AND (IFNULL(ClassId, 0) = 0 OR b.ClassId = ClassId) AND (IFNULL(SubjectId, 0) = 0 OR b.SubjectId = SubjectId)
      ORDER BY b.QuestionBankId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- lstExcel: JSON rows {Question, ClassName, SubjectName, AnswerOption1..4, CorrectOption}; class and subject by name.
DROP PROCEDURE IF EXISTS sp_ImportQuestionBank;
DELIMITER $$
CREATE PROCEDURE sp_ImportQuestionBank(IN lstExcel LONGTEXT, IN InsertedUserID INT, IN IPAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  INSERT INTO QuestionBank (ClassId, SubjectId, Question, AnswerOption1, AnswerOption2, AnswerOption3, AnswerOption4,
    CorrectOption, InsertedUserID, IPAddress)
    SELECT (SELECT MIN(cm.ClassId) FROM ClassMaster cm WHERE cm.ClassName = x.ClassName),
      (SELECT MIN(s.SubjectId) FROM SubjectMaster s WHERE s.SubjectName = x.SubjectName),
      x.Question, x.AnswerOption1, x.AnswerOption2, x.AnswerOption3, x.AnswerOption4, x.CorrectOption, InsertedUserID, IPAddress
    FROM JSON_TABLE(lstExcel, '$[*]' COLUMNS (Question TEXT PATH '$.Question', ClassName VARCHAR(100) PATH '$.ClassName',
      SubjectName VARCHAR(100) PATH '$.SubjectName', AnswerOption1 VARCHAR(1000) PATH '$.AnswerOption1',
      AnswerOption2 VARCHAR(1000) PATH '$.AnswerOption2', AnswerOption3 VARCHAR(1000) PATH '$.AnswerOption3',
      AnswerOption4 VARCHAR(1000) PATH '$.AnswerOption4', CorrectOption VARCHAR(50) PATH '$.CorrectOption')) x;
  SET Rcode = 1, Rmessage = CONCAT(ROW_COUNT(), ' questions imported');
END$$
DELIMITER ;

-- Copies the listed bank questions (comma list of QuestionBankId) into the module's questions (QuestionMaster, in
-- OnlineExam.sql), numbered after the module's last.
DROP PROCEDURE IF EXISTS SP_ImportFromQuestionBank;
DELIMITER $$
CREATE PROCEDURE SP_ImportFromQuestionBank(IN QuestionBankIdList VARCHAR(4000), IN ModuleId INT, IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE LastNo INT;
  SELECT IFNULL(MAX(q.SerialNo), 0) INTO LastNo FROM QuestionMaster q WHERE q.ModuleId = ModuleId;
  INSERT INTO QuestionMaster (ModuleId, SerialNo, Question, QuestionImage, AnswerOption1, AnswerOption2, AnswerOption3,
    AnswerOption4, CorrectOption, InsertedUserID, IPAddress)
    SELECT ModuleId, LastNo + ROW_NUMBER() OVER (ORDER BY b.QuestionBankId), b.Question, b.QuestionImage, b.AnswerOption1,
      b.AnswerOption2, b.AnswerOption3, b.AnswerOption4, b.CorrectOption, InsertedUserID, IPAddress
    FROM QuestionBank b WHERE FIND_IN_SET(b.QuestionBankId, REPLACE(QuestionBankIdList, ' ', '')) > 0;
  SET Rcode = 1, Rmessage = CONCAT(ROW_COUNT(), ' questions imported');
END$$
DELIMITER ;

-- Modules of an exam --------------------------------------------------------------------------------------------------
DROP PROCEDURE IF EXISTS SP_AddUpdateModuleNew;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdateModuleNew(IN ModuleId INT, IN ModuleTitle VARCHAR(200), IN ExamID INT, IN NoOfQuestion INT,
  IN QuestionMark INT, IN TimeType INT, IN QuestionWiseTime INT, IN ModuleWiseTime INT, IN IsNegativeMarking INT,
  IN NegativeMarkingPercentage INT, IN ModuleType INT, IN InsertedUserID INT, IN IPAddress VARCHAR(50),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(ModuleId, 0) = 0 THEN
    INSERT INTO ModuleMaster (ExamId, ModuleTitle, NoOfQuestion, QuestionMark, TimeType, QuestionWiseTime, ModuleWiseTime,
      IsNegativeMarking, NegativeMarkingPercentage, ModuleType, InsertedUserID, IPAddress)
      VALUES (ExamID, ModuleTitle, NoOfQuestion, QuestionMark, TimeType, QuestionWiseTime, ModuleWiseTime, IsNegativeMarking,
        NegativeMarkingPercentage, ModuleType, InsertedUserID, IPAddress);
    SET Rcode = 1, Rmessage = 'Module saved';
  ELSE
    UPDATE ModuleMaster m SET m.ExamId = ExamID, m.ModuleTitle = ModuleTitle, m.NoOfQuestion = NoOfQuestion,
      m.QuestionMark = QuestionMark, m.TimeType = TimeType, m.QuestionWiseTime = QuestionWiseTime,
      m.ModuleWiseTime = ModuleWiseTime, m.IsNegativeMarking = IsNegativeMarking,
      m.NegativeMarkingPercentage = NegativeMarkingPercentage, m.ModuleType = ModuleType, m.IPAddress = IPAddress
      WHERE m.ModuleId = ModuleId;
    SET Rcode = 1, Rmessage = 'Module updated';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETDelExamwiseModuleListNew;
DELIMITER $$
CREATE PROCEDURE SP_GETDelExamwiseModuleListNew(IN Action VARCHAR(20), IN ModuleId INT, IN ExamId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE ModuleMaster m SET m.IsActive = 0 WHERE m.ModuleId = ModuleId;
    SET Rcode = 1, Rmessage = 'Module deleted';
  ELSE
    SELECT m.ModuleId AS ModuleID, m.ModuleTitle, IFNULL(m.TimeType, 0) AS TimeType, IFNULL(m.NoOfQuestion, 0) AS NoOfQuestion,
      IFNULL(m.QuestionWiseTime, 0) AS QuestionWiseTime, IFNULL(m.ModuleWiseTime, 0) AS ModuleWiseTime,
      IFNULL(m.IsNegativeMarking, 0) AS IsNegativeMarking, IFNULL(m.NegativeMarkingPercentage, 0) AS NegativeMarkingPercentage,
      e.ExamName, IFNULL(m.ModuleType, 0) AS ModuleType, IF(m.ModuleType = 2, 'Subjective', 'Objective') AS ModuleTypeName,
      IFNULL(m.QuestionMark, 0) AS QuestionMark
      FROM ModuleMaster m LEFT JOIN ExamMaster e ON e.ExamId = m.ExamId
      WHERE m.IsActive = 1 AND (IFNULL(ExamId, 0) = 0 OR m.ExamId = ExamId) AND (IFNULL(ModuleId, 0) = 0 OR m.ModuleId = ModuleId)
      ORDER BY m.ModuleId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- Packages ------------------------------------------------------------------------------------------------------------
DROP PROCEDURE IF EXISTS SP_AddUpdatePackage;
DELIMITER $$
CREATE PROCEDURE SP_AddUpdatePackage(INOUT PackageMasterId INT, IN PackageName VARCHAR(200), IN PackageCode VARCHAR(50),
  IN ValidityInDays INT, IN PackageCost DECIMAL(12,2), IN Description VARCHAR(1000), IN NoOfClass INT, IN NoOfExam INT,
  IN InsertedUserID INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF IFNULL(PackageMasterId, 0) = 0 THEN
    INSERT INTO PackageMaster (PackageName, PackageCode, ValidityInDays, Cost, Description, NoOfClass, NoOfExam, InsertedUserID, IPAddress)
      VALUES (PackageName, PackageCode, ValidityInDays, PackageCost, Description, NoOfClass, NoOfExam, InsertedUserID, IPAddress);
    SET PackageMasterId = LAST_INSERT_ID(), Rcode = 1, Rmessage = 'Package saved';
  ELSE
    UPDATE PackageMaster p SET p.PackageName = PackageName, p.PackageCode = PackageCode, p.ValidityInDays = ValidityInDays,
      p.Cost = PackageCost, p.Description = Description, p.NoOfClass = NoOfClass, p.NoOfExam = NoOfExam, p.IPAddress = IPAddress
      WHERE p.PackageMasterId = PackageMasterId;
    SET Rcode = 1, Rmessage = 'Package updated';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GETDelPackageList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelPackageList(IN Action VARCHAR(20), IN PackageMasterId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE PackageMaster p SET p.IsActive = 0 WHERE p.PackageMasterId = PackageMasterId;
    SET Rcode = 1, Rmessage = 'Package deleted';
  ELSE
    SELECT p.PackageMasterId AS PackageMasterID, p.PackageName, p.PackageCode, IFNULL(p.ValidityInDays, 0) AS ValidityInDays,
      IFNULL(p.Cost, 0) AS Cost, IFNULL(p.NoOfExam, 0) AS NoOfExam, IFNULL(p.NoOfClass, 0) AS NoOfClass, p.Description,
      p.IsActive, p.IsFinalize
      FROM PackageMaster p WHERE p.IsActive = 1 AND (IFNULL(PackageMasterId, 0) = 0 OR p.PackageMasterId = PackageMasterId)
      ORDER BY p.PackageMasterId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- Action 'ASSIGN' adds the classes (DetailType 1) or exams (DetailType 2) of the comma list to the package, 'UNASSIGN'
-- takes them out.
DROP PROCEDURE IF EXISTS SP_AssignUnAssignPackageDetail;
DELIMITER $$
CREATE PROCEDURE SP_AssignUnAssignPackageDetail(IN Action VARCHAR(20), IN PackageId INT, IN DetailType INT,
  IN ClassOrExamIdList VARCHAR(4000), IN InsertedUserID INT, IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'ASSIGN' THEN
    INSERT INTO PackageDetail (PackageMasterId, DetailTypeId, ClassOrExamId, InsertedUserID, IPAddress)
      SELECT DISTINCT PackageId, DetailType, x.Id, InsertedUserID, IPAddress
      FROM JSON_TABLE(CONCAT('[', ClassOrExamIdList, ']'), '$[*]' COLUMNS (Id INT PATH '$')) x
      WHERE NOT EXISTS (SELECT 1 FROM PackageDetail d WHERE d.PackageMasterId = PackageId AND d.DetailTypeId = DetailType
        AND d.ClassOrExamId = x.Id);
    SET Rcode = 1, Rmessage = 'Assigned to package';
  ELSEIF Action = 'UNASSIGN' THEN
    DELETE d FROM PackageDetail d WHERE d.PackageMasterId = PackageId AND d.DetailTypeId = DetailType
      AND FIND_IN_SET(d.ClassOrExamId, REPLACE(ClassOrExamIdList, ' ', '')) > 0;
    SET Rcode = 1, Rmessage = 'Removed from package';
  ELSE
    SET Rcode = 0, Rmessage = 'Unknown action';
  END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS SP_GetDelPackageDetail;
DELIMITER $$
CREATE PROCEDURE SP_GetDelPackageDetail(IN Action VARCHAR(20), IN PackageMasterId INT, IN PackageDetailId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    DELETE d FROM PackageDetail d WHERE d.PackageDetailId = PackageDetailId;
    SET Rcode = 1, Rmessage = 'Package detail deleted';
  ELSE
    SELECT d.PackageDetailId, d.DetailTypeId, IF(d.DetailTypeId = 1, 'Class', 'Exam') AS DetailType,
      e.ExamName, IF(d.DetailTypeId = 2, d.ClassOrExamId, 0) AS ExamId, cm.ClassName,
      IF(d.DetailTypeId = 1, d.ClassOrExamId, 0) AS ClassId, d.PackageMasterId AS PackageId
      FROM PackageDetail d LEFT JOIN ClassMaster cm ON d.DetailTypeId = 1 AND cm.ClassId = d.ClassOrExamId
        LEFT JOIN ExamMaster e ON d.DetailTypeId = 2 AND e.ExamId = d.ClassOrExamId
      WHERE d.PackageMasterId = PackageMasterId ORDER BY d.DetailTypeId, d.PackageDetailId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;

-- The exams a package can hold.
DROP PROCEDURE IF EXISTS SP_GetExamForPackage;
DELIMITER $$
CREATE PROCEDURE SP_GetExamForPackage(IN Action VARCHAR(20), IN PackageMasterId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT e.ExamId, e.ExamName FROM ExamMaster e WHERE e.IsActive = 1 ORDER BY e.ExamName;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- Action 'PURCHASE' gives the package to the user from today for its ValidityInDays; 'DROP' takes it back.
DROP PROCEDURE IF EXISTS SP_PurchaseDropPackageByUser;
DELIMITER $$
CREATE PROCEDURE SP_PurchaseDropPackageByUser(IN Action VARCHAR(20), IN PackageId INT, IN UserId INT, IN InsertedUserID INT,
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'PURCHASE' THEN
    INSERT INTO UserPackageAssignment (PackageMasterId, UserId, StartDate, ExpireDate, InsertedUserID, IPAddress)
      SELECT p.PackageMasterId, UserId, CURDATE(), CURDATE() + INTERVAL IFNULL(p.ValidityInDays, 0) DAY, InsertedUserID, IPAddress
      FROM PackageMaster p WHERE p.PackageMasterId = PackageId;
    SET Rcode = 1, Rmessage = 'Package purchased';
  ELSEIF Action = 'DROP' THEN
    UPDATE UserPackageAssignment u SET u.IsActive = 0 WHERE u.PackageMasterId = PackageId AND u.UserId = UserId;
    SET Rcode = 1, Rmessage = 'Package dropped';
  ELSE
    SET Rcode = 0, Rmessage = 'Unknown action';
  END IF;
END$$
DELIMITER ;

-- The packages a user holds, with their dates and the names of their classes and exams.
DROP PROCEDURE IF EXISTS SP_GETAssignedPackageListForUser;
DELIMITER $$
CREATE PROCEDURE SP_GETAssignedPackageListForUser(IN Action VARCHAR(20), IN UserId INT, IN PackageMasterId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SELECT p.PackageMasterId, p.PackageName, p.PackageCode, u.StartDate, u.ExpireDate, IFNULL(p.ValidityInDays, 0) AS ValidityInDays,
    IFNULL(p.Cost, 0) AS Cost, p.Description,
    (SELECT GROUP_CONCAT(cm.ClassName ORDER BY cm.ClassName SEPARATOR ', ') FROM PackageDetail d
      JOIN ClassMaster cm ON cm.ClassId = d.ClassOrExamId WHERE d.PackageMasterId = p.PackageMasterId AND d.DetailTypeId = 1) AS ClassListName,
    (SELECT GROUP_CONCAT(e.ExamName ORDER BY e.ExamName SEPARATOR ', ') FROM PackageDetail d
      JOIN ExamMaster e ON e.ExamId = d.ClassOrExamId WHERE d.PackageMasterId = p.PackageMasterId AND d.DetailTypeId = 2) AS ExamListName
    FROM UserPackageAssignment u JOIN PackageMaster p ON p.PackageMasterId = u.PackageMasterId
    WHERE u.UserId = UserId AND u.IsActive = 1 AND (IFNULL(PackageMasterId, 0) = 0 OR p.PackageMasterId = PackageMasterId)
    ORDER BY u.UserPackageAssignmentId;
  SET Rcode = 1, Rmessage = 'Success';
END$$
DELIMITER ;

-- The packages a user can still take (active, not held); Action 'DELETE' drops the user's package instead.
DROP PROCEDURE IF EXISTS SP_GETAssignDelPackageListForUser;
DELIMITER $$
CREATE PROCEDURE SP_GETAssignDelPackageListForUser(IN Action VARCHAR(20), IN UserId INT, IN PackageMasterId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE UserPackageAssignment u SET u.IsActive = 0 WHERE u.PackageMasterId = PackageMasterId AND u.UserId = UserId;
    SET Rcode = 1, Rmessage = 'Package dropped';
  ELSE
    SELECT p.PackageMasterId, p.PackageName, p.PackageCode, IFNULL(p.ValidityInDays, 0) AS ValidityInDays, IFNULL(p.Cost, 0) AS Cost,
      p.Description,
      (SELECT GROUP_CONCAT(cm.ClassName ORDER BY cm.ClassName SEPARATOR ', ') FROM PackageDetail d
        JOIN ClassMaster cm ON cm.ClassId = d.ClassOrExamId WHERE d.PackageMasterId = p.PackageMasterId AND d.DetailTypeId = 1) AS ClassListName,
      (SELECT GROUP_CONCAT(e.ExamName ORDER BY e.ExamName SEPARATOR ', ') FROM PackageDetail d
        JOIN ExamMaster e ON e.ExamId = d.ClassOrExamId WHERE d.PackageMasterId = p.PackageMasterId AND d.DetailTypeId = 2) AS ExamListName
      FROM PackageMaster p
      WHERE p.IsActive = 1 AND (IFNULL(PackageMasterId, 0) = 0 OR p.PackageMasterId = PackageMasterId)
        AND NOT EXISTS (SELECT 1 FROM UserPackageAssignment u WHERE u.PackageMasterId = p.PackageMasterId AND u.UserId = UserId
          AND u.IsActive = 1)
      ORDER BY p.PackageMasterId;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;
