/*
 * Carries a set of fee-related text values, all held as strings, and moves them to and from the
 * lang_fee table through the epsEntities1 data context. A caller can check whether any row exists,
 * insert a new row, overwrite the first row in place, or read the first row back into a new
 * object. Each method opens and disposes its own context, so no context or tracked entity is
 * shared between calls. The insert and update read their values from the argument rather than from
 * the instance they are called on. Neither query filters or orders, so both act on whichever row
 * the store returns first.
 */
using System;
using System.Linq;
using System.Web;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Language_Fees
    {
        /// <summary>
        /// GetFees copies only the string properties, so on an object it returns, this stays 0 and
        /// Created_Date stays DateTime.MinValue.
        /// </summary>
        public long SNO { get; set; }
        public string Axle { get; set; }
        public string Axle_Actual { get; set; }
        public string Axle_Allowed { get; set; }
        public string Over_Weight { get; set; }
        public string Fees { get; set; }
        public string Axle_Surcharge { get; set; }
        public string Axle_Config { get; set; }
        public string GVM_Actual { get; set; }
        public string GVM_Allowed { get; set; }
        public string GVM_Surcharge { get; set; }
        public string Permit_Fee { get; set; }
        public string Surcharge_Fee { get; set; }
        public string Total_Per_Fee { get; set; }
        public string Total_Fee { get; set; }
        public string Surcharges { get; set; }
        public string Mean { get; set; }
        /// <summary>
        /// Read from and written to the spot_buying column.
        /// </summary>
        public string Sport_Buying { get; set; }
        public string Spot_Selling { get; set; }
        public string Ref_No { get; set; }
        public string One { get; set; }
        public string As_On { get; set; }
        public string Other1 { get; set; }
        public string Other2 { get; set; }
        public string Other3 { get; set; }
        public string Other4 { get; set; }
        public string Other5 { get; set; }
        public DateTime Created_Date { get; set; }
        


        public DateTime AuditDate
        {
            get;
            set;
        }

        /// <summary>
        /// The only audit property the insert and update write, into the auditby column; the other
        /// audit properties are not read by these methods.
        /// </summary>
        public long AuditBY
        {
            get;
            set;
        }

        public string AuditAction
        {
            get;
            set;
        }

        public string AuditDone
        {
            get;
            set;
        }

        public long AuditID
        {
            get;
            set;
        }

        public void AddUser(Language_Fees reg)
        {
            // All values come from reg, not from this instance; SNO and Created_Date are not
            // copied.
            using (DataLayer.EDMX.epsEntities1 context = new DataLayer.EDMX.epsEntities1())
            {
                DataLayer.EDMX.lang_fee Objuser = new DataLayer.EDMX.lang_fee
                {
                    axle = reg.Axle,
                    axle_actual = reg.Axle_Actual,
                    axle_allowed = reg.Axle_Allowed,over_weight = reg.Over_Weight,
                    fees = reg.Fees,axle_surcharge = reg.Axle_Surcharge, axle_config=reg.Axle_Config,gvm_actual=reg.GVM_Actual,
                    gvm_allowed=reg.GVM_Allowed,gvm_surcharge=reg.GVM_Surcharge, permit_fee = reg.Permit_Fee, surcharge_fee = reg.Surcharge_Fee,
                    total_per_fee = reg.Total_Per_Fee,total_fee = reg.Total_Fee, surcharges = reg.Surcharges, mean = reg.Mean, spot_buying = reg.Sport_Buying ,
                    spot_selling = reg.Spot_Selling ,ref_no = reg.Ref_No ,one = reg.One, as_on = reg.As_On,other1 = reg.Other1, other2 = reg.Other2,
                    effective_date = DateTime.Now ,audit_date = DateTime.Now, auditby = reg.AuditBY, other3 = reg.Other3, other4 = reg.Other4,other5 = reg.Other5
                };
                // AddObject only marks the entity as added; nothing reaches the database until
                // SaveChanges runs, before the context is disposed.
                context.lang_fee.AddObject(Objuser);
                context.SaveChanges();

            }


        }
        public bool ValidateFee()
        {
            bool isExists;
            using (DataLayer.EDMX.epsEntities1 Context = new DataLayer.EDMX.epsEntities1())
            {
                var contExist = from u in Context.lang_fee select u;
                // Count() is translated into a single COUNT query, so no rows are loaded; any row
                // at all gives true, whatever its field values.
                if (contExist.Count() > 0)
                {
                    isExists = true;
                }
                else
                    isExists = false;

            }
            return isExists;
        }
        public Language_Fees GetFees()
        {

            using (DataLayer.EDMX.epsEntities1 Context = new DataLayer.EDMX.epsEntities1())
            {


                // Projecting into Language_Fees inside the query yields an object the context does
                // not track, so it stays usable after the context is disposed. Properties not
                // listed keep their defaults, for example SNO 0 and AuditBY 0, so passing this
                // object straight to UpdateContact would write auditby as 0.
                Language_Fees gst = (from c in Context.lang_fee
                                     select new Language_Fees
                                    {
                                         Axle = c.axle, 
                                         Axle_Actual = c.axle_actual, 
                                         Axle_Allowed=c.axle_allowed,
                                         Over_Weight=c.over_weight,
                                         Fees=c.fees,
                                         Axle_Surcharge=c.axle_surcharge, 
                                         Axle_Config=c.axle_config, 
                                         GVM_Actual=c.gvm_actual,
                                         GVM_Allowed=c.gvm_allowed, 
                                         GVM_Surcharge=c.gvm_surcharge, 
                                         Permit_Fee=c.permit_fee, 
                                         Surcharge_Fee=c.surcharge_fee,
                                         Total_Per_Fee=c.total_per_fee,
                                         Total_Fee=c.total_fee, 
                                         Surcharges=c.surcharges, 
                                         Mean=c.mean, 
                                         Sport_Buying=c.spot_buying,
                                         Spot_Selling=c.spot_selling, 
                                         Ref_No=c.ref_no,
                                         One=c.one,
                                         As_On=c.as_on,
                                         Other1=c.other1, 
                                         Other2=c.other2, 
                                         Other3=c.other3,
                                         Other4=c.other4,
                                         Other5=c.other5                        

                }).FirstOrDefault();
                // Both branches return the value of gst; null means the table had no rows.
                if (gst != null)
                {
                    return (gst);
                }
                else
                    return null;
            }
        }
        public void UpdateContact(Language_Fees reg)
        {
            using (DataLayer.EDMX.epsEntities1 Context = new DataLayer.EDMX.epsEntities1())
            {
                // The row is loaded inside this context so that the property assignments below are
                // tracked and SaveChanges can write them as an update.
                DataLayer.EDMX.lang_fee user = (from u in Context.lang_fee


                                  select u).FirstOrDefault();

                // With no row present nothing is written and the caller gets no signal; this
                // method never falls back to inserting.
                if (user != null)
                {
                    user.axle = reg.Axle;
                    user.axle_actual = reg.Axle_Actual;
                    user.axle_allowed = reg.Axle_Allowed;
                    user.over_weight = reg.Over_Weight;
                    user.fees = reg.Fees;
                    user.axle_surcharge = reg.Axle_Surcharge;
                    user.axle_config = reg.Axle_Config;
                    user.gvm_actual = reg.GVM_Actual;
                    user.gvm_allowed = reg.GVM_Allowed;
                    user.gvm_surcharge = reg.GVM_Surcharge;
                    user.permit_fee = reg.Permit_Fee;
                    user.surcharge_fee = reg.Surcharge_Fee;
                    user.total_per_fee = reg.Total_Per_Fee;
                    user.total_fee = reg.Total_Fee;
                    user.surcharges = reg.Surcharges;
                    user.mean = reg.Mean;
                    user.spot_buying = reg.Sport_Buying;
                    user.spot_selling = reg.Spot_Selling;
                    user.ref_no = reg.Ref_No;
                    user.one = reg.One;
                    user.as_on = reg.As_On;
                    user.other1 = reg.Other1;
                    user.other2 = reg.Other2;
                    // As in AddUser, both timestamps come from the server clock at the time of the
                    // update, not from reg.
                    user.effective_date = DateTime.Now;
                    user.audit_date = DateTime.Now;
                    user.auditby = reg.AuditBY;
                    user.other3 = reg.Other3;
                    user.other4 = reg.Other4;
                    user.other5 = reg.Other5;
                    
                    // Only this call persists the assignments above, and it runs only when a row
                    // was found.
                    Context.SaveChanges();
                }


            }
        }
    }




}
