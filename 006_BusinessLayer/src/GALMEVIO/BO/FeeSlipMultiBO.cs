/*
 * Carries fee-slip data for several students at once as plain auto-properties with no logic.
 * FeeSlipMultiBO holds the selection inputs, including StudentIdList as a single string, plus
 * three lists of row types. ResponseFeeSlipMultiBO wraps a list of these with a code, a message
 * and a record count. The row types parallel the single-slip types but differ in detail.
 * FeeDetailsListMulti adds srno and drops PaidDate and PaymentMode. FeeTotalListMulti adds
 * BranchId, Receiptno and InWord. FeeSlipListMulti keeps only branch, student and payment fields.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FeeSlipMultiBO
    {
        /// <summary>
        /// StudentIdList is one string rather than a list, so any splitting into individual ids
        /// happens outside this type. No separator is fixed here.
        /// </summary>
        public string StudentIdList { get; set; }
        public string dtasstring { get; set; }
        public string dtasstring1 { get; set; }
        public int ClassId { get; set; }
        public int FeeGroupId { get; set; }
        public int SectionId { get; set; }
        public int Quarter { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int Receiptno { get; set; }
        public int StudentId { get; set; }
        public List<FeeSlipListMulti> feeSlipList { get; set; }
        public List<FeeDetailsListMulti> feeDetailsList { get; set; }
        public List<FeeTotalListMulti> feeTotalList { get; set; }
    }
   
    /// <summary>
    /// RecordCount is set independently of responseObject, so readers should not assume the two
    /// agree.
    /// </summary>
    public class ResponseFeeSlipMultiBO
    {
        public List<FeeSlipMultiBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    public class FeeDetailsListMulti
    {
        public Nullable<int> srno { get; set; }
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
    }
    
    public class FeeTotalListMulti
    {
        public Nullable<int> StudentId { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> Receiptno { get; set; }
        public string FeeName { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int Balance { get; set; }
        /// <summary>
        /// InWord is a string carried alongside the int amounts, and nothing here keeps it in step
        /// with them.
        /// </summary>
        public string InWord { get; set; }
    }
    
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
