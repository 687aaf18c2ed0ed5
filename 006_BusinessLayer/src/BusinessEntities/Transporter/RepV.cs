/*
 * Builds a transporter payment report: each RepV is one labelled report row, and GetPaymentDetails
 * fills a list of them from the payment_details table. It selects payments dated within a range,
 * for either all transporters or a single one, and maps each payment to a row. Rows are ordered by
 * payment date.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;

namespace BusinessLayer.BusinessEntities.Transporter
{
   public class RepV
    {
        [DisplayName("SNo")]
        public long SNO { get; set; }
        [DisplayName("App No")]
        public string Application_No { get; set; }
        [DisplayName("App Date")]
        public string Posted_Date { get; set; }
        [DisplayName("Transporter Name")]
        public string Transporter_Name { get; set; }
        [DisplayName("Invoice Date")]
        public string Invoice_Date { get; set; }

      
        [DisplayName("Permit Fee")]
        public Decimal Permit_Fee { get; set; }
        [DisplayName("Surcharge Fee")]
        public Decimal Surcharge_Fee { get; set; }
        [DisplayName("Total Fee")]
        public Decimal Total_Fee { get; set; }
        [DisplayName("Amount")]
        public Decimal Amount { get; set; }

        [DisplayName("Payment Date")]
        public string Payment_Date { get; set; }
        [DisplayName("Receipt No")]
        public string Receipt_No { get; set; }
        [DisplayName("Control No")]
        public string Control_No { get; set; }
        [DisplayName("Posted Date")]
        public DateTime Posted_Date1 { get; set; }
        public List<RepV> GetPaymentDetails(DateTime frm,DateTime to, long tid)
        {
            // The upper bound is pushed one day past `to` so payments made later on the `to` day
            // are still included; e.g. to = 10 March 00:00 gives add = 11 March 00:00.
            DateTime add = to.AddDays(1);
            using (epsEntities1 dc = new epsEntities1())
            {
                // A tid of 0 selects every transporter; any other value keeps only rows for that
                // transporter id. Null fee columns become 0 so the decimal properties always hold
                // a number.
                var places = dc.payment_details.Where(c =>c.payment_date >= frm &&  c.payment_date <= add &&
                    (tid == 0 ? (c.transporter_id == c.transporter_id) : (c.transporter_id == tid))).Select(c => new RepV()
                {
                    SNO=0,
                    Application_No = c.application_no,
                    Posted_Date = c.posted_date1,
                    Transporter_Name = c.transporter_name,
                    Invoice_Date=c.submit_date1,
                    Permit_Fee = c.permit_fee==null?0 : (decimal)c.permit_fee,
                    Surcharge_Fee =c.surcharge_fee==null ? 0 : (decimal)c.surcharge_fee,
                    Total_Fee = c.total_fee == null ? 0 : (decimal)c.total_fee,
                    Amount =c.amount==null ? 0 : (decimal)c.amount,
                    Payment_Date=c.payment_date1,
                    Receipt_No=c.receipt_no,
                    Control_No=c.control_num,
                    Posted_Date1=(DateTime)c.payment_date
                }
                ).OrderBy(a=>a.Posted_Date1);

                // The query runs here, while the context from the using block is still open.
                var details = places.ToList();
                // An empty result is returned as null, not as an empty list, so callers must test
                // for null.
                if (details != null && details.Count > 0)
                {
                    return details;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
