/*
 * Holds the student wallet record and the response wrapper that returns a list of them with a
 * result code and message. Money fields are plain strings, so any parsing or formatting is left to
 * whoever fills or reads them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class StudentWalletAmountBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int StudentId { get; set; }
        public int BranchId { get; set; }
        public string StudentName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string Amount { get; set; }
        public string NetPayable { get; set; }
        public string WalletUsed { get; set; }
        public string ClosingWallet { get; set; }
        public string OpeningWallet { get; set; }
        public string Remarks { get; set; }
        public string PaymentMode { get; set; }
        public string PaymentModeName { get; set; }
        public string ReferalType { get; set; }
        public string ReferenceNo { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string WalletTransaction { get; set; }
        public string Wallet { get; set; }
    }

    /// <summary>
    /// Pairs a list of wallet records with a code, a message and a separate record count.
    /// </summary>
    public class ResponseStudentWalletAmountBO
    {
        public List<StudentWalletAmountBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// This is set on its own and is not derived from the list, so it may differ from
        /// responseObject.Count.
        /// </summary>
        public int RecordCount { get; set; }
    }
}
