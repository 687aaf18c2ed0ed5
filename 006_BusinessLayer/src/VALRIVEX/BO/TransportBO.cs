/*
 * Declares a transport item with its id and name, and a wrapper that returns a list of them with a
 * response code, message and a separately set record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class Transport
    {
        public int TransportId { get; set; }
        public string TransportName { get; set; }
    }

    public class ResponseTransport
    {
        public List<Transport> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
