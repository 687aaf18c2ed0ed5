/*
 * Holds branch and student ids and a single int MonthId, plus a MonthIdList carried as a string.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class RevisedTransportAmtBO
    {
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public int MonthId { get; set; }
        public string MonthIdList { get; set; }
        
    }
}
