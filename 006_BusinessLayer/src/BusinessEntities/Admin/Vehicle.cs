/*
 * Keeps the vehicle list in step with the database through the epsEntities1 context, with each
 * method opening its own context and saving at once. Rows whose history column is "yes" count as
 * retired: validation and listing skip them, and UpdateVehHist sets that flag instead of removing
 * the row, while DeleteVehicle removes the row outright. Reads copy the rows into new Vehicle
 * objects, so the class serves both as the record passed around and as the service. List methods
 * return null, not an empty list, when nothing matches. Audit history is read from
 * vehicle_list_audit, which none of these methods write.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Linq;
using DataLayer;
using System.Data.Objects;
using System.Web;

using BusinessLayer.Common;
using BusinessLayer.BusinessEntities;
using DataLayer.EDMX;
using System.Transactions;


namespace BusinessLayer.BusinessEntities.Admin
{
    public class Vehicle
    {
        public int SNO { get; set; }
        public string Vehicle_Name { get; set; }

        public DateTime Submit_Date { get; set; }
        /// <summary>
        /// AuditBy is copied into the row on add, update and retire; the other audit members are
        /// filled only by the audit reads.
        /// </summary>
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }

        public void AddVehicle(Vehicle veh)
        {
            using (epsEntities1 c = new epsEntities1())
            {
                // The SNO of veh is not copied. Both dates come from the server clock, not from
                // veh.
                DataLayer.EDMX.vehicle_list ds = new DataLayer.EDMX.vehicle_list
                {
                    vehicle_name = veh.Vehicle_Name,
                    submit_date = DateTime.Now,
                    auditby = veh.AuditBy,
                    auditdate = DateTime.Now,
                };
                c.vehicle_list.AddObject(ds);
                c.SaveChanges();
            }
        }

        public bool ValidateVehicle(string vehname)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Retired rows are left out, so a name used only by a retired vehicle does not
                // count. A true result means an active vehicle already has this name.
                var st = from c in context.vehicle_list where c.vehicle_name == vehname && (c.history == null || c.history != "yes") select c;
                if (st.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public List<Vehicle> GetVehicles()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                List<Vehicle> su = (from c in context.vehicle_list where c.history == null || c.history != "yes" select c).Select(c => new Vehicle
                {
                    SNO = (int)c.sno,
                    Vehicle_Name = c.vehicle_name,
                }).ToList();

                // ToList never gives null, so this turns an empty result into null, and callers
                // must check for null before using the list.
                if (su != null && su.Count > 0)
                    return su;
                else
                    return null;
            }
        }

        public Vehicle EditVehicle(long vid)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // The history flag is not checked here, so a retired vehicle can still be loaded
                // by its number. The result is null when no row matches.
                var student = (from c in context.vehicle_list where c.sno == vid select c).Select(c => new Vehicle
                {
                    SNO = (int)c.sno,
                    Vehicle_Name = c.vehicle_name,
                }).FirstOrDefault();

                if (student != null)
                    return student;
                else
                    return null;
            }
        }

        public void UpdateVehicle(Vehicle veh)
        {
            using (var context = new epsEntities1())
            {
                DataLayer.EDMX.vehicle_list vehv = (from u in context.vehicle_list where u.sno == veh.SNO select u).FirstOrDefault();
                // If no row has veh.SNO, nothing is saved and the caller is not told.
                if (vehv != null)
                {
                    // Only the name and audit fields change; submit_date and history keep their
                    // stored values.
                    vehv.vehicle_name = veh.Vehicle_Name;
                    
                    vehv.auditby = veh.AuditBy;
                    vehv.auditdate = DateTime.Now;
                    context.SaveChanges();
                }
            }
        }


        public void UpdateVehHist(Vehicle veh)
        {
            using (var context = new epsEntities1())
            {
                DataLayer.EDMX.vehicle_list vehv = (from u in context.vehicle_list where u.sno == veh.SNO select u).FirstOrDefault();
                if (vehv != null)
                {
                    // Marks the row as retired, so GetVehicles and ValidateVehicle stop seeing it
                    // while the row stays in the table.
                    vehv.history = "yes";
                    vehv.auditby = veh.AuditBy;
                    vehv.auditdate = DateTime.Now;
                    context.SaveChanges();
                }
            }
        }
        public void DeleteVehicle(long no)
        {
            using (var context = new epsEntities1())
            {
                DataLayer.EDMX.vehicle_list user = (from n in context.vehicle_list where n.sno == no select n).FirstOrDefault();
                if (user != null)
                {
                    // Unlike UpdateVehHist, this removes the row itself, so later lookups by this
                    // number find nothing.
                    context.DeleteObject(user);
                    context.SaveChanges();
                }
            }
        }


        public List<Vehicle> GetVehicles_Audit()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // AuditDone is always the literal "admin", not a value read from the audit row,
                // and the cast on auditdate needs every row to have a date.
                List<Vehicle> su = (from c in context.vehicle_list_audit select c).Select(c => new Vehicle
                {
                    AuditID = c.auditid,
                    AuditAction = c.auditaction,
                    SNO = (int)c.sno,
                    Vehicle_Name = c.vehicle_name,
                    Audit_Date = (DateTime)c.auditdate,
                    AuditDone = "admin"

                }).ToList();
                if (su != null && su.Count > 0)
                    return su;
                else
                    return null;
            }

        }



        public List<Vehicle> GetVehicles_Audit_Date(DateTime frm, DateTime to)
        {
            // One day is added so that entries made later on the 'to' day still match. For
            // example, if to is midnight at the start of day D, the upper bound becomes midnight
            // at the start of D+1. Because the check uses <=, an entry at exactly that later
            // midnight is included too.
            DateTime toDate = to.AddDays(1);

            using (epsEntities1 context = new epsEntities1())
            {

                List<Vehicle> su = (from c in context.vehicle_list_audit where c.auditdate >= frm && c.auditdate <= toDate select c).Select(c => new Vehicle
                {

                    AuditID = c.auditid,
                    AuditAction = c.auditaction,
                    SNO = (int)c.sno,
                    Vehicle_Name = c.vehicle_name,
                    Audit_Date = (DateTime)c.auditdate,
                    AuditDone = "admin"

                }).ToList();
                if (su != null && su.Count > 0)
                    return su;
                else
                    return null;
            }
        }

    }



}
