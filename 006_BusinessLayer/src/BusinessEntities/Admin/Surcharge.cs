/*
 * Keeps surcharge rates in the surcharge_rate table through the epsEntities1 context and reads
 * their change log from surcharge_rate_audit. Each method opens and disposes its own context, so
 * no tracked entities are shared between calls, and the instance properties only carry values in
 * and out. UpdateSurHist retires a row by setting history to "yes", and the list and validation
 * queries then skip it, while DeleteSurcharge removes a row outright. Lookups that find nothing
 * return null rather than an empty list or object.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// Acts both as the data carrier and as the service, and each query fills only some of the
    /// properties.
    /// </summary>
    public class Surcharge
    {
        public long Sno { get; set; }
        public long S_Surcharge { get; set; }
        public DateTime Effective_Date { get; set; }
        public DateTime Update_Date { get; set; }
        public String History { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public String AuditAction { get; set; }
        public String AuditDone { get; set; }
        public long AuditID { get; set; }
        /// <summary>
        /// Only S_Surcharge and AuditBy are read from sc. Both dates are set to the current local
        /// time, and history is left unset so the new row counts as active.
        /// </summary>
        public void AddSurcharge(Surcharge sc)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                surcharge_rate p = new surcharge_rate();
                p.rate = sc.S_Surcharge;
                p.effective_date = DateTime.Now;
                p.auditby = sc.AuditBy;
                p.auditdate = DateTime.Now;
                db.surcharge_rate.AddObject(p);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Returns true when an active row already has exactly this rate. With an active rate of 5
        /// stored, passing 5 gives true; a retired row with rate 5 does not count.
        /// </summary>
        public bool ValidateSurcharge(long rate)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var sch = db.surcharge_rate.Where(c => c.rate == rate && (c.history == null || c.history != "yes"));
                if (sch.Count() > 0)
                {
                    return true;
                }

                return false;
            }
        }

        public List<Surcharge> GetSurcharges()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                // In the SQL this query becomes, a comparison with NULL is not true, so the
                // explicit null test is what keeps rows whose history was never set.
                var app = db.surcharge_rate.Where(c => c.history == null || c.history != "yes");
                var listSrv = app.Select(c => new Surcharge
                {
                    Sno = c.sno,
                    S_Surcharge = c.rate,
                    Effective_Date = (DateTime)c.effective_date
                }).ToList();

                // An empty result is turned into null, so callers must test for null rather than
                // for Count.
                if (listSrv != null && listSrv.Count > 0)
                {
                    return listSrv;
                }
            }
            return null;
        }

        /// <summary>
        /// Only reads: it returns the Sno and rate of the matching row, or null, and leaves the
        /// date properties at their defaults.
        /// </summary>
        public Surcharge EditSurcharge(long sno)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var s = db.surcharge_rate.Where(c => c.sno == sno);
                var ListSer = s.Select(c => new Surcharge
                {
                    Sno = c.sno,
                    S_Surcharge = c.rate,
                });
                Surcharge se = ListSer.FirstOrDefault();

                if (se != null)
                {
                    return se;
                }
            }
            {
                return null;
            }
        }

        /// <summary>
        /// Removes the row physically; a sno that matches nothing is ignored without error.
        /// </summary>
        public void DeleteSurcharge(long no)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                surcharge_rate serv = db.surcharge_rate.Where(n => n.sno == no).FirstOrDefault();
                if (serv != null)
                {
                    db.DeleteObject(serv);
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Takes the row with the latest effective_date across all rows, with no history filter, so
        /// a retired row can still be returned.
        /// </summary>
        public Surcharge getSurcharge()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var r = db.surcharge_rate.OrderByDescending(c => c.effective_date);
                var lis = r.Select(c => new Surcharge
                {
                    Sno = c.sno,
                    S_Surcharge = c.rate,
                });

                Surcharge res = lis.FirstOrDefault();
                if (res != null)
                {
                    return res;
                }
            }
            {
                return null;
            }
        }

        public void UpdateSurcharge(Surcharge dep)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                surcharge_rate s = db.surcharge_rate.Where(u => u.sno == dep.Sno).FirstOrDefault();
                if (s != null)
                {
                    s.rate = dep.S_Surcharge;
                    // Restamping effective_date to now moves this row ahead of rows with earlier
                    // dates in getSurcharge.
                    s.effective_date = DateTime.Now;
                    s.auditby = dep.AuditBy;
                    s.auditdate = DateTime.Now;
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Keeps the rate and effective date and only flags the row and its audit fields. This
        /// hides the row from GetSurcharges and ValidateSurcharge.
        /// </summary>
        public void UpdateSurHist(Surcharge dep)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                surcharge_rate s = db.surcharge_rate.Where(u => u.sno == dep.Sno).FirstOrDefault();
                if (s != null)
                {
                    s.history = "yes";
                    s.auditby = dep.AuditBy;
                    s.auditdate = DateTime.Now;
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Reads every audit row without a filter. AuditDone is always the fixed text "admin", and
        /// AuditBy is not mapped.
        /// </summary>
        public List<Surcharge> GetSurcharges_Audit()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var app = db.surcharge_rate_audit;
                var listSrv = app.Select(c => new Surcharge
                {
                    AuditID = c.auditid,
                    AuditAction = c.auditaction,
                    Sno = c.sno,
                    S_Surcharge = c.rate,
                    Audit_Date = (DateTime)c.auditdate,
                    AuditDone = "admin"
                }).ToList();

                if (listSrv != null && listSrv.Count > 0)
                {
                    return listSrv;
                }
            }
            return null;
        }

        public List<Surcharge> GetSurcharges_Audit_Date(DateTime frm, DateTime to)
        {
            // Moving the bound one day forward takes in the whole of the to day when it is given
            // at midnight. If to is midnight of day N, the bound becomes midnight of day N+1, and
            // because the test is <=, an entry at exactly that instant also matches.
            DateTime dt1 = to.AddDays(1);
            using (epsEntities1 db = new epsEntities1())
            {
                var app = db.surcharge_rate_audit.Where(c => c.auditdate >= frm && c.auditdate <= dt1);
                var listSrv = app.Select(c => new Surcharge
                {
                    AuditID = c.auditid,
                    AuditAction = c.auditaction,
                    Sno = c.sno,
                    S_Surcharge = c.rate,
                    Audit_Date = (DateTime)c.auditdate,
                    AuditDone = "admin"
                }).ToList();

                if (listSrv != null && listSrv.Count > 0)
                {
                    return listSrv;
                }
            }
            return null;
        }
    }
}
