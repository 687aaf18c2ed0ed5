/*
 * Plain property holders for a school-referral record, plus a wrapper that returns a list of them
 * with a response code, message and record count. No member validates or converts anything, so
 * CreatedOn travels as raw text and IsActive as a bare int that callers must format and interpret
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.EnquiryBot.BO
{
    public class ReferOurSchoolBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string Brochure { get; set; }
        public int SchoolReferId { get; set; }
        public string Tittle { get; set; }
        public string Description { get; set; }
        public string Photo { get; set; }
        public string WebsiteUrl { get; set; }
        public string EmailId { get; set; }
        public string MobileNo1 { get; set; }
        public int IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
    }

    public class ResponseReferOurSchoolBO
    {
        public List<ReferOurSchoolBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
