/*
 * Stores one axle overload charge row and runs the database work on the overload_axel_charges
 * table and its audit table. A row holds a weight band, a currency, an amount, up to eight group
 * values and an effective date. Each method opens its own epsEntities1 context, calls SaveChanges
 * at most once and disposes the context, so no state is shared between calls. No method reads the
 * instance's own properties: callers pass values in and get new OverloadAxel objects back. Setting
 * a row's history column to "yes" hides it from GetOverloadAxel, and AxelODWeight picks the charge
 * in force for a given weight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;
using System.Transactions;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class OverloadAxel
    {


        #region PopCriteria



        /// <summary>
        /// Key of the charge row. AddAxelOverload never sets it, and EAxelOverload and
        /// ValidateEffective leave it at zero, so only GetOverloadAxel, the audit getters and
        /// AxelODWeight return it filled.
        /// </summary>
        public long Over_Charg_Sno { get; set; }
        public long Over_Weight_From { get; set; }
        public long Over_Weight_To { get; set; }
        public string Currency_Code { get; set; }
        public long Charge_Amount { get; set; }
        /// <summary>
        /// AddAxelOverload stores all eight nullable group values, but updates and reads handle
        /// only Group1 to Group4. Group5 to Group8 are therefore written once at insert and never
        /// returned by these methods.
        /// </summary>
        public decimal? Group1 { get; set; }
        public decimal? Group2 { get; set; }
        public decimal? Group3 { get; set; }
        public decimal? Group4 { get; set; }
        public decimal? Group5 { get; set; }
        public decimal? Group6 { get; set; }
        public decimal? Group7 { get; set; }
        public decimal? Group8 { get; set; }
        public DateTime Effective_Date { get; set; }

        /// <summary>
        /// AuditBy is written on insert and update. AuditID, AuditAction and Audit_Date are filled
        /// only when rows are read from the audit table, and AuditDone is then set to a constant.
        /// </summary>
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }


        #endregion

        #region OverloadAxelEntry
        /// <summary>
        /// Method to Add New OverLoad Charges
        /// </summary>
        /// <param name="ola">OverloadAxel Items</param>
        public void AddAxelOverload(OverloadAxel ola)
        {
            using (var obj = new epsEntities1())
            {

                // The audit date comes from the local clock, not from the caller, while the
                // effective date is stored exactly as given. The key is not assigned here.
                overload_axel_charges ac = new overload_axel_charges()
                {
                    over_weight_from = ola.Over_Weight_From,
                    over_weight_to = ola.Over_Weight_To,
                    currency_code = ola.Currency_Code,
                    charge_amount = ola.Charge_Amount,
                    effective_date = ola.Effective_Date,
                    auditby = ola.AuditBy,
                    auditdate = DateTime.Now,
                    group1 = ola.Group1,
                    group2 = ola.Group2,
                    group3 = ola.Group3,
                    group4 = ola.Group4,
                    group5 = ola.Group5,
                    group6 = ola.Group6,
                    group7 = ola.Group7,
                    group8 = ola.Group8
                };

                // AddObject only queues the insert; SaveChanges writes it, and without it the row
                // would be lost when the context is disposed.
                obj.overload_axel_charges.AddObject(ac);
                obj.SaveChanges();

            }
        }  //Method End

        #endregion

        #region OverloadValidations
        /// <summary>
        /// Check for Duplicate Charges
        /// </summary>
        /// <param name="frm">Weight From</param>
        /// <param name="to">Weight To</param>
        /// <param name="edate">Effective Date</param>
        /// <returns>True if a matching record exists</returns>
        public bool ValidateAxelOverload(int frm, int to, DateTime edate)
        {   // Check for duplicates
            // Adding one second makes the check strictly later: with edate at 10:00:00, a row
            // effective at 10:00:00 does not count, but one at 10:00:01 does.
            var date = edate.AddSeconds(1);
            using (var obj = new epsEntities1())
            {
                IQueryable<overload_axel_charges> axel = obj.overload_axel_charges.Where(c => frm == c.over_weight_from && to == c.over_weight_to && date <= c.effective_date);
                // Returns true when at least one row has the same exact from and to weights and an
                // effective date after edate. Bands that only overlap are not compared.
                if (axel.Count() > 0)
                    return true;
                else
                    return false;
            }

        }

        /// <summary>
        /// Method to Validate Effective Date
        /// </summary>
        /// <param name="frm">Weight From</param>
        /// <param name="to">Weight To</param>
        /// <returns>Latest Effective Date</returns>
        public OverloadAxel ValidateEffective(int frm, int to)
        {   //Validation of Effective Date
            using (var obj = new epsEntities1())
            {
                // Ordering newest first means FirstOrDefault below yields the row with the latest
                // effective date for this exact band, or null when the band has no rows.
                IQueryable<overload_axel_charges> axel = obj.overload_axel_charges.OrderByDescending(c => c.effective_date).Where(c => frm == c.over_weight_from && to == c.over_weight_to);
                // Only the two weights and the effective date are copied; the amount, currency and
                // groups stay at their defaults.
                OverloadAxel ola = axel.Select(c => new OverloadAxel
                {
                    Over_Weight_From = c.over_weight_from,
                    Over_Weight_To = c.over_weight_to,
                    Effective_Date = (DateTime)c.effective_date
                }
                   ).FirstOrDefault();

                if (ola != null)
                    return ola;
                else
                    return null;
            }

        }

        #endregion

        #region DeleteOverloadAxel
        /// <summary>
        /// Method to Delete Axel OverLoad
        /// </summary>
        /// <param name="no">Charg Sno OverLoad Charge</param>
        public void DeleteAxelOverload(int no)
        {

            using (var obj = new epsEntities1())
            {
                // An unknown key finds nothing and the method returns without changes or errors.
                overload_axel_charges axel = obj.overload_axel_charges.Where(n => n.over_charge_sno == no).FirstOrDefault();
                if (axel != null)
                {
                    obj.DeleteObject(axel);
                    obj.SaveChanges();
                }
            }

        }//Method end

        #endregion

        #region UpdateAxelOverload
        /// <summary>
        /// Method to Update Axel OverLoad - Ola Model Values
        /// </summary>
        /// <param name="ola">OverloadAxel Items</param>
        public void UpdateAxelOverload(OverloadAxel ola)
        {

            using (var obj = new epsEntities1())
            {
                // The row is found by Over_Charg_Sno, so the caller must fill that property; with
                // an unknown key nothing is saved.
                overload_axel_charges axel =
                   obj.overload_axel_charges.Where(u => u.over_charge_sno == ola.Over_Charg_Sno).FirstOrDefault();
                if (axel != null)
                {
                    axel.over_weight_from = ola.Over_Weight_From;
                    axel.over_weight_to = ola.Over_Weight_To;
                    axel.currency_code = ola.Currency_Code;
                    axel.charge_amount = ola.Charge_Amount;
                    // The effective date is reset to the current time on every update, and
                    // ola.Effective_Date is not used.
                    axel.effective_date = DateTime.Now;
                    axel.auditdate = DateTime.Now;
                    axel.auditby = ola.AuditBy;
                    axel.group1 = ola.Group1;
                    axel.group2 = ola.Group2;
                    axel.group3 = ola.Group3;
                    axel.group4 = ola.Group4;
                    // Group5 to Group8 are not assigned, so their stored values stay as they were
                    // at insert.
                    obj.SaveChanges();
                }
            }
        }  //Method End

        public void UpdateAxelOverload_Hist_old(int frm, int to)
        {   //History Update
            using (var axel = new epsEntities1())
            {
                // && binds tighter than ||, so a row matches when its upper weight is at most to
                // and either frm or to is at least its lower weight. With frm 100 and to 200, a
                // row 50 to 150 matches, 150 to 180 matches, and 150 to 250 does not.
                var ola =
                   axel.overload_axel_charges.Where(
                       c =>
                       frm >= c.over_weight_from && c.over_weight_to <= to ||
                       to >= c.over_weight_from && c.over_weight_to <= to).ToList();
                // Every matching row is changed in memory, and the single SaveChanges writes them
                // together.
                ola.ForEach(a => a.history = "yes");
                axel.SaveChanges();
            }

        }  //Method End


        public void UpdateAxelOverload_Hist(long sno)
        {   //History Update
            using (var axel = new epsEntities1())
            {

                overload_axel_charges ola =
                   axel.overload_axel_charges.Where(
                       u => u.over_charge_sno == sno).FirstOrDefault();

                if (ola != null)
                {
                    // Once marked, the row no longer appears in GetOverloadAxel. AxelODWeight does
                    // not check this column, so the row can still be chosen as a current charge.
                    ola.history = "yes";
                    axel.SaveChanges();
                }
            }

        }  //Method End


        #endregion

        #region RetrieveOverloadAxel
        /// <summary>
        /// Method to Retrieve Axel Overload
        /// </summary>
        /// <returns>List of Overload Axel</returns>
        public List<OverloadAxel> GetOverloadAxel()
        {
            using (var obj = new epsEntities1())
            {
                // The explicit null test keeps rows whose history was never set, which a SQL
                // inequality alone would drop under three-valued logic. Results are sorted by
                // lower weight ascending.
                var ola = obj.overload_axel_charges
                    .Where(c=>c.history == null || c.history != "yes")
                         .Select(c => new OverloadAxel
                         {
                             Over_Charg_Sno = c.over_charge_sno,
                             Over_Weight_From = c.over_weight_from,
                             Over_Weight_To = c.over_weight_to,
                             Currency_Code = c.currency_code,
                             Charge_Amount = c.charge_amount,
                             Group1 = c.group1,
                             Group2 = c.group2,
                             Group3 = c.group3,
                             Group4 = c.group4,
                             Effective_Date = (DateTime)c.effective_date
                         }

                      ).OrderBy(k => k.Over_Weight_From).ToList();

                // Callers get null rather than an empty list when no active rows exist, so they
                // must check for null before iterating.
                if (ola != null && ola.Count > 0)
                    return ola;
                else
                    return null;              
            }

        } //Method End


        /// <summary>
        /// Method to Get Overload Axel List For Audit Purpose
        /// </summary>
        /// <returns>List of OverloadAxel</returns>
        public List<OverloadAxel> GetOverloadAxel_Audit()
        {
            using (var obj = new epsEntities1())
            {
                // Reads every audit row in the order the database returns it. AuditDone is set to
                // "admin" for each row instead of being read from the table.
                var ola = obj.overload_axel_charges_audit
                     .Select(c => new OverloadAxel
                     {
                         AuditID = c.auditid,
                         AuditAction = c.auditaction,
                         Over_Charg_Sno = c.over_charge_sno,
                         Over_Weight_From = c.over_weight_from,
                         Over_Weight_To = c.over_weight_to,
                         Charge_Amount = c.charge_amount,
                         Currency_Code = c.currency_code,
                         Audit_Date = (DateTime)c.auditdate,
                         AuditDone = "admin"
                     }

                  ).ToList();

                // An empty audit table yields null, not an empty list.
                if (ola != null && ola.Count > 0)
                    return ola;
                else
                    return null;

            }
        }


        /// <summary>
        /// Method to Get Overload Axel List For Audit Purpose
        /// </summary>
        ///  <param name="frm">From Date</param>
        /// <param name="to">To Date</param>
        /// <returns>List of OverloadAxel</returns>
        public List<OverloadAxel> GetOverloadAxel_Audit_Date(DateTime frm, DateTime to)
        {
            // Adding a day makes the end date cover the whole of its day when it is given at
            // midnight. For example, to at midnight becomes midnight of the next day, and the <=
            // test also takes in an entry stamped exactly at that next midnight.
            DateTime dtt = to.AddDays(1);
            using (var obj = new epsEntities1())
            {
                IQueryable<overload_axel_charges_audit> axel =obj.overload_axel_charges_audit.Where(c => c.auditdate >= frm && c.auditdate <= dtt);
                var ola = axel
                     .Select(c => new OverloadAxel
                     {
                         AuditID = c.auditid,
                         AuditAction = c.auditaction,
                         Over_Charg_Sno = c.over_charge_sno,
                         Over_Weight_From = c.over_weight_from,
                         Over_Weight_To = c.over_weight_to,
                         Charge_Amount = c.charge_amount,
                         Currency_Code = c.currency_code,
                         Audit_Date = (DateTime)c.auditdate,
                         AuditDone = "admin"
                     }

                      ).ToList();

                // Null is returned when no audit entry falls in the range.
                if (ola != null && ola.Count > 0)
                    return ola;
                else
                    return null;

            }
        }


        /// <summary>
        /// Method to Get Axel Overload Details Based Over Charg Sno
        /// </summary>
        /// <param name="axelID">Overcharg SNo</param>
        /// <returns>Instance of OverloadAxel</returns>
        public OverloadAxel EAxelOverload(int axelID)
        {
            using (var obj = new epsEntities1())
            {
                IQueryable<overload_axel_charges> axel =obj.overload_axel_charges.
                    Where(c => c.over_charge_sno == axelID);
                // Over_Charg_Sno is not copied into the result, so the returned object has a zero
                // key even though it was found by that key.
                var ola = axel
                          .Select(c => new OverloadAxel
                              {
                                  Over_Weight_From = c.over_weight_from,
                                  Over_Weight_To = c.over_weight_to,
                                  Currency_Code = c.currency_code,
                                  Charge_Amount = c.charge_amount,
                                  Group1 = c.group1,
                                  Group2 = c.group2,
                                  Group3 = c.group3,
                                  Group4 = c.group4,
                                  Effective_Date = (DateTime)c.effective_date
                              }
                        ).FirstOrDefault();

                // Null is returned for an unknown key.
                if (ola != null)
                    return ola;
                else
                    return null;
            }
        }

        #endregion

        #region AxelOverLoadWeight
        /// <summary>
        /// Method to Get Axel Overload Details Based Over Charg Weight
        /// </summary>
        /// <param name="Weight">Gross Weight</param>
        /// <returns>Instance of OverloadAxel</returns>
        public OverloadAxel AxelODWeight(long Weight)
        {
            using (var obj = new epsEntities1())
            {

                // Both band limits are inclusive, and rows with a future effective date are
                // skipped. Newest first means the latest charge already in force wins. For
                // example, for a weight of 12000 with two rows for 10000 to 15000, both effective
                // in the past, the later one is returned. When a weight sits on a boundary shared
                // by two bands, the newer row of either band wins.
                IQueryable<overload_axel_charges> axel = obj.overload_axel_charges.OrderByDescending(c => c.effective_date)
                    .Where(c => Weight >= c.over_weight_from && Weight <= c.over_weight_to&& c.effective_date <= DateTime.Now);

                // Only the key, currency, amount and Group1 to Group4 are returned; the weights
                // and effective date stay at their defaults.
                var ola = axel.Select(c => new OverloadAxel
                {
                    Over_Charg_Sno = c.over_charge_sno,
                    Currency_Code = c.currency_code,
                    Charge_Amount = (long)(int)c.charge_amount,
                    Group1 = c.group1,
                    Group2 = c.group2,
                    Group3 = c.group3,
                    Group4 = c.group4
                }
                    ).FirstOrDefault();

                // Null means no band covers this weight as of now.
                if (ola != null)
                    return ola;
                else
                    return null;


            }
        } //Method End

        #endregion


    }
}
