/*
 * Wraps a list of payable, paid and balance rows with a string response code and message and an
 * int RecordCount.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ResponsePayablePaidBalanceBO
    {
        public List<PayablePaidBalanceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
