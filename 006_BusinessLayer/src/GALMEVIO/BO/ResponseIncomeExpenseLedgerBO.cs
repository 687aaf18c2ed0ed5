/*
 * Wraps a list of ledger groupings with a string response code and message and an int RecordCount.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ResponseIncomeExpenseLedgerBO
    {
        public List<BSStationaryListBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
