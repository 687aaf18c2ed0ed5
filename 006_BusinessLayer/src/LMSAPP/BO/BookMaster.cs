/*
 * Plain data-transfer types for the library module, with no logic except two status properties.
 * BookMaster is one flat object that carries fields for books, CDs, projects, printed general
 * items, magazines, newspapers, fines and staff or student limits, and it inherits paging, search
 * and user fields from Common. Its nested lists (AddBook, BookList2, CDList, ProjectList,
 * PrintedGeneralList and the small id wrappers) let one object carry many rows in a single
 * request. ResponseBookMaster wraps a list of BookMaster with a code, a message and a count.
 * BookStatus and ActiveStatus turn Status and IsActive into text through LMSEnum.GetDescription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BusinessLayer.LMSAPP.BO
{
    /// <summary>
    /// Every member is an auto-property except BookStatus and ActiveStatus. Unset numbers default
    /// to 0, strings and lists to null, and nullable types to null, so readers must check lists and
    /// nullables before use.
    /// </summary>
    public class BookMaster : Common
    {
        public int ActionID { get; set; }
        /// <summary>
        /// Null until a caller assigns it; each AddBook uses nullable numbers, so an absent value
        /// stays distinct from 0.
        /// </summary>
        public List<AddBook> AddBook { get; set; }
        public int BookSchoolId { get; set; }
        /// <summary>
        /// An int that is separate from the long BookID further down; the two are never kept in
        /// step.
        /// </summary>
        public int BookId2 { get; set; }
        public int StaffId { get; set; }
        public int BookFieldId { get; set; }
        public int DisplayOrder { get; set; }
        public string FieldName { get; set; }
        public string DisplayName { get; set; }
        public string TagID { get; set; }
        public string InputType { get; set; }
        public int BranchBookFieldAssignmentId { get; set; }
        public int StaffBookLimitId { get; set; }
        public int DesignationId { get; set; }
        public int StaffCategoryId { get; set; }
        public int SectionId { get; set; }
        public int StudentBookLimitId { get; set; }
        public int MaxBookLimit { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// This pair and the FromAccession/ToAccession pair below are separate ints; nothing here
        /// checks that From is not greater than To.
        /// </summary>
        public int ToAccessionNo { get; set; }
        public int FromAccessionNo { get; set; }
        /// <summary>
        /// C# names are case-sensitive, so this int StudentId and the long? StudentID further down
        /// are two properties holding separate values.
        /// </summary>
        public int StudentId { get; set; }
        public int FromBranchId { get; set; }
        public int ToBranchId { get; set; }
        public int FromAccession { get; set; }
        public int ToAccession { get; set; }
        /// <summary>
        /// Most dates in this class are strings, with no parsing or format check; only IssueDate,
        /// CreatedOn and LastModifiedOn are DateTime?.
        /// </summary>
        public string dtasstring { get; set; }
        /// <summary>
        /// An int, separate from the long NewspaperId declared lower down.
        /// </summary>
        public int NewsPaperId { get; set; }
        public string magazine { get; set; }
        /// <summary>
        /// Both this string and this int are separate from MagazineName and the long MagazineId
        /// declared lower down.
        /// </summary>
        public int magazineId { get; set; }
        public List<BookList2> BookList2 { get; set; }
        public string Source { get; set; }
        public string Date { get; set; }
        public string BillDate { get; set; }
        public List<PrintedGeneralList> PrintedGeneralList { get; set; }
        public List<CDList> CDList { get; set; }
        public List<ProjectList> ProjectList { get; set; }
        /// <summary>
        /// The CD fields match CDList field for field, apart from its UpdatedOn, CreatedOnDate,
        /// vendor and pages fields. Only the id and quantity are numbers; price and dates are
        /// strings.
        /// </summary>
        public long CDId { get; set; }
        public string CDName { get; set; }
        public string CDPrice { get; set; }
        public string CDEditor { get; set; }
        public string CDPublisher { get; set; }
        public string CDEdition { get; set; }
        public long CDQuantity { get; set; }
        public string CDTimePeriod { get; set; }
        public string CDVolume { get; set; }
        public string CDBillNo { get; set; }
        public string CDBillDate { get; set; }
        public string CDSubscriptionNo { get; set; }
        public string CDSubject { get; set; }
        public string CDEmail { get; set; }
        public string CDPhoneNo { get; set; }
        public string CDFromDate { get; set; }
        public string CDToDate { get; set; }
        public string CDMonth { get; set; }
        public string CDYear { get; set; }
        public string CDAccessionNo { get; set; }

        /// <summary>
        /// There is no ProjectName here; the one inherited from Common is used with these fields,
        /// while ProjectList declares its own.
        /// </summary>
        public long ProjectId { get; set; }
        public string ProjectPrice { get; set; }
        public string ProjectEditor { get; set; }
        public string ProjectPublisher { get; set; }
        public string ProjectEdition { get; set; }
        public long ProjectQuantity { get; set; }
        public string ProjectTimePeriod { get; set; }
        public string ProjectVolume { get; set; }
        public string ProjectBillNo { get; set; }
        public string ProjectBillDate { get; set; }
        public string ProjectSubscriptionNo { get; set; }
        public string ProjectSubject { get; set; }
        public string ProjectEmail { get; set; }
        public string ProjectPhoneNo { get; set; }
        public string ProjectFromDate { get; set; }
        public string ProjectToDate { get; set; }
        public string ProjectMonth { get; set; }
        public string ProjectYear { get; set; }
        public string ProjectAccessionNo { get; set; }

        /// <summary>
        /// Same layout as PrintedGeneralList, with price and dates kept as strings.
        /// </summary>
        public long PrintedGeneralId { get; set; }
        public string PrintedGeneralName { get; set; }
        public string PrintedGeneralPrice { get; set; }
        public string PrintedGeneralEditor { get; set; }
        public string PrintedGeneralPublisher { get; set; }
        public string PrintedGeneralEdition { get; set; }
        public long PrintedGeneralQuantity { get; set; }
        public string PrintedGeneralTimePeriod { get; set; }
        public string PrintedGeneralVolume { get; set; }
        public string PrintedGeneralBillNo { get; set; }
        public string PrintedGeneralBillDate { get; set; }
        public string PrintedGeneralSubscriptionNo { get; set; }
        public string PrintedGeneralSubject { get; set; }
        public string PrintedGeneralEmail { get; set; }
        public string PrintedGeneralPhoneNo { get; set; }
        public string PrintedGeneralFromDate { get; set; }
        public string PrintedGeneralToDate { get; set; }
        public string PrintedGeneralMonth { get; set; }
        public string PrintedGeneralYear { get; set; }
        public string PrintedGeneralAccessionNo { get; set; }
        /// <summary>
        /// The magazine fields are split across two groups; the id, name, price, editor, publisher,
        /// edition and quantity follow further down.
        /// </summary>
        public string TimePeriod { get; set; }
        public string MagazineVolume { get; set; }
        public string MagazineBillNo { get; set; }
        public string MagazineBillDate { get; set; }
        public string MagazineSubscriptionNo { get; set; }
        public string MagazineSubject { get; set; }
        public string MagazineEmail { get; set; }
        public string MagazinePhoneNo { get; set; }
        public string MagazineFromDate { get; set; }
        public string MagazineToDate { get; set; }
        public string MagazineMonth { get; set; }
        public string MagazineYear { get; set; }
        public string BookStatusSession { get; set; }
        public string NewspaperRemarks { get; set; }
        public string NewspaperBillDate { get; set; }
        public string BillNo { get; set; }
        public string NewsPaperLanguage { get; set; }

        public long NewspaperId { get; set; }
        public string NewsPaperName { get; set; }
        public string NewspaperPrice { get; set; }
        public string NewspaperDate { get; set; }


        public long MagazineId { get; set; }
        public string MagazineName { get; set; }
        public string MagazinePrice { get; set; }
        public string MagazineEditor { get; set; }
        public string MagazinePublisher { get; set; }
        /// <summary>
        /// The lower-case pages is a separate property from Pages further down; both are strings.
        /// </summary>
        public string pages { get; set; }
        public string MagazineEdition { get; set; }
        public long MagazineQuantity { get; set; }


        public long VendorId { get; set; }
        public string VendorName { get; set; }

        public long BookID { get; set; }
        public long SubjectID { get; set; }
        public long ClassId { get; set; }
        public string BranchName { get; set; }
        public long SchoolId { get; set; }
        public long BranchId { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        /// <summary>
        /// A nullable long, separate from the non-nullable ClassId above and the ClassName text.
        /// </summary>
        public long? Class { get; set; }
        public string Subject { get; set; }
        public string ISBNNo { get; set; }
        public string UniqueBarcodeNo { get; set; }
        public string Pages { get; set; }
        public string Volume { get; set; }
        public string Edition { get; set; }
        /// <summary>
        /// Nullable, so a missing price stays null instead of reading as 0.
        /// </summary>
        public decimal? Price { get; set; }
        /// <summary>
        /// BookStatus reads its text from this value; the int status further down is a separate
        /// property.
        /// </summary>
        public int? Status { get; set; }
        public string StudentName { get; set; }
        public long? StudentID { get; set; }
        public string StudentClass { get; set; }
        public string ISBNBarcode { get; set; }
        public string ISBNBarcodeStart { get; set; }
        public string ISBNBarcodeEnd { get; set; }
        /// <summary>
        /// Only IssueDate is typed as DateTime?; DueDate and IssuedDate hold text.
        /// </summary>
        public DateTime? IssueDate { get; set; }
        public string DueDate { get; set; }
        public string IssuedDate { get; set; }
        public string AdmissionNo { get; set; }
        public string Publisher { get; set; }
        public string SubSubject { get; set; }
        public string BookType { get; set; }
        public string PurchaseDate { get; set; }
        /// <summary>
        /// BookStatus1 and BookStatusId are separate from Status and from the computed BookStatus.
        /// </summary>
        public string BookStatus1 { get; set; }
        public int? BookStatusId { get; set; }
        public int? publisherId { get; set; }
        public string location { get; set; }
        public string AccessionDate { get; set; }
        /// <summary>
        /// An int, while AccessionNo further down is a string; neither is derived from the other.
        /// </summary>
        public int AccessionNumber { get; set; }


        public string LibraryType { get; set; }
        public string AccessionNo { get; set; }
        public long Quantity { get; set; }
        public string CallNo { get; set; }
        public string FilterCategory { get; set; }
        public string FilterTxt { get; set; }
        /// <summary>
        /// These counts and fines are whole-number longs, while TotalFine and AmountPaid further
        /// down are decimals.
        /// </summary>
        public long Available { get; set; }
        public long WriteOff { get; set; }
        public long Lost { get; set; }
        public long Damage { get; set; }
        public long LateFine { get; set; }
        public long LostFine { get; set; }
        public long DamageFine { get; set; }


        /// <summary>
        /// Starts as "", so BookStatus reads "" until its setter has run once.
        /// </summary>
        private string _bookStatus = "";
        /// <summary>
        /// Assigning any value does not store it: the setter builds the text from Status, so Status
        /// must be set first and BookStatus must be assigned afterwards for the text to appear.
        /// </summary>
        public string BookStatus
        {
            get { return _bookStatus; }
            // A null Status becomes 0. Example: Status 2 gives "Available", and Status 1 gives
            // "Issued". A null Status gives "0", because BookStatus has no member for 0 and
            // GetDescription falls back to the number. A Status above 32767 makes Convert.ToInt16
            // throw an OverflowException.
            set { _bookStatus = LMSEnum.GetDescription((LMSEnum.BookStatus)Convert.ToInt16(Status ?? 0)); }
        }

        public string DamageDescription { get; set; }
        /// <summary>
        /// Feeds ActiveStatus; the null case reads the same as false there.
        /// </summary>
        public bool? IsActive { get; set; }
        public int status { get; set; }
        public string UpdatedOn { get; set; }
        public string CreatedOnDate { get; set; }
        public DateTime? CreatedOn { get; set; }
        public long? CreatedBy { get; set; }
        public DateTime? LastModifiedOn { get; set; }
        public long? LastModifiedBy { get; set; }
        public long? ActionTypeID { get; set; }


        private string _status = "";
        /// <summary>
        /// Like BookStatus, the assigned value is discarded. The text comes from IsActive, so
        /// IsActive must be set before this property is assigned.
        /// </summary>
        public string ActiveStatus
        {
            get { return _status; }
            // The bool? is boxed and passed to Convert.ToInt16(object), which gives 0 for null.
            // true gives 1 and "Active"; false and null give 0 and "Deactive".
            set { _status = LMSEnum.GetDescription((LMSEnum.LMSStatus)Convert.ToInt16(IsActive)); }
        }

        public string ClassName { get; set; }
        public string SubjectName { get; set; }
        /// <summary>
        /// A long StaffID, separate from the int StaffId near the top; likewise, staffName below is
        /// separate from StaffName.
        /// </summary>
        public long StaffID { get; set; }
        public string StaffName { get; set; }
        public string DesignationName { get; set; }
        public string ActionName { get; set; }
        public string ActionTypeName { get; set; }
        public string EnrollmentNo { get; set; }
        public string AdmissionNumber { get; set; }
        public decimal TotalFine { get; set; }
        public decimal AmountPaid { get; set; }
        public string PaymentMode { get; set; }
        public string PaymentDate { get; set; }
        public string FineType { get; set; }
        public string staffName { get; set; }


        /// <summary>
        /// Rows of BookRackImport for a bulk import; null unless a caller fills it.
        /// </summary>
        public List<BookRackImport> lstExcel2 { get; set; }
        /// <summary>
        /// These lists wrap single ids in small classes so that one request can carry many
        /// students, books or staff.
        /// </summary>
        public List<BookStudentId> BookStudentId { get; set; }
        public List<BranchBookId> BranchBookId { get; set; }
        public List<BranchBookFieldAssignmentDetails> BranchBookFieldAssignmentDetails { get; set; }

        public List<BookStaffId> BookStaffId { get; set; }

        /// <summary>
        /// A list of BarcodeList items, separate from PrintedBookBarcodeList below.
        /// </summary>
        public List<BarcodeList> Barcode { get; set; }
        public List<PrintedBookBarcodeList> PrintedBookBarcodeList { get; set; }
    }

    /// <summary>
    /// The list, the code, the message and RecordCount are all set independently; RecordCount is
    /// not taken from the list length.
    /// </summary>
    public class ResponseBookMaster
    {
        public List<BookMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class BookStudentId
    {
        public int StudentId { get; set; }
    }
    public class BranchBookId
    {
        public int BookId { get; set; }
    }
    /// <summary>
    /// IsMandatory and IsVisible are ints, not bools, and nothing here limits them to 0 or 1.
    /// </summary>
    public class BranchBookFieldAssignmentDetails
    {
        public int BookFieldId { get; set; }
        public int IsMandatory { get; set; }
        public int IsVisible { get; set; }
    }
    public class BookStaffId
    {
        public int StaffId { get; set; }
    }
    /// <summary>
    /// One imported row. ClassID, SubjectID and Subject are ints, unlike the string Subject in
    /// BookMaster, and Price is a non-nullable decimal, so a missing price reads as 0.
    /// </summary>
    public class BookRackImport
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public int ClassID { get; set; }
        public int SubjectID { get; set; }
        public string ISBNNo { get; set; }
        public string UniqueBarcodeNo { get; set; }
        public string Pages { get; set; }
        public string Volume { get; set; }
        public string Edition { get; set; }
        public decimal Price { get; set; }
        public string DamageDescription { get; set; }
        public string PlaceAndPublisher { get; set; }
        public string AlNo { get; set; }
        public string RackNo { get; set; }
        public string PUBLISHER { get; set; }
        public int Subject { get; set; }
        public string BOOKTYPE { get; set; }
        public string LOCATION { get; set; }
        public string BOOKSTATUS { get; set; }
        public string BOOKPURCHASEDATE { get; set; }
        public string AccessionNo { get; set; }
        public string LibraryType { get; set; }
        public string DOE { get; set; }
        public string Source { get; set; }
        public string Session { get; set; }
        public string BillNo { get; set; }
        public string BillDate { get; set; }


    }
    public class BarcodeList
    {
        public int Branchid { get; set; }
        public int SchoolId { get; set; }
        public int BookId { get; set; }
        public string Author { get; set; }
    }
    /// <summary>
    /// Carries the fields for one printed barcode: the title, author, barcode text and accession
    /// number, plus BookId and BranchId.
    /// </summary>
    public class PrintedBookBarcodeList
    {
        public int BookId { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public string UniqueBarcodeNo { get; set; }
        public int AccessionNumber { get; set; }
        public int BranchId { get; set; }
        public string Date { get; set; }
    }
    /// <summary>
    /// Mixes summary counts (TitleCount, TOTALTTITLECOUNT, SUBJECTCOUNT) with per-book fields;
    /// Status is a non-nullable int here, unlike in BookMaster.
    /// </summary>
    public class BookList2
    {
        public string Subject2 { get; set; }
        public int TitleCount { get; set; }
        public string LIBRARYSUBJECT { get; set; }
        public int TOTALTTITLECOUNT { get; set; }
        public int SUBJECTCOUNT { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Title { get; set; }
        public string UniqueBarcodeNo { get; set; }
        public string Pages { get; set; }
        public string Volume { get; set; }
        public string Edition { get; set; }
        public decimal? Price { get; set; }
        public string Publisher { get; set; }
        public string SubSubject { get; set; }
        public string BookType { get; set; }
        public string PurchaseDate { get; set; }
        public string BookStatus1 { get; set; }
        public string location { get; set; }
        public string AccessionDate { get; set; }
        public int AccessionNumber { get; set; }
        public string LibraryType { get; set; }
        public string AccessionNo { get; set; }
        public string DamageDescription { get; set; }
        public bool? IsActive { get; set; }
        public int Status { get; set; }
        public string BranchName { get; set; }
        public long BookID { get; set; }
        public string Source { get; set; }
        public string BillDate { get; set; }
        public string BillNo { get; set; }
    }

    /// <summary>
    /// Unlike BookMaster, this class declares its own ProjectName and does not inherit from Common.
    /// </summary>
    public class ProjectList
    {
        public long ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string ProjectPrice { get; set; }
        public string ProjectEditor { get; set; }
        public string ProjectPublisher { get; set; }
        public string ProjectEdition { get; set; }
        public long ProjectQuantity { get; set; }
        public string UpdatedOn { get; set; }
        public string CreatedOnDate { get; set; }
        public long VendorId { get; set; }
        public string VendorName { get; set; }
        public string pages { get; set; }
        public string ProjectTimePeriod { get; set; }
        public string ProjectVolume { get; set; }
        public string ProjectBillNo { get; set; }
        public string ProjectBillDate { get; set; }
        public string ProjectSubscriptionNo { get; set; }
        public string ProjectSubject { get; set; }
        public string ProjectEmail { get; set; }
        public string ProjectPhoneNo { get; set; }
        public string ProjectFromDate { get; set; }
        public string ProjectToDate { get; set; }
        public string ProjectMonth { get; set; }
        public string ProjectYear { get; set; }
        public string ProjectAccessionNo { get; set; }
    }

    public class PrintedGeneralList
    {
        public long PrintedGeneralId { get; set; }
        public string PrintedGeneralName { get; set; }
        public string PrintedGeneralPrice { get; set; }
        public string PrintedGeneralEditor { get; set; }
        public string PrintedGeneralPublisher { get; set; }
        public string PrintedGeneralEdition { get; set; }
        public long PrintedGeneralQuantity { get; set; }
        public string UpdatedOn { get; set; }
        public string CreatedOnDate { get; set; }
        public long VendorId { get; set; }
        public string VendorName { get; set; }
        public string pages { get; set; }
        public string PrintedGeneralTimePeriod { get; set; }
        public string PrintedGeneralVolume { get; set; }
        public string PrintedGeneralBillNo { get; set; }
        public string PrintedGeneralBillDate { get; set; }
        public string PrintedGeneralSubscriptionNo { get; set; }
        public string PrintedGeneralSubject { get; set; }
        public string PrintedGeneralEmail { get; set; }
        public string PrintedGeneralPhoneNo { get; set; }
        public string PrintedGeneralFromDate { get; set; }
        public string PrintedGeneralToDate { get; set; }
        public string PrintedGeneralMonth { get; set; }
        public string PrintedGeneralYear { get; set; }
        public string PrintedGeneralAccessionNo { get; set; }

    }

    /// <summary>
    /// The dates, price and accession number are strings; only the ids and the quantity are longs.
    /// </summary>
    public class CDList
    {
        public long CDId { get; set; }
        public string CDName { get; set; }
        public string CDPrice { get; set; }
        public string CDEditor { get; set; }
        public string CDPublisher { get; set; }
        public string CDEdition { get; set; }
        public long CDQuantity { get; set; }
        public string UpdatedOn { get; set; }
        public string CreatedOnDate { get; set; }
        public long VendorId { get; set; }
        public string VendorName { get; set; }
        public string pages { get; set; }
        public string CDTimePeriod { get; set; }
        public string CDVolume { get; set; }
        public string CDBillNo { get; set; }
        public string CDBillDate { get; set; }
        public string CDSubscriptionNo { get; set; }
        public string CDSubject { get; set; }
        public string CDEmail { get; set; }
        public string CDPhoneNo { get; set; }
        public string CDFromDate { get; set; }
        public string CDToDate { get; set; }
        public string CDMonth { get; set; }
        public string CDYear { get; set; }
        public string CDAccessionNo { get; set; }
    }
    /// <summary>
    /// Every number is nullable, so an omitted value stays null. Pages is an int? here but a string
    /// in BookMaster, and both AccessionNo (a string) and AccessionNumber (an int?) are present.
    /// </summary>
    public class AddBook
    {
        public string LibraryType { get; set; }
        public string BookType { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public int? ClassId { get; set; }
        public int? SubjectId { get; set; }
        public string Publisher { get; set; }
        public string Edition { get; set; }
        public string Volume { get; set; }
        public int? Pages { get; set; }
        public string RackNo { get; set; }
        public string BookNo { get; set; }
        public string AlNo { get; set; }
        public int? BookYear { get; set; }
        public decimal? Price { get; set; }
        public string Source { get; set; }
        public string BillNo { get; set; }
        public string BillDate { get; set; }
        public string PlaceAndPublisher { get; set; }
        public string BookPurchaseDate { get; set; }
        public string AccessionDate { get; set; }
        public string Remarks { get; set; }
        public string AccessionNo { get; set; }
        public int? AccessionNumber { get; set; }
    }
}
