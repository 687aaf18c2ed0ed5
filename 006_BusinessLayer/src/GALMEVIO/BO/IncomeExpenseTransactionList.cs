/*
 * Holds one income or expense transaction row together with branch address details and a set of
 * cash and online totals. Identifiers and money amounts are ints, while dates and most descriptive
 * fields are strings. IsActive is the only Boolean. The totals split income and expense by source
 * into a cash part and an online part, followed by combined figures.
 */
using System;

namespace BusinessLayer.GALMEVIO.BO
{
    public class IncomeExpenseTransactionList
    {
        public string UpdatedOn { get; set; }
        public string Staffname { get; set; }
        public string ReceiptNoRemarks { get; set; }
        /// <summary>
        /// CheckTransactionDate and TransactionDate are separate string properties, and nothing
        /// here keeps them in step.
        /// </summary>
        public string CheckTransactionDate { get; set; }
        public int BranchTransactionId { get; set; }
        public int TransactionId { get; set; }
        public string CategoryName { get; set; }
        public string HeadName { get; set; }
        public string Mode { get; set; }
        public int BranchId { get; set; }
        public int ModeId { get; set; }
        public string ModeName { get; set; }
        public int CategoryId { get; set; }
        public int HeadId { get; set; }
        /// <summary>
        /// Amount and every total below are ints, limited to whole numbers no greater than
        /// 2,147,483,647.
        /// </summary>
        public int Amount { get; set; }
        public string TransactionDate { get; set; }
        public string Narration { get; set; }
        public int FirmId { get; set; }
        public string FirmName { get; set; }
        public string BillNo { get; set; }
        public string BillDocument { get; set; }
        /// <summary>
        /// PaymentMode, Cash and Online are strings, separate from the int cash and online totals
        /// further down.
        /// </summary>
        public string PaymentMode { get; set; }
        public string Cash { get; set; }
        public string Online { get; set; }
        public string BankName { get; set; }
        public string ChequeTransNo { get; set; }
        public int CreatedBy { get; set; }
        public Boolean IsActive { get; set; }
        public string CreatedOn { get; set; }
        public string BranchName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string DisplayBranchName { get; set; }
        public string Session { get; set; }
        /// <summary>
        /// FeeCollectionCash through CashinHand form the cash group, and the Online fields mirror
        /// them one for one. FeeCollection through Total hold the combined figures. Nothing here
        /// computes any of them: each is an independent auto-property.
        /// </summary>
        public int FeeCollectionCash { get; set; }
        public int OtherIncomeCash { get; set; }
        public int ExpenseCash { get; set; }
        public int InventoryCash { get; set; }
        public int CashinHand { get; set; }
        public int FeeCollectionOnline { get; set; }
        public int OtherIncomeOnline { get; set; }
        public int ExpenseOnline { get; set; }
        public int InventoryOnline { get; set; }
        public int OnlineinHand { get; set; }
        public int FeeCollection { get; set; }
        public int OtherIncome { get; set; }
        public int Expense { get; set; }
        public int TotalInventoryIncome { get; set; }
        public int Total { get; set; }
    }
}
