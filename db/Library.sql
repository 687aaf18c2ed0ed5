-- 006 LMSAPP: the library's books, issue/return, status changes, field settings and book limits
-- (BookStore, BookIssueReturnStore). Tables and the Library.* procedures live in the database Library;
-- the procedures the callers name without a schema live in quamerio. Book status ids follow
-- LMSEnum.BookStatus: 1 issued, 2 available, 3 torn.
CREATE DATABASE IF NOT EXISTS Library;

CREATE TABLE IF NOT EXISTS Library.Book (
  BookId INT AUTO_INCREMENT PRIMARY KEY, SchoolId INT, BranchId INT, LibraryType VARCHAR(50), BookType VARCHAR(50),
  Title VARCHAR(300), Author VARCHAR(200), ClassId INT, SubjectId INT, Publisher VARCHAR(200), Edition VARCHAR(50),
  Volume VARCHAR(50), Pages INT, RackNo VARCHAR(50), BookNo VARCHAR(50), AlNo VARCHAR(50), BookYear INT,
  Price DECIMAL(12,2), Source VARCHAR(100), BillNo VARCHAR(50), BillDate VARCHAR(20), PlaceAndPublisher VARCHAR(200),
  BookPurchaseDate DATE, AccessionDate VARCHAR(20), Remarks VARCHAR(500), AccessionNo VARCHAR(50), AccessionNumber INT,
  ISBNNo VARCHAR(50), UniqueBarcodeNo VARCHAR(100), Location VARCHAR(100), Session VARCHAR(20),
  BookStatusId INT DEFAULT 2, IsActive INT DEFAULT 1, CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  UpdatedBy INT, UpdatedOn DATETIME);

-- One row per book issued to a student or a staff member; ReturnDate is set when it comes back.
CREATE TABLE IF NOT EXISTS Library.BookIssue (
  BookIssueId INT AUTO_INCREMENT PRIMARY KEY, BookId INT, StudentId INT, StaffId INT, ActionID INT,
  IssueDate DATETIME DEFAULT CURRENT_TIMESTAMP, DueDate DATE, ReturnDate DATETIME, IsFinePaid INT DEFAULT 0,
  TotalFine DECIMAL(12,2) DEFAULT 0, Remarks VARCHAR(500), BranchId INT, SchoolId INT, CreatedBy INT, ReturnedBy INT);

