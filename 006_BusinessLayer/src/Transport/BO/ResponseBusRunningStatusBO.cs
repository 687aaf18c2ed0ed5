using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    /// <summary>
    /// Response wrapper: a list of BusRunningStatusBO objects, code and message as strings, and a
    /// record count.
    /// </summary>
    public class ResponseBusRunningStatusBO
    {
        public List<BusRunningStatusBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
