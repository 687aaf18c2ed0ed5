/*
 * Stores one set of inbox label texts in the lang_inbox table, and each method opens and disposes
 * its own epsEntities1 context. AddUser inserts a row, ValidateInbox reports whether any row
 * exists, GetInboxDetails reads the first row into a new Language_Inbox, and UpdateContact
 * overwrites that first row. UpdateContact changes nothing on an empty table, so a row must first
 * be added through AddUser.
 */
using DataLayer.EDMX;
using System;
using System.Linq;
using System.Transactions;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Language_Inbox
    {
        public long SNO { set; get; }
        public string Inbox { get; set; }
        public string View { get; set; }
        public string AppNo { get; set; }
        public string CName { get; set; }
        public string Rfrom { get; set; }
        public string Rto { get; set; }
        public string AppDate { get; set; }
        public string Status { get; set; }
        public string AColumn { get; set; }
        public DateTime Created_Date { set; get; }
        public DateTime AuditDate { get; set; }
        public long AuditBY { set; get; }
        public string AuditAction { set; get; }
        public string AuditDone { set; get; }
        public long AuditID { set; get; }

        /// <summary>
        /// Copies the text fields and AuditBY from reg, not from this instance. SNO, Created_Date
        /// and the other audit properties are not stored. The two dates come from separate
        /// DateTime.Now calls in local time.
        /// </summary>
        public void AddUser(Language_Inbox reg)
        {
            using (var context = new epsEntities1())
            {
                lang_inbox Cd = new lang_inbox()
                {
                    inbox = reg.Inbox,
                    view = reg.View,
                    appno=reg.AppNo,
                    cname=reg.CName,
                    rfrom=reg.Rfrom,
                    rto=reg.Rto,
                    appdate=reg.AppDate,
                    status=reg.Status,
                    acolumn=reg.AColumn,
                    effective_date = DateTime.Now,
                    audit_date = DateTime.Now,
                    auditby = reg.AuditBY
                };
                // AddObject only queues the insert; the row is written when SaveChanges runs.
                context.lang_inbox.AddObject(Cd);
                context.SaveChanges();
            }
        }
       
        public bool ValidateInbox()
        {
            using (var context = new epsEntities1())
            {
                var q = (from u in context.lang_inbox select u);
                // Count() becomes a count query on the whole table, so one row or many both give
                // true.
                if (q.Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }
        public Language_Inbox GetInboxDetails()
        {
            using (var context = new epsEntities1())
            {
                // With no ordering, FirstOrDefault takes whichever row the store returns first, or
                // null on an empty table. Only the nine text fields are filled.
                var q = (from c in context.lang_inbox
                         select new Language_Inbox
                         {
                             Inbox = c.inbox,
                             View = c.view,
                             AppNo = c.appno,
                             CName = c.cname,
                             Rfrom = c.rfrom,
                             Rto = c.rto,
                             AppDate = c.appdate,
                             Status = c.status,
                             AColumn = c.acolumn
                                   }).FirstOrDefault();
                if (q != null)
                {
                    return q;
                }
            }
            return null;
        }
        public void UpdateContact(Language_Inbox reg)
        {
            using (var context = new epsEntities1())
            {
                // The loaded entity stays tracked by the context, so SaveChanges writes the
                // assignments below as an update of that row.
                var q = (from u in context.lang_inbox select u).FirstOrDefault();
                if (q != null)
                {
                    q.inbox = reg.Inbox;
                    q.view = reg.View;
                    q.appno = reg.AppNo;
                    q.cname = reg.CName;
                    q.rfrom = reg.Rfrom;
                    q.rto = reg.Rto;
                    q.appdate = reg.AppDate;
                    q.status = reg.Status;
                    q.acolumn = reg.AColumn;
                    q.effective_date = DateTime.Now;
                    q.audit_date = DateTime.Now;
                    q.auditby = reg.AuditBY;
                   context.SaveChanges();
                }
            }
        }
    
    }
}
