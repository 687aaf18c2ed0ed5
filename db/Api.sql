-- 007 API (BridaDex.svc): chapters of a class subject (GetDelChapterList).
CREATE TABLE IF NOT EXISTS ChapterMaster (
  ChapterMasterId INT AUTO_INCREMENT PRIMARY KEY, ChapterName VARCHAR(200), ChapterDescription VARCHAR(500), ChapterCode INT,
  IsActive INT, ClassMasterId INT, ClassName VARCHAR(100), ClassSubjectAssignmentId INT, SubjectName VARCHAR(100));
INSERT IGNORE INTO ChapterMaster VALUES (1, 'Real Numbers', 'Euclid division lemma', 101, 1, 10, 'Class X', 7, 'Mathematics'),
  (2, 'Polynomials', 'Zeroes of a polynomial', 102, 1, 10, 'Class X', 7, 'Mathematics'),
  (3, 'Chemical Reactions', 'Balancing equations', 201, 1, 10, 'Class X', 8, 'Science');

DROP PROCEDURE IF EXISTS SP_GETDelChapterList;
DELIMITER $$
CREATE PROCEDURE SP_GETDelChapterList(IN Action VARCHAR(20), IN ChapterMasterId INT, IN ClassSubjectId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'DELETE' THEN
    UPDATE ChapterMaster c SET c.IsActive = 0 WHERE c.ChapterMasterId = ChapterMasterId;
    SET Rcode = 1, Rmessage = 'Chapter deleted';
  ELSE
    SELECT c.ChapterMasterId, c.ChapterName, c.ChapterDescription, c.ChapterCode, c.IsActive, c.ClassName, c.SubjectName,
      c.ClassMasterId, c.ClassSubjectAssignmentId FROM ChapterMaster c
      WHERE c.IsActive = 1 AND (IFNULL(ClassSubjectId, 0) = 0 OR c.ClassSubjectAssignmentId = ClassSubjectId)
        AND (IFNULL(ChapterMasterId, 0) = 0 OR c.ChapterMasterId = ChapterMasterId) ORDER BY c.ChapterCode;
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
END$$
DELIMITER ;
