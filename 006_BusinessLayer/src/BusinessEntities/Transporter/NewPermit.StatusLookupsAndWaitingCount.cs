/*
 * Reads and updates permit applications through the epsEntities1 context, opening a new context in
 * each method and disposing it before returning. UpdateInvoiceStatus_Admin moves applications
 * approved for payment whose invoice expiry has passed by more than a day to "Invoice Expired".
 * The other methods are read-only lookups: a single status record or null, all applications with
 * their transporter names, and the applications waiting for a control number. The status strings
 * compared here must match the values stored in permit_apply exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DataLayer;
using BusinessLayer;
using DataLayer.EDMX;
using System.Data.Objects;
using System.Data.Objects.SqlClient;
using Newtonsoft.Json;
using RestSharp.Extensions;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        #region Transporter Permit Applicaton_updated_on_160119
        public long Approved { get; set; }
        public long Expired { get; set; }
        public void UpdateInvoiceStatus_Admin()//updated_on_200520
        {
            using (epsEntities1 pm = new epsEntities1())
            {
                // The cutoff is one day back from now: at 10th 09:00 the cutoff is 9th 09:00, so
                // an invoice that expired on 9th 08:00 qualifies but one that expired on 9th 10:00
                // does not yet.
                DateTime d = System.DateTime.Now.AddDays(-1);
                // The inner join leaves out applications with no invoice, and the null check
                // leaves out invoices without an expiry date; an application with several invoices
                // may appear more than once, which only sets the same status again.
                IQueryable<permit_apply> s = from c in pm.permit_apply
                                             join a in pm.permit_invoice on c.permit_app_no equals a.permit_app_no//updated_on_160220
                                             where a.expired_date != default(Nullable<DateTime>) && d > a.expired_date && c.status == "Approved for Payment"
                                             select c;
                foreach (permit_apply ss in s)
                {                   
                    ss.status = "Invoice Expired";                    
                }
                // All status changes are written in one SaveChanges call after the loop.
                pm.SaveChanges();
            }
        }        
        public NewPermit GetStatus(long pid)
        {
            using (epsEntities1 pm = new epsEntities1())
            {
                // The status text is returned in Designation, not Status; with no ordering, the
                // row picked among several for one application is not fixed.
                var ss = (from c in pm.application_status where c.application_no==pid                          
                          select new NewPermit
                          {
                              Designation = c.status,
                              StatusID = (long)c.status_id,                               
                          }).FirstOrDefault();                             
                {
                    // No matching row gives null to the caller.
                    if (ss != null)
                    {
                        return ss;
                    }
                }
                return null;
            }
        }
        public NewPermit GetPStatus(long pid)
        {
            using (epsEntities1 pm = new epsEntities1())
            {
                var ss = (from c in pm.permit_apply
                          where c.application_no == pid
                          select new NewPermit
                          {
                              Status = c.status,                          
                          }).FirstOrDefault();
                {
                    if (ss != null)
                    {
                        return ss;
                    }
                }
                return null;
            }
        }
        public List<NewPermit> GetAllApplications(long? tid = null)
        {
            using (epsEntities1 pm = new epsEntities1())
            {
                // A null tid turns the filter into a self-comparison so every transporter's
                // applications are listed; the inner join drops applications without a
                // transporter_reg row.
                var ss = (from c in pm.permit_apply
                          where tid!=null?c.transporter_id == tid:c.transporter_id==c.transporter_id
                          join t in pm.transporter_reg on c.transporter_id equals t.transporter_id
                          select new NewPermit
                          {
                              Application_No = c.application_no,
                              Permit_Application_No = c.permit_app_no,
                              Application_Date = (DateTime)c.application_date,
                              Transporter_ID = (long)c.transporter_id,
                              Transporter_Name = t.transporter_name,
                              Status = c.status,                          
                          }).ToList();
                return ss;              
            }
        }
        public List<NewPermit> GetAppCount()
        {
            using (epsEntities1 pm = new epsEntities1())
            {
                // Each waiting application yields one object holding only Status, so the list
                // length is the waiting count.
                var ss = (from c in pm.permit_apply
                          where c.status == "Waiting for Control No"
                          select new NewPermit
                          {
                              Status = c.status,
                          }).ToList();
                return ss;
            }
        }
         public long GetAppCount1()
        {
            using (epsEntities1 pm = new epsEntities1())
            {
                // The count runs in the database and the int result is widened to long on return.
                int mm = (from p in pm.permit_apply where p.status == "Waiting for Control No" select p).Count();
                return mm;
            }
        }
        #endregion
    }
}
