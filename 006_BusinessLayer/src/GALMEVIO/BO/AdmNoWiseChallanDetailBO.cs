/*
 * Data holders with no logic. AdmNoWiseChallanDetailBO carries the BranchId and AdmissionNo filter
 * together with the challan rows found for them. ResponseAdmNoWiseChallanDetailBO wraps a list of
 * those objects with a string code, a message and a record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class AdmNoWiseChallanDetailBO
    {
        public int BranchId { get; set; }
        public string AdmissionNo { get; set; }

        public List<AdmNoWiseChallanDetailList> admNoWiseChallanDetailList { get; set; }
    }

    public class ResponseAdmNoWiseChallanDetailBO
    {
        public List<AdmNoWiseChallanDetailBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One challan row. PaidDate and Quarter are kept as strings, so no date or period parsing
    /// happens here. Amount is an int, so it cannot hold a fractional amount.
    /// </summary>
    public class AdmNoWiseChallanDetailList
    {
        public int Id { get; set; }
        public string ChequeDDCardNo { get; set; }
        public int BranchId { get; set; }
        public string ChallanDisplayNo { get; set; }
        public string PaidDate { get; set; }
        public int Amount { get; set; }
        public string PaidStatus { get; set; }
        public string Quarter { get; set; }
        public int StudentId { get; set; }
        public int Receiptno { get; set; }

    }
}
