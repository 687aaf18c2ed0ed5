-- 006 GALMEVIO: agenda assignments (AssignAgenda.SaveGetAssignAgendaMOM).
CREATE DATABASE IF NOT EXISTS examptc;
CREATE TABLE IF NOT EXISTS examptc.AssignedAgenda (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, AgendaId INT, Agenda VARCHAR(500), AssignBy INT, InchargeId INT,
  AssignTo VARCHAR(50), AgendaTimeFrame VARCHAR(100), DesignationName VARCHAR(100), MobileNo VARCHAR(20));

DROP PROCEDURE IF EXISTS examptc.SaveGetAsssignAgendaMom_Testing21july;
DELIMITER $$
CREATE PROCEDURE examptc.SaveGetAsssignAgendaMom_Testing21july(IN Action VARCHAR(20), IN AssignedAgendaToStaff LONGTEXT,
  IN Id INT, IN BranchId INT, IN AgendaId INT, IN AssignBy INT, IN InchargeId INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  IF LOWER(Action) = 'save' THEN
    INSERT INTO examptc.AssignedAgenda (BranchId, AgendaId, Agenda, AssignBy, InchargeId, AssignTo, AgendaTimeFrame, DesignationName, MobileNo)
      SELECT BranchId, AgendaId, t.Agenda, t.AssignBy, InchargeId, t.AssignTo, t.AgendaTimeFrame, t.DesignationName, t.MobileNo
      FROM JSON_TABLE(AssignedAgendaToStaff, '$[*]' COLUMNS (Agenda VARCHAR(500) PATH '$.Agenda', AssignBy INT PATH '$.AssignBy',
        AssignTo VARCHAR(50) PATH '$.AssignTo', AgendaTimeFrame VARCHAR(100) PATH '$.AgendaTimeFrame',
        DesignationName VARCHAR(100) PATH '$.DesignationName', MobileNo VARCHAR(20) PATH '$.MobileNo')) t;
    SET Rcode = 1, Rmessage = 'Agenda assigned';
  ELSEIF LOWER(Action) = 'delete' THEN
    DELETE FROM examptc.AssignedAgenda WHERE examptc.AssignedAgenda.Id = Id;
    SET Rcode = 1, Rmessage = 'Agenda removed';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT a.Id, a.BranchId, a.AgendaId, a.Agenda, a.AssignBy, a.InchargeId, a.AssignBy AS AssignByStaff, a.AssignTo AS AssignToStaff,
    a.AssignTo, a.AgendaTimeFrame, a.DesignationName, a.MobileNo
    FROM examptc.AssignedAgenda a WHERE a.BranchId = BranchId AND a.AgendaId = AgendaId;
END$$
DELIMITER ;

-- 006 GALMEVIO GetBranchDetails.GetLesoonPlannerDetailListNew: the lesson days of the plans (Attendance.sql's
-- LessonPlannerMaster/Detail) of the teacher, subject, section, class, branch and week (0: any).
DROP PROCEDURE IF EXISTS examptc.GetStudentLessonDeatilNew;
DELIMITER $$
CREATE PROCEDURE examptc.GetStudentLessonDeatilNew(IN TeacherId INT, IN SubjectId INT, IN SectionId INT, IN ClassId INT, IN BranchId INT,
  IN WeekId INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT p.LessonMasterId, d.Id, IFNULL(d.ChapterId, 0) AS ChapterId, IFNULL(p.WeekId, 0) AS WeekId,
      DATE_FORMAT(d.LessonDate, '%d-%m-%Y') AS Date, IFNULL(p.TeacherId, 0) AS TeacherId, d.Description, d.Remarks, ch.ChapterName
    FROM quamerio.LessonPlannerMaster p JOIN quamerio.LessonPlannerDetail d ON d.LessonMasterId = p.LessonMasterId
    LEFT JOIN quamerio.ChapterMaster ch ON ch.ChapterMasterId = d.ChapterId
    WHERE p.BranchId = BranchId AND d.IsActive = 1
    AND (IFNULL(TeacherId, 0) = 0 OR p.TeacherId = TeacherId) AND (IFNULL(SubjectId, 0) = 0 OR p.SubjectId = SubjectId)
    AND (IFNULL(SectionId, 0) = 0 OR p.SectionId = SectionId) AND (IFNULL(ClassId, 0) = 0 OR p.ClassId = ClassId)
    AND (IFNULL(WeekId, 0) = 0 OR p.WeekId = WeekId)
    ORDER BY d.LessonDate, d.Id;
END$$
DELIMITER ;
