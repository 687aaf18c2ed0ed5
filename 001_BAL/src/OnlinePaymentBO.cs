/*
 * Holds the fields of an online payment request, all as strings. It also holds a response envelope
 * that adds an encrypted request string, an access code and a record count to the usual code and
 * message.
 */
using System.Collections.Generic;


namespace BAL
{
    public class OnlinePaymentBO
    {
        public string StudentId { get; set; }
        public string merchant_id { get; set; }
        public string order_id { get; set; }
        /// <summary>
        /// Stored as text; no numeric or currency check happens here.
        /// </summary>
        public string amount { get; set; }
        public string currency { get; set; }
        public string redirect_url { get; set; }
        public string cancel_url { get; set; }
        public string merchant_param1 { get; set; }
        public string merchant_param2 { get; set; }
        public string merchant_param3 { get; set; }

    }

    public class ResponseOnlinePayment
    {
        public List<OnlinePaymentBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

        public string strEncRequest { get; set; }
        public string strAccessCode { get; set; }

        public int RecordCount { get; set; }

    }

}
