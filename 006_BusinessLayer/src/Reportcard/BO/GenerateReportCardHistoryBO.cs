/*
 * Describes sent report card entries: each has a branch, title, URL, int active flag, IP address,
 * and creator and creation values held as strings. A response wrapper lists these entries with a
 * code, a message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class SentReportCardBO
    {
        public int BranchId { get; set; }
        public string Title { get; set; }
        public string URL { get; set; }
        public int IsActive { get; set; }
        public string IpAddress { get; set; }
        public string CreatedOn { get; set; }
        public string CreatedBy { get; set; }
    }
    public class ResponseSentReportCardBO
    {
        public List<SentReportCardBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
