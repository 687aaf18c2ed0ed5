/*
 * Data carriers for the cash summary report. CashSummaryBO holds filters: receipt and date ranges,
 * branch, school, class and section scope, and two string payloads. ResponseCashSummaryBO wraps
 * request-shaped objects, each able to carry a list of CashSummaryList receipt rows with per-mode
 * amounts. There are no methods, so totals and ranges are worked out by outside code.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the CashSummaryReport module. 
    /// </summary>
    public class CashSummaryBO
    {
        public string Action { get; set; }
        public int StudentId { get; set; }
        /// <summary>
        /// dtasstring2 and dtasstring are separate strings, and no format is fixed for either here.
        /// </summary>
        public string dtasstring2 { get; set; }
        public string dtasstring { get; set; }
        /// <summary>
        /// The receipt bounds are ints with no order enforced, and both read 0 when unset.
        /// </summary>
        public int FromReceipt { get; set; }
        public int ToReceipt { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int SectionId { get; set; }
        public int ClassId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Dates are strings, so no range or format check happens in this type.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }

        /// <summary>
        /// The row list stays null until assigned.
        /// </summary>
        public List<CashSummaryList> cashSummaryList { get; set; }
    }

    /// <summary>
    /// Response object for the CashSummaryReport module.
    /// </summary>
    public class ResponseCashSummaryBO
    {
        public List<CashSummaryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Holds list of CashSummaryReport.
    /// </summary>
    public class CashSummaryList
    {

        public string MobileNo { get; set; }
        public string Address { get; set; }
        public string PreaviousSchoolName { get; set; }
        public string FeeRegisterPageId { get; set; }
        /// <summary>
        /// Other and UPI are int amounts, unlike Card and BankTransfer further down, which are
        /// strings.
        /// </summary>
        public int Other { get; set; }
        public string Receipts { get; set; }
        public string CancelByName { get; set; }
        public int UPI { get; set; }        
        public string ReceiptDate { get; set; }
        public string Section { get; set; }
        public string Class { get; set; }
        public string HostelNo { get; set; }      
        /// <summary>
        /// These ids are nullable, so a row can show a missing branch, receipt or student as null
        /// rather than 0.
        /// </summary>
        public int? BranchId { get; set; }
        public int? Receiptno { get; set; }
        public int? StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string PaidDate { get; set; }
        public string PaidStatus { get; set; }
        public string PaymentMode { get; set; }
        public string BankName { get; set; }
        public string ChequeDDCardNo { get; set; }        
        public string Remarks { get; set; }
        public string EnrollmentNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string AdmissionStatus { get; set; }
        /// <summary>
        /// GrossPayable, BothDiscount and NetPayable are independent ints. Nothing here enforces
        /// that net equals gross minus discount: for example, 1000 and 200 may sit beside a
        /// NetPayable other than 800.
        /// </summary>
        public int GrossPayable { get; set; }
        public int BothDiscount { get; set; }
        public int NetPayable { get; set; }
        /// <summary>
        /// The mode amounts are separate ints, and no rule here makes them add up to Paid.
        /// </summary>
        public int Cash { get; set; }
        public int Cheque { get; set; }
        public int Swipe { get; set; }
        public int Gateway { get; set; }

        public int Online { get; set; }
        public int Paid { get; set; }
        /// <summary>
        /// Balance is nullable, so a row can carry no balance at all, which differs from a balance
        /// of 0.
        /// </summary>
        public int? Balance { get; set; }
        public string BranchCode { get; set; }
        public string Card { get; set; }
        public string BankTransfer { get; set; }
        public string Months { get; set; }
        public string UserName { get; set; }
        public string BranchName { get; set; }
        public string ConcessionName { get; set; }
        public string Createdon { get; set; }        
    }
}
