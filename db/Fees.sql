-- 006 GALMEVIO fees (fee structure, concessions, fee months, advance fee, discount approvers, holds, late fines,
-- fee lock, certificate prints), StockInventory (inventory bill, student wallet) and Transport (routes, terminals).
-- A student's balance: the structure assigned to the student's branch, class and fee group (StudentMaster.FeeGroupId),
-- less its active concessions (a percent of that total), less the advance fee collected and not deleted.
CREATE DATABASE IF NOT EXISTS Fee;

-- Fee heads, fee groups and concessions: no operation of the API writes them.
CREATE TABLE IF NOT EXISTS Fee.FeeMaster (
  FeeId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, FeeName VARCHAR(200), Optional VARCHAR(10), IsActive INT DEFAULT 1);
CREATE TABLE IF NOT EXISTS Fee.FeeGroupMaster (
  FeeGroupId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, FeeGroup VARCHAR(200), IsActive INT DEFAULT 1);
CREATE TABLE IF NOT EXISTS Fee.ConcessionMaster (
  Cid INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, ConcessionName VARCHAR(200), ConcessionPercent DECIMAL(5,2) DEFAULT 0,
  IsActive INT DEFAULT 1);

CREATE TABLE IF NOT EXISTS FeeMonthMaster (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, MonthOrder INT, Months VARCHAR(50), MonthValue INT, IsActive INT DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedOn DATETIME, IpAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS Fee.AssignFeeStructure (
  AssignFeeId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, AdmissionStatus VARCHAR(20), FeeId INT, MonthValue INT, ClassId INT,
  FeeAmount INT, FeeGroupId INT, IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS Fee.AssignConcession (
  Caid INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, Cid INT, StudentId INT, IsActive INT DEFAULT 1, Remarks VARCHAR(500),
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IpAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS AdvanceFee (
  AdvanceId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SchoolId INT, StudentId INT, AdmissionNo VARCHAR(50),
  TotalAmount DECIMAL(12,2) DEFAULT 0, Remarks VARCHAR(500), PaymentMode VARCHAR(50), TransactionNo VARCHAR(100),
  ChequeNo VARCHAR(50), ChequeDate DATE, BankName VARCHAR(200), IsDeleted INT DEFAULT 0, DeletedBy INT, DeletedOn DATETIME,
  DeleteRemarks VARCHAR(500), PromotedFromBranchId INT, PromotedBy INT, PromotedOn DATETIME, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IpAddress VARCHAR(50));
CREATE TABLE IF NOT EXISTS AdvanceFeeDetail (
  Id INT AUTO_INCREMENT PRIMARY KEY, AdvanceId INT, FeeHeadId INT, Amount DECIMAL(12,2), Remarks VARCHAR(500));

CREATE TABLE IF NOT EXISTS DiscountApprover (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StaffId INT, AppAccessId INT, FromAmount DECIMAL(12,2), ToAmount DECIMAL(12,2),
  IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, ModifiedBy INT, ModifiedOn DATETIME,
  IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS CertificatePrintCount (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StudentId INT, FromMonth VARCHAR(50), ToMonth VARCHAR(50), PrintCount INT DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedOn DATETIME);

CREATE TABLE IF NOT EXISTS StudentHoldType (
  Id INT AUTO_INCREMENT PRIMARY KEY, HoldType VARCHAR(50), Label VARCHAR(200), GroupType VARCHAR(50), CommonOrBranchid INT DEFAULT 0,
  IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));
CREATE TABLE IF NOT EXISTS StudentHold (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StudentId INT, EffectiveFromOrder INT, EffectiveFromValue INT,
  EffectiveToOrder INT, EffectiveToValue INT, IsActive INT DEFAULT 1, HoldType VARCHAR(50), Reason VARCHAR(500), CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));

-- Fine types: no operation of the API writes them; BranchId 0 or NULL is a type every branch has.
CREATE TABLE IF NOT EXISTS FineTypeMaster (
  FineTypeId INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, FineTypeName VARCHAR(100), IsActive INT DEFAULT 1);
CREATE TABLE IF NOT EXISTS LateFineConfig (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, FineType INT, MonthId INT, FromDay INT, ToDay INT, Amount DECIMAL(12,2),
  PerDayAmount DECIMAL(12,2), GraceDays INT, MaxFineLimit DECIMAL(12,2), CutoffDate DATE, IsActive INT DEFAULT 1, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);
-- ExclusionType: Class, FeeGroup or Concession; RefId: its ClassId, FeeGroupId or Cid.
CREATE TABLE IF NOT EXISTS LateFineExclusion (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, ExclusionType VARCHAR(20), RefId INT, IsActive INT DEFAULT 1, CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, DeletedBy INT, DeletedOn DATETIME);
CREATE TABLE IF NOT EXISTS StudentLateFineOverride (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StudentId INT, IsExempt INT DEFAULT 0, OverrideAmount DECIMAL(12,2),
  FromDate DATE, ToDate DATE, IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, DeletedBy INT,
  DeletedOn DATETIME);

CREATE TABLE IF NOT EXISTS Fee.FeeLock (
  BranchId INT PRIMARY KEY, StatusId INT DEFAULT 0, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedOn DATETIME);

-- Inventory sale bills: no operation of this group writes them (ModifyBill changes one).
CREATE TABLE IF NOT EXISTS Fee.InventoryBill (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, BillNo INT, StudentId INT, BillDate DATE, TotalAmount DECIMAL(12,2),
  PaymentMode VARCHAR(50), Remarks VARCHAR(500), IsCancelled INT DEFAULT 0, UpdatedBy INT, UpdatedOn DATETIME, IPAddress VARCHAR(50));

-- ReferalType: Credit (added by the school) or Debit (spent).
CREATE TABLE IF NOT EXISTS StudentWalletTransaction (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, StudentId INT, Amount DECIMAL(12,2), ReferalType VARCHAR(20),
  PaymentMode VARCHAR(50), ReferenceNo VARCHAR(100), Remarks VARCHAR(500), CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS TransportRoute (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SessionId INT, RouteName VARCHAR(200), FeeAmount DECIMAL(12,2),
  IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedOn DATETIME, IpAddress VARCHAR(50));
CREATE TABLE IF NOT EXISTS TransportTerminal (
  Id INT AUTO_INCREMENT PRIMARY KEY, BranchId INT, SessionId INT, TerminalName VARCHAR(200), FeeAmount DECIMAL(12,2),
  Latitude VARCHAR(50), LongLatitude VARCHAR(50), IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  UpdatedOn DATETIME, IpAddress VARCHAR(50));

-- AssignFeeStructure.CopyAssignFeeStructure: "Save" writes the OtherDetails rows to the new branch, fee group and
-- class where those are given (else each row keeps its own), updating the amount of a row already assigned, and
-- answers the structure saved; any other action answers the old branch's structure (of OldFeeGroupid, when given).
DROP PROCEDURE IF EXISTS Fee.CopyAssignFeeStructure;
DELIMITER $$
CREATE PROCEDURE Fee.CopyAssignFeeStructure(IN OtherDetails LONGTEXT, IN Action VARCHAR(50), IN OldBranchId INT, IN NewBranchId INT,
  IN OldFeeGroupid INT, IN FeeGroupId INT, IN NewClassId INT, IN CreatedBy INT, OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vSave INT DEFAULT LOWER(IFNULL(Action, '')) = 'save';
  IF vSave THEN
    UPDATE Fee.AssignFeeStructure a JOIN JSON_TABLE(OtherDetails, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId',
        AdmissionStatus VARCHAR(20) PATH '$.AdmissionStatus', FeeId INT PATH '$.FeeId', MonthValue INT PATH '$.MonthValue',
        ClassId INT PATH '$.ClassId', FeeAmount INT PATH '$.FeeAmount', FeeGroupId INT PATH '$.FeeGroupId')) t
      ON a.BranchId = IF(IFNULL(NewBranchId, 0) > 0, NewBranchId, t.BranchId)
      AND a.FeeGroupId = IF(IFNULL(FeeGroupId, 0) > 0, FeeGroupId, t.FeeGroupId)
      AND a.ClassId = IF(IFNULL(NewClassId, 0) > 0, NewClassId, t.ClassId)
      AND a.FeeId = t.FeeId AND a.MonthValue = t.MonthValue AND a.AdmissionStatus <=> t.AdmissionStatus
      SET a.FeeAmount = t.FeeAmount, a.IsActive = 1;
    INSERT INTO Fee.AssignFeeStructure (BranchId, AdmissionStatus, FeeId, MonthValue, ClassId, FeeAmount, FeeGroupId, IsActive, CreatedBy)
      SELECT IF(IFNULL(NewBranchId, 0) > 0, NewBranchId, t.BranchId), t.AdmissionStatus, t.FeeId, t.MonthValue,
        IF(IFNULL(NewClassId, 0) > 0, NewClassId, t.ClassId), t.FeeAmount, IF(IFNULL(FeeGroupId, 0) > 0, FeeGroupId, t.FeeGroupId),
        1, CreatedBy
      FROM JSON_TABLE(OtherDetails, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId', AdmissionStatus VARCHAR(20) PATH '$.AdmissionStatus',
        FeeId INT PATH '$.FeeId', MonthValue INT PATH '$.MonthValue', ClassId INT PATH '$.ClassId', FeeAmount INT PATH '$.FeeAmount',
        FeeGroupId INT PATH '$.FeeGroupId')) t
      WHERE NOT EXISTS (SELECT 1 FROM Fee.AssignFeeStructure a
        WHERE a.BranchId = IF(IFNULL(NewBranchId, 0) > 0, NewBranchId, t.BranchId)
        AND a.FeeGroupId = IF(IFNULL(FeeGroupId, 0) > 0, FeeGroupId, t.FeeGroupId)
        AND a.ClassId = IF(IFNULL(NewClassId, 0) > 0, NewClassId, t.ClassId)
        AND a.FeeId = t.FeeId AND a.MonthValue = t.MonthValue AND a.AdmissionStatus <=> t.AdmissionStatus);
    SET Rcode = 1, Rmessage = 'Fee structure saved';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT a.AssignFeeId, a.BranchId, a.AdmissionStatus, a.FeeId, f.FeeName, f.Optional, a.ClassId, c.ClassName AS Class,
      a.MonthValue, m.Months, IFNULL(m.MonthOrder, 0) AS MonthOrder, a.FeeGroupId, g.FeeGroup, a.FeeAmount, a.IsActive,
      a.CreatedBy, DATE_FORMAT(a.CreatedOn, '%d-%m-%Y') AS CreatedOn
    FROM Fee.AssignFeeStructure a
    LEFT JOIN Fee.FeeMaster f ON f.FeeId = a.FeeId
    LEFT JOIN Fee.FeeGroupMaster g ON g.FeeGroupId = a.FeeGroupId
    LEFT JOIN quamerio.ClassMaster c ON c.ClassId = a.ClassId
    LEFT JOIN quamerio.FeeMonthMaster m ON m.BranchId = a.BranchId AND m.MonthValue = a.MonthValue
    WHERE (vSave AND EXISTS (SELECT 1 FROM JSON_TABLE(OtherDetails, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId',
        ClassId INT PATH '$.ClassId', FeeGroupId INT PATH '$.FeeGroupId')) t
        WHERE a.BranchId = IF(IFNULL(NewBranchId, 0) > 0, NewBranchId, t.BranchId)
        AND a.FeeGroupId = IF(IFNULL(FeeGroupId, 0) > 0, FeeGroupId, t.FeeGroupId)
        AND a.ClassId = IF(IFNULL(NewClassId, 0) > 0, NewClassId, t.ClassId)))
      OR (NOT vSave AND a.BranchId = OldBranchId AND (IFNULL(OldFeeGroupid, 0) = 0 OR a.FeeGroupId = OldFeeGroupid))
    ORDER BY a.ClassId, a.FeeGroupId, IFNULL(m.MonthOrder, a.MonthValue), a.FeeId;
END$$
DELIMITER ;

-- AssignFeeStructure.MultipleDeleteAssignFeeStructure: deletes the listed assignments of the branch.
DROP PROCEDURE IF EXISTS MultipleDeleteAssignFeeStructure;
DELIMITER $$
CREATE PROCEDURE MultipleDeleteAssignFeeStructure(IN AssignFeeId LONGTEXT, IN Action VARCHAR(50), IN BranchId INT,
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vCount INT DEFAULT 0;
  DELETE a FROM Fee.AssignFeeStructure a
    WHERE a.BranchId = BranchId
    AND a.AssignFeeId IN (SELECT t.Id FROM JSON_TABLE(AssignFeeId, '$[*]' COLUMNS (Id INT PATH '$.AssignFeeId')) t);
  SET vCount = ROW_COUNT();
  SET Rcode = 1, Rmessage = CONCAT(vCount, ' fee structure(s) deleted');
  SELECT vCount AS DeletedCount;
END$$
DELIMITER ;

-- AssignFeeStructure.DiscountApproverAddGetUpdate: ADD saves the DiscountAccessList ranges, UPDATE changes range Id,
-- DELETE retires it; every action answers the branch's approvers.
DROP PROCEDURE IF EXISTS SP_DiscountApprovalManage;
DELIMITER $$
CREATE PROCEDURE SP_DiscountApprovalManage(IN DiscountAccessList LONGTEXT, IN ACTION VARCHAR(50), IN BranchID INT, IN CreatedBy INT,
  IN IPAddress VARCHAR(50), IN Id INT, IN ModifiedBy INT, IN FromAmount DECIMAL(12,2), IN ToAmount DECIMAL(12,2),
  OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(IFNULL(ACTION, '')) = 'add' THEN
    INSERT INTO DiscountApprover (BranchId, StaffId, AppAccessId, FromAmount, ToAmount, CreatedBy, IPAddress)
      SELECT BranchID, t.StaffId, t.AppAccessId, t.FromAmount, t.ToAmount, CreatedBy, IPAddress
      FROM JSON_TABLE(DiscountAccessList, '$[*]' COLUMNS (StaffId INT PATH '$.StaffId', AppAccessId INT PATH '$.AppAccessId',
        FromAmount DECIMAL(12,2) PATH '$.FromAmount', ToAmount DECIMAL(12,2) PATH '$.ToAmount')) t;
    SET Rcode = 1, Rmessage = 'Discount approver saved';
  ELSEIF LOWER(IFNULL(ACTION, '')) = 'update' THEN
    UPDATE DiscountApprover d SET d.FromAmount = FromAmount, d.ToAmount = ToAmount, d.ModifiedBy = ModifiedBy, d.ModifiedOn = NOW()
      WHERE d.Id = Id AND d.BranchId = BranchID;
    SET Rcode = 1, Rmessage = 'Discount approver updated';
  ELSEIF LOWER(IFNULL(ACTION, '')) = 'delete' THEN
    UPDATE DiscountApprover d SET d.IsActive = 0, d.ModifiedBy = ModifiedBy, d.ModifiedOn = NOW()
      WHERE d.Id = Id AND d.BranchId = BranchID;
    SET Rcode = 1, Rmessage = 'Discount approver removed';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT d.Id, d.BranchId, d.StaffId, s.StaffName, d.AppAccessId, d.FromAmount, d.ToAmount
    FROM DiscountApprover d LEFT JOIN StaffMaster s ON s.StaffId = d.StaffId
    WHERE d.BranchId = BranchID AND d.IsActive = 1 ORDER BY d.FromAmount, d.Id;
END$$
DELIMITER ;

-- FeeSaveMaster.GetDiscountApproverList: the branch's approvers whose range holds DiscountAmount (any, when 0).
DROP PROCEDURE IF EXISTS GetDiscountApproverList;
DELIMITER $$
CREATE PROCEDURE GetDiscountApproverList(IN Action VARCHAR(50), IN StudentId INT, IN BranchId INT, IN StaffId INT,
  IN AppAccessTypeId INT, IN DiscountAmount DECIMAL(12,2), IN CreatedBy INT, OUT Rmessage VARCHAR(500), OUT Rcode INT)
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT d.Id, d.StaffId, s.StaffName, s.MobileNo1, d.AppAccessId, d.FromAmount, d.ToAmount
    FROM DiscountApprover d LEFT JOIN StaffMaster s ON s.StaffId = d.StaffId
    WHERE d.BranchId = BranchId AND d.IsActive = 1
    AND (IFNULL(StaffId, 0) = 0 OR d.StaffId = StaffId)
    AND (IFNULL(DiscountAmount, 0) = 0 OR DiscountAmount BETWEEN d.FromAmount AND d.ToAmount)
    ORDER BY d.FromAmount, d.Id;
END$$
DELIMITER ;

-- AssignFeeStructure.SaveGetCertificatePrint: "save" counts one more print of the student's certificate for the
-- months; any other action reads the counts (of StudentId, when given).
DROP PROCEDURE IF EXISTS SP_CertificatePrintCount;
DELIMITER $$
CREATE PROCEDURE SP_CertificatePrintCount(IN Action VARCHAR(50), IN StudentId INT, IN CreatedBy INT, IN Branchid INT,
  IN FromMonth VARCHAR(50), IN ToMonth VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(IFNULL(Action, '')) = 'save' THEN
    UPDATE CertificatePrintCount p SET p.PrintCount = p.PrintCount + 1, p.UpdatedOn = NOW()
      WHERE p.BranchId = Branchid AND p.StudentId = StudentId AND p.FromMonth <=> FromMonth AND p.ToMonth <=> ToMonth;
    IF ROW_COUNT() = 0 THEN
      INSERT INTO CertificatePrintCount (BranchId, StudentId, FromMonth, ToMonth, PrintCount, CreatedBy, UpdatedOn)
        VALUES (Branchid, StudentId, FromMonth, ToMonth, 1, CreatedBy, NOW());
    END IF;
    SET Rcode = 1, Rmessage = 'Print counted';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT p.Id, p.BranchId, p.StudentId, s.StudentName, s.AdmissionNo, p.FromMonth, p.ToMonth, p.PrintCount,
      DATE_FORMAT(p.UpdatedOn, '%d-%m-%Y %H:%i') AS LastPrintedOn
    FROM CertificatePrintCount p LEFT JOIN StudentMaster s ON s.StudentId = p.StudentId
    WHERE p.BranchId = Branchid AND (IFNULL(StudentId, 0) = 0 OR p.StudentId = StudentId)
    ORDER BY p.Id;
END$$
DELIMITER ;

-- AssignFeeGroupToStudent.StudentHoldControlSystem: "save" writes the StudentHold rows (a student's hold of one type
-- is updated, not repeated); every action answers the branch's holds.
DROP PROCEDURE IF EXISTS InsertStudentHold;
DELIMITER $$
CREATE PROCEDURE InsertStudentHold(IN StudentHold LONGTEXT, IN Action VARCHAR(50), IN Branchid INT, IN IsActive INT, IN createdBy INT,
  IN IPAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(IFNULL(Action, '')) = 'save' THEN
    UPDATE StudentHold h JOIN JSON_TABLE(StudentHold, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId', StudentId INT PATH '$.StudentId',
        EffectiveFromOrder INT PATH '$.EffectiveFromOrder', EffectiveFromValue INT PATH '$.EffectiveFromValue',
        EffectiveToOrder INT PATH '$.EffectiveToOrder', EffectiveToValue INT PATH '$.EffectiveToValue', IsActive INT PATH '$.IsActive',
        HoldType VARCHAR(50) PATH '$.HoldType', Reason VARCHAR(500) PATH '$.Reason')) t
      ON h.BranchId = IFNULL(t.BranchId, Branchid) AND h.StudentId = t.StudentId AND h.HoldType <=> t.HoldType
      SET h.EffectiveFromOrder = t.EffectiveFromOrder, h.EffectiveFromValue = t.EffectiveFromValue,
        h.EffectiveToOrder = t.EffectiveToOrder, h.EffectiveToValue = t.EffectiveToValue, h.IsActive = t.IsActive, h.Reason = t.Reason;
    INSERT INTO StudentHold (BranchId, StudentId, EffectiveFromOrder, EffectiveFromValue, EffectiveToOrder, EffectiveToValue, IsActive,
        HoldType, Reason, CreatedBy, IPAddress)
      SELECT IFNULL(t.BranchId, Branchid), t.StudentId, t.EffectiveFromOrder, t.EffectiveFromValue, t.EffectiveToOrder, t.EffectiveToValue,
        t.IsActive, t.HoldType, t.Reason, createdBy, IPAddress
      FROM JSON_TABLE(StudentHold, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId', StudentId INT PATH '$.StudentId',
        EffectiveFromOrder INT PATH '$.EffectiveFromOrder', EffectiveFromValue INT PATH '$.EffectiveFromValue',
        EffectiveToOrder INT PATH '$.EffectiveToOrder', EffectiveToValue INT PATH '$.EffectiveToValue', IsActive INT PATH '$.IsActive',
        HoldType VARCHAR(50) PATH '$.HoldType', Reason VARCHAR(500) PATH '$.Reason')) t
      WHERE NOT EXISTS (SELECT 1 FROM StudentHold h
        WHERE h.BranchId = IFNULL(t.BranchId, Branchid) AND h.StudentId = t.StudentId AND h.HoldType <=> t.HoldType);
    SET Rcode = 1, Rmessage = 'Student hold saved';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT h.Id, h.BranchId, h.StudentId, s.StudentName, s.AdmissionNo, c.ClassName, sec.SectionName, h.HoldType, ht.Label,
      h.EffectiveFromOrder, h.EffectiveFromValue, h.EffectiveToOrder, h.EffectiveToValue, h.IsActive, h.Reason
    FROM StudentHold h
    LEFT JOIN StudentMaster s ON s.StudentId = h.StudentId
    LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
    LEFT JOIN SectionMaster sec ON sec.SectionId = s.SectionId
    LEFT JOIN StudentHoldType ht ON ht.Id = (SELECT MIN(x.Id) FROM StudentHoldType x
      WHERE x.HoldType = h.HoldType AND x.CommonOrBranchid IN (0, h.BranchId))
    WHERE h.BranchId = Branchid
    ORDER BY h.Id;
END$$
DELIMITER ;

-- AssignFeeGroupToStudent.GetStudentHoldType: with a HoldType and Label it saves that type (common when
-- CommonOrBranchid is 0, else the branch's own); it always answers the common types and the branch's.
DROP PROCEDURE IF EXISTS SP_StudentHoldType;
DELIMITER $$
CREATE PROCEDURE SP_StudentHoldType(IN HoldType VARCHAR(50), IN Label VARCHAR(200), IN GroupType VARCHAR(50), IN CommonOrBranchid INT,
  IN IsActive INT, IN IPAddress VARCHAR(50), IN CreatedBy INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT, OUT RowsAffected INT)
BEGIN
  SET RowsAffected = 0;
  IF IFNULL(HoldType, '') <> '' AND IFNULL(Label, '') <> '' THEN
    IF EXISTS (SELECT 1 FROM StudentHoldType t WHERE t.HoldType = HoldType AND t.CommonOrBranchid = IFNULL(CommonOrBranchid, 0)) THEN
      UPDATE StudentHoldType t SET t.Label = Label, t.GroupType = GroupType, t.IsActive = IsActive
        WHERE t.HoldType = HoldType AND t.CommonOrBranchid = IFNULL(CommonOrBranchid, 0);
    ELSE
      INSERT INTO StudentHoldType (HoldType, Label, GroupType, CommonOrBranchid, IsActive, CreatedBy, IPAddress)
        VALUES (HoldType, Label, GroupType, IFNULL(CommonOrBranchid, 0), IsActive, CreatedBy, IPAddress);
    END IF;
    SET RowsAffected = ROW_COUNT();
    SET Rcode = 1, Rmessage = 'Hold type saved';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT t.Id, t.HoldType, t.Label, t.GroupType, t.CommonOrBranchid, t.IsActive
    FROM StudentHoldType t WHERE t.CommonOrBranchid IN (0, IFNULL(CommonOrBranchid, 0)) ORDER BY t.GroupType, t.Label;
END$$
DELIMITER ;

-- AssignConcession.AddUpdateGetAssignConcessionNew: "save" assigns concession Cid to the students of
-- AssignConcessionDetails (or changes IsActive/Remarks of one already assigned), "delete" takes it off them; every
-- action answers the students of the branch, class, section and fee group (0: any) with their concession (Cid's, when given).
DROP PROCEDURE IF EXISTS Fee.AddUpdateGetDeleteAssignConcession;
DELIMITER $$
CREATE PROCEDURE Fee.AddUpdateGetDeleteAssignConcession(IN Action VARCHAR(50), IN BranchId INT, IN ClassId INT, IN SectionId INT,
  IN Cid INT, IN FeeGroupId INT, IN AssignConcessionDetails LONGTEXT, IN CreatedBy INT, IN IpAddress VARCHAR(50),
  OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  IF LOWER(IFNULL(Action, '')) = 'save' THEN
    UPDATE Fee.AssignConcession ac JOIN JSON_TABLE(AssignConcessionDetails, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId',
        Cid INT PATH '$.Cid', StudentId INT PATH '$.StudentId', IsActive VARCHAR(20) PATH '$.IsActive', Remarks VARCHAR(500) PATH '$.Remarks')) t
      ON ac.BranchId = IFNULL(t.BranchId, BranchId) AND ac.StudentId = t.StudentId AND ac.Cid = IFNULL(t.Cid, Cid)
      SET ac.IsActive = IF(t.IsActive IS NULL OR LOWER(t.IsActive) IN ('1', 'true', 'active'), 1, 0), ac.Remarks = t.Remarks;
    INSERT INTO Fee.AssignConcession (BranchId, Cid, StudentId, IsActive, Remarks, CreatedBy, IpAddress)
      SELECT IFNULL(t.BranchId, BranchId), IFNULL(t.Cid, Cid), t.StudentId,
        IF(t.IsActive IS NULL OR LOWER(t.IsActive) IN ('1', 'true', 'active'), 1, 0), t.Remarks, CreatedBy, IpAddress
      FROM JSON_TABLE(AssignConcessionDetails, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId', Cid INT PATH '$.Cid',
        StudentId INT PATH '$.StudentId', IsActive VARCHAR(20) PATH '$.IsActive', Remarks VARCHAR(500) PATH '$.Remarks')) t
      WHERE NOT EXISTS (SELECT 1 FROM Fee.AssignConcession ac
        WHERE ac.BranchId = IFNULL(t.BranchId, BranchId) AND ac.StudentId = t.StudentId AND ac.Cid = IFNULL(t.Cid, Cid));
    SET Rcode = 1, Rmessage = 'Concession assigned';
  ELSEIF LOWER(IFNULL(Action, '')) = 'delete' THEN
    DELETE ac FROM Fee.AssignConcession ac
      WHERE EXISTS (SELECT 1 FROM JSON_TABLE(AssignConcessionDetails, '$[*]' COLUMNS (BranchId INT PATH '$.BranchId',
        Cid INT PATH '$.Cid', StudentId INT PATH '$.StudentId')) t
        WHERE ac.BranchId = IFNULL(t.BranchId, BranchId) AND ac.StudentId = t.StudentId AND ac.Cid = IFNULL(t.Cid, Cid));
    SET Rcode = 1, Rmessage = 'Concession removed';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT ac.Caid, s.BranchId, s.StudentId, s.StudentName, s.FatherName, s.MotherName, s.AdmissionNo AS AdmissionNumber,
      s.MobileNo1, s.Gender, c.ClassName, sec.SectionName, IFNULL(s.FeeGroupId, 0) AS FeeGroupId, ac.Cid, cm.ConcessionName,
      cm.ConcessionPercent, ac.IsActive, ac.Remarks
    FROM quamerio.StudentMaster s
    LEFT JOIN Fee.AssignConcession ac ON ac.StudentId = s.StudentId AND ac.BranchId = s.BranchId AND (IFNULL(Cid, 0) = 0 OR ac.Cid = Cid)
    LEFT JOIN Fee.ConcessionMaster cm ON cm.Cid = ac.Cid
    LEFT JOIN quamerio.ClassMaster c ON c.ClassId = s.ClassId
    LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = s.SectionId
    WHERE s.BranchId = BranchId AND s.IsActive = 1
    AND (IFNULL(ClassId, 0) = 0 OR s.ClassId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
    AND (IFNULL(FeeGroupId, 0) = 0 OR s.FeeGroupId = FeeGroupId)
    ORDER BY c.OrderNo, s.ClassId, s.StudentName, ac.Cid;
END$$
DELIMITER ;

-- AssignConcession.AssignConcessionReportNew: students with an active concession, their fee in the months
-- FromMonthOrder..ToMonthOrder (all months, when 0) and the concession on it.
DROP PROCEDURE IF EXISTS Fee.SP_GetAssignConcession;
DELIMITER $$
CREATE PROCEDURE Fee.SP_GetAssignConcession(IN Action VARCHAR(50), IN BranchId INT, IN ClassId INT, IN SectionId INT, IN Cid INT,
  IN FeeGroupId INT, IN ToMonthOrder INT, IN FromMonthOrder INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  DECLARE vFrom INT DEFAULT IFNULL(FromMonthOrder, 0);
  DECLARE vTo INT DEFAULT IF(IFNULL(ToMonthOrder, 0) = 0, 999, ToMonthOrder);
  SET Rcode = 1, Rmessage = 'Success';
  SELECT ac.Caid, s.StudentId, s.StudentName, s.AdmissionNo AS AdmissionNumber, c.ClassName, sec.SectionName, ac.Cid, cm.ConcessionName,
      cm.ConcessionPercent, IFNULL(SUM(a.FeeAmount), 0) AS FeeAmount,
      ROUND(IFNULL(SUM(a.FeeAmount), 0) * cm.ConcessionPercent / 100, 2) AS ConcessionAmount, ac.Remarks
    FROM Fee.AssignConcession ac
    JOIN quamerio.StudentMaster s ON s.StudentId = ac.StudentId
    JOIN Fee.ConcessionMaster cm ON cm.Cid = ac.Cid
    LEFT JOIN quamerio.ClassMaster c ON c.ClassId = s.ClassId
    LEFT JOIN quamerio.SectionMaster sec ON sec.SectionId = s.SectionId
    LEFT JOIN Fee.AssignFeeStructure a ON a.BranchId = s.BranchId AND a.ClassId = s.ClassId AND a.FeeGroupId = IFNULL(s.FeeGroupId, 0)
      AND a.IsActive = 1 AND IFNULL((SELECT MIN(m.MonthOrder) FROM quamerio.FeeMonthMaster m
        WHERE m.BranchId = a.BranchId AND m.MonthValue = a.MonthValue), 0) BETWEEN vFrom AND vTo
    WHERE ac.BranchId = BranchId AND ac.IsActive = 1
    AND (IFNULL(ClassId, 0) = 0 OR s.ClassId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
    AND (IFNULL(Cid, 0) = 0 OR ac.Cid = Cid) AND (IFNULL(FeeGroupId, 0) = 0 OR s.FeeGroupId = FeeGroupId)
    GROUP BY ac.Caid, s.StudentId, s.StudentName, s.AdmissionNo, c.ClassName, sec.SectionName, ac.Cid, cm.ConcessionName,
      cm.ConcessionPercent, ac.Remarks
    ORDER BY s.StudentName, ac.Cid;
END$$
DELIMITER ;

-- FeeMonthMaster.SaveGetUpdateMultipleMonthMaster: "save"/"update" writes the rows (Id 0: a new month), "delete"
-- removes the rows' Ids; every action answers the branch's months in order.
DROP PROCEDURE IF EXISTS MultipleAddUpdateGetFeeMonthMaster;
DELIMITER $$
CREATE PROCEDURE MultipleAddUpdateGetFeeMonthMaster(IN OtherDetails LONGTEXT, IN Action VARCHAR(50), IN BranchId INT, IN CreatedBy INT,
  IN IpAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF LOWER(IFNULL(Action, '')) IN ('save', 'update') THEN
    UPDATE FeeMonthMaster m JOIN JSON_TABLE(OtherDetails, '$[*]' COLUMNS (MonthOrder INT PATH '$.MonthOrder',
        Months VARCHAR(50) PATH '$.Months', MonthValue INT PATH '$.MonthValue', Id INT PATH '$.Id')) t ON m.Id = t.Id
      SET m.MonthOrder = t.MonthOrder, m.Months = t.Months, m.MonthValue = t.MonthValue, m.UpdatedOn = NOW(), m.IpAddress = IpAddress
      WHERE m.BranchId = BranchId;
    INSERT INTO FeeMonthMaster (BranchId, MonthOrder, Months, MonthValue, CreatedBy, IpAddress)
      SELECT BranchId, t.MonthOrder, t.Months, t.MonthValue, CreatedBy, IpAddress
      FROM JSON_TABLE(OtherDetails, '$[*]' COLUMNS (MonthOrder INT PATH '$.MonthOrder', Months VARCHAR(50) PATH '$.Months',
        MonthValue INT PATH '$.MonthValue', Id INT PATH '$.Id')) t
      WHERE IFNULL(t.Id, 0) = 0;
    SET Rcode = 1, Rmessage = 'Months saved';
  ELSEIF LOWER(IFNULL(Action, '')) = 'delete' THEN
    DELETE m FROM FeeMonthMaster m WHERE m.BranchId = BranchId
      AND m.Id IN (SELECT t.Id FROM JSON_TABLE(OtherDetails, '$[*]' COLUMNS (Id INT PATH '$.Id')) t);
    SET Rcode = 1, Rmessage = 'Months deleted';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT m.Id, m.BranchId, m.MonthOrder, m.Months, m.MonthValue
    FROM FeeMonthMaster m WHERE m.BranchId = BranchId ORDER BY m.MonthOrder, m.Id;
END$$
DELIMITER ;

-- FeeSaveMaster.AdvanceFee_Save: one advance receipt of the student (StudentId, or AdmissionNo), one line per fee head.
DROP PROCEDURE IF EXISTS USP_AdvanceFee_Save;
DELIMITER $$
CREATE PROCEDURE USP_AdvanceFee_Save(IN BranchId INT, IN StudentId INT, IN AdmissionNo VARCHAR(50), IN SchoolId INT,
  IN Remarks VARCHAR(500), IN PaymentMode VARCHAR(50), IN TransactionNo VARCHAR(100), IN ChequeNo VARCHAR(50), IN BankName VARCHAR(200),
  IN AdvanceFeeDetails LONGTEXT, IN CreatedBy INT, IN IpAddress VARCHAR(50), IN ChequeDate DATE,
  OUT Rmessage VARCHAR(500), OUT Rcode INT)
BEGIN
  DECLARE vStudentId INT;
  DECLARE vAdmissionNo VARCHAR(50);
  DECLARE vAdvanceId INT DEFAULT 0;
  -- Shared tables are read with SELECT ... INTO, which takes no locks (a subquery in SET, IF or INSERT would).
  SELECT MIN(s.StudentId) INTO vStudentId FROM StudentMaster s
    WHERE (IFNULL(StudentId, 0) > 0 AND s.StudentId = StudentId)
    OR (IFNULL(StudentId, 0) = 0 AND s.AdmissionNo = AdmissionNo AND s.BranchId = BranchId);
  SELECT MAX(s.AdmissionNo) INTO vAdmissionNo FROM StudentMaster s WHERE s.StudentId = vStudentId;
  INSERT INTO AdvanceFee (BranchId, SchoolId, StudentId, AdmissionNo, Remarks, PaymentMode, TransactionNo, ChequeNo, ChequeDate,
      BankName, CreatedBy, IpAddress)
    VALUES (BranchId, SchoolId, vStudentId, vAdmissionNo, Remarks, PaymentMode, TransactionNo, ChequeNo, ChequeDate, BankName,
      CreatedBy, IpAddress);
  SET vAdvanceId = LAST_INSERT_ID();
  INSERT INTO AdvanceFeeDetail (AdvanceId, FeeHeadId, Amount, Remarks)
    SELECT vAdvanceId, t.FeeHeadId, t.Amount, t.Remarks
    FROM JSON_TABLE(AdvanceFeeDetails, '$[*]' COLUMNS (FeeHeadId INT PATH '$.FeeHeadId', Amount DECIMAL(12,2) PATH '$.Amount',
      Remarks VARCHAR(500) PATH '$.Remarks')) t;
  UPDATE AdvanceFee a SET a.TotalAmount = (SELECT IFNULL(SUM(d.Amount), 0) FROM AdvanceFeeDetail d WHERE d.AdvanceId = vAdvanceId)
    WHERE a.AdvanceId = vAdvanceId;
  SET Rcode = 1, Rmessage = 'Advance fee saved';
  SELECT a.AdvanceId, a.BranchId, a.StudentId, a.AdmissionNo, s.StudentName, a.TotalAmount, a.PaymentMode,
      DATE_FORMAT(a.CreatedOn, '%d-%m-%Y') AS AdvanceDate
    FROM AdvanceFee a JOIN StudentMaster s ON s.StudentId = a.StudentId WHERE a.AdvanceId = vAdvanceId;
END$$
DELIMITER ;

-- FeeSaveMaster.GetStudentAdvanceFeeDetails: the student (StudentId, or AdmissionNo) with the fee, concession,
-- advance paid and balance; then the student's advance lines.
DROP PROCEDURE IF EXISTS USP_GetStudentAdvanceFeeDetails;
DELIMITER $$
CREATE PROCEDURE USP_GetStudentAdvanceFeeDetails(IN BranchId INT, IN StudentId INT, IN AdmissionNo VARCHAR(50),
  OUT Rmessage VARCHAR(500), OUT Rcode INT)
BEGIN
  DECLARE vStudentId INT;
  DECLARE vTotal, vPaid, vConcession DECIMAL(12,2) DEFAULT 0;
  DECLARE vPercent DECIMAL(7,2) DEFAULT 0;
  SELECT MIN(s.StudentId) INTO vStudentId FROM StudentMaster s
    WHERE (IFNULL(StudentId, 0) > 0 AND s.StudentId = StudentId)
    OR (IFNULL(StudentId, 0) = 0 AND s.AdmissionNo = AdmissionNo AND s.BranchId = BranchId);
  SELECT IFNULL(SUM(a.FeeAmount), 0) INTO vTotal FROM Fee.AssignFeeStructure a JOIN StudentMaster s ON s.StudentId = vStudentId
    WHERE a.BranchId = s.BranchId AND a.ClassId = s.ClassId AND a.FeeGroupId = IFNULL(s.FeeGroupId, 0) AND a.IsActive = 1;
  SELECT LEAST(100, IFNULL(SUM(cm.ConcessionPercent), 0)) INTO vPercent FROM Fee.AssignConcession ac
    JOIN Fee.ConcessionMaster cm ON cm.Cid = ac.Cid WHERE ac.StudentId = vStudentId AND ac.IsActive = 1;
  SELECT IFNULL(SUM(a.TotalAmount), 0) INTO vPaid FROM AdvanceFee a WHERE a.StudentId = vStudentId AND a.IsDeleted = 0;
  SET vConcession = ROUND(vTotal * vPercent / 100, 2);
  SET Rcode = 1, Rmessage = 'Success';
  SELECT s.StudentId, s.AdmissionNo, s.StudentName, s.FatherName, s.MobileNo1, s.ClassId, c.ClassName, s.SectionId, sec.SectionName,
      IFNULL(s.FeeGroupId, 0) AS FeeGroupId, g.FeeGroup, vTotal AS TotalFee, vConcession AS Concession, vPaid AS Paid,
      vTotal - vConcession - vPaid AS Balance
    FROM StudentMaster s
    LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
    LEFT JOIN SectionMaster sec ON sec.SectionId = s.SectionId
    LEFT JOIN Fee.FeeGroupMaster g ON g.FeeGroupId = s.FeeGroupId
    WHERE s.StudentId = vStudentId;
  SELECT a.AdvanceId, d.FeeHeadId, f.FeeName, d.Amount, d.Remarks, a.PaymentMode, a.TransactionNo,
      DATE_FORMAT(a.CreatedOn, '%d-%m-%Y') AS AdvanceDate
    FROM AdvanceFee a JOIN AdvanceFeeDetail d ON d.AdvanceId = a.AdvanceId LEFT JOIN Fee.FeeMaster f ON f.FeeId = d.FeeHeadId
    WHERE a.StudentId = vStudentId AND a.IsDeleted = 0 ORDER BY a.AdvanceId, d.Id;
END$$
DELIMITER ;

-- FeeSaveMaster.GetStudentAdvanceFeeReceipt: the receipt of advance AdvanceId: student, lines, totals.
DROP PROCEDURE IF EXISTS USP_GetStudentAdvanceFeeReceipt;
DELIMITER $$
CREATE PROCEDURE USP_GetStudentAdvanceFeeReceipt(IN BranchId INT, IN StudentId INT, IN AdvanceId INT, IN AdmissionNo VARCHAR(50),
  OUT Rmessage VARCHAR(500), OUT Rcode INT)
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT s.StudentId, s.AdmissionNo, s.StudentName, s.FatherName, c.ClassName, sec.SectionName, b.BranchName, b.Address AS BranchAddress
    FROM AdvanceFee a JOIN StudentMaster s ON s.StudentId = a.StudentId
    LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
    LEFT JOIN SectionMaster sec ON sec.SectionId = s.SectionId
    LEFT JOIN BranchMaster b ON b.BranchId = a.BranchId
    WHERE a.AdvanceId = AdvanceId AND a.BranchId = BranchId;
  SELECT d.FeeHeadId, f.FeeName, d.Amount, d.Remarks
    FROM AdvanceFee a JOIN AdvanceFeeDetail d ON d.AdvanceId = a.AdvanceId LEFT JOIN Fee.FeeMaster f ON f.FeeId = d.FeeHeadId
    WHERE a.AdvanceId = AdvanceId AND a.BranchId = BranchId ORDER BY d.Id;
  SELECT a.AdvanceId, a.TotalAmount, a.PaymentMode, a.TransactionNo, a.ChequeNo, DATE_FORMAT(a.ChequeDate, '%d-%m-%Y') AS ChequeDate,
      a.BankName, a.Remarks, DATE_FORMAT(a.CreatedOn, '%d-%m-%Y') AS AdvanceDate, a.IsDeleted
    FROM AdvanceFee a WHERE a.AdvanceId = AdvanceId AND a.BranchId = BranchId;
END$$
DELIMITER ;

-- FeeSaveMaster.USP_GetAdvanceFeeList: the branch's advance receipts (students of ClassId/SectionId; 0: any) dated
-- FromDate..ToDate (open when NULL).
DROP PROCEDURE IF EXISTS USP_GetAdvanceFeeList;
DELIMITER $$
CREATE PROCEDURE USP_GetAdvanceFeeList(IN BranchId INT, IN ClassId INT, IN SectionId INT, IN FromDate DATE, IN ToDate DATE,
  OUT Rmessage VARCHAR(500), OUT Rcode INT)
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT a.AdvanceId, a.StudentId, a.AdmissionNo, s.StudentName, c.ClassName, sec.SectionName, a.TotalAmount, a.PaymentMode,
      a.TransactionNo, a.Remarks, DATE_FORMAT(a.CreatedOn, '%d-%m-%Y') AS AdvanceDate
    FROM AdvanceFee a JOIN StudentMaster s ON s.StudentId = a.StudentId
    LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
    LEFT JOIN SectionMaster sec ON sec.SectionId = s.SectionId
    WHERE a.BranchId = BranchId AND a.IsDeleted = 0
    AND (IFNULL(ClassId, 0) = 0 OR s.ClassId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
    AND (FromDate IS NULL OR DATE(a.CreatedOn) >= FromDate) AND (ToDate IS NULL OR DATE(a.CreatedOn) <= ToDate)
    ORDER BY a.AdvanceId;
END$$
DELIMITER ;

-- FeeSaveMaster.USP_AdvanceFee_Delete: marks advance AdvanceId deleted, with who, when and why.
DROP PROCEDURE IF EXISTS USP_AdvanceFee_Delete;
DELIMITER $$
CREATE PROCEDURE USP_AdvanceFee_Delete(IN BranchId INT, IN AdvanceId INT, IN DeletedBy INT, IN IpAddress VARCHAR(50), IN Remarks VARCHAR(500),
  OUT Rmessage VARCHAR(500), OUT Rcode INT)
BEGIN
  UPDATE AdvanceFee a SET a.IsDeleted = 1, a.DeletedBy = DeletedBy, a.DeletedOn = NOW(), a.DeleteRemarks = Remarks, a.IpAddress = IpAddress
    WHERE a.AdvanceId = AdvanceId AND a.BranchId = BranchId AND a.IsDeleted = 0;
  SET Rcode = 1, Rmessage = 'Advance fee deleted';
  SELECT a.AdvanceId, a.StudentId, a.AdmissionNo, s.StudentName, a.TotalAmount, a.DeletedBy,
      DATE_FORMAT(a.DeletedOn, '%d-%m-%Y') AS DeletedOn, a.DeleteRemarks
    FROM AdvanceFee a LEFT JOIN StudentMaster s ON s.StudentId = a.StudentId
    WHERE a.AdvanceId = AdvanceId AND a.BranchId = BranchId AND a.IsDeleted = 1;
END$$
DELIMITER ;

-- FeeSaveMaster.USP_GetDeletedAdvanceFeeList: the branch's deleted advance receipts, deleted FromDate..ToDate.
DROP PROCEDURE IF EXISTS USP_GetDeletedAdvanceFeeList;
DELIMITER $$
CREATE PROCEDURE USP_GetDeletedAdvanceFeeList(IN BranchId INT, IN FromDate DATE, IN ToDate DATE, OUT Rmessage VARCHAR(500), OUT Rcode INT)
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT a.AdvanceId, a.StudentId, a.AdmissionNo, s.StudentName, c.ClassName, a.TotalAmount, a.PaymentMode,
      DATE_FORMAT(a.CreatedOn, '%d-%m-%Y') AS AdvanceDate, a.DeletedBy, st.StaffName AS DeletedByName,
      DATE_FORMAT(a.DeletedOn, '%d-%m-%Y') AS DeletedOn, a.DeleteRemarks
    FROM AdvanceFee a LEFT JOIN StudentMaster s ON s.StudentId = a.StudentId
    LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
    LEFT JOIN AppAccess u ON u.AppAccessId = a.DeletedBy
    LEFT JOIN StaffMaster st ON st.StaffId = u.StaffId
    WHERE a.BranchId = BranchId AND a.IsDeleted = 1
    AND (FromDate IS NULL OR DATE(a.DeletedOn) >= FromDate) AND (ToDate IS NULL OR DATE(a.DeletedOn) <= ToDate)
    ORDER BY a.DeletedOn, a.AdvanceId;
END$$
DELIMITER ;

-- FeeSaveMaster.USP_AdvanceFee_PromotionPreview: the branch's advance receipts (of the class, section, student or
-- admission number given) that would move to TargetBranchId: totals per fee head, then the receipts.
DROP PROCEDURE IF EXISTS USP_AdvanceFee_PromotionPreview;
DELIMITER $$
CREATE PROCEDURE USP_AdvanceFee_PromotionPreview(IN BranchId INT, IN ClassId INT, IN SectionId INT, IN AdmissionNo VARCHAR(50),
  IN StudentId INT, IN SchoolId INT, IN TargetBranchId INT, OUT Rmessage VARCHAR(500), OUT Rcode INT)
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT d.FeeHeadId, f.FeeName, SUM(d.Amount) AS Amount, COUNT(DISTINCT a.AdvanceId) AS Receipts
    FROM AdvanceFee a JOIN AdvanceFeeDetail d ON d.AdvanceId = a.AdvanceId
    JOIN StudentMaster s ON s.StudentId = a.StudentId
    LEFT JOIN Fee.FeeMaster f ON f.FeeId = d.FeeHeadId
    WHERE a.BranchId = BranchId AND a.IsDeleted = 0
    AND (IFNULL(ClassId, 0) = 0 OR s.ClassId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
    AND (IFNULL(StudentId, 0) = 0 OR a.StudentId = StudentId) AND (IFNULL(AdmissionNo, '') = '' OR s.AdmissionNo = AdmissionNo)
    GROUP BY d.FeeHeadId, f.FeeName ORDER BY d.FeeHeadId;
  SELECT a.AdvanceId, a.StudentId, s.AdmissionNo, s.StudentName, c.ClassName, sec.SectionName, a.TotalAmount,
      DATE_FORMAT(a.CreatedOn, '%d-%m-%Y') AS AdvanceDate, a.BranchId, TargetBranchId AS TargetBranchId, tb.BranchName AS TargetBranchName
    FROM AdvanceFee a JOIN StudentMaster s ON s.StudentId = a.StudentId
    LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
    LEFT JOIN SectionMaster sec ON sec.SectionId = s.SectionId
    LEFT JOIN BranchMaster tb ON tb.BranchId = TargetBranchId
    WHERE a.BranchId = BranchId AND a.IsDeleted = 0
    AND (IFNULL(ClassId, 0) = 0 OR s.ClassId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
    AND (IFNULL(StudentId, 0) = 0 OR a.StudentId = StudentId) AND (IFNULL(AdmissionNo, '') = '' OR s.AdmissionNo = AdmissionNo)
    ORDER BY a.AdvanceId;
END$$
DELIMITER ;

-- FeeSaveMaster.USP_AdvanceFee_Promote: moves the listed advance receipts from CurrentbranchId to BranchId.
DROP PROCEDURE IF EXISTS USP_AdvanceFee_Promote;
DELIMITER $$
CREATE PROCEDURE USP_AdvanceFee_Promote(IN BranchId INT, IN CurrentbranchId INT, IN AdvanceIds LONGTEXT, IN CreatedBy INT,
  IN IpAddress VARCHAR(50), OUT Rmessage VARCHAR(500), OUT Rcode INT)
BEGIN
  DECLARE vCount INT DEFAULT 0;
  UPDATE AdvanceFee a SET a.PromotedFromBranchId = a.BranchId, a.BranchId = BranchId, a.PromotedBy = CreatedBy, a.PromotedOn = NOW(),
      a.IpAddress = IpAddress
    WHERE a.BranchId = CurrentbranchId AND a.IsDeleted = 0
    AND a.AdvanceId IN (SELECT t.AdvanceId FROM JSON_TABLE(AdvanceIds, '$[*]' COLUMNS (AdvanceId INT PATH '$.AdvanceId')) t);
  SET vCount = ROW_COUNT();
  SET Rcode = 1, Rmessage = CONCAT(vCount, ' advance receipt(s) promoted');
  SELECT a.AdvanceId, a.StudentId, a.AdmissionNo, s.StudentName, a.TotalAmount, a.PromotedFromBranchId, a.BranchId,
      DATE_FORMAT(a.PromotedOn, '%d-%m-%Y') AS PromotedOn
    FROM AdvanceFee a LEFT JOIN StudentMaster s ON s.StudentId = a.StudentId
    WHERE a.BranchId = BranchId AND a.PromotedFromBranchId = CurrentbranchId
    AND a.AdvanceId IN (SELECT t.AdvanceId FROM JSON_TABLE(AdvanceIds, '$[*]' COLUMNS (AdvanceId INT PATH '$.AdvanceId')) t)
    ORDER BY a.AdvanceId;
END$$
DELIMITER ;

-- StudentFee.GetFineTypeMaster: the fine types every branch has and the branch's own.
DROP PROCEDURE IF EXISTS GetFineTypeMaster;
DELIMITER $$
CREATE PROCEDURE GetFineTypeMaster(IN BranchId INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT f.FineTypeId, f.FineTypeName FROM FineTypeMaster f
    WHERE f.IsActive = 1 AND (IFNULL(f.BranchId, 0) = 0 OR f.BranchId = BranchId) ORDER BY f.FineTypeId;
END$$
DELIMITER ;

-- StudentFee.SaveLateFineConfig: Id 0 adds a late-fine rule, another Id changes it; Action "delete" retires rule Id.
-- Answers the branch's rules.
DROP PROCEDURE IF EXISTS SaveLateFineConfig;
DELIMITER $$
CREATE PROCEDURE SaveLateFineConfig(IN Id INT, IN BranchId INT, IN FineType INT, IN MonthId INT, IN FromDay INT, IN ToDay INT,
  IN Amount DECIMAL(12,2), IN PerDayAmount DECIMAL(12,2), IN GraceDays INT, IN MaxFineLimit DECIMAL(12,2), IN CutoffDate DATE,
  IN CreatedBy INT, IN Action VARCHAR(50), OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  IF LOWER(IFNULL(Action, '')) = 'delete' THEN
    UPDATE LateFineConfig l SET l.IsActive = 0 WHERE l.Id = Id AND l.BranchId = BranchId;
    SET Rcode = 1, Rmessage = 'Late fine rule deleted';
  ELSEIF IFNULL(Id, 0) > 0 THEN
    UPDATE LateFineConfig l SET l.FineType = FineType, l.MonthId = MonthId, l.FromDay = FromDay, l.ToDay = ToDay, l.Amount = Amount,
        l.PerDayAmount = PerDayAmount, l.GraceDays = GraceDays, l.MaxFineLimit = MaxFineLimit, l.CutoffDate = CutoffDate
      WHERE l.Id = Id AND l.BranchId = BranchId;
    SET Rcode = 1, Rmessage = 'Late fine rule updated';
  ELSE
    INSERT INTO LateFineConfig (BranchId, FineType, MonthId, FromDay, ToDay, Amount, PerDayAmount, GraceDays, MaxFineLimit, CutoffDate,
        CreatedBy)
      VALUES (BranchId, FineType, MonthId, FromDay, ToDay, Amount, PerDayAmount, GraceDays, MaxFineLimit, CutoffDate, CreatedBy);
    SET Rcode = 1, Rmessage = 'Late fine rule saved';
  END IF;
  CALL GetLateFineConfig(BranchId, 0, 0, @lateFineMessage, @lateFineCode);
END$$
DELIMITER ;

-- StudentFee.GetLateFineConfig: the branch's late-fine rules (of FineType and MonthId; 0: any).
DROP PROCEDURE IF EXISTS GetLateFineConfig;
DELIMITER $$
CREATE PROCEDURE GetLateFineConfig(IN BranchId INT, IN FineType INT, IN MonthId INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT l.Id, l.BranchId, l.FineType, f.FineTypeName, l.MonthId, m.Months, l.FromDay, l.ToDay, l.Amount, l.PerDayAmount, l.GraceDays,
      l.MaxFineLimit, DATE_FORMAT(l.CutoffDate, '%d-%m-%Y') AS CutoffDate
    FROM LateFineConfig l
    LEFT JOIN FineTypeMaster f ON f.FineTypeId = l.FineType
    LEFT JOIN FeeMonthMaster m ON m.Id = l.MonthId
    WHERE l.BranchId = BranchId AND l.IsActive = 1
    AND (IFNULL(FineType, 0) = 0 OR l.FineType = FineType) AND (IFNULL(MonthId, 0) = 0 OR l.MonthId = MonthId)
    ORDER BY l.FineType, l.MonthId, l.FromDay;
END$$
DELIMITER ;

-- StudentFee.SaveLateFineExclusion: the classes, fee groups and concessions (comma-separated ids) whose students pay
-- no late fine; one already excluded is not repeated. Answers the branch's exclusions.
DROP PROCEDURE IF EXISTS SaveLateFineExclusion;
DELIMITER $$
CREATE PROCEDURE SaveLateFineExclusion(IN BranchId INT, IN ClassIds VARCHAR(2000), IN FeeGroupIds VARCHAR(2000),
  IN ConcessionIds VARCHAR(2000), IN CreatedBy INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  INSERT INTO LateFineExclusion (BranchId, ExclusionType, RefId, CreatedBy)
    SELECT BranchId, x.ExclusionType, x.RefId, CreatedBy FROM (
      SELECT 'Class' AS ExclusionType, t.RefId FROM JSON_TABLE(CONCAT('[', IFNULL(ClassIds, ''), ']'), '$[*]' COLUMNS (RefId INT PATH '$')) t
      UNION SELECT 'FeeGroup', t.RefId FROM JSON_TABLE(CONCAT('[', IFNULL(FeeGroupIds, ''), ']'), '$[*]' COLUMNS (RefId INT PATH '$')) t
      UNION SELECT 'Concession', t.RefId FROM JSON_TABLE(CONCAT('[', IFNULL(ConcessionIds, ''), ']'), '$[*]' COLUMNS (RefId INT PATH '$')) t
    ) x
    WHERE x.RefId > 0 AND NOT EXISTS (SELECT 1 FROM LateFineExclusion e
      WHERE e.BranchId = BranchId AND e.ExclusionType = x.ExclusionType AND e.RefId = x.RefId AND e.IsActive = 1);
  SET Rcode = 1, Rmessage = 'Late fine exclusion saved';
  CALL GetLateFineExclusion(BranchId, @lateFineMessage, @lateFineCode);
END$$
DELIMITER ;

-- StudentFee.GetLateFineExclusion: the branch's exclusions, each with the name of its class, fee group or concession.
DROP PROCEDURE IF EXISTS GetLateFineExclusion;
DELIMITER $$
CREATE PROCEDURE GetLateFineExclusion(IN BranchId INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT e.Id, e.BranchId, e.ExclusionType, e.RefId,
      CASE e.ExclusionType WHEN 'Class' THEN c.ClassName WHEN 'FeeGroup' THEN g.FeeGroup ELSE cm.ConcessionName END AS Name,
      DATE_FORMAT(e.CreatedOn, '%d-%m-%Y') AS CreatedOn
    FROM LateFineExclusion e
    LEFT JOIN ClassMaster c ON e.ExclusionType = 'Class' AND c.ClassId = e.RefId
    LEFT JOIN Fee.FeeGroupMaster g ON e.ExclusionType = 'FeeGroup' AND g.FeeGroupId = e.RefId
    LEFT JOIN Fee.ConcessionMaster cm ON e.ExclusionType = 'Concession' AND cm.Cid = e.RefId
    WHERE e.BranchId = BranchId AND e.IsActive = 1 ORDER BY e.ExclusionType, e.RefId;
END$$
DELIMITER ;

-- StudentFee.USP_DeleteLateFineExclusion: retires exclusion Id.
DROP PROCEDURE IF EXISTS USP_DeleteLateFineExclusion;
DELIMITER $$
CREATE PROCEDURE USP_DeleteLateFineExclusion(IN Id INT, IN DeletedBy INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  UPDATE LateFineExclusion e SET e.IsActive = 0, e.DeletedBy = DeletedBy, e.DeletedOn = NOW() WHERE e.Id = Id AND e.IsActive = 1;
  SET Rcode = 1, Rmessage = 'Late fine exclusion deleted';
  SELECT e.Id, e.BranchId, e.ExclusionType, e.RefId, e.DeletedBy, DATE_FORMAT(e.DeletedOn, '%d-%m-%Y') AS DeletedOn
    FROM LateFineExclusion e WHERE e.Id = Id;
END$$
DELIMITER ;

-- StudentFee.SaveStudentLateFineOverride: one override (exempt, or a set fine, FromDate..ToDate) for each student of
-- StudentList, replacing the student's active one. Answers the branch's overrides.
DROP PROCEDURE IF EXISTS SaveStudentLateFineOverride;
DELIMITER $$
CREATE PROCEDURE SaveStudentLateFineOverride(IN BranchId INT, IN IsExempt INT, IN OverrideAmount DECIMAL(12,2), IN StudentList LONGTEXT,
  IN FromDate DATE, IN ToDate DATE, IN CreatedBy INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  UPDATE StudentLateFineOverride o SET o.IsActive = 0, o.DeletedBy = CreatedBy, o.DeletedOn = NOW()
    WHERE o.BranchId = BranchId AND o.IsActive = 1
    AND o.StudentId IN (SELECT t.StudentId FROM JSON_TABLE(StudentList, '$[*]' COLUMNS (StudentId INT PATH '$.StudentId')) t);
  INSERT INTO StudentLateFineOverride (BranchId, StudentId, IsExempt, OverrideAmount, FromDate, ToDate, CreatedBy)
    SELECT DISTINCT BranchId, t.StudentId, IsExempt, OverrideAmount, FromDate, ToDate, CreatedBy
    FROM JSON_TABLE(StudentList, '$[*]' COLUMNS (StudentId INT PATH '$.StudentId')) t WHERE t.StudentId > 0;
  SET Rcode = 1, Rmessage = 'Late fine override saved';
  CALL GetStudentLateFineOverride(BranchId, @lateFineMessage, @lateFineCode);
END$$
DELIMITER ;

-- StudentFee.GetStudentLateFineOverride: the branch's active overrides.
DROP PROCEDURE IF EXISTS GetStudentLateFineOverride;
DELIMITER $$
CREATE PROCEDURE GetStudentLateFineOverride(IN BranchId INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT o.Id, o.BranchId, o.StudentId, s.StudentName, s.AdmissionNo, c.ClassName, sec.SectionName, o.IsExempt, o.OverrideAmount,
      DATE_FORMAT(o.FromDate, '%d-%m-%Y') AS FromDate, DATE_FORMAT(o.ToDate, '%d-%m-%Y') AS ToDate
    FROM StudentLateFineOverride o
    LEFT JOIN StudentMaster s ON s.StudentId = o.StudentId
    LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
    LEFT JOIN SectionMaster sec ON sec.SectionId = s.SectionId
    WHERE o.BranchId = BranchId AND o.IsActive = 1 ORDER BY s.StudentName, o.Id;
END$$
DELIMITER ;

-- StudentFee.USP_DeleteStudentLateFineOverride: retires override Id.
DROP PROCEDURE IF EXISTS USP_DeleteStudentLateFineOverride;
DELIMITER $$
CREATE PROCEDURE USP_DeleteStudentLateFineOverride(IN Id INT, IN DeletedBy INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  UPDATE StudentLateFineOverride o SET o.IsActive = 0, o.DeletedBy = DeletedBy, o.DeletedOn = NOW() WHERE o.Id = Id AND o.IsActive = 1;
  SET Rcode = 1, Rmessage = 'Late fine override deleted';
  SELECT o.Id, o.BranchId, o.StudentId, o.DeletedBy, DATE_FORMAT(o.DeletedOn, '%d-%m-%Y') AS DeletedOn
    FROM StudentLateFineOverride o WHERE o.Id = Id;
END$$
DELIMITER ;

-- StudentFee.InsertUpdateLockFee: sets the branch's fee lock status.
DROP PROCEDURE IF EXISTS Fee.usp_InsertUpdateLockFee;
DELIMITER $$
CREATE PROCEDURE Fee.usp_InsertUpdateLockFee(IN Branchid INT, IN StatusId INT, IN CreatedBy INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  INSERT INTO Fee.FeeLock (BranchId, StatusId, CreatedBy, UpdatedOn) VALUES (Branchid, StatusId, CreatedBy, NOW())
    ON DUPLICATE KEY UPDATE StatusId = VALUES(StatusId), CreatedBy = VALUES(CreatedBy), UpdatedOn = NOW();
  SET Rcode = 1, Rmessage = 'Fee lock status saved';
  SELECT l.BranchId, b.BranchName, l.StatusId, DATE_FORMAT(l.UpdatedOn, '%d-%m-%Y %H:%i') AS UpdatedOn
    FROM Fee.FeeLock l LEFT JOIN quamerio.BranchMaster b ON b.BranchId = l.BranchId WHERE l.BranchId = Branchid;
END$$
DELIMITER ;

-- StudentFee.GetLockFeeStatus: every branch that has session Session (any branch, when none is given) with its lock status.
DROP PROCEDURE IF EXISTS Fee.usp_GetLockFeeStatus;
DELIMITER $$
CREATE PROCEDURE Fee.usp_GetLockFeeStatus(IN Session VARCHAR(20), OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT b.BranchId, b.BranchName, IFNULL(l.StatusId, 0) AS StatusId, DATE_FORMAT(l.UpdatedOn, '%d-%m-%Y %H:%i') AS UpdatedOn
    FROM quamerio.BranchMaster b LEFT JOIN Fee.FeeLock l ON l.BranchId = b.BranchId
    WHERE b.IsActive = 1 AND (IFNULL(Session, '') = ''
      OR EXISTS (SELECT 1 FROM quamerio.SessionMaster sm WHERE sm.BranchId = b.BranchId AND sm.Session = Session))
    ORDER BY b.BranchName, b.BranchId;
END$$
DELIMITER ;

-- StudentFee.GetLockFeeStatusForParticularBranchId: the branch's lock status (0: not locked).
DROP PROCEDURE IF EXISTS GetLockFeeStatusForParticularBranchId;
DELIMITER $$
CREATE PROCEDURE GetLockFeeStatusForParticularBranchId(IN BranchId INT, OUT Rmessage VARCHAR(500), OUT Rcode SMALLINT)
BEGIN
  SET Rcode = 1, Rmessage = 'Success';
  SELECT b.BranchId, b.BranchName, IFNULL(l.StatusId, 0) AS StatusId, DATE_FORMAT(l.UpdatedOn, '%d-%m-%Y %H:%i') AS UpdatedOn
    FROM BranchMaster b LEFT JOIN Fee.FeeLock l ON l.BranchId = b.BranchId WHERE b.BranchId = BranchId;
END$$
DELIMITER ;

-- InventoryStudentBalance.ModifyBill: "update" changes bill BillNo's date, payment mode and remarks, "cancel" or
-- "delete" cancels it; any other action reads it (every bill of the branch, when BillNo is 0).
DROP PROCEDURE IF EXISTS Fee.ModifyInventoryBill;
DELIMITER $$
CREATE PROCEDURE Fee.ModifyInventoryBill(IN Action VARCHAR(50), IN BranchId INT, IN BillNo INT, IN BillDate VARCHAR(20),
  IN PaymentMode VARCHAR(50), IN Remarks VARCHAR(500), IN CreatedBy INT, IN IPAddress VARCHAR(50), OUT Rmessage VARCHAR(500),
  OUT Rcode SMALLINT)
BEGIN
  DECLARE vDate DATE DEFAULT IF(BillDate REGEXP '^[0-9]{4}-', STR_TO_DATE(LEFT(BillDate, 10), '%Y-%m-%d'),
    STR_TO_DATE(LEFT(BillDate, 10), '%d-%m-%Y'));
  IF LOWER(IFNULL(Action, '')) = 'update' THEN
    UPDATE Fee.InventoryBill b SET b.BillDate = IFNULL(vDate, b.BillDate), b.PaymentMode = IFNULL(PaymentMode, b.PaymentMode),
        b.Remarks = IFNULL(Remarks, b.Remarks), b.UpdatedBy = CreatedBy, b.UpdatedOn = NOW(), b.IPAddress = IPAddress
      WHERE b.BranchId = BranchId AND b.BillNo = BillNo;
    SET Rcode = 1, Rmessage = 'Bill updated';
  ELSEIF LOWER(IFNULL(Action, '')) IN ('cancel', 'delete') THEN
    UPDATE Fee.InventoryBill b SET b.IsCancelled = 1, b.Remarks = IFNULL(Remarks, b.Remarks), b.UpdatedBy = CreatedBy,
        b.UpdatedOn = NOW(), b.IPAddress = IPAddress
      WHERE b.BranchId = BranchId AND b.BillNo = BillNo;
    SET Rcode = 1, Rmessage = 'Bill cancelled';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT b.BillNo, b.BranchId, b.StudentId, s.StudentName, s.AdmissionNo, c.ClassName, DATE_FORMAT(b.BillDate, '%d-%m-%Y') AS BillDate,
      b.TotalAmount, b.PaymentMode, b.Remarks, b.IsCancelled
    FROM Fee.InventoryBill b
    LEFT JOIN quamerio.StudentMaster s ON s.StudentId = b.StudentId
    LEFT JOIN quamerio.ClassMaster c ON c.ClassId = s.ClassId
    WHERE b.BranchId = BranchId AND (IFNULL(BillNo, 0) = 0 OR b.BillNo = BillNo)
    ORDER BY b.BillNo;
END$$
DELIMITER ;

-- WalletMaster.SaveStudentWalletAmount: "addbalance" credits AddAmount to the student's wallet and answers the
-- student's transactions, as "wallettransaction" does (the students of ClassId/SectionId when StudentId is 0);
-- "studentwalletbalance" answers each student's credits (Amount), spending (WalletTransaction) and balance (Wallet).
DROP PROCEDURE IF EXISTS AddUPdateStudentInventryWalletAmount;
DELIMITER $$
CREATE PROCEDURE AddUPdateStudentInventryWalletAmount(IN Action VARCHAR(50), IN StudentId INT, IN BranchId INT, IN AddAmount VARCHAR(50),
  IN ClassId INT, IN SectionId INT, IN PaymentMode VARCHAR(50), IN ReferenceNo VARCHAR(100), IN Remarks VARCHAR(500),
  IN CreatedBy VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  IF Action = 'addbalance' THEN
    INSERT INTO StudentWalletTransaction (BranchId, StudentId, Amount, ReferalType, PaymentMode, ReferenceNo, Remarks, CreatedBy)
      VALUES (BranchId, StudentId, CAST(AddAmount AS DECIMAL(12,2)), 'Credit', PaymentMode, ReferenceNo, Remarks, CAST(CreatedBy AS SIGNED));
    SET Rcode = 1, Rmessage = 'Wallet amount added';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  IF Action = 'studentwalletbalance' THEN
    SELECT 0 AS Id, s.StudentId, s.StudentName, IFNULL(s.ClassId, 0) AS ClassId, c.ClassName, IFNULL(s.SectionId, 0) AS SectionId,
        sec.SectionName, IFNULL(SUM(IF(w.ReferalType = 'Credit', w.Amount, 0)), 0) AS Amount, '' AS ReferalType, '' AS PaymentModeName,
        '' AS ReferenceNo, '' AS CreatedOn, IFNULL(SUM(IF(w.ReferalType = 'Debit', w.Amount, 0)), 0) AS WalletTransaction,
        IFNULL(SUM(IF(w.ReferalType = 'Debit', -w.Amount, w.Amount)), 0) AS Wallet
      FROM StudentMaster s
      LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
      LEFT JOIN SectionMaster sec ON sec.SectionId = s.SectionId
      LEFT JOIN StudentWalletTransaction w ON w.StudentId = s.StudentId
      WHERE s.BranchId = BranchId AND s.IsActive = 1
      AND (IFNULL(StudentId, 0) = 0 OR s.StudentId = StudentId)
      AND (IFNULL(ClassId, 0) = 0 OR s.ClassId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
      GROUP BY s.StudentId, s.StudentName, s.ClassId, c.ClassName, s.SectionId, sec.SectionName
      ORDER BY s.StudentName, s.StudentId;
  ELSE
    SELECT w.Id, s.StudentId, s.StudentName, IFNULL(s.ClassId, 0) AS ClassId, c.ClassName, IFNULL(s.SectionId, 0) AS SectionId,
        sec.SectionName, w.Amount, w.ReferalType, w.PaymentMode AS PaymentModeName, w.ReferenceNo,
        DATE_FORMAT(w.CreatedOn, '%d-%m-%Y %H:%i') AS CreatedOn, w.Remarks AS WalletTransaction,
        (SELECT IFNULL(SUM(IF(x.ReferalType = 'Debit', -x.Amount, x.Amount)), 0) FROM StudentWalletTransaction x
          WHERE x.StudentId = s.StudentId) AS Wallet
      FROM StudentWalletTransaction w JOIN StudentMaster s ON s.StudentId = w.StudentId
      LEFT JOIN ClassMaster c ON c.ClassId = s.ClassId
      LEFT JOIN SectionMaster sec ON sec.SectionId = s.SectionId
      WHERE w.BranchId = BranchId AND (IFNULL(StudentId, 0) = 0 OR w.StudentId = StudentId)
      AND (IFNULL(ClassId, 0) = 0 OR s.ClassId = ClassId) AND (IFNULL(SectionId, 0) = 0 OR s.SectionId = SectionId)
      ORDER BY w.Id;
  END IF;
END$$
DELIMITER ;

-- RouteMaster.SaveMultipleRouteMaster: "save" adds the Routes of the branch and session, and sets the fee of a route
-- already there (by name). Answers every route of the branch and session, the routes added, and the routes updated.
DROP PROCEDURE IF EXISTS MultipalSaveTransportRoute;
DELIMITER $$
CREATE PROCEDURE MultipalSaveTransportRoute(IN Routes LONGTEXT, IN Action VARCHAR(50), IN BranchId INT, IN SessionId INT, IN CreatedBy INT,
  IN IpAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vLastId INT DEFAULT (SELECT IFNULL(MAX(r.Id), 0) FROM TransportRoute r);
  DECLARE vSave INT DEFAULT LOWER(IFNULL(Action, '')) = 'save';
  IF vSave THEN
    UPDATE TransportRoute r JOIN JSON_TABLE(Routes, '$[*]' COLUMNS (RouteName VARCHAR(200) PATH '$.RouteName',
        FeeAmount DECIMAL(12,2) PATH '$.FeeAmount')) t ON r.RouteName = t.RouteName
      SET r.FeeAmount = t.FeeAmount, r.UpdatedOn = NOW(), r.IpAddress = IpAddress
      WHERE r.BranchId = BranchId AND r.SessionId = SessionId;
    INSERT INTO TransportRoute (BranchId, SessionId, RouteName, FeeAmount, CreatedBy, IpAddress)
      SELECT BranchId, SessionId, t.RouteName, t.FeeAmount, CreatedBy, IpAddress
      FROM JSON_TABLE(Routes, '$[*]' COLUMNS (RouteName VARCHAR(200) PATH '$.RouteName', FeeAmount DECIMAL(12,2) PATH '$.FeeAmount')) t
      WHERE t.RouteName IS NOT NULL AND NOT EXISTS (SELECT 1 FROM TransportRoute r
        WHERE r.BranchId = BranchId AND r.SessionId = SessionId AND r.RouteName = t.RouteName);
    SET Rcode = 1, Rmessage = 'Routes saved';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT r.Id, r.BranchId, r.SessionId, r.RouteName, r.FeeAmount, r.IsActive FROM TransportRoute r
    WHERE r.BranchId = BranchId AND r.SessionId = SessionId ORDER BY r.RouteName;
  SELECT r.Id, r.BranchId, r.SessionId, r.RouteName, r.FeeAmount, r.IsActive FROM TransportRoute r
    WHERE vSave AND r.Id > vLastId AND r.BranchId = BranchId AND r.SessionId = SessionId ORDER BY r.Id;
  SELECT r.Id, r.BranchId, r.SessionId, r.RouteName, r.FeeAmount, r.IsActive FROM TransportRoute r
    WHERE vSave AND r.Id <= vLastId AND r.BranchId = BranchId AND r.SessionId = SessionId
    AND r.RouteName IN (SELECT t.RouteName FROM JSON_TABLE(Routes, '$[*]' COLUMNS (RouteName VARCHAR(200) PATH '$.RouteName')) t)
    ORDER BY r.Id;
END$$
DELIMITER ;

-- RouteMaster.SaveGetUpdateMultipleTerminalMaster: as MultipalSaveTransportRoute, for terminals (with their position).
DROP PROCEDURE IF EXISTS MultipalSaveGetTerminal;
DELIMITER $$
CREATE PROCEDURE MultipalSaveGetTerminal(IN Terminals LONGTEXT, IN Action VARCHAR(50), IN BranchId INT, IN SessionId INT, IN CreatedBy INT,
  IN IpAddress VARCHAR(50), OUT Rcode SMALLINT, OUT Rmessage VARCHAR(500))
BEGIN
  DECLARE vLastId INT DEFAULT (SELECT IFNULL(MAX(r.Id), 0) FROM TransportTerminal r);
  DECLARE vSave INT DEFAULT LOWER(IFNULL(Action, '')) = 'save';
  IF vSave THEN
    UPDATE TransportTerminal r JOIN JSON_TABLE(Terminals, '$[*]' COLUMNS (TerminalName VARCHAR(200) PATH '$.TerminalName',
        FeeAmount DECIMAL(12,2) PATH '$.FeeAmount', Latitude VARCHAR(50) PATH '$.Latitude', LongLatitude VARCHAR(50) PATH '$.LongLatitude')) t
      ON r.TerminalName = t.TerminalName
      SET r.FeeAmount = t.FeeAmount, r.Latitude = t.Latitude, r.LongLatitude = t.LongLatitude, r.UpdatedOn = NOW(), r.IpAddress = IpAddress
      WHERE r.BranchId = BranchId AND r.SessionId = SessionId;
    INSERT INTO TransportTerminal (BranchId, SessionId, TerminalName, FeeAmount, Latitude, LongLatitude, CreatedBy, IpAddress)
      SELECT BranchId, SessionId, t.TerminalName, t.FeeAmount, t.Latitude, t.LongLatitude, CreatedBy, IpAddress
      FROM JSON_TABLE(Terminals, '$[*]' COLUMNS (TerminalName VARCHAR(200) PATH '$.TerminalName',
        FeeAmount DECIMAL(12,2) PATH '$.FeeAmount', Latitude VARCHAR(50) PATH '$.Latitude', LongLatitude VARCHAR(50) PATH '$.LongLatitude')) t
      WHERE t.TerminalName IS NOT NULL AND NOT EXISTS (SELECT 1 FROM TransportTerminal r
        WHERE r.BranchId = BranchId AND r.SessionId = SessionId AND r.TerminalName = t.TerminalName);
    SET Rcode = 1, Rmessage = 'Terminals saved';
  ELSE
    SET Rcode = 1, Rmessage = 'Success';
  END IF;
  SELECT r.Id, r.BranchId, r.SessionId, r.TerminalName, r.FeeAmount, r.Latitude, r.LongLatitude, r.IsActive FROM TransportTerminal r
    WHERE r.BranchId = BranchId AND r.SessionId = SessionId ORDER BY r.TerminalName;
  SELECT r.Id, r.BranchId, r.SessionId, r.TerminalName, r.FeeAmount, r.Latitude, r.LongLatitude, r.IsActive FROM TransportTerminal r
    WHERE vSave AND r.Id > vLastId AND r.BranchId = BranchId AND r.SessionId = SessionId ORDER BY r.Id;
  SELECT r.Id, r.BranchId, r.SessionId, r.TerminalName, r.FeeAmount, r.Latitude, r.LongLatitude, r.IsActive FROM TransportTerminal r
    WHERE vSave AND r.Id <= vLastId AND r.BranchId = BranchId AND r.SessionId = SessionId
    AND r.TerminalName IN (SELECT t.TerminalName FROM JSON_TABLE(Terminals, '$[*]' COLUMNS (TerminalName VARCHAR(200) PATH '$.TerminalName')) t)
    ORDER BY r.Id;
END$$
DELIMITER ;
