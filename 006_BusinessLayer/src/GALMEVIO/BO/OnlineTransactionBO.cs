/*
 * Holds one student's online payment record as plain settable properties with no behaviour.
 * Action, StudentId, Amount, RecieptNo and ChalanNo sit alongside a long run of payment-result
 * fields: tracking and bank reference ids, order and status fields, billing and delivery details,
 * merchant parameters, offer values and the transaction date.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class OnlineTransactionBO
    {
        public string Action { get; set; }
        public string StudentId { get; set; }
        /// <summary>
        /// Amount is the only numeric value here, while mer_amount and discount_value are kept as
        /// text, so comparing them with Amount needs parsing first.
        /// </summary>
        public double Amount { get; set; }
        public string RecieptNo { get; set; }
        public string ChalanNo { get; set; }
        /// <summary>
        /// From tracking_id on, the properties use lower-case, underscore-separated names. Any
        /// name-based mapping or serializer sees these exact names, so renaming one changes which
        /// incoming field fills it.
        /// </summary>
        public string tracking_id { get; set; }
        public string bank_ref_no { get; set; }
        public string order_status { get; set; }
        public string failure_message { get; set; }
        public string payment_mode { get; set; }
        public string card_name { get; set; }
        public string status_code { get; set; }
        public string status_message { get; set; }
        public string currency { get; set; }
        public string billing_name { get; set; }
        public string billing_address { get; set; }
        public string billing_city { get; set; }
        public string billing_state { get; set; }
        public string billing_zip { get; set; }
        public string billing_country { get; set; }
        public string billing_tel { get; set; }
        public string billing_email { get; set; }
        public string delivery_name { get; set; }
        public string delivery_address { get; set; }
        public string delivery_city { get; set; }
        public string delivery_state { get; set; }
        public string delivery_zip { get; set; }
        public string delivery_country { get; set; }
        public string delivery_tel { get; set; }
        public string merchant_param1 { get; set; }
        public string merchant_param2 { get; set; }
        public string merchant_param3 { get; set; }
        public string merchant_param4 { get; set; }
        public string merchant_param5 { get; set; }
        public string vault { get; set; }
        public string offer_type { get; set; }
        public string offer_code { get; set; }
        public string discount_value { get; set; }
        public string mer_amount { get; set; }
        public string eci_value { get; set; }
        public string retry { get; set; }
        public string response_code { get; set; }
        public string billing_notes { get; set; }
        public string trans_date { get; set; }
        public string bin_country { get; set; }
    }
}
