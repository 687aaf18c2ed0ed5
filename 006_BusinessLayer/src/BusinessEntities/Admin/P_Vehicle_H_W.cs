/*
 * Stores and reads height/width ranges for permit vehicles, opening a new epsEntities1 context
 * inside each method. AddVehicleHW inserts a range, and ValidateHW reports whether a proposed
 * range collides with one already stored for the same vehicle. GetVehiclesHW and EditVehicleHW
 * join ranges to permit_vehicles to add the vehicle name. UpdateVehicleHW rewrites the bounds of a
 * row found by its sno, and RegCount reads a vehicle's registration count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;
namespace BusinessLayer.BusinessEntities.Admin
{
    public class P_Vehicle_H_W
    {
        public long SNO { get; set; }
        public long Vehicle_SNO { get; set; } 
        public string Vehicle_Name { get; set; }
        /// <summary>
        /// Lower and upper bounds of the range, both treated as inclusive by ValidateHW.
        /// </summary>
        public decimal H_W_From { get; set; }
        public decimal H_W_To { get; set; }
        
        public DateTime Effective_Date { get; set; }

        public long AuditBy { get; set; }
        /// <summary>
        /// Reads every value from pv, not from this instance; both effective_date and auditdate
        /// take the current time, so pv.Effective_Date is never read.
        /// </summary>
        public void AddVehicleHW(P_Vehicle_H_W pv)
        {
            using (var db = new epsEntities1()) 
            {
                permit_vehicle_height_width pvhw = new permit_vehicle_height_width
                {
                    vehicle_sno = pv.Vehicle_SNO,
                    h_w_from=pv.H_W_From,
                    h_w_to = pv.H_W_To,
                    effective_date = System.DateTime.Now,
                    auditby = pv.AuditBy,
                    auditdate = System.DateTime.Now
                };
                db.permit_vehicle_height_width.AddObject(pvhw);

                db.SaveChanges();
            }
        }

        /// <summary>
        /// wf and wt are the proposed bounds and sno is the vehicle's sno, not a range sno; true
        /// means a collision was found.
        /// </summary>
        public bool ValidateHW(decimal wf,decimal wt , long sno) 
        {
            using (var db = new epsEntities1()) 
            {
                // Counts as overlapping when the new range and a stored range share any value,
                // ends included, so a new range that fully encloses a stored one is caught too.
                var w = db.permit_vehicle_height_width.Where(c => (wf <= c.h_w_to && wt >= c.h_w_from) && (c.vehicle_sno == sno));
                // Example: stored 2.0–3.0 and proposed 3.0–4.0 give 3.0 <= 3.0 and 4.0 >= 2.0, so
                // the shared end value alone returns true.
                if (w.Count() > 0)
                {
                    return true;
                }
                else 
                {
                    return false;
                }
            }
        }
        public List<P_Vehicle_H_W> GetVehiclesHW() 
        {
            using (var db = new epsEntities1())
            {
                // Inner join, so a range whose vehicle_sno has no permit_vehicles row is left out;
                // Effective_Date is not filled.
                var v = (from c in db.permit_vehicle_height_width.Join(db.permit_vehicles, c => c.vehicle_sno, a => a.vehicle_sno, (c, a) => new P_Vehicle_H_W
                {
                    SNO = c.sno,
                    Vehicle_SNO = (int)c.vehicle_sno,
                    Vehicle_Name= a.vehicle_name,
                    H_W_From=(decimal)c.h_w_from,
                    H_W_To=(decimal)c.h_w_to

                })

                         select c).ToList();
                // Returns null instead of an empty list when nothing matches, so callers must test
                // for null.
                if (v != null && v.Count > 0) 
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }

        }
        /// <summary>
        /// Returns null when no range has this sno or its vehicle has no permit_vehicles row.
        /// </summary>
        public P_Vehicle_H_W EditVehicleHW(int sno) 
        {
            using (var db = new epsEntities1())
            {
                // Filters on the range's own sno, the key that UpdateVehicleHW matches on.
                var v = (from c in db.permit_vehicle_height_width.Join(db.permit_vehicles, c => c.vehicle_sno, a => a.vehicle_sno, (c, a) => new { c, a })
                         where c.c.sno==sno
                         select new P_Vehicle_H_W
                {
                    SNO = c.c.sno,
                    Vehicle_SNO = (int)c.c.vehicle_sno,
                    Vehicle_Name = c.a.vehicle_name,
                    H_W_From = (decimal)c.c.h_w_from,
                    H_W_To = (decimal)c.c.h_w_to

                }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }

        }

        /// <summary>
        /// configtype is compared with vehicle_sno; only NO_Registrations is filled, and null comes
        /// back when no vehicle matches.
        /// </summary>
        public P_Vehicle RegCount(int configtype) 
        {
            using (var db = new epsEntities1()) 
            {
                var v = db.permit_vehicles.Where(c => c.vehicle_sno == configtype).Select(c => new P_Vehicle()
                    {
                        NO_Registrations = (int)c.no_registrations,
                    }).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
        
        }

        public void UpdateVehicleHW(P_Vehicle_H_W pv)
        {
            using (var db = new epsEntities1())
            {
                // When no row has this sno the method does nothing; vehicle_sno and effective_date
                // are left as stored.
                var pver = db.permit_vehicle_height_width.Where(u => u.sno == pv.SNO).FirstOrDefault();
                if (pver != null)
                {
                    pver.h_w_from = pv.H_W_From;
                    pver.h_w_to = pv.H_W_To;
                    pver.auditby = pv.AuditBy;
                    pver.auditdate = System.DateTime.Now;
                    db.SaveChanges();
                }
            }
        }

    }
}
