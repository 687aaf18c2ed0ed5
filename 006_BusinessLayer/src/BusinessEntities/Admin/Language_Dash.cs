/*
 * Keeps the dashboard's display labels as a single row in the lang_dashboard table and lets them
 * be created, checked, read and overwritten through the epsEntities1 context. Each method opens
 * and disposes its own context. The read and update methods act on the first row the query
 * returns, with no filter or ordering, so the design relies on the table holding one row.
 * ValidateDash reports whether that row exists, which decides whether UpdateContact has anything
 * to change or a row must first be inserted with AddUser.
 */
using System;
using System.Linq;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Language_Dash
    {
        public long SNO { get; set; }
		public string Dashboard { get; set; }		
		public string View { get; set; }		
		public string TApplications { get; set; }
		public string Inprocess { get; set; }		
		public string APayment { get; set; }		
		public string APermit { get; set; }		
		public string PReceived { get; set; }		
		public string AColumn { get; set; }
        public DateTime Created_Date { get; set; }
        public DateTime AuditDate { get; set; }
        public long AuditBY { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }

        /// <summary>
        /// Inserts a new row every time, even when one already exists. Both dates are set to the
        /// current time and SNO is not copied.
        /// </summary>
        public void AddUser(Language_Dash reg)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                lang_dashboard login = new lang_dashboard()
                {
                    dashboard=reg.Dashboard,
                    view=reg.View,
                    tapplications=reg.TApplications,
                    inprocess=reg.Inprocess,
                    apayment=reg.APayment,
                    apermit=reg.APermit,
                    preceived=reg.PReceived,
                    acolumn=reg.AColumn,
                    effective_date=DateTime.Now,
                    audit_date=DateTime.Now,
                    auditby=reg.AuditBY
                };
                context.lang_dashboard.AddObject(login);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Returns true when the table has any row at all. No argument is involved because the
        /// labels are kept as one row.
        /// </summary>
        public bool ValidateDash()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var validate = from u in context.lang_dashboard select u;
                if (validate.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Only the eight label fields are mapped, so SNO and the audit properties of the result
        /// keep their defaults. For example, SNO is 0. Returns null when the table is empty.
        /// </summary>
        public Language_Dash GetDashDetails()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var ticket = (from c in context.lang_dashboard
                              select new Language_Dash
                              {
                                  Dashboard = c.dashboard,
                                  View = c.view,
                                  TApplications = c.tapplications,
                                  Inprocess = c.inprocess,
                                  APayment = c.apayment,
                                  APermit = c.apermit,
                                  PReceived = c.preceived,
                                  AColumn = c.acolumn
                              }).FirstOrDefault();
                if (ticket != null)
                {
                    return ticket;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Overwrites every label on the first row and refreshes both dates and auditby. When the
        /// table is empty nothing is saved and no row is created, so AddUser must run first.
        /// </summary>
        public void UpdateContact(Language_Dash reg)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var data = (from u in context.lang_dashboard select u).FirstOrDefault();
                if (data != null)
                {
                    data.dashboard = reg.Dashboard;
                    data.view = reg.View;
                    data.tapplications = reg.TApplications;
                    data.inprocess = reg.Inprocess;
                    data.apayment = reg.APayment;
                    data.apermit = reg.APermit;
                    data.preceived = reg.PReceived;
                    data.acolumn = reg.AColumn;
                    data.effective_date = DateTime.Now;
                    data.audit_date = DateTime.Now;
                    data.auditby = reg.AuditBY;
                    context.SaveChanges();
                }
            }
        }
    }
}
