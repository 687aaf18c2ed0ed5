/*
 * Plain data holders for one school branch's login OTP settings: the school and branch ids and
 * names, several integer settings, the OTP mobile number and category, and the creator, plus a
 * response envelope that carries a list of them.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class LoginOTPBO
    {
        public string Action { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int IsLoginOtpSent { get; set; }
        public int OTPMobileShow { get; set; }
        public int OTPValidTime { get; set; }
        public int IsActive { get; set; }
        public string SchoolName { get; set; }
        public string BranchName { get; set; }
        public string OTPMobileNo { get; set; }
        public string OTPMobileCategory { get; set; }
        public string CreatedBy { get; set; }
    }
    /// <summary>
    /// Carries a list of settings together with a text code, a message and a record count.
    /// </summary>
    public class ResponseLoginOTPBO
    {
        public List<LoginOTPBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
