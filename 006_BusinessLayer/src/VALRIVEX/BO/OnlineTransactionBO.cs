/*
 * Carries a query for online transactions by branch and date range, and returns the rows in
 * transactionList inside the usual wrapper of list, code, message and count. FromDate and ToDate
 * are strings, so the range is neither parsed nor checked here.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{

    #region for online transaction
    public class OnlineTransactionBO
    {
        public int BranchId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public List<TransactionList> transactionList { get; set; }
    }

    public class ResponseOnlineTransaction
    {
        public List<OnlineTransactionBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Every field of a row is a string, including Id, BranchId and the amounts, while
    /// OnlineTransactionBO.BranchId is an int. Comparing or summing them needs an explicit
    /// conversion, for example parsing "250.00" as a decimal first. mer_amount and Amount are kept
    /// as two separate values.
    /// </summary>
    public class TransactionList
    {
        public string Id { get; set; }
        public string StudentId { get; set; }
        public string RecieptNo { get; set; }
        public string ChalanNo { get; set; }
        public string order_status { get; set; }
        public string response_code { get; set; }
        public string BranchId { get; set; }
        public string billing_name { get; set; }
        public string RequestSentdate { get; set; }
        public string tracking_id { get; set; }
        public string mer_amount { get; set; }
        public string Amount { get; set; }
        public string bank_ref_no { get; set; }
        public string Trans_date { get; set; }
        public string payment_mode { get; set; }
        public string card_name{ get; set; }
        public string status_message { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string MobileNo1 { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
    }

    #endregion
}
