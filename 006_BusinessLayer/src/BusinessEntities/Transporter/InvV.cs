/*
 * Reads payment rows for invoices from the generateinvoices table of the epsEntities1 data context
 * and turns each one into an InvV row whose DisplayName attributes give column captions.
 * GetPaymentDetails filters the rows by payment date and transporter, fills the fields and returns
 * them sorted by payment time. Dates are carried twice: as strings for display, and as a DateTime
 * for sorting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public class InvV
    {
        [DisplayName("SNo")]
        public long SNO { get; set; }

        [DisplayName("App No")]
        public string Application_No { get; set; }
        [DisplayName("Transporter Name")]
        public string Transporter_Name { get; set; }
        [DisplayName("Invoice No")]
        public long Invoice_No { get; set; }
        [DisplayName("Invoice Date")]
        public string Invoice_Date { get; set; }
        [DisplayName("Permit Fee")]
        public decimal Permit_Fee { get; set; }
        [DisplayName("Surcharge Fee")]
        public decimal Surcharge_Fee { get; set; }
        [DisplayName("Amount")]
        public decimal Amount { get; set; }
        [DisplayName("Receipt No")]
        public string Receipt_No { get; set; }
        [DisplayName("Control No")]
        public string Control_No { get; set; }
        [DisplayName("Payment Date")]
        public string Payment_Date { get; set; }
        [DisplayName("Total Weight")]
        public long Total_Weight { get; set; }
        [DisplayName("Route From")]
        public string Route_From { get; set; }
        [DisplayName("Route To")]
        public string Route_To { get; set; }
        [DisplayName("Permit No")]
        public long Permit_No { get; set; }
        [DisplayName("Permit Date")]
        public string Permit_Date { get; set; }

        /// <summary>
        /// Keeps the raw payment_date as a DateTime so rows sort by time rather than by the text in
        /// Payment_Date.
        /// </summary>
        [DisplayName("Posted Date")]
        public DateTime Posted_Date1 { get; set; }

        /// <summary>
        /// Gets rows for one transporter, or for every transporter when tid is 0. It returns null
        /// instead of an empty list when nothing matches, so callers must check for null.
        /// </summary>
        public List<InvV> GetPaymentDetails(DateTime frm, DateTime to, long tid)
        {
            // Moves the upper bound forward one day. If to is midnight, payments made later that
            // same day still match, and so does a payment at exactly the next midnight, because
            // the test uses <=.
            DateTime to1 = to.AddDays(1);
            using (epsEntities1 dc = new epsEntities1())
            {
                // The tid == 0 branch turns off the transporter filter. Sorting runs inside the
                // query, before ToList fetches the rows.
                List<InvV> items = (from c in dc.generateinvoices
                                    where c.payment_date >= frm && c.payment_date <= to1
                                    && (tid == 0 ? c.transporter_id == c.transporter_id : c.transporter_id == tid)
                                    select new InvV
                                {
                                    // Every row leaves this method with SNO set to 0.
                                    SNO = 0,
                                    Application_No = c.application_no,
                                    Transporter_Name = c.transporter_name,
                                    Invoice_No = (long)c.invoice_no,
                                    Invoice_Date = c.submit_date1,
                                    Permit_Fee = (decimal)c.permit_fee,
                                    Surcharge_Fee = (decimal)c.surcharge_fee,
                                    Amount = c.amount,
                                    Receipt_No = c.receipt_no,
                                    Control_No = c.control_num,
                                    Payment_Date = c.payment_date1,
                                    Total_Weight = (long)c.total_weight,
                                    Route_From = c.route_from,
                                    Route_To = c.route_to,
                                    Permit_No = (long)c.permit_no,
                                    Permit_Date = c.permit_date1,
                                    Posted_Date1 = (DateTime)c.payment_date
                                }).OrderBy(a => a.Posted_Date1).ToList();
                
                // ToList never returns null, so only the count decides whether the list or null is
                // returned.
                if (items != null && items.Count > 0)
                { return items; }
                else
                { return null; }
            }
        }
    }
}
