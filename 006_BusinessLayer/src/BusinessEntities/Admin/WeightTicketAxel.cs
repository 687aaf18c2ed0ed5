/*
 * Moves one vehicle's per-axle weighing data and its surcharge rows between callers and the entity
 * store, and reads them back by application number or weight ticket. The same class is both the
 * data carrier and the service: callers fill a WeightTicketAxel and pass it to the insert methods,
 * and the read methods return new instances with only some properties set. Each method opens its
 * own epsEntities1 context and disposes it before returning, so no tracked state is shared between
 * calls. Detail rows reach an application only through weight_ticket_master, joined on the ticket
 * number.
 */
using DataLayer.EDMX;
using System.Linq;
using System.Collections.Generic;
using System;
namespace BusinessLayer.BusinessEntities.Admin
{
    public class WeightTicketAxel
    {
        public long SNo { get; set; }
        /// <summary>
        /// Holds the weight_ticket_sno of the ticket's master row; the joins in CheckPDetails and
        /// GetAxels match detail rows to applications through this value.
        /// </summary>
        public long Weight_Ticket_SNo { get; set; }
        public string Axel_No { get; set; }
        public long Axel_Allowed_Weight { get; set; }
        public long Axel_Actual_Weight { get; set; }
        public long Adjusted_Weight { get; set; }
        public long Overload_Weight { get; set; }
        public decimal Fees { get; set; }
        public long Axel_Surcharge_Amount { get; set; }
        public decimal Surcharge { get; set; }
        public decimal Axel_GVM_Surcharge { get; set; }
        public string Surcharge_Type { get; set; }
        public long AuditBy { get; set; }
        public string Axle_Space { get; set; }
        /// <summary>
        /// Filled only by GetSurchargeRate, from the newest surcharge_rate row.
        /// </summary>
        public long Surcharge_Rate { get; set; }

