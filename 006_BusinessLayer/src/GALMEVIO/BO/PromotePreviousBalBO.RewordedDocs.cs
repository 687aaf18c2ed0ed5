/*
 * Carries a branch, a fee id and a CreatedBy value with a list of per-student balances, and
 * ResponsePromotePreviousBalBO wraps a list of these with a code, a message and a count.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class PromotePreviousBalBO
    {
        public int BranchId { get; set; }
        public int FeeId { get; set; }
        public int CreatedBy { get; set; }
        public List<PreviousBalanceList> objectPreviousBalanceList { get; set; }
    }
    
    public class ResponsePromotePreviousBalBO
    {
        public List<PromotePreviousBalBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    /// <summary>
    /// BalanceAmt is an int, so balances are whole numbers. Nothing here stops the list from
    /// holding several entries for the same StudentId.
    /// </summary>
    public class PreviousBalanceList
    {
        public int StudentId { get; set; }
        public int BalanceAmt { get; set; }
    }
}
