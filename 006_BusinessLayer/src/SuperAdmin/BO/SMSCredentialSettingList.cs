/*
 * One SMS credential row holds ApiKey, ClientId, token key, sender id, user name and password. It
 * is keyed by Id and tied to a school and branch by both id and name; IsActive is a string.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
    public class SMSCredentialSettingList
    {
        public String ApiKey { get; set; }
        public String ClientId { get; set; }
        public int Id { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public string tokenKey { get; set; }
        public string senderId { get; set; }
        public string userName { get; set; }
        public string Password { get; set; }
        public string BranchName { get; set; }
        public string SchoolName { get; set; }
        public String IsActive { get; set; }
    }
}