CREATE TABLE IF NOT EXISTS Library.BookStatusLog (
  Id INT AUTO_INCREMENT PRIMARY KEY, BookId INT, ActionID INT, Action VARCHAR(50), Remarks VARCHAR(500), CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS Library.BookField (
  BookFieldId INT AUTO_INCREMENT PRIMARY KEY, FieldName VARCHAR(100), DisplayName VARCHAR(100), DisplayOrder INT,
  TagID VARCHAR(100), InputType VARCHAR(50), IsActive INT DEFAULT 1, Remarks VARCHAR(500), CreatedBy INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP, UpdatedBy INT, UpdatedOn DATETIME, IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS Library.BranchBookFieldAssignment (
  BranchBookFieldAssignmentId INT AUTO_INCREMENT PRIMARY KEY, SchoolId INT, BranchId INT, BookFieldId INT,
  IsMandatory INT, IsVisible INT, Remarks VARCHAR(500), CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS Library.StudentBookLimit (
  StudentBookLimitId INT AUTO_INCREMENT PRIMARY KEY, SchoolId INT, BranchId INT, ClassId INT, SectionId INT,
  StudentId INT, MaxBookLimit INT, Remarks VARCHAR(500), CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

CREATE TABLE IF NOT EXISTS Library.StaffBookLimit (
  StaffBookLimitId INT AUTO_INCREMENT PRIMARY KEY, SchoolId INT, BranchId INT, StaffCategoryId INT, DesignationId INT,
  StaffId INT, MaxBookLimit INT, Remarks VARCHAR(500), CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  IPAddress VARCHAR(50));

-- Books of a branch with their status and, while issued, who holds them (BookStore.usp_SaveBookMaster and the lists).
CREATE OR REPLACE VIEW Library.BookList AS
  SELECT b.BookId, b.SchoolId, b.BranchId, b.LibraryType, b.BookType, b.Title, b.Author, b.ClassId, b.SubjectId,
    b.Publisher, b.Edition, b.Volume, b.Pages, b.RackNo, b.BookNo, b.AlNo, b.BookYear, b.Price, b.Source, b.BillNo,
    b.BillDate, b.PlaceAndPublisher, b.BookPurchaseDate, b.AccessionDate, b.Remarks, b.AccessionNo, b.AccessionNumber,
    b.ISBNNo, b.UniqueBarcodeNo, b.Location, b.Session, b.BookStatusId,
    CASE b.BookStatusId WHEN 1 THEN 'Issued' WHEN 2 THEN 'Available' WHEN 3 THEN 'Torn' END AS BookStatus,
    b.IsActive, i.StudentId AS IssuedToStudentId, i.StaffId AS IssuedToStaffId, i.IssueDate, i.DueDate
  FROM Library.Book b
  LEFT JOIN Library.BookIssue i ON i.BookId = b.BookId AND i.ReturnDate IS NULL
    AND i.BookIssueId = (SELECT MAX(o.BookIssueId) FROM Library.BookIssue o WHERE o.BookId = b.BookId AND o.ReturnDate IS NULL);

-- Issue records with the book and the borrower's name.
CREATE OR REPLACE VIEW Library.IssueList AS
  SELECT i.BookIssueId, i.BookId, b.Title, b.Author, b.AccessionNo, b.AccessionNumber, i.StudentId, s.StudentName,
    s.AdmissionNo, s.ClassId, c.ClassName, i.StaffId, st.StaffName, i.ActionID, i.IssueDate, i.DueDate, i.ReturnDate,
    CASE WHEN i.ReturnDate IS NULL THEN 'Issued' ELSE 'Returned' END AS IssueStatus, i.IsFinePaid, i.TotalFine,
    i.Remarks, i.BranchId, i.SchoolId, i.CreatedBy
  FROM Library.BookIssue i JOIN Library.Book b ON b.BookId = i.BookId
  LEFT JOIN quamerio.StudentMaster s ON s.StudentId = i.StudentId
  LEFT JOIN quamerio.ClassMaster c ON c.ClassId = s.ClassId
  LEFT JOIN quamerio.StaffMaster st ON st.StaffId = i.StaffId;

-- BookStore.usp_SaveBookMaster: Action insert (the rows of @Books), update (BookId from the first row), delete, else get.
DROP PROCEDURE IF EXISTS usp_SaveBookMaster;
DELIMITER $$
CREATE PROCEDURE usp_SaveBookMaster(IN Books LONGTEXT, IN CreatedBy INT, IN BranchId INT, IN BookSchoolId INT,
  IN Action VARCHAR(20), IN BookId INT, OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  DECLARE firstId INT DEFAULT 0;
  DECLARE added INT DEFAULT 0;
  IF LOWER(Action) = 'insert' THEN
    INSERT INTO Library.Book (SchoolId, BranchId, LibraryType, BookType, Title, Author, ClassId, SubjectId, Publisher,
      Edition, Volume, Pages, RackNo, BookNo, AlNo, BookYear, Price, Source, BillNo, BillDate, PlaceAndPublisher,
      BookPurchaseDate, AccessionDate, Remarks, AccessionNo, AccessionNumber, CreatedBy)
      SELECT BookSchoolId, BranchId, j.LibraryType, j.BookType, j.Title, j.Author, j.ClassId, j.SubjectId, j.Publisher,
        j.Edition, j.Volume, j.Pages, j.RackNo, j.BookNo, j.AlNo, j.BookYear, j.Price, j.Source, j.BillNo, j.BillDate,
        j.PlaceAndPublisher, j.BookPurchaseDate, j.AccessionDate, j.Remarks, j.AccessionNo, j.AccessionNumber, CreatedBy
      FROM JSON_TABLE(Books, '$[*]' COLUMNS (LibraryType VARCHAR(50) PATH '$.LibraryType', BookType VARCHAR(50) PATH '$.BookType',
        Title VARCHAR(300) PATH '$.Title', Author VARCHAR(200) PATH '$.Author', ClassId INT PATH '$.ClassId',
        SubjectId INT PATH '$.SubjectId', Publisher VARCHAR(200) PATH '$.Publisher', Edition VARCHAR(50) PATH '$.Edition',
        Volume VARCHAR(50) PATH '$.Volume', Pages INT PATH '$.Pages', RackNo VARCHAR(50) PATH '$.RackNo',
        BookNo VARCHAR(50) PATH '$.BookNo', AlNo VARCHAR(50) PATH '$.AlNo', BookYear INT PATH '$.BookYear',
        Price DECIMAL(12,2) PATH '$.Price', Source VARCHAR(100) PATH '$.Source', BillNo VARCHAR(50) PATH '$.BillNo',
        BillDate VARCHAR(20) PATH '$.BillDate', PlaceAndPublisher VARCHAR(200) PATH '$.PlaceAndPublisher',
        BookPurchaseDate DATE PATH '$.BookPurchaseDate', AccessionDate VARCHAR(20) PATH '$.AccessionDate',
        Remarks VARCHAR(500) PATH '$.Remarks', AccessionNo VARCHAR(50) PATH '$.AccessionNo',
        AccessionNumber INT PATH '$.AccessionNumber')) j;
    SET added = ROW_COUNT(), firstId = LAST_INSERT_ID();
    SET rcode = 1, rmessage = CONCAT(added, ' book(s) saved');
    SELECT l.* FROM Library.BookList l WHERE l.BookId >= firstId AND l.BookId < firstId + added ORDER BY l.BookId;
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE Library.Book b, JSON_TABLE(Books, '$[0]' COLUMNS (LibraryType VARCHAR(50) PATH '$.LibraryType',
        BookType VARCHAR(50) PATH '$.BookType', Title VARCHAR(300) PATH '$.Title', Author VARCHAR(200) PATH '$.Author',
        ClassId INT PATH '$.ClassId', SubjectId INT PATH '$.SubjectId', Publisher VARCHAR(200) PATH '$.Publisher',
        Edition VARCHAR(50) PATH '$.Edition', Volume VARCHAR(50) PATH '$.Volume', Pages INT PATH '$.Pages',
        RackNo VARCHAR(50) PATH '$.RackNo', BookNo VARCHAR(50) PATH '$.BookNo', AlNo VARCHAR(50) PATH '$.AlNo',
        BookYear INT PATH '$.BookYear', Price DECIMAL(12,2) PATH '$.Price', Source VARCHAR(100) PATH '$.Source',
        BillNo VARCHAR(50) PATH '$.BillNo', BillDate VARCHAR(20) PATH '$.BillDate',
        PlaceAndPublisher VARCHAR(200) PATH '$.PlaceAndPublisher', BookPurchaseDate DATE PATH '$.BookPurchaseDate',
        AccessionDate VARCHAR(20) PATH '$.AccessionDate', Remarks VARCHAR(500) PATH '$.Remarks',
        AccessionNo VARCHAR(50) PATH '$.AccessionNo', AccessionNumber INT PATH '$.AccessionNumber')) j
      SET b.LibraryType = j.LibraryType, b.BookType = j.BookType, b.Title = j.Title, b.Author = j.Author,
        b.ClassId = j.ClassId, b.SubjectId = j.SubjectId, b.Publisher = j.Publisher, b.Edition = j.Edition,
        b.Volume = j.Volume, b.Pages = j.Pages, b.RackNo = j.RackNo, b.BookNo = j.BookNo, b.AlNo = j.AlNo,
        b.BookYear = j.BookYear, b.Price = j.Price, b.Source = j.Source, b.BillNo = j.BillNo, b.BillDate = j.BillDate,
        b.PlaceAndPublisher = j.PlaceAndPublisher, b.BookPurchaseDate = j.BookPurchaseDate,
        b.AccessionDate = j.AccessionDate, b.Remarks = j.Remarks, b.AccessionNo = j.AccessionNo,
        b.AccessionNumber = j.AccessionNumber, b.UpdatedBy = CreatedBy, b.UpdatedOn = NOW()
      WHERE b.BookId = BookId;
    SET rcode = 1, rmessage = 'Book updated';
    SELECT l.* FROM Library.BookList l WHERE l.BookId = BookId;
  ELSEIF LOWER(Action) = 'delete' THEN
    UPDATE Library.Book b SET b.IsActive = 0, b.UpdatedBy = CreatedBy, b.UpdatedOn = NOW() WHERE b.BookId = BookId;
    SET rcode = 1, rmessage = 'Book deleted';
    SELECT l.* FROM Library.BookList l WHERE l.BookId = BookId;
  ELSE
    SET rcode = 1, rmessage = 'Success';
    SELECT l.* FROM Library.BookList l WHERE l.IsActive = 1 AND l.BranchId = BranchId
      AND (IFNULL(BookId, 0) = 0 OR l.BookId = BookId) ORDER BY l.BookId;
  END IF;
END$$
DELIMITER ;

-- BookStore.USP_GetLibraryBookRecord: Action 'issued' lists open issues, anything else the branch's books.
DROP PROCEDURE IF EXISTS USP_GetLibraryBookRecord;
DELIMITER $$
CREATE PROCEDURE USP_GetLibraryBookRecord(IN Action VARCHAR(50), IN SchoolId INT, IN BranchId INT, IN ClassId INT,
  IN StaffId INT, IN FromAccessionNo INT, IN ToAccessionNo INT, IN FromDate DATE, IN ToDate DATE, IN DueDate DATE,
  IN StudentId INT, IN SearchText VARCHAR(200), OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'issued' THEN
    SELECT l.* FROM Library.IssueList l
      WHERE l.BranchId = BranchId AND l.ReturnDate IS NULL
        AND (IFNULL(StudentId, 0) = 0 OR l.StudentId = StudentId) AND (IFNULL(StaffId, 0) = 0 OR l.StaffId = StaffId)
        AND (IFNULL(ClassId, 0) = 0 OR l.ClassId = ClassId)
        AND (FromDate IS NULL OR DATE(l.IssueDate) >= FromDate) AND (ToDate IS NULL OR DATE(l.IssueDate) <= ToDate)
        AND (DueDate IS NULL OR l.DueDate <= DueDate)
      ORDER BY l.BookIssueId;
  ELSE
    SELECT l.* FROM Library.BookList l
      WHERE l.BranchId = BranchId AND l.IsActive = 1 AND (IFNULL(SchoolId, 0) = 0 OR l.SchoolId = SchoolId)
        AND (IFNULL(ClassId, 0) = 0 OR l.ClassId = ClassId)
        AND (IFNULL(FromAccessionNo, 0) = 0 OR l.AccessionNumber >= FromAccessionNo)
        AND (IFNULL(ToAccessionNo, 0) = 0 OR l.AccessionNumber <= ToAccessionNo)
        AND (IFNULL(SearchText, '') = '' OR l.Title LIKE CONCAT('%', SearchText, '%')
          OR l.Author LIKE CONCAT('%', SearchText, '%') OR l.AccessionNo = SearchText)
      ORDER BY l.BookId;
  END IF;
  SET rcode = 1, rmessage = 'Success';
END$$
DELIMITER ;

-- BookIssueReturnStore.BookIssueReturnToStudent / ToStaff: Action 'issue' or 'return' for the comma-separated
-- book ids in @BookID; answers the books touched.
DROP PROCEDURE IF EXISTS Library.IssueReturnBook;
DELIMITER $$
CREATE PROCEDURE Library.IssueReturnBook(IN Action VARCHAR(20), IN BookID VARCHAR(2000), IN StudentID INT,
  IN StaffId INT, IN ActionID INT, IN DueDate DATE, IN isFinePaid INT, IN TotalFine DECIMAL(12,2), IN Remarks VARCHAR(500),
  IN CreatedBy INT, IN BranchId INT, IN SchoolId INT, OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  DROP TEMPORARY TABLE IF EXISTS IssueReturnBooks;
  CREATE TEMPORARY TABLE IssueReturnBooks (BookId INT PRIMARY KEY);
  INSERT IGNORE INTO IssueReturnBooks SELECT j.BookId FROM JSON_TABLE(CONCAT('[', IFNULL(BookID, ''), ']'), '$[*]'
    COLUMNS (BookId INT PATH '$')) j WHERE j.BookId IS NOT NULL;
  IF LOWER(Action) = 'issue' THEN
    INSERT INTO Library.BookIssue (BookId, StudentId, StaffId, ActionID, DueDate, Remarks, BranchId, SchoolId, CreatedBy)
      SELECT t.BookId, StudentID, StaffId, ActionID, DueDate, Remarks, BranchId, SchoolId, CreatedBy FROM IssueReturnBooks t;
    UPDATE Library.Book b JOIN IssueReturnBooks t ON t.BookId = b.BookId SET b.BookStatusId = 1;
    SET rcode = 1, rmessage = 'Book issued';
  ELSEIF LOWER(Action) = 'return' THEN
    UPDATE Library.BookIssue i JOIN IssueReturnBooks t ON t.BookId = i.BookId
      SET i.ReturnDate = NOW(), i.IsFinePaid = IFNULL(isFinePaid, 0), i.TotalFine = IFNULL(TotalFine, 0),
        i.Remarks = IFNULL(Remarks, i.Remarks), i.ReturnedBy = CreatedBy
      WHERE i.ReturnDate IS NULL AND (IFNULL(StudentID, 0) = 0 OR i.StudentId = StudentID)
        AND (IFNULL(StaffId, 0) = 0 OR i.StaffId = StaffId);
    UPDATE Library.Book b JOIN IssueReturnBooks t ON t.BookId = b.BookId SET b.BookStatusId = 2;
    SET rcode = 1, rmessage = 'Book returned';
  ELSE
    SET rcode = 0, rmessage = 'Action must be issue or return';
  END IF;
  SELECT t.BookId AS BookID FROM IssueReturnBooks t ORDER BY t.BookId;
  DROP TEMPORARY TABLE IssueReturnBooks;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS Library.StudentIssueReturnBook;
DELIMITER $$
CREATE PROCEDURE Library.StudentIssueReturnBook(IN Action VARCHAR(20), IN BookID VARCHAR(2000), IN StudentID INT,
  IN ActionID INT, IN DueDate DATE, IN isFinePaid INT, IN TotalFine DECIMAL(12,2), IN Remarks VARCHAR(500),
  IN CreatedBy INT, IN BranchId INT, IN SchoolId INT, OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  CALL Library.IssueReturnBook(Action, BookID, StudentID, NULL, ActionID, DueDate, isFinePaid, TotalFine, Remarks,
    CreatedBy, BranchId, SchoolId, rcode, rmessage);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS Library.StaffIssueReturnBook;
DELIMITER $$
CREATE PROCEDURE Library.StaffIssueReturnBook(IN Action VARCHAR(20), IN BookID VARCHAR(2000), IN StaffId INT,
  IN ActionID INT, IN DueDate DATE, IN isFinePaid INT, IN TotalFine DECIMAL(12,2), IN Remarks VARCHAR(500),
  IN CreatedBy INT, IN BranchId INT, IN SchoolId INT, OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  CALL Library.IssueReturnBook(Action, BookID, NULL, StaffId, ActionID, DueDate, isFinePaid, TotalFine, Remarks,
    CreatedBy, BranchId, SchoolId, rcode, rmessage);
END$$
DELIMITER ;

-- BookStore.USP_GetStudentBookIssueSummary: every book a student has had from the branch, open issues first.
DROP PROCEDURE IF EXISTS USP_GetStudentBookIssueSummary;
DELIMITER $$
CREATE PROCEDURE USP_GetStudentBookIssueSummary(IN StudentId INT, IN BranchId INT, OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  SELECT l.* FROM Library.IssueList l WHERE l.StudentId = StudentId AND l.BranchId = BranchId
    ORDER BY l.ReturnDate IS NULL DESC, l.BookIssueId DESC;
  SET rcode = 1, rmessage = 'Success';
END$$
DELIMITER ;

-- BookStore.GetStaffRecordForLibrary: every book a staff member has had from the branch.
DROP PROCEDURE IF EXISTS Library.StaffRecordForLibrary;
DELIMITER $$
CREATE PROCEDURE Library.StaffRecordForLibrary(IN StaffId INT, IN BranchId INT, OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  SELECT l.* FROM Library.IssueList l WHERE l.StaffId = StaffId AND l.BranchId = BranchId
    ORDER BY l.ReturnDate IS NULL DESC, l.BookIssueId DESC;
  SET rcode = 1, rmessage = 'Success';
END$$
DELIMITER ;

-- BookStore.GetBookByAccessionNumber: the branch's book(s) with that accession number, with status and holder.
DROP PROCEDURE IF EXISTS Library.BindLibraryBooksByAccessionNumber;
DELIMITER $$
CREATE PROCEDURE Library.BindLibraryBooksByAccessionNumber(IN Action VARCHAR(50), IN AccessionNo VARCHAR(50),
  IN Schoolid INT, IN BranchId INT, OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  SELECT l.* FROM Library.BookList l WHERE l.BranchId = BranchId AND l.AccessionNo = AccessionNo AND l.IsActive = 1;
  SET rcode = 1, rmessage = 'Success';
END$$
DELIMITER ;

-- BookStore.ChangeMultipleBookStatus: sets status @ActionID on every book in @Books and logs each change.
DROP PROCEDURE IF EXISTS sp_ChangeMultipleBookStatus;
DELIMITER $$
CREATE PROCEDURE sp_ChangeMultipleBookStatus(IN ActionID INT, IN CreatedBy INT, IN Remarks VARCHAR(500),
  IN IPAddress VARCHAR(50), IN Books LONGTEXT, OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  UPDATE Library.Book b JOIN JSON_TABLE(Books, '$[*]' COLUMNS (BookId INT PATH '$.BookId')) j ON j.BookId = b.BookId
    SET b.BookStatusId = ActionID, b.UpdatedBy = CreatedBy, b.UpdatedOn = NOW();
  INSERT INTO Library.BookStatusLog (BookId, ActionID, Remarks, CreatedBy, IPAddress)
    SELECT j.BookId, ActionID, Remarks, CreatedBy, IPAddress FROM JSON_TABLE(Books, '$[*]' COLUMNS (BookId INT PATH '$.BookId')) j;
  SET rcode = 1, rmessage = 'Book status changed';
  SELECT l.* FROM Library.BookList l
    WHERE l.BookId IN (SELECT j.BookId FROM JSON_TABLE(Books, '$[*]' COLUMNS (BookId INT PATH '$.BookId')) j);
END$$
DELIMITER ;

-- BookStore.LibraryManageBookStatus: Action 'active' or 'deactive' (LMSEnum.LMSStatus) sets the book's IsActive and
-- logs it; any other Action reads the book.
DROP PROCEDURE IF EXISTS sp_Library_ManageBookStatus;
DELIMITER $$
CREATE PROCEDURE sp_Library_ManageBookStatus(IN Action VARCHAR(50), IN BookId INT, IN Remarks VARCHAR(500),
  IN CreatedBy INT, IN IPAddress VARCHAR(50), OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) IN ('active', 'deactive') THEN
    UPDATE Library.Book b SET b.IsActive = IF(LOWER(Action) = 'active', 1, 0), b.UpdatedBy = CreatedBy, b.UpdatedOn = NOW()
      WHERE b.BookId = BookId;
    INSERT INTO Library.BookStatusLog (BookId, Action, Remarks, CreatedBy, IPAddress)
      VALUES (BookId, LOWER(Action), Remarks, CreatedBy, IPAddress);
    SET rcode = 1, rmessage = IF(LOWER(Action) = 'active', 'Book activated', 'Book deactivated');
  ELSE
    SET rcode = 1, rmessage = 'Success';
  END IF;
  SELECT l.* FROM Library.BookList l WHERE l.BookId = BookId;
END$$
DELIMITER ;

-- BookStore.GetBookStatusChangeReport: the branch's logged status changes, by ActionID (0 for all) and date range.
DROP PROCEDURE IF EXISTS sp_GetBookStatusChangeReport;
DELIMITER $$
CREATE PROCEDURE sp_GetBookStatusChangeReport(IN Action VARCHAR(50), IN SchoolId INT, IN BranchId INT, IN ActionID INT,
  IN FromDate DATE, IN ToDate DATE, OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  SELECT g.Id, g.BookId, b.Title, b.Author, b.AccessionNo, b.AccessionNumber, g.ActionID,
    IFNULL(g.Action, CASE g.ActionID WHEN 1 THEN 'Issued' WHEN 2 THEN 'Available' WHEN 3 THEN 'Torn' END) AS BookStatus,
    g.Remarks, g.CreatedBy, g.CreatedOn, g.IPAddress
    FROM Library.BookStatusLog g JOIN Library.Book b ON b.BookId = g.BookId
    WHERE b.BranchId = BranchId AND (IFNULL(SchoolId, 0) = 0 OR b.SchoolId = SchoolId)
      AND (IFNULL(ActionID, 0) = 0 OR g.ActionID = ActionID)
      AND (FromDate IS NULL OR DATE(g.CreatedOn) >= FromDate) AND (ToDate IS NULL OR DATE(g.CreatedOn) <= ToDate)
    ORDER BY g.Id;
  SET rcode = 1, rmessage = 'Success';
END$$
DELIMITER ;

-- BookStore.ImportBookByExcel: adds every spreadsheet row of @ImportExcel as a book, its status word mapped to
-- LMSEnum.BookStatus (Issued 1, Torn or Tron as the app shows it 3, else Available 2).
DROP PROCEDURE IF EXISTS sp_ImportBooksFromExcel;
DELIMITER $$
CREATE PROCEDURE sp_ImportBooksFromExcel(IN ImportExcel LONGTEXT, IN BookBranchID INT, IN BookSchoolid INT,
  IN loggedinuser INT, OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  INSERT INTO Library.Book (SchoolId, BranchId, Title, Author, Pages, Volume, Edition, Price, BookStatusId, Publisher,
    SubjectId, BookType, Location, BookPurchaseDate, AccessionNo, LibraryType, AccessionDate, Source, Session, BillNo,
    BillDate, ISBNNo, UniqueBarcodeNo, ClassId, CreatedBy)
    SELECT BookSchoolid, BookBranchID, j.Title, j.Author, j.Pages, j.Volume, j.Edition, j.Price,
      CASE LOWER(j.BookStatus) WHEN 'issued' THEN 1 WHEN 'torn' THEN 3 WHEN 'tron' THEN 3 ELSE 2 END, j.Publisher, j.Subject, j.BookType,
      j.location, LEFT(j.PurchaseDate, 10), j.AccessionNo, j.LibraryType, j.Date, j.Source, j.BookStatusSession, j.BillNo,
      j.BillDate, j.ISBNNo, j.UniqueBarcodeNo, j.Class, loggedinuser
    FROM JSON_TABLE(ImportExcel, '$[*]' COLUMNS (IndexNo INT PATH '$.IndexNo', Title VARCHAR(300) PATH '$.Title',
      Author VARCHAR(200) PATH '$.Author', Pages INT PATH '$.Pages', Volume VARCHAR(50) PATH '$.Volume',
      Edition VARCHAR(50) PATH '$.Edition', Price DECIMAL(12,2) PATH '$.Price', BookStatus VARCHAR(50) PATH '$.BookStatus',
      Publisher VARCHAR(200) PATH '$.Publisher', Subject INT PATH '$.Subject', BookType VARCHAR(50) PATH '$.BookType',
      location VARCHAR(100) PATH '$.location', PurchaseDate VARCHAR(30) PATH '$.PurchaseDate',
      AccessionNo VARCHAR(50) PATH '$.AccessionNo', LibraryType VARCHAR(50) PATH '$.LibraryType',
      Date VARCHAR(20) PATH '$.Date', Source VARCHAR(100) PATH '$.Source',
      BookStatusSession VARCHAR(20) PATH '$.BookStatusSession', BillNo VARCHAR(50) PATH '$.BillNo',
      BillDate VARCHAR(20) PATH '$.BillDate', ISBNNo VARCHAR(50) PATH '$.ISBNNo',
      UniqueBarcodeNo VARCHAR(100) PATH '$.UniqueBarcodeNo', Class INT PATH '$.Class')) j
    ORDER BY j.IndexNo;
  SET rcode = 1, rmessage = CONCAT(ROW_COUNT(), ' book(s) imported');
END$$
DELIMITER ;

-- BookStore.AddUpdateGetDeleteBookFieldMaster: Action insert, update, delete (LMSEnum.ActionType), else get; answers
-- the field list (the one field after a write).
DROP PROCEDURE IF EXISTS Library.AddUpdateGetDeleteBookFieldMaster;
DELIMITER $$
CREATE PROCEDURE Library.AddUpdateGetDeleteBookFieldMaster(IN Action VARCHAR(20), IN BookFieldId INT,
  IN FieldName VARCHAR(100), IN DisplayName VARCHAR(100), IN DisplayOrder INT, IN TagID VARCHAR(100),
  IN InputType VARCHAR(50), IN CreatedBy INT, IN IsActive INT, IN Remarks VARCHAR(500), IN IPAddress VARCHAR(50),
  OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  DECLARE id INT DEFAULT IFNULL(BookFieldId, 0);
  IF LOWER(Action) = 'insert' THEN
    INSERT INTO Library.BookField (FieldName, DisplayName, DisplayOrder, TagID, InputType, IsActive, Remarks, CreatedBy, IPAddress)
      VALUES (FieldName, DisplayName, DisplayOrder, TagID, InputType, IFNULL(IsActive, 1), Remarks, CreatedBy, IPAddress);
    SET id = LAST_INSERT_ID(), rcode = 1, rmessage = 'Book field saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE Library.BookField f SET f.FieldName = FieldName, f.DisplayName = DisplayName, f.DisplayOrder = DisplayOrder,
      f.TagID = TagID, f.InputType = InputType, f.IsActive = IFNULL(IsActive, f.IsActive), f.Remarks = Remarks,
      f.UpdatedBy = CreatedBy, f.UpdatedOn = NOW(), f.IPAddress = IPAddress WHERE f.BookFieldId = id;
    SET rcode = 1, rmessage = 'Book field updated';
  ELSEIF LOWER(Action) = 'delete' THEN
    DELETE FROM Library.BookField WHERE Library.BookField.BookFieldId = id;
    SET rcode = 1, rmessage = 'Book field deleted';
  ELSE
    SET rcode = 1, rmessage = 'Success';
  END IF;
  SELECT f.BookFieldId, f.FieldName, f.DisplayName, f.DisplayOrder, f.TagID, f.InputType, f.IsActive, f.Remarks,
    f.CreatedBy, f.CreatedOn, f.UpdatedBy, f.UpdatedOn
    FROM Library.BookField f WHERE id = 0 OR f.BookFieldId = id ORDER BY f.DisplayOrder, f.BookFieldId;
END$$
DELIMITER ;

-- BookStore.AddUpdateGetDeleteBranchBookFieldAssignment: insert/update replace the branch's field settings with the
-- rows of @BranchBookFieldAssignmentDetails; delete removes one setting; every action answers the branch's settings.
DROP PROCEDURE IF EXISTS Library.AddUpdateGetDeleteBranchBookFieldAssignment;
DELIMITER $$
CREATE PROCEDURE Library.AddUpdateGetDeleteBranchBookFieldAssignment(IN Action VARCHAR(20), IN SchoolId INT,
  IN BranchId INT, IN BranchBookFieldAssignmentId INT, IN CreatedBy INT, IN Remarks VARCHAR(500), IN IPAddress VARCHAR(50),
  IN BranchBookFieldAssignmentDetails LONGTEXT, OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) IN ('insert', 'update') THEN
    DELETE FROM Library.BranchBookFieldAssignment WHERE Library.BranchBookFieldAssignment.BranchId = BranchId;
    INSERT INTO Library.BranchBookFieldAssignment (SchoolId, BranchId, BookFieldId, IsMandatory, IsVisible, Remarks, CreatedBy, IPAddress)
      SELECT SchoolId, BranchId, j.BookFieldId, j.IsMandatory, j.IsVisible, Remarks, CreatedBy, IPAddress
      FROM JSON_TABLE(BranchBookFieldAssignmentDetails, '$[*]' COLUMNS (BookFieldId INT PATH '$.BookFieldId',
        IsMandatory INT PATH '$.IsMandatory', IsVisible INT PATH '$.IsVisible')) j;
    SET rcode = 1, rmessage = 'Book fields assigned';
  ELSEIF LOWER(Action) = 'delete' THEN
    DELETE FROM Library.BranchBookFieldAssignment
      WHERE Library.BranchBookFieldAssignment.BranchBookFieldAssignmentId = BranchBookFieldAssignmentId;
    SET rcode = 1, rmessage = 'Book field assignment deleted';
  ELSE
    SET rcode = 1, rmessage = 'Success';
  END IF;
  SELECT a.BranchBookFieldAssignmentId, a.SchoolId, a.BranchId, a.BookFieldId, f.FieldName, f.DisplayName, f.DisplayOrder,
    f.TagID, f.InputType, a.IsMandatory, a.IsVisible, a.Remarks, a.CreatedBy, a.CreatedOn
    FROM Library.BranchBookFieldAssignment a JOIN Library.BookField f ON f.BookFieldId = a.BookFieldId
    WHERE a.BranchId = BranchId ORDER BY f.DisplayOrder, a.BookFieldId;
END$$
DELIMITER ;

-- BookStore.AddUpdateGetDeleteStudentBookLimit: insert sets the limit for each student of @StudentBookLimitDetails
-- (or @StudentId, 0 for the whole class and section); update and delete act on @StudentBookLimitId; all answer the
-- branch's limits for the class and section.
DROP PROCEDURE IF EXISTS Library.AddUpdateGetDeleteStudentBookLimit;
DELIMITER $$
CREATE PROCEDURE Library.AddUpdateGetDeleteStudentBookLimit(IN Action VARCHAR(20), IN SchoolId INT, IN BranchId INT,
  IN ClassId INT, IN SectionId INT, IN MaxBookLimit INT, IN CreatedBy INT, IN Remarks VARCHAR(500),
  IN IPAddress VARCHAR(50), IN StudentBookLimitId INT, IN StudentId INT, IN StudentBookLimitDetails LONGTEXT,
  OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'insert' THEN
    DROP TEMPORARY TABLE IF EXISTS LimitStudents;
    CREATE TEMPORARY TABLE LimitStudents (StudentId INT PRIMARY KEY);
    INSERT IGNORE INTO LimitStudents SELECT j.StudentId
      FROM JSON_TABLE(IFNULL(StudentBookLimitDetails, '[]'), '$[*]' COLUMNS (StudentId INT PATH '$.StudentId')) j;
    IF NOT EXISTS (SELECT 1 FROM LimitStudents) THEN
      INSERT INTO LimitStudents VALUES (IFNULL(StudentId, 0));
    END IF;
    DELETE l FROM Library.StudentBookLimit l JOIN LimitStudents t ON t.StudentId = l.StudentId
      WHERE l.BranchId = BranchId AND l.ClassId = ClassId AND l.SectionId = SectionId;
    INSERT INTO Library.StudentBookLimit (SchoolId, BranchId, ClassId, SectionId, StudentId, MaxBookLimit, Remarks, CreatedBy, IPAddress)
      SELECT SchoolId, BranchId, ClassId, SectionId, t.StudentId, MaxBookLimit, Remarks, CreatedBy, IPAddress FROM LimitStudents t;
    DROP TEMPORARY TABLE LimitStudents;
    SET rcode = 1, rmessage = 'Book limit saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE Library.StudentBookLimit l SET l.MaxBookLimit = MaxBookLimit, l.Remarks = Remarks, l.CreatedBy = CreatedBy,
      l.IPAddress = IPAddress WHERE l.StudentBookLimitId = StudentBookLimitId;
    SET rcode = 1, rmessage = 'Book limit updated';
  ELSEIF LOWER(Action) = 'delete' THEN
    DELETE FROM Library.StudentBookLimit WHERE Library.StudentBookLimit.StudentBookLimitId = StudentBookLimitId;
    SET rcode = 1, rmessage = 'Book limit deleted';
  ELSE
    SET rcode = 1, rmessage = 'Success';
  END IF;
  SELECT l.StudentBookLimitId, l.SchoolId, l.BranchId, l.ClassId, c.ClassName, l.SectionId, sc.SectionName, l.StudentId,
    s.StudentName, s.AdmissionNo, l.MaxBookLimit, l.Remarks, l.CreatedBy, l.CreatedOn
    FROM Library.StudentBookLimit l
    LEFT JOIN quamerio.StudentMaster s ON s.StudentId = l.StudentId
    LEFT JOIN quamerio.ClassMaster c ON c.ClassId = l.ClassId
    LEFT JOIN quamerio.SectionMaster sc ON sc.SectionId = l.SectionId
    WHERE l.BranchId = BranchId AND (IFNULL(ClassId, 0) = 0 OR l.ClassId = ClassId)
      AND (IFNULL(SectionId, 0) = 0 OR l.SectionId = SectionId)
    ORDER BY l.StudentBookLimitId;
END$$
DELIMITER ;

-- BookStore.AddUpdateGetDeleteStaffBookLimit: as the student limits, by staff category and designation.
DROP PROCEDURE IF EXISTS Library.AddUpdateGetDeleteStaffBookLimit;
DELIMITER $$
CREATE PROCEDURE Library.AddUpdateGetDeleteStaffBookLimit(IN Action VARCHAR(20), IN SchoolId INT, IN BranchId INT,
  IN StaffCategoryId INT, IN DesignationId INT, IN MaxBookLimit INT, IN CreatedBy INT, IN Remarks VARCHAR(500),
  IN IPAddress VARCHAR(50), IN StaffBookLimitId INT, IN StaffId INT, IN StaffBookLimitDetails LONGTEXT,
  OUT rcode INT, OUT rmessage VARCHAR(500))
BEGIN
  IF LOWER(Action) = 'insert' THEN
    DROP TEMPORARY TABLE IF EXISTS LimitStaff;
    CREATE TEMPORARY TABLE LimitStaff (StaffId INT PRIMARY KEY);
    INSERT IGNORE INTO LimitStaff SELECT j.StaffId
      FROM JSON_TABLE(IFNULL(StaffBookLimitDetails, '[]'), '$[*]' COLUMNS (StaffId INT PATH '$.StaffId')) j;
    IF NOT EXISTS (SELECT 1 FROM LimitStaff) THEN
      INSERT INTO LimitStaff VALUES (IFNULL(StaffId, 0));
    END IF;
    DELETE l FROM Library.StaffBookLimit l JOIN LimitStaff t ON t.StaffId = l.StaffId
      WHERE l.BranchId = BranchId AND l.StaffCategoryId = StaffCategoryId AND l.DesignationId = DesignationId;
    INSERT INTO Library.StaffBookLimit (SchoolId, BranchId, StaffCategoryId, DesignationId, StaffId, MaxBookLimit, Remarks, CreatedBy, IPAddress)
      SELECT SchoolId, BranchId, StaffCategoryId, DesignationId, t.StaffId, MaxBookLimit, Remarks, CreatedBy, IPAddress FROM LimitStaff t;
    DROP TEMPORARY TABLE LimitStaff;
    SET rcode = 1, rmessage = 'Book limit saved';
  ELSEIF LOWER(Action) = 'update' THEN
    UPDATE Library.StaffBookLimit l SET l.MaxBookLimit = MaxBookLimit, l.Remarks = Remarks, l.CreatedBy = CreatedBy,
      l.IPAddress = IPAddress WHERE l.StaffBookLimitId = StaffBookLimitId;
    SET rcode = 1, rmessage = 'Book limit updated';
  ELSEIF LOWER(Action) = 'delete' THEN
    DELETE FROM Library.StaffBookLimit WHERE Library.StaffBookLimit.StaffBookLimitId = StaffBookLimitId;
    SET rcode = 1, rmessage = 'Book limit deleted';
  ELSE
    SET rcode = 1, rmessage = 'Success';
  END IF;
  SELECT l.StaffBookLimitId, l.SchoolId, l.BranchId, l.StaffCategoryId, l.DesignationId, l.StaffId, s.StaffName,
    s.DesignationName, l.MaxBookLimit, l.Remarks, l.CreatedBy, l.CreatedOn
    FROM Library.StaffBookLimit l LEFT JOIN quamerio.StaffMaster s ON s.StaffId = l.StaffId
    WHERE l.BranchId = BranchId AND (IFNULL(StaffCategoryId, 0) = 0 OR l.StaffCategoryId = StaffCategoryId)
      AND (IFNULL(DesignationId, 0) = 0 OR l.DesignationId = DesignationId)
    ORDER BY l.StaffBookLimitId;
END$$
DELIMITER ;
