/*
 * Request object for SMS credential settings: an Action with ClientId, ApiKey and createdBy, plus
 * a list of SMSCredentialSettingList rows.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class SMSCredentialSettingBO
    {
        public string Action { get; set; }
        public string ClientId { get; set; }
        public string ApiKey { get; set; }
        public int createdBy { get; set; }
        public List<SMSCredentialSettingList> sMSCredentialSettingList { get; set; }
    }
}
