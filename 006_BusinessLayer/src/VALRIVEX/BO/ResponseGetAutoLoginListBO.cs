/*
 * Holds saved auto-login entries, each made up of access id, device id, company code and
 * credentials as strings. ResponseGetAutoLoginListBO returns a list of them with a response code,
 * a message and a record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class ResponseGetAutoLoginListBO
    {
        public List<AutoLoginBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class AutoLoginBO
    {
        /// <summary>
        /// Every property, including AccessId, is a string, so ids must be parsed before any
        /// numeric use.
        /// </summary>
        public string AccessId { get; set; }
        public string DeviceId { get; set; }
        public string CompanyCode { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
