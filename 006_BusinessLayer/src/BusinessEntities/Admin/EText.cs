/*
 * Manages the stored email texts, keyed by flow id, together with their audit trail, and doubles
 * as the row shape these methods read and return. Each method opens its own epsEntities1 context,
 * reads or writes the email_text table (the audit methods read email_text_audit instead), and
 * disposes the context before returning, so no state carries over between calls. A row counts as
 * active while its history is null or anything other than "yes". UpdateETextHist retires a row by
 * setting history to "yes", and DeleteEText removes it outright. The list methods return null
 * rather than an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class EText
    {
        public long SNO { get; set; }
        public string Flow_ID { get; set; }
        public string E_Text { get; set; }
        public DateTime Effective_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }

        public void AddEText(EText sc)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                // Both dates come from the server clock rather than from sc, and history is left
                // unset, so the new row counts as active at once.
                email_text dep = new email_text() { flow_id = sc.Flow_ID, text = sc.E_Text, effective_date = DateTime.Now, auditby = sc.AuditBy, auditdate = DateTime.Now };
                eps.email_text.AddObject(dep);
                eps.SaveChanges();
            }
        }

        public bool ValidateEmailText(string fid)
        {
            epsEntities1 eps = null;
            try
            {
                eps = new epsEntities1();
                // The explicit null test keeps rows whose history was never set; a value other
                // than "yes", such as "no", also counts as active.
                var v = eps.email_text.Where(c => c.flow_id==fid && (c.history == null || c.history != "yes"));
                // Returns true when at least one active row carries this flow id, which lets a
                // caller check for an existing text before adding another.
                if (v.Count() > 0)
                {
                    return true;
                }
                return false;
            }
            finally
            {
                if (eps != null)
                {
                    eps.Dispose();
                }
            }
        }

        public List<EText> GetETexts()
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                // Retired rows are skipped. The cast to DateTime assumes that every active row has
                // an effective date.
                var v = eps.email_text.Where(c => c.history == null || c.history != "yes").
                    Select(c => new EText { SNO = c.sno, Flow_ID = c.flow_id, E_Text = c.text, Effective_Date = (DateTime)c.effective_date }).ToList();
                // ToList never yields null, so the only null result is the empty case, which
                // callers must test for instead of checking Count.
                if (v != null && v.Count > 0)
                {
                    return v;
                }
                return null;
            }
        }

        public EText EditEmailText(long sno)
        {
            epsEntities1 eps = new epsEntities1();
            try
            {
                // Looks up by sno whatever the row's history, and fills only the id, flow id and
                // text, so Effective_Date stays at its default value.
                var v = eps.email_text.Where(c => c.sno == sno).
                    Select(c => new EText { SNO = c.sno, Flow_ID = c.flow_id, E_Text = c.text }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                return null;
            }
            finally
            {
                eps.Dispose();
            }
        }

        public SText GetEmail(string fid)
        {
            epsEntities1 eps = null;
            try
            {
                eps = new epsEntities1();
                // Neither the order nor the history is constrained, so when a flow id has both a
                // retired row and an active one, this query does not decide which of them is
                // returned.
                var v = eps.email_text.Where(c => c.flow_id==fid).
                    Select(c => new SText { SNO = c.sno, Flow_ID = c.flow_id, E_Text = c.text }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                return null;
            }
            finally
            {
                if (eps != null)
                {
                    eps.Dispose();
                }
            }
        }

        public void DeleteEText(long no)
        {
            epsEntities1 eps = new epsEntities1();
            try
            {
                // A hard delete. An sno with no matching row is ignored without error.
                email_text ee = eps.email_text.Where(n => n.sno == no).FirstOrDefault();
                if (ee != null)
                {
                    eps.DeleteObject(ee);
                    eps.SaveChanges();
                }
            }
            finally
            {
                eps.Dispose();
            }
        }

        public EText getEText()
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                // Picks the row with the latest effective_date across every flow id, retired rows
                // included.
                var v = eps.email_text.OrderByDescending(c => c.effective_date).
                    Select(c => new EText { SNO = c.sno, Flow_ID = c.flow_id, E_Text = c.text }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                return null;
            }
        }
        public void UpdateEText(EText dep)
        {
            epsEntities1 eps = new epsEntities1();
            try
            {
                // Only the text, both dates and the auditor change; the flow id and history are
                // kept, and nothing is saved when no row has that sno.
                email_text ee = eps.email_text.Where(u => u.sno == dep.SNO).FirstOrDefault();
                if (ee != null)
                {
                    ee.text = dep.E_Text;
                    ee.effective_date = DateTime.Now;
                    ee.auditby = dep.AuditBy;
                    ee.auditdate = DateTime.Now;
                    eps.SaveChanges();
                }
            }
            finally
            {
                if (eps != null)
                {
                    eps.Dispose();
                }
            }
        }

        public void UpdateETextHist(EText dep)
        {
            epsEntities1 eps = new epsEntities1();
            try
            {
                email_text ee = eps.email_text.Where(u => u.sno == dep.SNO).FirstOrDefault();
                if (ee != null)
                {
                    // Soft retirement: the row remains, so EditEmailText, GetEmail and getEText
                    // can still return it, but ValidateEmailText and GetETexts skip it.
                    ee.history = "yes";
                    ee.auditby = dep.AuditBy;
                    ee.auditdate = DateTime.Now;
                    eps.SaveChanges();
                }
            }
            finally
            {
                if (eps != null)
                {
                    eps.Dispose();
                }
            }
        }

        public List<EText> GetETexts_Audit()
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                // Reads the whole audit table with no filter and labels every entry "admin",
                // whoever made the change.
                var v = eps.email_text_audit.
                    Select(c => new EText { AuditID = c.auditid, AuditAction = c.auditaction, SNO = c.sno, Flow_ID = c.flow_id, E_Text = c.text, Audit_Date = (DateTime)c.auditdate ,AuditDone="admin"}).ToList();
                if (v != null && v.Count > 0)
                {
                    return v;
                }
                return null;
            }
        }

        public List<EText> GetETexts_Audit_Date(DateTime frm,DateTime to)
        {
            // Extends the upper bound by one day so that a midnight "to" value still covers that
            // whole day. For example, if to is 00:00 on day N, then d is 00:00 on day N+1, and
            // because the test is inclusive, an entry stamped exactly at that midnight is also
            // returned.
            DateTime d = to.AddDays(1);
            epsEntities1 eps = new epsEntities1();
            try
            {
                var v = eps.email_text_audit.Where(c=> c.auditdate >= frm && c.auditdate <= d).
                    Select(c => new EText { AuditID = c.auditid, AuditAction = c.auditaction, SNO = c.sno, Flow_ID = c.flow_id, E_Text = c.text, Audit_Date = (DateTime)c.auditdate ,AuditDone="admin"}).ToList();
                if (v != null && v.Count > 0)
                {
                    return v;
                }
                return null;
            }
            finally
            {
                if (eps != null)
                {
                    eps.Dispose();
                }
            }
        }
    }
}
