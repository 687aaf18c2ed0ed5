/*
 * Wraps a list of GreetingAppUserBO with a response code, message and record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseGreetingAppUserBO
    {
        public List<GreetingAppUserBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
