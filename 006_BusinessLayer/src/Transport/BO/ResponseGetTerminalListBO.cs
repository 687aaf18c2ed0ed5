using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    /// <summary>
    /// Response wrapper whose payload is a list of ResponseGetTerminalListByStudentId rows, with a
    /// code and message as text and a count.
    /// </summary>
    public class ResponseGetTerminalListBO
    {
        public List<ResponseGetTerminalListByStudentId> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
