/*
 * Describes fee-balance queries and their results. FeeBalanceBO is a wide filter object with
 * branch, class, section, admission-number and month ranges, dates and an Action string. It also
 * carries lists for multi-branch selections, student challans and the returned balance and receipt
 * rows, and ResponseFeeBalanceBO wraps a list of these objects with a code, a message and a count.
 * Row types such as FeeBalanceList use nullable ints, so a missing value stays null instead of
 * becoming 0.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FeeBalanceBO
    {
        #region FeeBalance_New
        /// <summary>
        /// FromMonth and ToMonth are ints, MonthFrom is a string, and MonthOrderFrom and
        /// MonthOrderTo are another int pair, so several forms of a month range sit on one object.
        /// </summary>
        public int FromMonth { get; set; }
        public int ToMonth { get; set; }
        public List<MultyBranchMonthClassSec> MultyBranchMonthClassSec { get; set; }

        public string Challan { get; set; }
        public int CreatedBy { get; set; }
        public List<StudentChallanList> StudentChallanList { get; set; }
        #endregion

        /// <summary>
        /// Class selection comes in three forms: ClassIdsOnly as a list of ints, ClassId as a
        /// string, and ClassIdList as rows with nullable ClassId, SectionId and Row.
        /// </summary>
        public List<int> ClassIdsOnly { get; set; }
        public int StaffId { get; set; }
        public int Amount { get; set; }

        public string FromDate { get; set; }
        public string TillDate { get; set; }
        public string ToDate { get; set; }
        public int Status { get; set; }
        public int FeeGroupId { get; set; }
        /// <summary>
        /// FromAdm/ToAdm and FromAdmission/ToAdmission are two separate int ranges, and both
        /// default to 0 when unset.
        /// </summary>
        public int ToAdm { get; set; }
        public int FromAdm { get; set; }
        public int SectionId { get; set; }
        public int FeeGroup { get; set; }
        public string dtasstring2 { get; set; }
        public int StudentId { get; set; }
        public int FromAdmission { get; set; }
        public int ToAdmission { get; set; }
        public string dtasstring1 { get; set; }
        public string MonthFrom { get; set; }
        /// <summary>
        /// BranchIds is text while BranchId is a single int, so only the string can express more
        /// than one branch.
        /// </summary>
        public string BranchIds { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public string ClassId { get; set; }
        public string SecId { get; set; }
        public int IsActive { get; set; }
        public string FromDueDate { get; set; }
        public string ToDueDate { get; set; }
        public int MonthOrderFrom { get; set; }
        public int MonthOrderTo { get; set; }
        public List<FeeBalanceList> feeBalanceList { get; set; }
        public List<ClassIdList> ClassIdList { get; set; }
        public List<ReceiptCounts> ReceiptCounts { get; set; }
        public List<ReceiptCountsDetails> ReceiptCountsDetails { get; set; }
        public List<TotalReceiptCountsDetails> TotalReceiptCountsDetails { get; set; }
        public string dtasstring { get; set; }
        public string Action { get; set; }


    }

    public class MultyBranchMonthClassSec
    {
        /// <summary>
        /// Every member is a string, so branch, class, month and section values arrive as text and
        /// no format is checked here.
        /// </summary>
        public string Branchid { get; set; }
        public string Classid { get; set; }
        public string Months { get; set; }

        public string Section { get; set; }



    }
    public class ResponseFeeBalanceBO
    {
        public List<FeeBalanceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class StudentChallanList
    {
        /// <summary>
        /// StudentId is nullable, so a challan row can have no student at all, which is different
        /// from student 0.
        /// </summary>
        public int? StudentId { get; set; }
        public string Challan { get; set; }
    }






    public class ReceiptCountsDetails
    {
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string AdmissionNumber { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MobileNo { get; set; }
        public string Paid { get; set; }
        public string PaymentMode { get; set; }
        public string ReceiptNo { get; set; }
        public string paidStatus { get; set; }
        public string PaidDate { get; set; }




    }

    /// <summary>
    /// Has the same eleven members as ReceiptCountsDetails but is a separate type, so a value of
    /// one cannot be assigned to the other without copying each field.
    /// </summary>
    public class TotalReceiptCountsDetails
    {

        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string AdmissionNumber { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MobileNo { get; set; }

        public string Paid { get; set; }

        public string PaymentMode { get; set; }

        public string ReceiptNo { get; set; }
        public string paidStatus { get; set; }
        public string PaidDate { get; set; }

    }

    public class ReceiptCounts
    {
        /// <summary>
        /// All six counts are nullable ints, so a count that was never supplied reads null rather
        /// than 0.
        /// </summary>
        public int? TotalCount { get; set; }

        public int? SameDateReceipts { get; set; }
        public int? AdvanceDateReceipt { get; set; }
        public int? CanceledReceipt { get; set; }
        public int? BackDateReceipt { get; set; }
        public int? UpdatedReceipt { get; set; }
    }
    public class ClassIdList
    {
        public int? ClassId { get; set; }
        public int? SectionId { get; set; }
        public int? Row { get; set; }
    }

    public class FeeBalanceList
    {
        public string HostelNo { get; set; }
        public int? BranchId { get; set; }
        public int? StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string EnrollmentNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string AdmissionStatus { get; set; }
        public string BranchCode { get; set; }
        public string BalanceMonths { get; set; }
        public int? BalanceAmt { get; set; }
        public int? ClassId { get; set; }
        public int? SectionId { get; set; }
        public int? RollNo { get; set; }
        /// <summary>
        /// Total is a long? while BalanceAmt is an int?, so Total can hold sums beyond the int
        /// range.
        /// </summary>
        public long? Total { get; set; }
        public string dtasstring { get; set; }


    }

}
