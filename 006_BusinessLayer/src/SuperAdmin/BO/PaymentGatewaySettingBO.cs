/*
 * Holds a branch's payment gateway URL and a slip-visibility flag, returned in lists by
 * ResponsePaymentGatewaySettingBO.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class PaymentGatewaySettingBO
    {
        public int BranchId { get; set; }

        public string URL { get; set; }

        /// <summary>
        /// SlipVisible is a string, not a bool, so its accepted values are set by the producer.
        /// </summary>
        public string SlipVisible { get; set; }
    }

    public class ResponsePaymentGatewaySettingBO
    {
        public List<PaymentGatewaySettingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
