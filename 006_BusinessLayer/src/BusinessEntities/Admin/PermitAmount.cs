/*
 * Stores and reads permit fee amounts and their audit trail, using the entity context
 * epsEntities1. Every method opens its own context and disposes it before returning, so callers
 * only ever receive detached PermitAmount objects. A row whose history is "yes" counts as
 * archived: GetVFee, ValidateFees and GetFees skip such rows, while the edit, update and delete
 * methods find rows by serial number whether archived or not. Audit listings come from a separate
 * permit_fee_audit table and are read-only here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// The class is both the data carrier and the data access object: its methods take their input
    /// from a PermitAmount argument or a serial number, never from the instance's own properties.
    /// </summary>
    public class PermitAmount
    {
        /// <summary>
        /// Holds permit_fee_sno; the edit, update, history and delete methods all look rows up by
        /// this value.
        /// </summary>
        public long Permit_Fee_SNO { get; set; }
        public long Fee { get; set; }
        public DateTime Effective_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        /// <summary>
        /// AuditAction, AuditDone and AuditID are filled only by the two audit readers; the
        /// fee-table readers leave them at their defaults.
        /// </summary>
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }

        public void AddFee(PermitAmount pa)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                // pa.Effective_Date is ignored; both dates are stamped with the server's local
                // clock when the row is inserted.
                permit_fee data = new permit_fee
                {
                    permit_fee1 = pa.Fee,
                    effective_date = System.DateTime.Now,
                    auditby = pa.AuditBy,
                    auditdate = System.DateTime.Now
                };
                db.permit_fee.AddObject(data);
                db.SaveChanges();
            }
        }


        public PermitAmount GetVFee()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                // Only the active row with the latest effective date is taken; archived rows
                // (history "yes") are excluded.
                var drd = (from c in db.permit_fee.Where(c => c.history == null || c.history != "yes").OrderByDescending(c => c.effective_date)
                           select new PermitAmount
                           {
                               Permit_Fee_SNO = c.permit_fee_sno,
                               Fee = (long)(int)c.permit_fee1

                           }).FirstOrDefault();
                // Null when there is no active row, so callers must check before reading Fee.
                if (drd != null)
                {
                    return drd;

                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// True when at least one non-archived row already holds exactly this fee; archived rows
        /// with the same amount are not counted.
        /// </summary>
        public bool ValidateFees(long fees)
        {
            using (var con = new epsEntities1())
            {
                var drd = con.permit_fee.Where(c => c.permit_fee1 == fees && (c.history == null || c.history != "yes"));
                if (drd.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }


        }

        public List<PermitAmount> GetFees()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                // The rows are not ordered, unlike in GetVFee.
                var tbl = db.permit_fee
                    .Where(c => c.history == null || c.history != "yes");
                   

                var drd = (from c in tbl
                           select new PermitAmount
                           {
                               Permit_Fee_SNO =(long)(int) c.permit_fee_sno,
                               Fee = (long)(int)c.permit_fee1,
                               Effective_Date=(DateTime)c.effective_date

                           }).ToList(); 
                // An empty result becomes null rather than an empty list, so callers need a null
                // check before iterating.
                if (drd != null && drd.Count > 0)
                {
                    return drd;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// No history filter here, so archived rows are returned too; the result is null when no
        /// row has this serial number.
        /// </summary>
        public PermitAmount EditFee(long sno)
        {
            epsEntities1 con = new epsEntities1();
            try
            {
                var drd = (from c in con.permit_fee
                           where c.permit_fee_sno == sno
                           select new PermitAmount
                           {
                               Permit_Fee_SNO = c.permit_fee_sno,
                               Fee = (long)c.permit_fee1

                               
                           }).FirstOrDefault();
                if (drd != null)
                {
                    return drd;

                }
                else
                {
                    return null;
                }

            }
            finally
            {
                // The projection is materialized by FirstOrDefault before this runs, so the
                // returned object stays usable after the context is disposed.
                con.Dispose();
            }


        }

        /// <summary>
        /// Overwrites the fee in place and resets effective_date to now, so the edited row becomes
        /// the newest in GetVFee's ordering; an unknown serial number changes nothing.
        /// </summary>
        public void UpdateAmount(PermitAmount dep)
        {
            epsEntities1 db = new epsEntities1();
            try
            {
                var data = db.permit_fee.Where(u => u.permit_fee_sno == dep.Permit_Fee_SNO).FirstOrDefault();
                if (data != null)
                {

                    data.permit_fee1 = dep.Fee;
                    data.effective_date = System.DateTime.Now;
                    data.auditby = dep.AuditBy;
                    data.auditdate = System.DateTime.Now;
                    db.SaveChanges();
                   
                }
            }
            finally
            {
                db.Dispose();
            }
            
        }

        
        /// <summary>
        /// Archives a row instead of deleting it: once history is "yes", GetVFee, ValidateFees and
        /// GetFees no longer see the row, while EditFee and EditFees still find it.
        /// </summary>
        public void UpdateAmtHist(PermitAmount dep)
        {
            epsEntities1 db = new epsEntities1();
            try
            {
                var data = db.permit_fee.Where(u => u.permit_fee_sno == dep.Permit_Fee_SNO).FirstOrDefault();
                if (data != null)
                {
                    data.history = "yes";
                    data.auditby = dep.AuditBy;
                    data.auditdate = System.DateTime.Now;
                    db.SaveChanges();
                }
            }
            finally
            {
                db.Dispose();
            }

        }


        /// <summary>
        /// Removes the row for good, with no archive step; nothing happens when no row matches.
        /// </summary>
        public void DeleteFee(long no)
        {
            epsEntities1 db = new epsEntities1();
            try
            {
                var data = db.permit_fee.Where(n => n.permit_fee_sno == no).FirstOrDefault();
                if (data != null)
                {
                    db.DeleteObject(data);
                    db.SaveChanges();
                }
            }
            finally
            {
                db.Dispose();
            }

        }

        /// <summary>
        /// Reads every audit row with no filter or ordering, and returns null when the table is
        /// empty.
        /// </summary>
        public List<PermitAmount> GetFees_Audit()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var drd = (from c in db.permit_fee_audit
                           
                           select new PermitAmount
                           {
                               AuditID = (long)c.auditid,
                               AuditAction = c.auditaction,
                               Permit_Fee_SNO = (long)(int)c.permit_fee_sno,
                               Fee = (long)(int)c.permit_fee,
                               Effective_Date = (DateTime)c.effective_date,
                               Audit_Date=(DateTime)c.auditdate,
                               AuditDone=("admin")

                           }).ToList();
                if (drd != null && drd.Count > 0)
                {
                    return drd;
                }
                else
                {
                    return null;
                }
            }
        }


        public List<PermitAmount> GetFees_Audit_Date(DateTime frm, DateTime to)
        {
            // The upper bound is moved one day later so that the whole "to" day is covered: a "to"
            // of midnight on day D gives tom of midnight on day D+1, so an audit at 18:30 on day D
            // matches. The comparison is inclusive, so a row stamped exactly midnight on D+1
            // matches as well.
            System.DateTime tom = to.AddDays(1);
            epsEntities1 db = new epsEntities1();
            try
            {
                 var drd = (
                           from c in db.permit_fee_audit.Where(c => c.auditdate >= frm && c.auditdate <= tom)
                           
                           select new PermitAmount
                           {
                               AuditID = (long)c.auditid,
                               AuditAction = c.auditaction,
                               Permit_Fee_SNO = (long)(int)c.permit_fee_sno,
                               Fee = (long)(int)c.permit_fee,
                               Effective_Date = (DateTime)c.effective_date,
                               Audit_Date=(DateTime)c.auditdate,
                               AuditDone=("admin")

                           }).ToList();
                if (drd != null && drd.Count > 0)
                {
                    return drd;
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                db.Dispose();
            }

        }


        /// <summary>
        /// Behaves like EditFee, including returning archived rows, but takes the serial number as
        /// an int.
        /// </summary>
        public PermitAmount EditFees(int sno)
        {
            using (epsEntities1 con = new epsEntities1())
            {
                var drd = con.permit_fee.Where(c => c.permit_fee_sno == sno).Select(c => new PermitAmount
                {
                    Permit_Fee_SNO = (long)(int)c.permit_fee_sno,
                    Fee = (long)(int)c.permit_fee1
                }).FirstOrDefault();
                if (drd != null)
                {
                    return drd;

                }
                else
                {
                    return null;
                }


            }

        }
        /// <summary>
        /// Unlike UpdateAmount, this leaves effective_date unchanged, so the row keeps its place in
        /// GetVFee's ordering; only the fee and the audit fields change.
        /// </summary>
        public void UpdateFees(PermitAmount pd)
        {
            epsEntities1 db = new epsEntities1();
            try
            {
                var data = db.permit_fee.Where(u => u.permit_fee_sno == pd.Permit_Fee_SNO).FirstOrDefault();
                if (data != null)
                {

                    data.permit_fee1 = pd.Fee;
                    data.auditby = pd.AuditBy;
                    data.auditdate = System.DateTime.Now;
                    db.SaveChanges();
                   
                }
            }
            finally
            {
                db.Dispose();
            }

        }
    }
    
    
}
