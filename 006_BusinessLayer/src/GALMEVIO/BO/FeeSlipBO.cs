/*
 * Plain data carriers for fee slips and challans. FeeSlipBO holds the request filters (branch,
 * receipt, student, class, section, month range) alongside the result lists, and ResponseFeeSlipBO
 * wraps a list of FeeSlipBO objects with a response code, a message and a record count.
 * FeeSlipMultiBO and ResponseFeeSlipMultiBO repeat that request-and-response shape with their own
 * Multi header, detail and total row types. No class here has logic or validation. Every property
 * is an auto-property, so lists and strings stay null and non-nullable ints stay 0 until a caller
 * sets them.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FeeSlipBO
    {
        public int Acid { get; set; }
        public int BranchId { get; set; }
        public int Receiptno { get; set; }
        public int StudentId { get; set; }
        /// <summary>
        /// FirstMonthOrder and TillMonth are plain ints with no range check, so an unset value
        /// reads as 0. Code that receives this object cannot tell "not given" from an explicit 0.
        /// </summary>
        public int FirstMonthOrder { get; set; }
        /// <summary>
        /// Amount is an int, so only whole amounts fit. Anything above int.MaxValue (2,147,483,647)
        /// cannot be held, and any fractional part must be dropped before it is stored here.
        /// </summary>
        public int Amount { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int TillMonth { get; set; }


        /// <summary>
        /// Each BulkPrintSlip carries only a StudentId. This list stays null until assigned, so
        /// code that loops over it must check for null first.
        /// </summary>
        public List<BulkPrintSlip> bulkPrintSlip { get; set; }
        /// <summary>
        /// JsonData and Action are kept as raw text. Nothing here parses the JSON or limits Action
        /// to a fixed set of values.
        /// </summary>
        public string JsonData { get; set; }
        public string Action { get; set; }


        //object list
        public List<FeeSlipList> feeSlipList { get; set; }

        public List<FeeDetailsList> feeDetailsList { get; set; }
       
        /// <summary>
        /// The property has the same name as its type, StudentFeeList2, which C# allows. Inside
        /// this class the bare name refers to the property.
        /// </summary>
        public List<StudentFeeList2> StudentFeeList2 { get; set; }

        public List<FeeTotalList> feeTotalList { get; set; }

        /// <summary>
        /// BulkPrintChallan.Receiptno is a string, while Receiptno on FeeSlipBO is an int. Moving a
        /// receipt number between the two needs a conversion.
        /// </summary>
        public List<BulkPrintChallan> bulkPrintChallan { get; set; }
        /// <summary>
        /// Each FeeMultiMode entry carries its own ReceiptNo, PaymentMode and Amount. Because this
        /// is a list, several entries can share one ReceiptNo, each with its own mode and amount.
        /// </summary>
        public List<FeeMultiMode> FeeMultiMode { get; set; }
    }

    public class BulkPrintSlip
    {
        public int StudentId { get; set; }
    }

    public class FeeMultiMode
    {
        public int BranchId { get; set; }
        public int ReceiptNo { get; set; }
        public string PaymentMode { get; set; }
        public string BankName { get; set; }
        public string ReffNo { get; set; }
        public int Amount { get; set; }
        /// <summary>
        /// Date is free text. No format is enforced here.
        /// </summary>
        public string Date { get; set; }
        public int StudentId { get; set; }
    }

    /// <summary>
    /// RecordCount is a separate int and is not derived from responseObject.Count, so the two can
    /// differ. It reads 0 when left unset.
    /// </summary>
    public class ResponseFeeSlipBO
    {
        public List<FeeSlipBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    /// <summary>
    /// The key columns are int?, so a detail row can come without a branch, receipt, month or fee
    /// id. The money columns are non-nullable and read 0 when unset. Nothing here computes
    /// NetPayable or Balance from the other amounts; each holds whatever the source supplied.
    /// </summary>
    public class FeeDetailsList
    {
        public int? BranchId { get; set; }
        public int? Receiptno { get; set; }
        public int? StudentId { get; set; }
        public int? MonthId { get; set; }
        public int? FeeId { get; set; }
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
    /// The only key is a nullable StudentId, and there is no receipt number, so totals can be
    /// matched to students only by StudentId. Unlike FeeDetailsList there is no DirectDiscount
    /// column.
    /// </summary>
    public class FeeTotalList
    {   
        public string FeeName { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int Balance { get; set; }

        public int? StudentId { get; set; }
    }

    public class BulkPrintChallan
    {
        public string Receiptno { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
    }


    /// <summary>
    /// One header row per slip. All dates are held as strings. CurrentBalance and PreviousBalance
    /// are stored separately, and nothing here adds them together or checks them against NetPayable
    /// and Paid.
    /// </summary>
    public class FeeSlipList
    {
        public string PaidDate { get; set; }
        public string ChallanDate { get; set; }
        public string ValidTillDate { get; set; }
        public int Receiptno { get; set; }
        public int OtherFee { get; set; }
        public int BranchId { get; set; }
        public string AdmissionDate { get; set; }
        public string FeeRegPageId { get; set; }
        public string DueDate { get; set; }
        public string Remarks { get; set; }
        public string TransectionId { get; set; }
        public string PaymentMode { get; set; }
        public string BankName { get; set; }
        public string ChequeDDCardNo { get; set; }
        public string PaidStatus { get; set; }
        public string BranchName { get; set; }
        public string BranchLogo { get; set; }
        public string BranchAddressLine1 { get; set; }
        public string BranchAddressLine2 { get; set; }
        public string BranchMobile1 { get; set; }
        public string BranchMobile2 { get; set; }
        public string BranchAddressLine3 { get; set; }
        public string BranchAddressLine4 { get; set; }
        public string AffiliationNo { get; set; }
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
        public int StudentId { get; set; }
        public string ChallanDisplayNo { get; set; }
        public string ChallanDisplayNoAmerican { get; set; }
        public string Months { get; set; }
        public string OtherFeeRemarks { get; set; }
        public string StaffName { get; set; }
        public int Acid { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int DirectDiscount { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int CurrentBalance { get; set; }
        public int PreviousBalance { get; set; }
        public string DOB { get; set; }
        public string RouteName { get; set; }
        public string FeeGroup { get; set; }
        public string HostelNo { get; set; }
        public string Time { get; set; }
        public string Session { get; set; }
        public string RollNo { get; set; }



        public string ConcessionName { get; set; }
        public string ChequeDate { get; set; }

    }

    /// <summary>
    /// Percentage and FixAmount are ints, so only whole percents and whole amounts fit. Concession
    /// and NetPayable are stored values, not worked out here from GrossPayable.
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

    public class FeeSlipMultiBO
    {
        /// <summary>
        /// StudentIdList is a single string rather than a list. Splitting it into separate ids is
        /// left to the code that reads it.
        /// </summary>
        public string StudentIdList { get; set; }

        public int BranchId { get; set; }
        public int Receiptno { get; set; }
        public int StudentId { get; set; }
        public string dtasstring { get; set; }
        public string dtasstring1 { get; set; }
        public int ClassId { get; set; }
        public int FeeGroupId { get; set; }
        public int SectionId { get; set; }
        public int Quarter { get; set; }
        public string Action { get; set; }
        public List<FeeSlipListMulti> feeSlipList { get; set; }
        public List<FeeDetailsListMulti> feeDetailsList { get; set; }

        public List<FeeTotalListMulti> feeTotalList { get; set; }
    }

    public class ResponseFeeSlipMultiBO
    {
        public List<FeeSlipMultiBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    /// <summary>
    /// Has the same amount columns as FeeDetailsList, plus a nullable srno, but no PaidDate or
    /// PaymentMode.
    /// </summary>
    public class FeeDetailsListMulti
    {
        public int? srno { get; set; }
        public int? BranchId { get; set; }
        public int? Receiptno { get; set; }
        public int? StudentId { get; set; }
        public int? MonthId { get; set; }
        public int? FeeId { get; set; }
        public string FeeName { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int DirectDiscount { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int Balance { get; set; }
    }

    public class FeeTotalListMulti
    {
        public int? StudentId { get; set; }
        public int? BranchId { get; set; }
        public int? Receiptno { get; set; }
        public string FeeName { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int Balance { get; set; }

        /// <summary>
        /// InWord is stored text and is not generated here from any of the amount fields.
        /// </summary>
        public string InWord { get; set; }
    }

    /// <summary>
    /// Holds a subset of the FeeSlipList header fields, keyed by BranchId, Receiptno and StudentId.
    /// </summary>
    public class FeeSlipListMulti
    {
        public int BranchId { get; set; }
        public string Session { get; set; }

        public string BranchName { get; set; }
        public string BranchAddressLine1 { get; set; }
        public string BranchAddressLine2 { get; set; }
        public string BranchMobile1 { get; set; }
        public string BranchMobile2 { get; set; }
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
        public int StudentId { get; set; }
        public string PaidDate { get; set; }
        public string Remarks { get; set; }
        public string PaymentMode { get; set; }
        public string BankName { get; set; }
        public string ChequeDDCardNo { get; set; }
        public string Months { get; set; }

    }
}
