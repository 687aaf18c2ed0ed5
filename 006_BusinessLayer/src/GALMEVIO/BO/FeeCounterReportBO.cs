/*
 * Request and response shapes for counter and summary reports. FeeCounterReportBO carries the
 * filters (school, branch, class, section, student, month-order range, date range, payment mode
 * and status) plus one list property per report kind. ResponseFeeCounterReportBO wraps a list of
 * those objects with a response code, message and record count, and the remaining classes are the
 * row types the lists hold. None of them has behavior or validation, and each list property starts
 * as null and stays null unless something assigns it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using static System.Collections.Specialized.BitVector32;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Serialization;
using System.Security.Cryptography;

namespace BusinessLayer.GALMEVIO.BO
{
    /// DATA CONTRACT CODE
    public class FeeCounterReportBO
    {
        /// <summary>
        /// Action is an unrestricted string and the filters are plain values, so nothing here
        /// rejects a missing or unknown action or a zero id. An int filter left unset cannot be
        /// told apart from an explicit 0.
        /// </summary>
        public string Action { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
        /// <summary>
        /// MonthOrderFrom and MonthOrderTo are independent ints, so nothing here ensures that From
        /// is not greater than To.
        /// </summary>
        public int MonthOrderFrom { get; set; }
        public int MonthOrderTo { get; set; }
        /// <summary>
        /// The dates travel as strings, not DateTime, so their format and parsing are left to
        /// whoever reads them, and an empty or malformed value is not caught here.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string PaymentMode { get; set; }
        public string Status { get; set; }
        public List<BirthdayList> BirthdayList { get; set; }
        /// <summary>
        /// The six properties from here through CounterDetails all share the CounterDetails row
        /// type, so that type carries the union of their columns.
        /// </summary>
        public List<CounterDetails> feeBalanceList { set; get; }
        public List<CounterDetails> TotalStudentList { set; get; }
        public List<CounterDetails> ClassWiseList { set; get; }
        public List<CounterDetails> SectionWiseList { set; get; }
        public List<CounterDetails> ConcessionReport { set; get; }
        public List<CounterDetails> CounterDetails { set; get; }
        public List<FeeCounterReportList> feeCounterReportList { get; set; }
        public List<TotalFeeCounterReportList> TotalFeeCounterReportList { get; set; }
        public List<FeeDetailReportList> feeDetailReportList { get; set; }
        public List<IncomeExpenseDetailReportList> incomeExpenseDetailReportList { get; set; }
        public List<StudentAttendanceReportList> studentAttendanceReportList { get; set; }
        public List<StaffAttendanceReportList> staffAttendanceReportList { get; set; }
        public List<AttendanceMarkStatusReportList> attendanceMarkStatusReportList { get; set; }
        public List<AttendanceMarkStatusDetailReportList> attendanceMarkStatusDetailReportList { get; set; }
        public List<HomeworkSendStatusReportList> homeworkSendStatusReportList { get; set; }
        public List<HomeworkSendStatusDetailReportList> homeworkSendStatusDetailReportList { get; set; }
        public List<CircularSendStatusReportList> circularSendStatusReportList { get; set; }
        public List<CircularSendStatusDetailReportList> circularSendStatusDetailReportList { get; set; }
        public List<ReceiptReportList> receiptReportList { get; set; }
        public List<InventoryReportlist> inventoryreportlist { get; set; }
        public List<StudentWiseInventoryDetails> studentwiseinventorydetails { get; set; }
        
    }
    public class ResponseFeeCounterReportBO

    {

        /// <summary>
        /// Each response holds a list of whole request objects, so one response can return several
        /// filled FeeCounterReportBO instances. RecordCount is a separate int, and nothing here
        /// keeps it equal to the list's Count.
        /// </summary>
        public List<FeeCounterReportBO> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }

    }

    /// <summary>
    /// This is the row type shared by six lists in FeeCounterReportBO. Any column a given list does
    /// not set keeps its default: null for strings and the nullable numbers, and 0 for the plain
    /// int and long fields.
    /// </summary>
    public class CounterDetails
    {

        public string Receiptno { get; set; }
        public int BranchId { get; set; }
        public string ClassName { get; set; }
        public int ClassId { get; set; }
        public string SectionName { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string AdmissionNumber { get; set; }
        public long? RollNo { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ConcessionName { get; set; }
        /// <summary>
        /// ConcessionAmount is a non-nullable long, so a missing concession reads as 0, unlike the
        /// nullable totals below.
        /// </summary>
        public long ConcessionAmount { get; set; }
        public string RouteName { get; set; }
        public int Count { get; set; }
        public string BalanceMonths { get; set; }
        public string MonthName { get; set; }
        /// <summary>
        /// BalanceAmt, Total and TotalPaid are nullable and of mixed widths, so C# lifted
        /// arithmetic applies. Total - TotalPaid yields a long? that is null when either side is
        /// null: Total 5000 with TotalPaid null gives null, not 5000.
        /// </summary>
        public int? BalanceAmt { get; set; }
        public long? Total { get; set; }
        public int? TotalPaid { get; set; }
    }

    /// <summary>
    /// Each transaction row carries its own copy of the branch name, session, four address lines
    /// and two mobile numbers, alongside the head, narration, amount and payment details.
    /// </summary>
    public class IncomeExpenseDetailReportList
    {

        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string Session { get; set; }
        public string AddressLine1 { set; get; }
        public string AddressLine2 { set; get; }
        public string AddressLine3 { set; get; }
        public string AddressLine4 { set; get; }
        public string MobileNo1 { set; get; }
        public string MobileNo2 { set; get; }
        public string HeadName { get; set; }
        public string Narration { get; set; }
        public string TransactionDate { get; set; }
        public int TransactionId { get; set; }
        /// <summary>
        /// Amount is an int, so this row cannot hold fractional values.
        /// </summary>
        public int Amount { get; set; }
        public string PaymentMode { get; set; }
        public string ModeName { get; set; }
        public string BillNo { get; set; }
        public string BankName { get; set; }
        public string ChequeTransNo { get; set; }
    }
    /// <summary>
    /// These are per-date counters, and the class does not enforce that Mark plus NotMark equals
    /// Total.
    /// </summary>
    public class AttendanceMarkStatusReportList
    {
        public string Date { get; set; }
        public int Total { get; set; }
        public int Mark { get; set; }
        public int NotMark { get; set; }
    }
    /// <summary>
    /// This has the same members as CircularSendStatusReportList but is a separate type, so a
    /// change to one does not carry over to the other.
    /// </summary>
    public class HomeworkSendStatusReportList
    {
        public string Date { get; set; }
        public int Total { get; set; }
        public int Send { get; set; }
        public int NotSend { get; set; }
    }
    public class CircularSendStatusReportList
    {
        public string Date { get; set; }
        public int Total { get; set; }
        public int Send { get; set; }
        public int NotSend { get; set; }
    }
    /// <summary>
    /// Every counter apart from Date is an int, including CurrentDate, BackDate and AdvanceDate,
    /// and no relation between them and Total is enforced here.
    /// </summary>
    public class ReceiptReportList
    {
        public string Date { get; set; }
        public int Total { get; set; }
        public int CurrentDate { get; set; }
        public int BackDate { get; set; }
        public int AdvanceDate { get; set; }
        public int Updated { get; set; }
        public int Cancelled { get; set; }
    }
    /// <summary>
    /// Amounts per bill date are split into cash, online and cheque. TotalAmount is a separate
    /// stored field and is not computed from the three parts.
    /// </summary>
    public class InventoryReportlist
    {
        public string BillDate { get; set; }
        public int CashAmount { get; set; }
        public int OnlineAmount { get; set; }
        public int ChequeAmount { get; set; }
        public int TotalAmount { get; set; }
    }
    /// <summary>
    /// Amount, quantity and balance fields here are strings, while Id, BranchId and RowNo are ints
    /// and ItemSaleMasterId and BillNo are nullable ints, so a row can exist with no bill number.
    /// Any sum or numeric sort on the amounts must parse the strings first.
    /// </summary>
    public class StudentWiseInventoryDetails
    {
        public int Id { get; set; }
        public int? ItemSaleMasterId { get; set; }
        public int BranchId { get; set; }
        public int? BillNo { get; set; }
        public string StudentId { get; set; }
        public string AdmissionNumber { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string StudentMobileNo { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string RollNo { get; set; }
        public string StaffName { get; set; }
        public string StaffMobileNo { get; set; }
        public string StaffId { get; set; }
        public string TotalItem { get; set; }
        public string TotalAmount { get; set; }
        public string Discount { get; set; }
        public string TotalPaidAmount { get; set; }
        public string RecievedAmount { get; set; }
        public string Balance { get; set; }
        public string Cash { get; set; }
        public string Online { get; set; }
        public string ItemName { get; set; }
        public string PaymentMode { get; set; }
        public string BillDate { get; set; }
        public string BranchName { get; set; }
        public string Address { get; set; }
        public string Mobile { get; set; }
        public string BankName { get; set; }
        public string TransactionNo { get; set; }
        public string Remarks { get; set; }
        public string PreviousBalance { get; set; }
        public string SalePrice { get; set; }
        public string Quantity { get; set; }
        public int RowNo { get; set; }
    }
    /// <summary>
    /// This type holds both student columns and staff columns (StaffId through DesignationName), so
    /// it can carry either kind of row, and the unused side keeps null or 0. RollNo is a plain int,
    /// so an absent roll number reads as 0.
    /// </summary>
    public class BirthdayList
    {
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string AdmissionNumber { get; set; }
        public int RollNo { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string DOB { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string ImagePath { get; set; }
        public string Frameimage { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string StaffCategory { get; set; }
        public int DesignationId { get; set; }
        public string DesignationName { get; set; }
    }
    /// <summary>
    /// This splits collections per paid date. Total is stored as given and is not computed from
    /// Cash, Cheque and Online.
    /// </summary>
    public class FeeCounterReportList
    {
        public int BranchId { get; set; }
        public string PaidDate { get; set; }
        public int Cash { get; set; }
        public int Cheque { get; set; }
        public int Online { get; set; }
        public int Total { get; set; }
    }
    /// <summary>
    /// This is a single-field row that FeeCounterReportBO holds in a list, so a total is carried as
    /// a list element rather than as a scalar on the request.
    /// </summary>
    public class TotalFeeCounterReportList
    {
        public int Total { get; set; }
    }
    /// <summary>
    /// ReceiptNo and Amount are ints here, whereas CounterDetails keeps Receiptno as a string.
    /// </summary>
    public class FeeDetailReportList
    {
        public int BranchId { get; set; }
        public int ReceiptNo { get; set; }
        public string PaidDate { get; set; }
        public string AdmissionNumber { get; set; }
        public string StudentName { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public int Amount { get; set; }
        public string PaymentMode { get; set; }
    }
    /// <summary>
    /// StudentAttendanceReportList and StaffAttendanceReportList have identical members but are
    /// separate types, so a column added to one does not appear in the other.
    /// </summary>
    public class StudentAttendanceReportList
    {
        public int BranchId { get; set; }
        public string Date { get; set; }
        public int Total { get; set; }
        public int Present { get; set; }
        public int Absent { get; set; }
        public int Leave { get; set; }
        public int Holiday { get; set; }
        public int NotMark { get; set; }
    }
    public class StaffAttendanceReportList
    {
        public int BranchId { get; set; }
        public string Date { get; set; }
        public int Total { get; set; }
        public int Present { get; set; }
        public int Absent { get; set; }
        public int Leave { get; set; }
        public int Holiday { get; set; }
        public int NotMark { get; set; }
    }
    /// <summary>
    /// Status is a free string, and nothing here limits it to particular values.
    /// </summary>
    public class AttendanceMarkStatusDetailReportList
    {
        public string Date { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string Status { get; set; }
    }
    /// <summary>
    /// This is identical in shape to CircularSendStatusDetailReportList. Both carry id and name
    /// pairs for class and section, plus a subject id, a file category code and a free-string
    /// Status.
    /// </summary>
    public class HomeworkSendStatusDetailReportList
    {
        public string Date { get; set; }
        public int ClassId { get; set; }
        public string Class { get; set; }
        public int SectionId { get; set; }
        public string Section { get; set; }
        public int SubjectId { get; set; }
        public int FileCategoryCode { get; set; }
        public string CategoryName { get; set; }
        public string Status { get; set; }
    }
    public class CircularSendStatusDetailReportList
    {
        public string Date { get; set; }
        public int ClassId { get; set; }
        public string Class { get; set; }
        public int SectionId { get; set; }
        public string Section { get; set; }
        public int SubjectId { get; set; }
        public int FileCategoryCode { get; set; }
        public string CategoryName { get; set; }
        public string Status { get; set; }
    }
}
