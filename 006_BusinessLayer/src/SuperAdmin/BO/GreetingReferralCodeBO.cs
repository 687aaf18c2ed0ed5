/*
 * Holds one referral code row with its branch, hash tag and audit fields, and
 * ResponseGreetingReferralCodeBO wraps a list of these with a code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class GreetingReferralCodeBO
    {
        public string Action { get; set; }

        public int RefferBranchId { get; set; }

        public string BranchName { get; set; }

        public int RefferId { get; set; }

        public int SchoolId { get; set; }

        public string RefferCode { get; set; }

        public string HashTag { get; set; }

        public int IsActive { get; set; }

        /// <summary>
        /// The audit fields CreatedBy through UpdatedOn are all strings, unlike the int CreatedBy
        /// in several other types here, so this class does no number or date parsing.
        /// </summary>
        public string CreatedBy { get; set; }

        public string CreatedOn { get; set; }

        public string IpAddress { get; set; }

        public string UpdatedBy { get; set; }

        public string UpdatedOn { get; set; }
    }

    public class ResponseGreetingReferralCodeBO
    {
        public List<GreetingReferralCodeBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

}
