/*
 * Wraps a list of revised transport amount rows with a string response code and message and an int
 * RecordCount.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ResponseRevisedTransportAmtBO
    {
        public List<RevisedTransportAmtBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
