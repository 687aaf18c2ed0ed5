/*
 * Describes one ledger transaction row with its branch, mode, category and head, plus a narration
 * and a TransactionDate kept as text.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class BSStationaryList
    {
        public int BranchId { get; set; }
        public int ModeId { get; set; }
        public string ModeName { get; set; }
        public string CategoryName { get; set; }
        public int CategoryId { get; set; }
        public string HeadName { get; set; }
        public string TransactionDate { get; set; }
        public string Narration { get; set; }
        public int TransactionId { get; set; }
        /// <summary>
        /// Amount is an int, so values carry no fractional part.
        /// </summary>
        public int Amount { get; set; }
        public string BranchName { get; set; }
    }
}
