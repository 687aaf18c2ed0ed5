/*
 * Wraps a list of contact detail results with a string response code and message and an int
 * RecordCount.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ResponseSaveGetContactDetailsBO
    {
        public List<SaveGetContactDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
