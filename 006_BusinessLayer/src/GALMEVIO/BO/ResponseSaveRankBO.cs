/*
 * Wraps a list of rank results with a string code and message and an int RecordCount.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ResponseSaveRankBO
    {
        public List<SaveRankBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
