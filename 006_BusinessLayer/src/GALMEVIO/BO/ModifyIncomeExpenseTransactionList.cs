/*
 * Describes one edit to a transaction with its own Action. Date and Amount are strings here,
 * unlike the int Amount on IncomeExpenseTransactionList.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class ModifyIncomeExpenseTransactionList
    {
        public string Date { get; set; }
        public string Amount { get; set; }
        public string Narration { get; set; }
        public string PaymentMode { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string ReceiptNo { get; set; }
        public string DtaString { get; set; }
        
    }
}
