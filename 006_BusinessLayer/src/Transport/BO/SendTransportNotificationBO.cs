/*
 * Holds the fields of a transport notification request (branch, round, delay, message, title and
 * page link) and a response wrapper that lists such items with a code, message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class SendTransportNotificationBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int TrsRoundId { get; set; }
        public int DelayInMinute { get; set; }
        public string CreatedBy { get; set; }
        public string Message { get; set; }
        public string Title { get; set; }
        public string PageUrl { get; set; }
    }
    public class ResponseSendTransportNotificationBO
    {
        public List<SendTransportNotificationBO> responseObject { get; set; }
        /// <summary>
        /// The count is spelled recordCount here, not RecordCount as in the other response types.
        /// </summary>
        public int recordCount { get; set; }
        public string responseMessage { get; set; }
        public string responseCode { get; set; }
    }
}
