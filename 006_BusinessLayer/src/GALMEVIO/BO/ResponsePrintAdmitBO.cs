/*
 * Wraps a list of admit print results with a string code and message and an int RecordCount.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ResponsePrintAdmitBO
    {
        public List<PrintAdmitBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
