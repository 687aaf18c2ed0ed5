/*
 * The InvoiceDays class both carries one invoice valid-days setting, with its audit fields, and
 * does the database work for it. Each method opens its own epsEntities1 context and disposes it
 * before returning. A row counts as current unless its history is "yes": once UpdateDayHist sets
 * that flag, GetVDays, ValidateDays and GetDays skip the row, while EditDays, UpdateDays and
 * DeleteDays still find it by sno. Audit reads come from the separate invoice_valid_days_audit
 * set, and the list methods return null rather than an empty list when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class InvoiceDays
    {
        public Int64 SNO { get; set; }
        public Int64 Valid_Days { get; set; }
        public DateTime Effective_Date { get; set; }
        public Int64 AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public Int64 AuditID { get; set; }

        /// <summary>
        /// Only pd.Valid_Days and pd.AuditBy are used; pd.Effective_Date is ignored, and both
        /// effective_date and auditdate are stamped with the local clock at insert time.
        /// </summary>
        public void AddDays(InvoiceDays pd)
        {
            using (DataLayer.EDMX.epsEntities1 dbEPS = new DataLayer.EDMX.epsEntities1())
            {
                var dep = new DataLayer.EDMX.invoice_valid_days
                {
                    valid_days = pd.Valid_Days,
                    effective_date = DateTime.Now,
                    auditby = pd.AuditBy,
                    auditdate = DateTime.Now,
                };

                dbEPS.invoice_valid_days.AddObject(dep);
                dbEPS.SaveChanges();
            }
        }
        /// <summary>
        /// Only SNO and Valid_Days are filled in the result, so the other properties keep their
        /// defaults; the method returns null when no current row exists.
        /// </summary>
        public InvoiceDays GetVDays()
        {
            using (DataLayer.EDMX.epsEntities1 dbEPS = new DataLayer.EDMX.epsEntities1())
            {
                // The newest effective_date wins among rows not moved to history.
                var v = dbEPS.invoice_valid_days.Where(c => c.history == null || c.history != "yes").OrderByDescending(c => c.effective_date).Select(c => new InvoiceDays
                {
                    SNO = c.sno,
                    Valid_Days = c.valid_days,

                }).FirstOrDefault();

                if (v != null)
                {
                    return v;
                }
            }
            return null;
        }
        /// <summary>
        /// There is no history filter here, so a row already moved to history can still be loaded
        /// by its sno.
        /// </summary>
        public InvoiceDays EditDays(Int64 sno)
        {
            using (DataLayer.EDMX.epsEntities1 dbEPS = new DataLayer.EDMX.epsEntities1())
            {
                var v = dbEPS.invoice_valid_days.Where(c => c.sno == sno).Select(c => new InvoiceDays
                {
                    SNO = c.sno,
                    Valid_Days = c.valid_days,

                }).FirstOrDefault();

                if (v != null)
                {
                    return v;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns true when any current row already holds this value: with days = 30 and a current
        /// row of 30 the result is true, but a row of 30 marked history "yes" does not count.
        /// </summary>
        public bool ValidateDays(int days)
        {
            using (DataLayer.EDMX.epsEntities1 dbEPS = new DataLayer.EDMX.epsEntities1())
            {
                var v = from c in dbEPS.invoice_valid_days
                        where c.valid_days == days && (c.history == null || c.history != "yes")
                        select c;

                if (v.Count() > 0)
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
        /// Rows come newest sno first, which can differ from GetVDays, since that orders by
        /// effective_date and UpdateDays refreshes effective_date without changing sno.
        /// </summary>
        public List<InvoiceDays> GetDays()
        {
            using (DataLayer.EDMX.epsEntities1 dbEPS = new DataLayer.EDMX.epsEntities1())
            {

                var v = from c in dbEPS.invoice_valid_days
                        where c.history == null || c.history != "yes"
                        orderby c.sno descending
                        select new InvoiceDays
                        {
                            SNO = c.sno,
                            Valid_Days = c.valid_days,
                            Effective_Date = c.effective_date
                        };
                // Count() runs the query once, and ToList() runs it again to build the list.
                if (v != null && v.Count() > 0)
                {
                    return v.ToList();
                }

                else
                {

                    return null;
                }
            }
        }
        /// <summary>
        /// The row is overwritten in place, and effective_date is reset to now, so an edited
        /// current row becomes the one GetVDays picks; an unknown sno does nothing.
        /// </summary>
        public void UpdateDays(InvoiceDays dep)
        {
            using (DataLayer.EDMX.epsEntities1 dbeps = new DataLayer.EDMX.epsEntities1())
            {
                var v = dbeps.invoice_valid_days.Where(u => u.sno == dep.SNO).FirstOrDefault();
                if (v != null)
                {
                    v.valid_days = dep.Valid_Days;
                    v.effective_date = DateTime.Now;                 
                    v.auditby = dep.AuditBy;
                    v.auditdate = DateTime.Now;
                    dbeps.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Only the history flag and the audit fields change; valid_days and effective_date keep
        /// their values, so the row drops out of the current-only reads.
        /// </summary>
        public void UpdateDayHist(InvoiceDays dep)
        {
            using (DataLayer.EDMX.epsEntities1 dbeps = new DataLayer.EDMX.epsEntities1())
            {
                var v = dbeps.invoice_valid_days.Where(u => u.sno == dep.SNO).FirstOrDefault();
                if (v != null)
                {
                    v.history = "yes";                   
                    v.auditby = dep.AuditBy;
                    v.auditdate = DateTime.Now;
                    dbeps.SaveChanges();
                }
            }
        }

        /// <summary>
        /// The row is removed outright, whether or not it is marked as history; a missing sno does
        /// nothing.
        /// </summary>
        public void DeleteDays(Int64 no)
        {
            using (DataLayer.EDMX.epsEntities1 db1 = new DataLayer.EDMX.epsEntities1())
            {
                var v = db1.invoice_valid_days.Where(n => n.sno == no).FirstOrDefault();
                if (v != null)
                {
                    db1.DeleteObject(v);
                    db1.SaveChanges();
                }
            }
        }
        /// <summary>
        /// AuditDone is set to "admin" for every record instead of being read from the audit row,
        /// and AuditBy and SNO are not loaded.
        /// </summary>
        public List<InvoiceDays> GetDays_Audit()
        {
            using (DataLayer.EDMX.epsEntities1 dbEPS = new DataLayer.EDMX.epsEntities1())
            {
                var v = from c in dbEPS.invoice_valid_days_audit
                        select new InvoiceDays
                        {
                            AuditID = c.auditid,
                            AuditAction = c.auditaction,
                            Valid_Days = c.valid_days,
                            Audit_Date = c.auditdate,
                            AuditDone = "admin"
                        };
                if (v != null && v.Count() > 0)
                {
                    return v.ToList();
                }

                else
                {

                    return null;
                }
            }
        }

        public List<InvoiceDays> GetDays_Audit_Date(DateTime frm, DateTime to)
        {
            // The upper bound is moved one day past to, so entries made during the day of to are
            // included. If to is midnight, a 15:00 entry that day matches, and because the test is
            // <=, so does an entry exactly at the next midnight.
            DateTime tmr = to.AddDays(1);
            using (DataLayer.EDMX.epsEntities1 dbEPS = new DataLayer.EDMX.epsEntities1())
            {
                var v = from c in dbEPS.invoice_valid_days_audit
                        where c.auditdate >= frm && c.auditdate <= tmr
                        select new InvoiceDays
                        {
                            AuditID = c.auditid,
                            AuditAction = c.auditaction,
                            Valid_Days = c.valid_days,
                            Audit_Date = c.auditdate,
                            AuditDone = "admin"
                        };
                if (v != null && v.Count() > 0)
                {
                    return v.ToList();
                }

                else
                {

                    return null;
                }
            }
        }
    }
}
