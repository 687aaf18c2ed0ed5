/*
 * Reads and writes the permit validity-day setting in the permit_valid_days table, and reads its
 * audit table, through the epsEntities1 context. Each method opens its own context and disposes it
 * before returning, so calls share no state and callers get detached PermitDays copies rather than
 * tracked entities. Rows whose history is "yes" are treated as archived: the current-setting reads
 * skip them, and UpdateDayHist is the method that sets that mark. List reads return null rather
 * than an empty list when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// One class serves both as the data carrier and as the data-access object; the methods work
    /// from their parameters and the database, not from the instance's own fields.
    /// </summary>
    public class PermitDays
    {
        public long SNO { get; set; }
        public long Valid_Days { get; set; }
        public DateTime Effective_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }

        /// <summary>
        /// Only Valid_Days and AuditBy are taken from pd; both dates are stamped with the current
        /// time and history is not assigned, so SNO and the other properties of pd are ignored.
        /// </summary>
        public void AddDays(PermitDays pd)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                DataLayer.EDMX.permit_valid_days dep = new DataLayer.EDMX.permit_valid_days
                {
                    valid_days = pd.Valid_Days,
                    effective_date = System.DateTime.Now,
                    auditby = pd.AuditBy,
                    auditdate = System.DateTime.Now
                };

                dc.permit_valid_days.AddObject(dep);
                dc.SaveChanges();

            }
        }

        /// <summary>
        /// Only SNO and Valid_Days are filled; Effective_Date and the audit fields keep their
        /// default values.
        /// </summary>
        public PermitDays GetVDays()
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                // The newest active row is picked by effective_date; archived rows are skipped.
                // Returns null when there is no active row.
                var dep = dc.permit_valid_days.Where(c => (c.history == null) || (c.history != "yes"))
                   .OrderByDescending(c => c.effective_date)
                   .Select(c =>  new PermitDays
                   {
                      SNO = c.sno,
                      Valid_Days = (long)(int)c.valid_days,
                     }).FirstOrDefault();

                if (dep != null)
                {
                    return dep;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Looks up a single row by sno without checking history, so archived rows are found too;
        /// returns null when no row has that sno.
        /// </summary>
        public PermitDays EditDays(long sno)
        {
            using (var dc = new epsEntities1())
            {
                var dep = (from p in dc.permit_valid_days
                           where p.sno == sno
                           select new PermitDays
                           {
                               SNO = p.sno,
                               Valid_Days = p.valid_days,
                           }).FirstOrDefault();

                if (dep != null)
                {
                    return dep;
                }
                else
                {
                    return null;
                }
            }
     
        }

        /// <summary>
        /// Returns true when any active row already holds this value, for example 30 with an active
        /// row of 30 gives true, while an archived row of 30 alone gives false.
        /// </summary>
        public bool ValidateDays(int days)
        {
            using (var dc = new epsEntities1())
            {
                // The explicit null test keeps rows whose history was never set, since a SQL
                // comparison history <> 'yes' is not true for null.
                var dep = dc.permit_valid_days.Where(c => (c.valid_days == days) && ((c.history == null) || (c.history != "yes")));

                if (dep.Count() > 0)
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
        /// Rows come back in no set order, and with no active rows the result is null, so callers
        /// must test for null and not only for an empty list.
        /// </summary>
        public List<PermitDays> GetDays()
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var dep = dc.permit_valid_days.Where(c => (c.history == null) || (c.history != "yes")).
                    Select(c => new PermitDays
                    {
                        SNO = (long)(int)c.sno,
                        Valid_Days = c.valid_days,
                        Effective_Date = c.effective_date,
                    }).ToList();

                if (dep != null && dep.Count > 0)
                {
                    return dep;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Changes the row in place and resets effective_date to now, which makes it the newest
        /// candidate for GetVDays if it is still active; an unknown sno does nothing.
        /// </summary>
        public void UpdateDays(PermitDays dep)
        {
            using (var dc = new epsEntities1())
            {
                var pd = dc.permit_valid_days.Where(u => u.sno == dep.SNO).FirstOrDefault();

                if (pd != null)
                {
                    pd.valid_days = dep.Valid_Days;
                    pd.effective_date = DateTime.Now;
                    pd.auditby = dep.AuditBy;
                    pd.auditdate = System.DateTime.Now;
                    dc.SaveChanges();

                }
            }
        }

        /// <summary>
        /// Archives instead of deleting: valid_days is kept, but afterwards GetVDays, GetDays and
        /// ValidateDays skip the row while EditDays still finds it.
        /// </summary>
        public void UpdateDayHist(PermitDays dep)
        {
            using (var dc = new epsEntities1())
            {
                var pd = dc.permit_valid_days.Where(u => u.sno == dep.SNO).FirstOrDefault();

                if (pd != null)
                {
                    pd.history = "yes";
                    pd.auditby = dep.AuditBy;
                    pd.auditdate = System.DateTime.Now;
                    dc.SaveChanges();

                }
            }
        }

        /// <summary>
        /// Removes the row for good, unlike UpdateDayHist which only marks it.
        /// </summary>
        public void DeleteDays(long no)
        {
            using (var dc = new epsEntities1())
            {
                // First throws InvalidOperationException when no row has this sno, unlike the
                // FirstOrDefault lookups used by the update methods.
                var pd = dc.permit_valid_days.Where(n => n.sno == no).First();
                if (pd != null)
                {
                    dc.DeleteObject(pd);
                    dc.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns every audit row with no filter or order, and AuditDone is the fixed text "admin"
        /// on each one.
        /// </summary>
        public List<PermitDays> GetDays_Audit()
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var dep = dc.permit_valid_days_audit
                   .Select(c => new PermitDays
                   {
                       AuditID = c.auditid,
                       AuditAction = c.auditaction,
                       SNO = (long)(int)c.sno,
                       Valid_Days = c.valid_days,
                       Effective_Date = c.effective_date,
                       Audit_Date = (DateTime)c.auditdate,
                       AuditDone = "admin",
                   }).ToList();

                if (dep != null && dep.Count > 0)
                {
                    return dep;
                }
                else
                {
                    return null;
                }
            }
        }

        public List<PermitDays> GetDays_Audit_Date(DateTime frm, DateTime to)
        {
            // Moving the upper bound one day past to takes in the whole of the to day: a to at
            // midnight of day D gives a bound of midnight of D+1, and since the test is inclusive
            // a row stamped exactly at that instant is also returned.
            DateTime nextDay = to.AddDays(1);

            using (epsEntities1 dc = new epsEntities1())
            {
                var dep = dc.permit_valid_days_audit.Where(c => c.auditdate >= frm && c.auditdate <= nextDay)
                    .Select(c => new PermitDays
                    {
                        AuditID = c.auditid,
                        AuditAction = c.auditaction,
                        SNO = (long)(int) c.sno,
                        Valid_Days = c.valid_days,
                        Effective_Date = c.effective_date,
                        Audit_Date = (DateTime)c.auditdate,
                        AuditDone = "admin",
                    }).ToList();

                if (dep != null && dep.Count > 0)
                {
                    return dep;
                }
                else
                {
                    return null;
                }


            }
        }
    }
}
