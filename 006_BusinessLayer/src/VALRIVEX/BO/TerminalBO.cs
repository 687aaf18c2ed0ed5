/*
 * Carries terminals, each naming the TransportId it belongs to, and a response wrapper that
 * returns a list of them with a code, message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class Terminal
    {
        public int TransportId { get; set; }
        public int TerminalId { get; set; }
        public string TerminalName { get; set; }
    }

    public class ResponseTerminal
    {
        public List<Terminal> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
