/*
 * Carries fee-slip and fee-structure data as plain property bags with no logic of their own.
 * FeeSlipBO and FeeStructureBO are the top-level carriers. Each holds scalar filter or header
 * fields plus lists of row types: slip header rows, per-fee detail rows, totals, bulk-print keys,
 * payment-mode splits and structure rows. ResponseFeeSlipBO and ResponseFeeStructureBO wrap a list
 * of those carriers together with a code, a message and a record count. Every member is an
 * auto-property and no type declares a constructor, so lists start as null and ints as zero until
 * a caller assigns them.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Every list property here starts as null. Code that reads feeSlipList, feeDetailsList or any
    /// other list must assign it or check it for null before enumerating.
    /// </summary>
    public class FeeSlipBO
    {
        public int Amount { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int TillMonth { get; set; }
         public List<BulkPrintSlip> bulkPrintSlip { get; set; }
        public string JsonData { get; set; }
        /// <summary>
        /// Action is an unconstrained string; this type checks no set of allowed values.
        /// </summary>
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int Receiptno { get; set; }
        public int StudentId { get; set; }
        public int FirstMonthOrder { get; set; }
        public int Acid { get; set; }
        public List<FeeSlipList> feeSlipList { get; set; }
        public List<FeeDetailsList> feeDetailsList { get; set; }
        public List<StudentFeeList2> StudentFeeList2 { get; set; }
        public List<FeeTotalList> feeTotalList { get; set; }
        public  List<BulkPrintChallan> bulkPrintChallan { get; set; }
        /// <summary>
        /// Each FeeMultiMode entry carries its own BranchId, ReceiptNo and StudentId, so an entry
        /// can be matched to a receipt without this parent object.
        /// </summary>
        public List<FeeMultiMode> FeeMultiMode { get; set; }
    }

    public class BulkPrintSlip
    {
        public int StudentId { get; set; }
    }
    /// <summary>
    /// Amount is an int, so only whole amounts can be stored. Date is a string and is not parsed or
    /// validated here.
    /// </summary>
    public class FeeMultiMode
    {
        public int BranchId { get; set; }
        public int ReceiptNo { get; set; }
        public string PaymentMode { get; set; }
        public string BankName { get; set; }
        public string ReffNo { get; set; }
        public int Amount { get; set; }
        public string Date { get; set; }
        public int StudentId { get; set; }
    }
    /// <summary>
    /// responseObject is a list even when it holds one FeeSlipBO. RecordCount is a separate field,
    /// and nothing here keeps it equal to responseObject.Count.
    /// </summary>
    public class ResponseFeeSlipBO
    {
        public List<FeeSlipBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    /// <summary>
    /// The key fields are Nullable&lt;int&gt;, so a row can lack a branch, receipt, student, month
    /// or fee. The money columns are plain int and read as 0 when unset. NetPayable, Paid and
    /// Balance are stored as given; none is computed from the others.
    /// </summary>
    public class FeeDetailsList
    {
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> Receiptno { get; set; }
        public Nullable<int> StudentId { get; set; }
        public Nullable<int> MonthId { get; set; }
        public Nullable<int> FeeId { get; set; }
        public string FeeName { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int DirectDiscount { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int Balance { get; set; }
        public string PaidDate { get; set; }
        public string PaymentMode { get; set; }
    }
    
    /// <summary>
    /// Unlike FeeDetailsList, this type has no DirectDiscount column. StudentId is nullable, so a
    /// total row may carry no student.
    /// </summary>
    public class FeeTotalList
    {
        public string FeeName { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int Balance { get; set; }
        public Nullable<int> StudentId { get; set; }
    }
    
    /// <summary>
    /// Receiptno is a string here, while FeeSlipBO and FeeSlipList hold it as an int, so values
    /// must be converted when copied between them.
    /// </summary>
    public class BulkPrintChallan
    {
        public string Receiptno { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
    }
    
    /// <summary>
    /// Flat row that combines branch, student, receipt and payment details. Dates such as DueDate,
    /// PaidDate, ChallanDate and ValidTillDate are strings, so their format is whatever the
    /// producer supplied. CurrentBalance and PreviousBalance are separate stored ints, and no sum
    /// of them is computed here.
    /// </summary>
    public class FeeSlipList
    {
        public string FeeRegPageId { get; set; }
        public string AdmissionDate { get; set; }
        public string DueDate { get; set; }
        public int Acid { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int DirectDiscount { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int CurrentBalance { get; set; }
        public int PreviousBalance { get; set; }
        public int OtherFee { get; set; }
        public string OtherFeeRemarks { get; set; }
        public string StaffName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchAddressLine1 { get; set; }
        public string BranchAddressLine2 { get; set; }
        public string BranchMobile1 { get; set; }
        public string BranchMobile2 { get; set; }
        public string BranchAddressLine3 { get; set; }
        public string BranchAddressLine4 { get; set; }
        public string AffilationIdBy { get; set; }
        public string BranchRegistrationNo { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo1 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public int Receiptno { get; set; }
        public string ChallanDisplayNoAmerican { get; set; }
        public int StudentId { get; set; }
        public string PaidDate { get; set; }
        public string ChallanDate { get; set; }
        public string ValidTillDate { get; set; }
        public string Remarks { get; set; }
        public string PaymentMode { get; set; }
        public string BankName { get; set; }
        public string ChequeDDCardNo { get; set; }
        public string Months { get; set; }
        public string BranchLogo { get; set; }
        public string AffiliationNo { get; set; }
        public string ChallanDisplayNo { get; set; }
        public string TransectionId { get; set; }
        public string PaidStatus { get; set; }
        public string ConcessionName { get; set; }
        public string ChequeDate { get; set; }
        public string DOB { get; set; }
        public string RouteName { get; set; }
        public string FeeGroup { get; set; }
        public string HostelNo { get; set; }
        public string Time { get; set; }
        public string Session { get; set; }
        public string RollNo { get; set; }
    }
   
    /// <summary>
    /// Percentage, FixAmount, Concession and NetPayable are stored side by side. This type does not
    /// derive Concession or NetPayable from the other values.
    /// </summary>
    public class StudentFeeList2
    {
        public int StudentId { get; set; }
        public int AssignFeeId { get; set; }
        public int BranchId { get; set; }
        public string AdmissionStatus { get; set; }
        public int FeeId { get; set; }
        public int MonthValue { get; set; }
        public string Months { get; set; }
        public string FeeName { get; set; }
        public int GrossPayable { get; set; }
        public int FeeGroupId { get; set; }
        public int Cid { get; set; }
        public int Percentage { get; set; }
        public int FixAmount { get; set; }
        public int Concession { get; set; }
        public int NetPayable { get; set; }
    }

	/// <summary>
	/// Amount is a string here. CreatedBy is also a string, while FeeStructureList.CreatedBy is an
	/// int, so copying between the two needs conversion.
	/// </summary>
	public class FeeStructureBO
    {
       public int SchoolId { get; set; }
        public int Id { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string PaidDate { get; set; }
        public string ChallanDate { get; set; }
        public string CreatedBy { get; set; }
        public string Address { get; set; }
        public string Amount { get; set; }
        public string Contact { get; set; }
        public string Narration { get; set; }
        public string Category { get; set; }
        public string Name { get; set; }
        public List<FeeStructureList> feeStructureList { get; set; }
       }
    
    /// <summary>
    /// Wraps FeeStructureBO results the same way ResponseFeeSlipBO wraps FeeSlipBO. RecordCount is
    /// not tied to the list's length.
    /// </summary>
    public class ResponseFeeStructureBO
    {
        public List<FeeStructureBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    /// <summary>
    /// Mixes fee fields (FeeId, FeeName, Optional) with challan and payment fields in one row.
    /// Optional and IsActive are strings rather than bools, so this type imposes no fixed
    /// true/false encoding.
    /// </summary>
    public class FeeStructureList
    {
        public int BranchId { get; set; }
        public int FeeId { get; set; }
        public string FeeName { get; set; }
        public string Optional { get; set; }
        public int CreatedBy { get; set; }
        public string IsActive { get; set; }
        public string CreatedOn { get; set; }
        public string CreatedByName { get; set; }
        public string CreatedDate { get; set; }
        public string CreatedTime { get; set; }
        public int Id { get; set; }
        public string BranchLogo { get; set; }
        public string BranchName { get; set; }
        public string addressline { get; set; }
        public string AddressLine4 { get; set; }
        public string DisplayChallan { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public string Narration { get; set; }
        public string ChallanDate { get; set; }
        public string PaidDate { get; set; }
        public string Contact { get; set; }
        public string Amount { get; set; }
        public string Address { get; set; }
        public string PaidStatus { get; set; }
        public string ValidUpto { get; set; }
        public string Bank { get; set; }
        public string PaymentMode { get; set; }
        public string ChequeDDNo { get; set; }
        public string TransactionId { get; set; }
        public string LateFine { get; set; }
        public string Remarks { get; set; }
    }
}
