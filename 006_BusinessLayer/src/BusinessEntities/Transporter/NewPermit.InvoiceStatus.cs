/*
 * Reads and changes the status of permit_apply rows found by permit application number, and each
 * method opens and disposes its own context, so calls share no state. One check reports whether an
 * application is "Approved for Payment"; the updates move rows to "Cancelled", "Deleted" or
 * "Invoice Expired" and save once per call.
 */
using System;
using System.Linq;
using DataLayer;
using System.Data;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {

        public Boolean ValidateInvoice_Status(string ticket)
        {
            using (var pm = new epsEntities1())
            {
                var data = from c in pm.permit_apply
                           where c.permit_app_no == ticket && c.status == "Approved for Payment"
                           select c;
                // Returns true when one or more rows match both the number and the status.
                if (data.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public void UpdateInvoice_Cancel(NewPermit wt)
        {
            using (var pm = new epsEntities1())
            {

                // Only the first match changes, and only while it is still "Approved for Payment";
                // otherwise nothing is saved and no error is raised.
                var data = pm.permit_apply.Where(u => u.permit_app_no == wt.Permit_Application_No && u.status == "Approved for Payment").FirstOrDefault();
                if (data != null)
                {
                    data.status = "Cancelled";

                    pm.SaveChanges();
                }

            }
        }

        public void UpdateInvoice_Cancel1(NewPermit wt)
        {
            using (var pm = new epsEntities1())
            {

                // There is no status filter here, so the first row with this number becomes
                // "Deleted" whatever its current status.
                var data = pm.permit_apply.Where(u => u.permit_app_no == wt.Permit_Application_No).FirstOrDefault();
                if (data != null)
                {
                    data.status = "Deleted";

                    pm.SaveChanges();
                }

            }
        }

        public void UpdateInvoiceStatus(long tid)
        {
            // An invoice counts as expired once its expired_date is more than a day old, e.g.
            // expired Monday 09:00, it qualifies after Tuesday 09:00.
            var add = DateTime.Now.AddDays(-1);

            using (var pm = new epsEntities1())
            {

                // An application with several matching invoices appears once per invoice, so the
                // same status may be set more than once.
                var data = pm.permit_apply.Join(pm.permit_invoice, c => c.permit_app_no, a => a.permit_app_no, (c, a) => new { c, a })
                    .Where(h => h.a.expired_date != null
                        && (DateTime?)add > h.a.expired_date
                        && h.c.transporter_id == (long?)tid
                        && h.c.status == "Approved for Payment").Select(h => h.c);
                foreach(var c in data)
                {
                    c.status = "Invoice Expired";
                    
                }
                pm.SaveChanges();

            }
        }

        public void UpdateInvoiceStatus_API(long tid)
        {
            var add = DateTime.Now.AddDays(-1);

            using (var pm = new epsEntities1())
            {

                // Matches on the invoice's sno instead of the transporter id.
                var data = pm.permit_apply.Join(pm.permit_invoice, c => c.permit_app_no, a => a.permit_app_no, (c, a) => new { c, a })
                    .Where(h => h.a.expired_date != null
                        && (DateTime?)add > h.a.expired_date
                        && h.a.sno == tid
                        && h.c.status == "Approved for Payment").Select(h => h.c);
                foreach (var c in data)
                {
                    c.status = "Invoice Expired";
                    
                }
                pm.SaveChanges();

            }
        }

    }
}
