/*
 * Response envelope for SMS credential settings: a list of SMSCredentialSettingBO with a string
 * code, a message and a record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseSMSCredentialSettingBO
    {
        public List<SMSCredentialSettingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
