/*
 * Keeps the welcome, log time, logout and other label texts in the lang_other table, with each
 * method working inside its own short-lived epsEntities1 context. AddUser inserts, ValidateOthers
 * checks whether rows exist, GetOthers reads, and UpdateContact edits in place. GetOthers and
 * UpdateContact both act on the first row returned by an unordered query. An edit on an empty
 * table does nothing, so a row must have been added first.
 */
using DataLayer.EDMX;
using System;
using System.Linq;
using System.Transactions;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Language_Others
    {
        public long SNO { set; get; }
        public string Welcome { get; set; }
        public string Logtime { get; set; }
        public string Logout { get; set; }
        public string No_Comment { get; set; }
        public string Police { get; set; }
        public string Zallalin { get; set; }
        public string Other1 { get; set; }
        public string Other2 { get; set; }
        public string Other3 { get; set; }
        public string Other4 { get; set; }
        public string Other5 { get; set; }
        public DateTime Created_Date { set; get; }
        public DateTime AuditDate { get; set; }
        public long AuditBY { set; get; }
        public string AuditAction { set; get; }
        public string AuditDone { set; get; }
        public long AuditID { set; get; }

        /// <summary>
        /// Maps reg's label strings Welcome through Other4, plus AuditBY, onto a new lang_other
        /// entity and saves it at once. SNO, Created_Date and the remaining audit properties are
        /// not copied.
        /// </summary>
        public void AddUser(Language_Others reg)
        {
            using (var context = new epsEntities1())
            {
                lang_other Cd = new lang_other()
                {
                    welcome = reg.Welcome,
                    logtime = reg.Logtime,
                    logout = reg.Logout,
                    no_comment=reg.No_Comment,
                    police=reg.Police,
                    zallalin=reg.Zallalin,
                    other1=reg.Other1,
                    other2=reg.Other2,
                    other3=reg.Other3,
                    other4=reg.Other4,
                    effective_date = DateTime.Now,
                    audit_date = DateTime.Now,
                    auditby = reg.AuditBY
                };
                // AddObject marks the entity as added; SaveChanges then issues the insert before
                // the context is disposed.
                context.lang_other.AddObject(Cd);
                context.SaveChanges();
            }
        }
       
        public bool ValidateOthers()
        {
            using (var context = new epsEntities1())
            {
                var q = (from u in context.lang_other select u);
                // The count runs in the database, and the result is only compared with zero.
                if (q.Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }
        public Language_Others GetOthers()
        {
            using (var context = new epsEntities1())
            {
                // Returns null for an empty table. Otherwise it returns a new Language_Others
                // carrying only the label texts, with SNO and the audit fields left at their
                // defaults.
                var q = (from c in context.lang_other
                         select new Language_Others
                         {
                             Welcome = c.welcome,
                             Logtime = c.logtime,
                             Logout = c.logout,
                             No_Comment = c.no_comment,
                             Police = c.police,
                             Zallalin = c.zallalin,
                             Other1 = c.other1,
                             Other2 = c.other2,
                             Other3 = c.other3,
                             Other4 = c.other4
                         }).FirstOrDefault();
                if (q != null)
                {
                    return q;
                }
            }
            return null;
        }
        public void UpdateContact(Language_Others reg)
        {
            using (var context = new epsEntities1())
            {
                // The entity comes back tracked, so the assignments below mark it modified and
                // SaveChanges issues an update. If there is no row, nothing is written.
                var q = (from u in context.lang_other select u).FirstOrDefault();
                if (q != null)
                {
                    q.welcome=reg.Welcome;
                    q.logtime=reg.Logtime;
                    q.logout=reg.Logout;
                    q.no_comment=reg.No_Comment;
                    q.police=reg.Police;
                    q.zallalin=reg.Zallalin;
                    q.other1 = reg.Other1;
                    q.other2 = reg.Other2;
                    q.other3 = reg.Other3;
                    q.other4 = reg.Other4;
                    // The two stamps come from separate DateTime.Now calls, so they can differ by
                    // a few ticks.
                    q.effective_date = DateTime.Now;
                    q.audit_date = DateTime.Now;
                    q.auditby = reg.AuditBY;
                    context.SaveChanges();
                }
            }
        }
    }
}
