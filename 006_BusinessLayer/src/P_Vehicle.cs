/*
 * Keeps a table of permit vehicle types through the Entity Framework context epsEntities1, and
 * reads the matching audit table. Each method opens its own context in a using block, runs one
 * query or one change, and disposes the context, so calls share no state except the database. A
 * row is retired by UpdateVehHist setting history to "yes", and ValidateVehicle and GetVehicles
 * then skip it, while DeleteVehicle removes the row outright. The list readers return null rather
 * than an empty list when nothing matches, so callers must test for null before iterating.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace BusinessLayer
{
    namespace BusinessEntities.Admin
    {
        /// <summary>
        /// Serves both as the record the queries fill in and as the object that runs them; no
        /// method reads the fields of its own instance, only those of the argument pv or the key
        /// passed in.
        /// </summary>
        public class P_Vehicle
        {
            /// <summary>
            /// Maps to vehicle_sno, the key that every lookup, update and delete below matches on.
            /// </summary>
            public int Vehicle_SNO { get; set; }
            public string Vehicle_Name { get; set; }
            public int NO_Registrations { get; set; }
            public DateTime Effective_Date { get; set; }
            /// <summary>
            /// The audit properties are filled only by the two audit readers; the plain readers
            /// leave them at their defaults.
            /// </summary>
            public long AuditBy { get; set; }
            public DateTime Audit_Date { get; set; }
            public string AuditAction { get; set; }
            public string AuditDone { get; set; }
            public long AuditID { get; set; }
            /// <summary>
            /// No query here fills History; UpdateVehHist sets the history column directly on the
            /// stored row.
            /// </summary>
            public string History { get; set; }


            /* Adding new vehicle into table*/
            public void AddVehicle(P_Vehicle pv)
            {
                // Both effective_date and auditdate take the current server time, so
                // pv.Effective_Date and pv.Audit_Date are not used, and vehicle_sno is not set
                // here.
                using (epsEntities1 db = new epsEntities1())
                {
                    permit_vehicles pVeh = new permit_vehicles()
                    {
                       vehicle_name=pv.Vehicle_Name,
                       no_registrations=pv.NO_Registrations,
                       effective_date=DateTime.Now,
                       auditby=pv.AuditBy,
                       auditdate=DateTime.Now,
                    };
                    // AddObject only queues the insert; the row reaches the database when
                    // SaveChanges runs.
                    db.permit_vehicles.AddObject(pVeh);
                    db.SaveChanges();
                }
            }


            //validate vehicle by vehicle name
            public bool ValidateVehicle(string vehiclename)
            {
                using (epsEntities1 db = new epsEntities1())
                {
                    // The explicit null test is needed because a SQL comparison of a null history
                    // with "yes" is unknown rather than true, so a null row would otherwise be
                    // dropped; the result is true when at least one active row has exactly this
                    // name.
                    var veh = (from c in db.permit_vehicles where (c.vehicle_name == vehiclename && (c.history == null || c.history != "yes")) select c);

                    if (veh.Count() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }


            /*Get Vehicles from database*/
            public List<P_Vehicle> GetVehicles()
            {
                using (epsEntities1 db = new epsEntities1())
                {

                    // Uses the same active-row filter as ValidateVehicle and fills only three
                    // properties, so Audit_Date stays DateTime.MinValue and AuditAction stays null
                    // in each result.
                    var result = from c in db.permit_vehicles
                                 where (c.history == null || c.history != "yes")
                                 select new P_Vehicle
                                 {
                                     Vehicle_SNO = (int)c.vehicle_sno,
                                     Vehicle_Name = c.vehicle_name,
                                     NO_Registrations = (int)c.no_registrations
                                 };

                    List<P_Vehicle> pv = result.ToList();
                    // ToList never returns null, so the first test always passes; an empty result
                    // gives null instead of an empty list.
                    if (pv != null && pv.Count > 0)
                    {
                        return pv;
                    }
                    else
                        return null;
                }
            }


            /*Get Audit data of Vehicles */
            public List<P_Vehicle> GetVehicles_Audit()
            {
                using (epsEntities1 db = new epsEntities1())
                {
                    // Reads every audit row with no history filter, and sets AuditDone to the
                    // constant "admin" rather than a stored value.
                    var result = from c in db.permit_vehicles_audit
                                 select new P_Vehicle
                                 {
                                     AuditID = c.auditid,
                                     AuditAction = c.auditaction,
                                     Vehicle_SNO = (int)c.vehicle_sno,
                                     Vehicle_Name = c.vehicle_name,
                                     NO_Registrations = (int)c.no_registrations,
                                     Audit_Date = (DateTime)c.auditdate,
                                     AuditDone = "admin",
                                 };

                    List<P_Vehicle> pv = result.ToList();

                    if (pv != null && pv.Count > 0)
                    {
                        return pv;
                    }
                    else
                        return null;
                }
            }


            /*Get audit data of vehicles based on date*/
            public List<P_Vehicle> GetVehicles_Audit_Date(DateTime frm,DateTime to)
            {
                // With to at midnight of day D, toDate is midnight of D+1, so rows stamped at any
                // time on day D are included; because the test below is <=, a row stamped exactly
                // at midnight of D+1 also matches.
                DateTime toDate=to.AddDays(1);
                using (epsEntities1 db = new epsEntities1())
                {
                    var res = db.permit_vehicles_audit.Where(c => (c.auditdate >= frm && c.auditdate <= toDate));

                    var result = from c in res
                                 select new P_Vehicle
                                 {
                                     AuditID = c.auditid,
                                     AuditAction = c.auditaction,
                                     Vehicle_SNO = (int)c.vehicle_sno,
                                     Vehicle_Name = c.vehicle_name,
                                     NO_Registrations = (int)c.no_registrations,
                                     Audit_Date = (DateTime)c.auditdate,
                                     AuditDone = "admin",
                                 };

                    List<P_Vehicle> pv = result.ToList();

                    if (pv != null && pv.Count > 0)
                    {
                        return pv;
                    }
                    else
                        return null;
                }
            }


            /*Get Vehicles based on Vehicle SNO*/
            public P_Vehicle EditVehicle(int sno)
            {
                using (epsEntities1 db = new epsEntities1())
                {
                    // Ignores history, so a retired row can still be loaded; FirstOrDefault gives
                    // null when no row has this key.
                    var veh = db.permit_vehicles.Where(c => c.vehicle_sno == sno);
                    var result = from c in veh
                                 select new P_Vehicle
                                 {
                                     Vehicle_SNO = (int)c.vehicle_sno,
                                     Vehicle_Name = c.vehicle_name,
                                     NO_Registrations = (int)c.no_registrations
                                 };

                    P_Vehicle pv = result.FirstOrDefault();
                    if (pv != null)
                    {
                        return pv;
                    }
                    else
                        return null;
                }
            }


            /* Delete Vehicles based on SNO*/
            public void DeleteVehicle(long no)
            {
                using (epsEntities1 db = new epsEntities1())
                {
                    // Removes the row itself rather than setting history, and does nothing when
                    // the key is not found.
                    permit_vehicles p = db.permit_vehicles.Where(n => n.vehicle_sno == no).FirstOrDefault();
                    if (p != null)
                    {
                        db.DeleteObject(p);
                        db.SaveChanges();
                    }
                }
            }


            /*Get vehicle name based on vehicle type*/
            public P_Vehicle GetVehicleName(long sno)
            {
                using (epsEntities1 db = new epsEntities1())
                {
                    // Returns the same fields as EditVehicle, but takes the key as a long.
                    var res = db.permit_vehicles.Where(c => c.vehicle_sno == sno);
                    var result = from c in res
                                 select new P_Vehicle
                                 {
                                     Vehicle_SNO = (int)c.vehicle_sno,
                                     Vehicle_Name = c.vehicle_name,
                                     NO_Registrations = (int)c.no_registrations
                                 };
                    P_Vehicle x = result.FirstOrDefault();

                    if (x != null)
                    {
                        return x;
                    }
                    else
                        return null;
                }
            }


            /*Get registration count based on vehicle type*/
            public P_Vehicle RegCount(long configtype)
            {
                using (epsEntities1 db = new epsEntities1())
                {
                    // Despite its parameter name, configtype is matched against vehicle_sno.
                    var res = db.permit_vehicles.Where(c => c.vehicle_sno == configtype);
                    var result = from c in res
                                 select new P_Vehicle
                                 {
                                     // Only NO_Registrations is filled; Vehicle_Name stays null
                                     // and Vehicle_SNO stays 0 in the result.
                                     NO_Registrations = (int)c.no_registrations
                                 };
                    P_Vehicle x = result.FirstOrDefault();

                    if (x != null)
                    {
                        return x;
                    }
                    else
                        return null;
                }
            }


            /*Update Vehicle Details Based on SNO*/
            public void UpdateVehicle(P_Vehicle pv)
            {
                using (epsEntities1 db = new epsEntities1())
                {

                    // The loaded entity is tracked by the context, so assigning its properties is
                    // enough for SaveChanges to write an UPDATE; an unknown Vehicle_SNO is
                    // silently ignored.
                    var j = db.permit_vehicles.Where(u => u.vehicle_sno == pv.Vehicle_SNO).FirstOrDefault();
                    if (j != null)
                    {
                        j.vehicle_name = pv.Vehicle_Name;
                        j.no_registrations = pv.NO_Registrations;
                        // effective_date is left unchanged here, while auditdate takes the server
                        // time as in AddVehicle.
                        j.auditdate = DateTime.Now;
                        j.auditby = pv.AuditBy;
                        db.SaveChanges();
                    }
                }
            }


            /*Update History of vehicles based on SNO*/
            public void UpdateVehHist(P_Vehicle pv)
            {
                using (epsEntities1 db = new epsEntities1())
                {

                    // Sets exactly the value "yes" that the filters in ValidateVehicle and
                    // GetVehicles exclude, so the row drops out of those results but can still be
                    // read by EditVehicle, GetVehicleName and RegCount.
                    var j = db.permit_vehicles.Where(u => u.vehicle_sno == pv.Vehicle_SNO).FirstOrDefault();
                    if (j != null)
                    {
                        j.history = "yes";
                        j.auditdate = DateTime.Now;
                        j.auditby = pv.AuditBy;
                        db.SaveChanges();
                    }
                }
            }
        }
    }
}
