/*
 * PromotePreviousBalBO carries a branch, a fee id, a creator id and a list of per-student
 * balances, and ResponsePromotePreviousBalBO returns a list of them with a code, a message and a
 * count.
 */
using System.Collections.Generic;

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
    /// Each row pairs a StudentId with a whole-number BalanceAmt. Nothing here rejects duplicate
    /// students or negative amounts.
    /// </summary>
    public class PreviousBalanceList
    {

        public int StudentId { get; set; }
        public int BalanceAmt { get; set; }
    }
}
