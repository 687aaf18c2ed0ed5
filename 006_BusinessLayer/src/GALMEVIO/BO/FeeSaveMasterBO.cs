/*
 * Carriers for recording and managing fee payments. FeeSaveMasterBO holds a receipt header
 * (student, dates, payable and paid amounts, payment mode and cheque details), cancellation
 * fields, current and target branch ids, several free strings and seven detail lists, and
 * ResponseFeeSaveMasterBO wraps a list of it with a code, message and record count. The other
 * classes are the row types of those lists, at per-student, per-month and per-fee level. None of
 * them computes or checks anything, so amounts, balances and statuses are stored exactly as
 * assigned.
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
    public class FeeSaveMasterBO
    {
        /// <summary>
        /// dtasstringData, dtasstring, dtasstring1 and dtasstring2 are independent free strings,
        /// and nothing here builds them from, or checks them against, the typed lists below.
        /// </summary>
        public string dtasstringData { get; set; }
        /// <summary>
        /// CurrentbranchId and TargetBranchId are separate from BranchId further down, and the
        /// class does not tie any of the three together.
        /// </summary>
        public int CurrentbranchId { get; set; }
        public int TargetBranchId { get; set; }
        public int DeletedBy { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }

        public string dtasstring { get; set; }
        public string dtasstring1 { get; set; }
        public string dtasstring2 { get; set; }
        public int AdvanceId { get; set; }
        public int StaffId { get; set; }
        public int AppAccessTypeId { get; set; }
        /// <summary>
        /// DiscountAmount is a decimal while the other money fields are ints, so moving it into one
        /// of them needs an explicit cast that truncates: (int)12.75m gives 12, and the 0.75 is
        /// lost.
        /// </summary>
        public decimal DiscountAmount { get; set; }
        public string AdmissionNo { get; set; }
        public string TransactionNo { get; set; }
        public string ChequeNo { get; set; }
        /// <summary>
        /// ChequeDate here and CheqDate further down are two independent strings, so setting one
        /// leaves the other null.
        /// </summary>
        public string ChequeDate { get; set; }
        public int SchoolId { get; set; }
        public int OtherFee { get; set; }
        public string OtherFeeRemarks { get; set; }
        public string ManualReceiptNo { get; set; }
        public List<MultifeeSaveDetailsList> MultifeeSaveDetailsList { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public int Receiptno { get; set; }
        public int StudentId { get; set; }
        public string PaidDate { get; set; }
             public string DueDate { get; set; }
         public string CheqDate { get; set; }
        /// <summary>
        /// PreviousBalance through CurrentBalance are plain ints stored as given. The class does
        /// not derive NetPayable or CurrentBalance from the others, so any such relation must be
        /// kept by the code that fills them.
        /// </summary>
        public int PreviousBalance { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int DirectDiscount { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int CurrentBalance { get; set; }
        /// <summary>
        /// PaidStatus is a free string, and nothing here restricts its values.
        /// </summary>
        public string PaidStatus { get; set; }
        public string Remarks { get; set; }
        public string CancelRemarks { get; set; }
        public string CancelDate { get; set; }
        public string PaymentMode { get; set; }
        public string BankName { get; set; }
        public string ChequeDDCardNo { get; set; }
        public string IssueDate { get; set; }
        /// <summary>
        /// Each of these lists starts as null and stays null unless assigned, so code that iterates
        /// one must check for null first.
        /// </summary>
        public List<FeeSaveDetailsList> feeSaveDetailsList { get; set; }
        public List<SaveFee> SaveFee { get; set; }
        public List<AdvanceFeeDetailsType> AdvanceFeeDetailsType { get; set; }
        public List<AdvancePromotionType> AdvancePromotionType { get; set; }
        public List<StudentFeeSaveList> StudentFeeSaveList { get; set; }
        public List<StudentDiscountQueue> StudentDiscountQueue { get; set; }
        public int ConcessionId { get; set; }

    }
    public class ResponseFeeSaveMasterBO

    {

        public List<FeeSaveMasterBO> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }

    }

    /// <summary>
    /// This carries only an advance id, so a list of these is in effect a list of ids.
    /// </summary>
    public class AdvancePromotionType
    {
        public int AdvanceId { get; set; }
    }
    /// <summary>
    /// This is one fee line for a student and a month. Amount is an int and Status is a free
    /// string.
    /// </summary>
    public class SaveFee
    {
        public int StudentId { get; set; }
        public int Feeid { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; }
        public int Amount { get; set; }
        public int Monthid { get; set; }

    }
    /// <summary>
    /// Amount is a decimal here, unlike the int amounts in the other row types. Fractional values
    /// survive in this row but are truncated if cast into an int field.
    /// </summary>
    public class AdvanceFeeDetailsType
    {
        public decimal Amount { get; set; }
        public int FeeHeadId { get; set; }
        public string Remarks { get; set; }
    }
    /// <summary>
    /// This is a per-student payment line with its own mode, bank, reference and cheque date, so
    /// one FeeSaveMasterBO can carry several students with differing payment details.
    /// </summary>
    public class MultifeeSaveDetailsList
    {
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string PaymentMode { get; set; }
        public string BankName { get; set; }
        public string ReffNo { get; set; }
        public int Amount { get; set; }
        public int MonthId { get; set; }
        public string Chequedate { get; set; }
    }
    /// <summary>
    /// There is one row per receipt, student, month and fee id. The amount fields are stored ints,
    /// and Balance is not computed here from NetPayable and Paid.
    /// </summary>
    public class FeeSaveDetailsList
    {
        public int BranchId { get; set; }
        public int Receiptno { get; set; }
        public int StudentId { get; set; }
        public int MonthId { get; set; }
        public int FeeId { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int DirectDiscount { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int Balance { get; set; }
    }
    /// <summary>
    /// This repeats the header payment fields of FeeSaveMasterBO per student, including IpAddress
    /// and CreatedBy. The two sets are separate, so a value set on the header does not reach these
    /// rows.
    /// </summary>
    public class StudentFeeSaveList
    {
        public string IpAddress { get; set; }
        public int CreatedBy { get; set; }
        public string ChequeDDCardNo { get; set; }
        public string BankName { get; set; }
        public string PaymentMode { get; set; }
        public string CancelDate { get; set; }
        public string CancelRemarks { get; set; }
        public string Remarks { get; set; }
        public string PaidStatus { get; set; }
        public int CurrentBalance { get; set; }
        public int Paid { get; set; }
        public int NetPayable { get; set; }
        public int DirectDiscount { get; set; }
        public int Concession { get; set; }
        public int GrossPayable { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string PaidDate { get; set; }
        public string CheqDate { get; set; }
        public int PreviousBalance { get; set; }
    }
    /// <summary>
    /// There is one queued entry per branch, student, month and fee id. FeeAmount is an int, so it
    /// has no fractional part.
    /// </summary>
    public class StudentDiscountQueue
    {
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public int MonthId { get; set; }
        public int FeeAmount { get; set; }
        public int FeeId { get; set; }
    }
}