        /// <summary>
        /// Inserts one weight_ticket_details row per call, so a ticket with several axles needs one
        /// call per axle. Surcharge, Axel_GVM_Surcharge and Surcharge_Type are not written here;
        /// they go to a separate table through AxelSurcharge.
        /// </summary>
        public void AddWeightAxel(WeightTicketAxel wta)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                weight_ticket_details wtd = new weight_ticket_details()
                {
                    weight_ticket_no = wta.Weight_Ticket_SNo,
                    axel_no = wta.Axel_No,
                    axel_allowed_weight = wta.Axel_Allowed_Weight,
                    axel_actual_weight = wta.Axel_Actual_Weight,
                    adjusted_weight = wta.Adjusted_Weight,
                    overload_weight = wta.Overload_Weight,
                    fees = wta.Fees,
                    axel_surcharge_amount = wta.Axel_Surcharge_Amount,
                    auditby = wta.AuditBy,
                    auditdate = DateTime.Now,
                    axle_space =  wta.Axle_Space

                };
                dc.weight_ticket_details.AddObject(wtd);
                dc.SaveChanges();
            }
        }
        /// <summary>
        /// Returns true when at least one detail row has adjusted_weight equal to the argument, and
        /// false when none does.
        /// </summary>
        public bool ValidateAxel(long sno)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var varaxel = (from c in dc.weight_ticket_details where c.adjusted_weight == sno select c);
                if (varaxel.Count() > 0)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Writes the ticket-level surcharge row that GetTotalSurcharge later reads back and
        /// DeleteAxelSurcharge removes.
        /// </summary>
        public void AxelSurcharge(WeightTicketAxel wta)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                weight_axel_surcharge wtd = new weight_axel_surcharge()
                {
                    weight_ticket_no = wta.Weight_Ticket_SNo,
                    surcharge = wta.Surcharge,
                    axel_gvm_surcharge = wta.Axel_GVM_Surcharge,
                    surcharge_type = wta.Surcharge_Type          

                };
                dc.weight_axel_surcharge.AddObject(wtd);
                dc.SaveChanges();
            }
        }
        /// <summary>
        /// Returns only axle number, allowed and actual weight and spacing; every other property
        /// keeps its default.
        /// </summary>
        public List<WeightTicketAxel> CheckPDetails(string appno)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var vardetails = (from c in dc.weight_ticket_details

                                 join a in dc.weight_ticket_master on c.weight_ticket_no equals a.weight_ticket_sno
                                 where a.application_no == appno
                                 select new WeightTicketAxel
                                 {
                                     Axel_No = c.axel_no,
                                     Axel_Allowed_Weight = (long)c.axel_allowed_weight,
                                     Axel_Actual_Weight = (long)c.axel_actual_weight,
                                     Axle_Space = c.axle_space
                                 }).ToList();
                // An application with no detail rows yields null rather than an empty list, so
                // callers must check for null before iterating.
                if (vardetails != null && vardetails.Count > 0)
                    return vardetails;
                else
                    return null;
            }

        }

        /// <summary>
        /// Picks the row with the latest effective_date, so a newer rate replaces older ones
        /// without deleting them; returns null when the table is empty.
        /// </summary>
        public WeightTicketAxel GetSurchargeRate()
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var varsurcharge = (from c in dc.surcharge_rate orderby c.effective_date descending
                                select new WeightTicketAxel
                                {
                                    Surcharge_Rate = c.rate,
                                }).FirstOrDefault();
                if (varsurcharge != null)
                    return varsurcharge;
                else
                    return null;
            }

        }

        /// <summary>
        /// Without an ordering, if a ticket has several surcharge rows, the one returned is
        /// whichever the database yields first; returns null when there are none.
        /// </summary>
        public WeightTicketAxel GetTotalSurcharge(long wno)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var varsurcharge = (from c in dc.weight_axel_surcharge where c.weight_ticket_no == wno
                                    select new WeightTicketAxel
                                    {
                                        Axel_GVM_Surcharge = (decimal)c.axel_gvm_surcharge,
                                        Surcharge_Type = c.surcharge_type,
                                    }).FirstOrDefault();
                if (varsurcharge != null)
                    return varsurcharge;
                else
                    return null;
            }

        }

        /// <summary>
        /// Marks every detail row of the ticket for deletion and removes them all in one
        /// SaveChanges call.
        /// </summary>
        public void DeleteAxel(long no)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var toUpdate = (from n in dc.weight_ticket_details
                                where n.weight_ticket_no == no
                                select n);
                foreach (var eventupdate in toUpdate)
                {
                    dc.weight_ticket_details.DeleteObject(eventupdate);
                }
                dc.SaveChanges();

            }
        }

        /// <summary>
        /// Removes only the first matching surcharge row; if none exists, nothing is saved.
        /// </summary>
        public void DeleteAxelSurcharge(long no)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var axel = dc.weight_axel_surcharge.Where(n => n.weight_ticket_no == no).FirstOrDefault();
                if (axel != null)
                {
                    dc.DeleteObject(axel);
                    dc.SaveChanges();
                }

            }
        }


        /// <summary>
        /// Unlike CheckPDetails, this projection includes overload weight, fees and surcharge
        /// amount but leaves out axle spacing; it also returns null when the application has no
        /// detail rows.
        /// </summary>
        public List<WeightTicketAxel> GetAxels(string appno)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var vardetails = (from c in dc.weight_ticket_details

                                  join a in dc.weight_ticket_master on c.weight_ticket_no equals a.weight_ticket_sno
                                  where a.application_no == appno
                                  select new WeightTicketAxel
                                  {
                                      Axel_No = c.axel_no,
                                      Axel_Actual_Weight = (long)(int)c.axel_actual_weight,
                                      Axel_Allowed_Weight = (long)(int)c.axel_allowed_weight,
                                      Overload_Weight = (long)(int)c.overload_weight,
                                      Fees = (decimal)c.fees,
                                      Axel_Surcharge_Amount = (long)(int)c.axel_surcharge_amount,
                                     
                                  }
                         ).ToList();
                if (vardetails != null && vardetails.Count > 0)
                    return vardetails;
                else
                    return null;
            }

        }
    }
}
