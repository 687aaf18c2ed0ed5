/*
 * Reads and writes the menu label texts kept in the lang_menu table, using one epsEntities1
 * context per call. ValidateMenu checks whether the table has rows, AddUser inserts a new one,
 * GetMenuDetails returns the first row as a Language_Menu or null, and UpdateContact overwrites
 * that same first row. Updates only touch an existing row, so ValidateMenu's answer decides
 * whether AddUser or UpdateContact is the call that stores new texts.
 */
using DataLayer.EDMX;
using System;
using System.Linq;
using System.Transactions;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Language_Menu
    {
        public long SNO { set; get; }
        public string Dashboard { get; set; }
        public string Inbox { get; set; }
        public string Apermit { get; set; }
        public string UApplications { get; set; }
        public string VPdata { get; set; }
        public string Archive { get; set; }
        public string Templates { get; set; }
        public string CPassword { get; set; }
        public DateTime Created_Date { set; get; }
        public DateTime AuditDate { get; set; }
        public long AuditBY { set; get; }
        public string AuditAction { set; get; }
        public string AuditDone { set; get; }
        public long AuditID { set; get; }

        /// <summary>
        /// Builds the lang_menu entity from reg's eight label strings and AuditBY, and stamps both
        /// effective_date and audit_date with local time. SNO and Created_Date are not copied.
        /// </summary>
        public void AddUser(Language_Menu reg)
        {
            using (var context = new epsEntities1())
            {
                lang_menu Cd = new lang_menu()
                {
                    dashboard = reg.Dashboard,
                    inbox= reg.Inbox,
                    apermit=reg.Apermit,
                    uapplications=reg.UApplications,
                    vpdata=reg.VPdata,
                    archive=reg.Archive,
                    templates=reg.Templates,
                    cpassword=reg.CPassword,
                    effective_date = DateTime.Now,
                    audit_date = DateTime.Now,
                    auditby = reg.AuditBY
                };
                context.lang_menu.AddObject(Cd);
                // Without SaveChanges, the queued insert would be dropped when the context is
                // disposed.
                context.SaveChanges();
            }
        }
       
        public bool ValidateMenu()
        {
            using (var context = new epsEntities1())
            {
                var q = (from u in context.lang_menu select u);
                // Returns true for one or more rows, and false only for an empty table.
                if (q.Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }
        public Language_Menu GetMenuDetails()
        {
            using (var context = new epsEntities1())
            {
                // This is an unordered FirstOrDefault, so if the table holds several rows, the
                // store decides which one is returned. The projection skips SNO and the audit
                // columns, so those stay at their default values in the result.
                var q = (from c in context.lang_menu
                         select new Language_Menu
                         {
                             Dashboard = c.dashboard,
                             Inbox = c.inbox,
                             Apermit = c.apermit,
                             UApplications = c.uapplications,
                             VPdata = c.vpdata,
                             Archive = c.archive,
                             Templates = c.templates,
                             CPassword = c.cpassword
                         }).FirstOrDefault();
                if (q != null)
                {
                    return q;
                }
            }
            return null;
        }
        public void UpdateContact(Language_Menu reg)
        {
            using (var context = new epsEntities1())
            {
                // Fetches a tracked lang_menu entity. When none exists, the method ends silently
                // without inserting.
                var q = (from u in context.lang_menu select u).FirstOrDefault();
                if (q != null)
                {
                    q.dashboard=reg.Dashboard;
                    q.inbox=reg.Inbox;
                    q.apermit=reg.Apermit;
                    q.uapplications=reg.UApplications;
                    q.vpdata=reg.VPdata;
                    q.archive=reg.Archive;
                    q.templates=reg.Templates;
                    q.cpassword=reg.CPassword;
                    q.effective_date = DateTime.Now;
                    q.audit_date = DateTime.Now;
                    q.auditby = reg.AuditBY;
                    context.SaveChanges();
                }
            }
        }
    }
}
