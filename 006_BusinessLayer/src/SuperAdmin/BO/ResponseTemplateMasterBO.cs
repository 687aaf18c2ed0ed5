/*
 * Response envelope pairing a list of TemplateMasterBO with a string status code, a message and a
 * record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseTemplateMasterBO
    {
        public List<TemplateMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
