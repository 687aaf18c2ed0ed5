/*
 * Maps rows of the terms_use table and its terms_use_audit table to T_Use objects, and writes
 * changes back through the epsEntities1 context. Each method opens its own context in a using
 * block, runs one query or change, and disposes the context, so calls share no state. The instance
 * properties only carry values between callers and these methods. Writes stamp effective and audit
 * dates with DateTime.Now, and getTerm sorts on that date. The list readers return null rather
 * than an empty list, so callers must check for null.
 */
using DataLayer.EDMX;
using DataLayer.ValueObjects;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class T_Use
    {
        public long SNO { get; set; }

        public string E_Text { get; set; }

        public DateTime Effective_Date { get; set; }

        public long AuditBy { get; set; }

        public DateTime Audit_Date { get; set; }

        public string AuditAction { get; set; }

        public string AuditDone { get; set; }

        /// <summary>
        /// Filled only by the audit readers, like AuditAction and Audit_Date.
        /// </summary>
        public long AuditID { get; set; }

        /// <summary>
        /// UpdateTermHist sets this to "yes", but none of the readers here copy it back.
        /// </summary>
        public string History { get; set; }

     // add new terms and condition
      public void AddTerm(T_Use sc)
      {
          using (epsEntities1 esebeta = new epsEntities1())
          {
              // Sno is not set here, so the key comes from the store on save; both dates take the
              // current time, not any date carried on sc.
              terms_use e = new terms_use
              {

                  text = sc.E_Text,
                  effective_date = DateTime.Now,
                  auditby = sc.AuditBy,
                  auditdate = DateTime.Now

              };
              esebeta.terms_use.AddObject(e);
              esebeta.SaveChanges();
          }
      }

      // validatet T&C text before adding
      public bool ValidateTerm(string txt)
      {
          using (epsEntities1 esebeta = new epsEntities1())
          {

              // This is exact text equality, so a match means the same text is already stored:
              // callers get true for a duplicate and false for new text.
              var EvntList = (from c in esebeta.terms_use
                              where c.text == txt
                              select c);

              if (EvntList.Count() > 0)
              {
                  return true;
              }
              else
              {
                  return false;
              }
          }
      }

      // Get list of terms and condition
      public List<T_Use> GetTerms()
      {
          using (epsEntities1 esebeta = new epsEntities1())
          {

              List<T_Use> Org = (from c in esebeta.terms_use
                                 select new T_Use
                                 {
                                     SNO = c.sno,
                                     E_Text = c.text,
                                     Effective_Date = (DateTime)c.effective_date,

                                 }).ToList();
              // ToList gives an empty list when the table has no rows, and that case is turned
              // into null.
              if (Org != null && Org.Count > 0)
              {

                  return Org;
              }
              else
              {
                  return null;
              }
          }
      }

      // Get term detail by serial number
      public T_Use EditTerm(long sno)
      {
          using (epsEntities1 esebeta = new epsEntities1())
          {

              // FirstOrDefault gives null when no row has this sno. Only SNO and E_Text are
              // filled, so Effective_Date stays at its default.
              var OrgList = esebeta.terms_use.Where(c => c.sno == sno);

              T_Use Org = OrgList.Select(c => new T_Use
              {
                  SNO = c.sno,
                  E_Text = c.text

              }).FirstOrDefault();

              if (Org != null)
              {

                  return Org;
              }
              else
              {
                  return null;
              }
          }
      }

      // delete individual term
      public void DeleteTerm(long no)
      {
          using (epsEntities1 esebeta = new epsEntities1())
          {
              // An unknown number is ignored without error, and nothing is deleted.
              terms_use s = esebeta.terms_use.Where(n => n.sno == no).FirstOrDefault();
              if (s != null)
              {
                  esebeta.DeleteObject(s);
                  esebeta.SaveChanges();
              }

          }
      }

      // get current/latest T&C
      public T_Use getTerm()
      {
          using (epsEntities1 esebeta = new epsEntities1())
          {

              // The newest effective_date comes first, so the term that took effect last is
              // returned. Because UpdateTerm resets effective_date to now, an edited older term
              // becomes the current one.
              var OrgList = esebeta.terms_use.OrderByDescending(c => c.effective_date);

              T_Use Org = OrgList.Select(c => new T_Use
              {
                  SNO = c.sno,
                  E_Text = c.text

              }).FirstOrDefault();

              if (Org != null)
              {

                  return Org;
              }
              else
              {
                  return null;
              }
          }
      }

      // update T&C terms
      public void UpdateTerm(T_Use dep)
      {
          using (epsEntities1 esebeta = new epsEntities1())
          {

              // An unknown dep.SNO leaves the store unchanged.
              terms_use u = esebeta.terms_use.Where(c => c.sno == dep.SNO).FirstOrDefault();
              if (u != null)
              {
                  u.text = dep.E_Text;
                  u.effective_date = DateTime.Now;
                  u.auditby = dep.AuditBy;
                  u.auditdate = DateTime.Now;
                  esebeta.SaveChanges();
              }
          }
      }

      // update history when terms are updated
      public void UpdateTermHist(T_Use dep)
      {
          using (epsEntities1 esebeta = new epsEntities1())
          {

              // Unlike UpdateTerm, this changes only the history flag and the audit fields; text
              // and effective_date keep their values.
              terms_use u = esebeta.terms_use.Where(c => c.sno == dep.SNO).FirstOrDefault();
              if (u != null)
              {
                  u.history = "yes";
                  u.auditby = dep.AuditBy;
                  u.auditdate = DateTime.Now;
                  esebeta.SaveChanges();
              }
          }
      }

      // Get terms from audit/history table 
      public List<T_Use> GetTerms_Audit()
      {

          using (epsEntities1 esebeta = new epsEntities1())
          {

              List<T_Use> Org = (from c in esebeta.terms_use_audit
                                 select new T_Use
                                 {
                                     // AuditDone is a fixed "admin" for every row, not a value
                                     // read from the table.
                                     AuditID = c.auditid,
                                     AuditAction = c.auditaction,
                                     SNO = c.sno,
                                     E_Text = c.text,
                                     Audit_Date = (DateTime)c.auditdate,

                                     AuditDone="admin"
                                    
                                 }).ToList();

              if (Org != null && Org.Count > 0)
              {
                  return Org;
              
              }

              else
              {
                  return null;
              }
          }
      }

      // Get audit/history of  T&C between date range
      public List<T_Use> GetTerms_Audit_Date(DateTime frm, DateTime to)
      {
          // Moving the upper bound one day forward makes the whole 'to' day count. If to is
          // midnight of day D, added is midnight of D+1, so a row audited at any time on D passes
          // the <= test, and so does one stamped exactly at midnight of D+1.
          DateTime added = to.AddDays(1);
          using (epsEntities1 esebeta = new epsEntities1())
          {
              var AuditList = esebeta.terms_use_audit.Where(c => c.auditdate >= frm && c.auditdate <= added);

              List<T_Use> Org1 = AuditList.Select(c => new T_Use
              {
                  AuditID = c.auditid,
                  AuditAction = c.auditaction,
                  SNO = c.sno,
                  E_Text = c.text,
                  Audit_Date = (DateTime)c.auditdate,

                  AuditDone="admin"
              }).ToList();

              // As in GetTerms_Audit, a range with no rows gives null.
              if (Org1 != null && Org1.Count> 0 )
              {

                  return Org1;
              }
              else
              {
                  return null;
              }
          }
      }
    }
}
