/*
 * Manages weight-band overload charges in two shapes: a property bag for one band or audit row,
 * and methods that read and write the overload_gvm_charges and overload_gvm_charges_audit tables.
 * Each method opens its own epsEntities1 context and uses only its parameters, never the
 * instance's properties, so calls share no state and need no order. A row can leave the current
 * list in two ways: deleted outright, or marked with history "yes". List readers return null
 * instead of an empty list, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class OverloadGVM
    {
        /// <summary>
        /// Primary key of a band; only GetOverloadGVM, the audit readers and GVMODWeight fill it.
        /// </summary>
        public long Over_Gvm_Charg_Sno { get; set; }
        public long Over_Weight_From { get; set; }
        public long Over_Weight_To { get; set; }
        public string Currency_Code { get; set; }
        public decimal Charge_Amount { get; set; }
        public DateTime Effective_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        /// <summary>
        /// AuditID, AuditAction, Audit_Date and AuditDone are filled only by the two audit readers.
        /// </summary>
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        /// <summary>
        /// The key is not set here, auditdate comes from the server clock rather than from
        /// olg.Audit_Date, and history is not assigned.
        /// </summary>
        public void AddGVMOverload(OverloadGVM olg)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                overload_gvm_charges ogc = new overload_gvm_charges()
                {
                   
                    over_weight_from = olg.Over_Weight_From,
                    over_weight_to = olg.Over_Weight_To,
                    currency_code = olg.Currency_Code,
                    charge_amount = olg.Charge_Amount,
                    effective_date = olg.Effective_Date,
                    auditby = olg.AuditBy,
                    auditdate = DateTime.Now
                };
                context.overload_gvm_charges.AddObject(ogc);
                context.SaveChanges();
            }
        }
        /// <summary>
        /// Returns true when a row has exactly these bounds and an effective date at least one
        /// second after edate. Adding the second makes a row whose effective date equals edate not
        /// count as a match.
        /// </summary>
        public bool ValidateGVMOverload(int frm, int to, DateTime edate)
        {
            DateTime nedate = edate.AddSeconds(1);
            using (epsEntities1 context = new epsEntities1())
            {
                var gvmov = context.overload_gvm_charges.Where(c =>c.over_weight_from==frm && c.over_weight_to==to && nedate <= c.effective_date);
                // Count() runs a server-side count; any result above zero means a match.
                if (gvmov.Count() > 0)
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
        /// Removes the row permanently; an unknown number is ignored silently.
        /// </summary>
        public void DeleteGVMOverload(int no)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var gvmov = context.overload_gvm_charges.Where(n => n.over_gvm_charge_sno == no).FirstOrDefault();
                if (gvmov != null)
                {
                    context.DeleteObject(gvmov);
                    context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Marks a row as history rather than deleting it, which hides it from GetOverloadGVM while
        /// keeping it in the table.
        /// </summary>
        public void UpdateGVMOverload_Hist(long sno)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var gvmov = context.overload_gvm_charges.Where(u => u.over_gvm_charge_sno== sno).FirstOrDefault();
                if (gvmov!=null)
                {
                    gvmov.history = "yes";
                    context.SaveChanges();
                }
            }
        }
        public List<BusinessEntities.Admin.OverloadGVM> GetOverloadGVM()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Rows whose history is null or anything other than "yes" count as current;
                // results are sorted by lower bound. The casts imply that the bound, amount and
                // date columns can be null.
                var gvmov = context.overload_gvm_charges
                    .Where(c => c.history==null || c.history!="yes")
                    .Select(c => new BusinessEntities.Admin.OverloadGVM()
                    {
                        Over_Gvm_Charg_Sno = c.over_gvm_charge_sno,
                        Over_Weight_From =(long) c.over_weight_from,
                        Over_Weight_To = (long)c.over_weight_to,
                        Currency_Code = c.currency_code,
                        Charge_Amount = (decimal)c.charge_amount,
                        Effective_Date = (DateTime)c.effective_date
                       
                    }).OrderBy(k => k.Over_Weight_From).ToList();
                if (gvmov != null && gvmov.Count > 0)
                {
                    return gvmov;
                }
                else
                {
                    return null;
                }
            }
            
        }
        /// <summary>
        /// Every audit row is returned unfiltered; AuditDone is the constant "admin" for every
        /// entry, and Effective_Date is left at its default.
        /// </summary>
        public List<OverloadGVM> GetOverloadGVM_Audit()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var gvmov = context.overload_gvm_charges_audit.Select(c => new BusinessEntities.Admin.OverloadGVM()
                {
                    AuditID=c.auditid,
                    AuditAction=c.auditaction,
                    Over_Gvm_Charg_Sno = (long)c.over_gvm_charge_sno,
                    Over_Weight_From = (long)c.over_weight_from,
                    Over_Weight_To = (long)c.over_weight_to,
                    Currency_Code = c.currency_code,
                    Charge_Amount = (decimal)c.charge_amount,
                    Audit_Date = (DateTime)c.auditdate,
                    AuditDone="admin"
                }).ToList();
                if (gvmov != null && gvmov.Count > 0)
                {
                    return gvmov;
                }
                else
                {
                    return null;
                }
            }

        }
        public List<OverloadGVM> GetOverloadGVM_Audit_Date(DateTime frm,DateTime to)
        {
            // One day is added so that a to value at midnight still takes in audit entries from
            // later that day; because the comparison is <=, an entry at exactly the next midnight
            // is included too.
            DateTime edate = to.AddDays(1);
            using (epsEntities1 context = new epsEntities1())
            {
                var tov = context.overload_gvm_charges_audit.Where(c => c.auditdate >= frm && c.auditdate <= edate);
                var gvmov = tov.Select(c => new BusinessEntities.Admin.OverloadGVM()
                {
                    AuditID = c.auditid,
                    AuditAction = c.auditaction,
                    Over_Gvm_Charg_Sno = (long)c.over_gvm_charge_sno,
                    Over_Weight_From = (long)c.over_weight_from,
                    Over_Weight_To = (long)c.over_weight_to,
                    Currency_Code = c.currency_code,
                    Charge_Amount = (decimal)c.charge_amount,
                    Audit_Date = (DateTime)c.auditdate,
                    AuditDone="admin"
                }).ToList();
                if (gvmov != null && gvmov.Count > 0)
                {
                    return gvmov;
                }
                else
                {
                    return null;
                }
            }

        }
        /// <summary>
        /// Only the bounds, currency, amount and effective date are copied, so the returned
        /// object's Over_Gvm_Charg_Sno stays 0. The null check changes nothing, because
        /// FirstOrDefault already returns null when no row matches.
        /// </summary>
        public OverloadGVM EGVMOverload(int GVMID)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var gvmov = context.overload_gvm_charges.Where(c => c.over_gvm_charge_sno == GVMID).Select(c => new BusinessEntities.Admin.OverloadGVM()
                {
                    
                    Over_Weight_From =(long) c.over_weight_from,
                    Over_Weight_To =(long) c.over_weight_to,
                    Currency_Code = c.currency_code,
                    Charge_Amount = (decimal)c.charge_amount,
                    Effective_Date=(DateTime)c.effective_date
                    
                }).FirstOrDefault();
                if (gvmov != null)
                {
                    return gvmov;
                }
                else
                {
                    return null;
                }
            }

        }
        /// <summary>
        /// Finds the charge for a weight. Both bounds are inclusive, and rows with future effective
        /// dates are skipped. Sorting by effective date descending makes the newest applicable row
        /// win. Example: for weight 500, a 0–1000 row effective last month and a 400–600 row
        /// effective last week both match, and the 400–600 row is returned.
        /// </summary>
        public OverloadGVM GVMODWeight(long Weight)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var gvmov = context.overload_gvm_charges.OrderByDescending(c =>c.effective_date).Where(c => Weight  >= c.over_weight_from && Weight <= c.over_weight_to
                    && (c.effective_date<=DateTime.Now)).
                    Select(c => new BusinessEntities.Admin.OverloadGVM()
                {
                    Over_Gvm_Charg_Sno=c.over_gvm_charge_sno,
                    Currency_Code =c.currency_code,
                    Charge_Amount = (decimal)c.charge_amount

                }).FirstOrDefault();
                if (gvmov != null)
                {
                    return gvmov;
                }
                else
                {
                    return null;
                }
            }
            
        }
        /// <summary>
        /// Finds the row by ola.Over_Gvm_Charg_Sno and overwrites its bounds, currency, amount and
        /// audit fields. Effective_Date is not copied, so the stored effective date stays as it
        /// was; a missing key does nothing.
        /// </summary>
        public void UpdateGVMOverload(OverloadGVM ola)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var gvmov = context.overload_gvm_charges.Where(u => u.over_gvm_charge_sno == ola.Over_Gvm_Charg_Sno).FirstOrDefault();
                if (gvmov != null)
                {
                    gvmov.over_weight_from = ola.Over_Weight_From;
                    gvmov.over_weight_to = ola.Over_Weight_To;
                    gvmov.currency_code = ola.Currency_Code;
                    gvmov.charge_amount = ola.Charge_Amount;
                    gvmov.auditby = ola.AuditBy;
                    gvmov.auditdate = DateTime.Now;
                    context.SaveChanges();
                }
            }
            
        }
    }
}
