/*
 * Holds the request and result shapes for consolidated fee work. FeeConsolidateBO carries Action,
 * creator, branch, class and section ids, plus lists of student rows, remark rows and
 * reconciliation rows, and ResponseFeeConsolidateBO wraps a list of these objects with a code, a
 * message and a count. FeeTVP carries a challan number, a paid amount and the paid and clear
 * dates. Both reconciliation types repeat those four members and add a receipt number and a
 * challan paid amount.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FeeConsolidateBO
    {

        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }

        public int ClassId { get; set; }
        /// <summary>
        /// SecId is an int here, unlike the string SecId on FeeBalanceBO.
        /// </summary>
        public int SecId { get; set; }

        public List<FeeDetailsNewList> feeDetailsNewList { get; set; }
        public List<FeeConsolidateList> feeConsolidateList { get; set; }
        public List<FeeDetailsRemarksList> feeDetailsRemarksList { get; set; }

        public List<FeeReconciliationList> FeeReconciliationList { get; set; }
        public List<FeeReconciliationList2> FeeReconciliationList2 { get; set; }
        public List<FeeTVP> FeeTVP { get; set; }
    }

    public class ResponseFeeConsolidateBO
    {
        public List<FeeConsolidateBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class FeeTVP
    {
        public string ChallanNo { get; set; }
        public int PaidAmount { get; set; }
        public string PaidDate { get; set; }
        public string ClearDate { get; set; }
    }

    public class FeeReconciliationList
    {
        public string ChallanNo { get; set; }
        public int PaidAmount { get; set; }
        public string PaidDate { get; set; }
        public string ClearDate { get; set; }
        public string Receiptno { get; set; }
        /// <summary>
        /// ChallanPaidAmt is a string beside the int PaidAmount, so comparing the two needs a parse
        /// that this type does not do.
        /// </summary>
        public string ChallanPaidAmt { get; set; }
    }

    /// <summary>
    /// Has the same six members and types as FeeReconciliationList but is a separate type, so it
    /// cannot be assigned to or from that type without copying.
    /// </summary>
    public class FeeReconciliationList2
    {
        public string ChallanNo { get; set; }
        public int PaidAmount { get; set; }
        public string PaidDate { get; set; }
        public string ClearDate { get; set; }
        public string Receiptno { get; set; }
        public string ChallanPaidAmt { get; set; }
    }
    public class FeeDetailsNewList
    {
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// StudentMasterId and IsActive are strings, while the class, section and branch ids are
        /// ints.
        /// </summary>
        public string StudentMasterId { get; set; }

        public string StudentName { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string FatherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string IsActive { get; set; }
    }
    
}
