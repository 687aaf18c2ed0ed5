/*
 * Summarises one student fee receipt, from gross payable through concession and direct discount to
 * paid and remaining balance, all as ints.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class ReceiptCancelDetailsList
    {
        public int StudentId { get; set; }
        public int BranchId { get; set; }
        public string PaidDate { get; set; }
        public int Receiptno { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int DirectDiscount { get; set; }
        /// <summary>
        /// Nothing here computes NetPayable or Balalnce; each amount is set independently.
        /// </summary>
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int Balalnce { get; set; }
        public string AdmissionNumber { get; set; }
        public string StudentName { get; set; }
    }
}
