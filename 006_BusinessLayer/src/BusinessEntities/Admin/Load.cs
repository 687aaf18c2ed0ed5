/*
 * Keeps a list of load types in the load_types table through the Entity Framework context
 * epsEntities1. Each method opens and disposes its own context, so no state carries over between
 * calls. A record can be retired by setting history to "yes", which hides it from the name check
 * and the list, or removed outright. The class is also the data carrier, but only SNO, Load_Name
 * and AuditBy are read or filled.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Load
    {
        public long SNO { get; set; }

        public string Load_Name { get; set; }

        public DateTime Submit_Date { get; set; }

        public long AuditBy { get; set; }

        public DateTime Audit_Date { get; set; }

        public string AuditAction { get; set; }

        public string AuditDone { get; set; }

        public long AuditID { get; set; }

        public string History { get; set; }
        /// <summary>
        /// Inserts a row from veh's name and AuditBy and stamps submit_date and auditdate with the
        /// current local time; history stays unset, which the queries below treat as active.
        /// </summary>
        public void AddLoad(Load veh)
        {
            using (var Roledb = new epsEntities1())
            {

                load_types acc = new load_types()
                {

                    cargo = veh.Load_Name,

                    submit_date = DateTime.Now,
                    auditby = veh.AuditBy,
                    auditdate = DateTime.Now,


                };
                Roledb.load_types.AddObject(acc);

                int status = Roledb.SaveChanges();

            }

        }

        public bool ValidateLoad(string cargoname)
        {
            using (var Roledb = new epsEntities1())
            {
                // A row blocks the name only while history is null or not "yes", so a retired
                // "Steel" row lets a new "Steel" pass this check.
                var acc = Roledb.load_types.Where(c => c.cargo == cargoname && !(c.history != null && c.history =="yes"));
                if (acc.Count() > 0)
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
        /// True when any permit_apply row holds did in its cargo_name column.
        /// </summary>
        public bool ValidateAppLoad(long did)
        {
            using (var Vehdb = new epsEntities1())
            {
                var display = Vehdb.permit_apply.Where(c => c.cargo_name == did );

                if (display.Count() > 0)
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
        /// Returns the active rows sorted by name, with only SNO and Load_Name filled, or null
        /// instead of an empty list when none remain, so callers must test for null.
        /// </summary>
        public List<Load> GetLoads()
        {
            using (var Roledb = new epsEntities1())
            {

                List<Load> veh = Roledb.load_types.Where(c=> !(c.history != null && c.history == "yes")).Select(c => new Load
                {
                    SNO = c.sno,
                    Load_Name = c.cargo,

                }).OrderBy(x => x.Load_Name).ToList();
                if ((veh != null) && (veh.Count > 0))
                {
                    return veh;
                }
                else
                {

                    return null;
                }

            }
        }

        /// <summary>
        /// Looks up by serial number whatever the history flag, filling only SNO and Load_Name;
        /// null when no row matches.
        /// </summary>
        public Load EditLoad(long vid)
        {
            using (var Vehdb = new epsEntities1())
            {
                var veh = Vehdb.load_types.Where(c => c.sno == vid).Select(c => new Load
                {
                    SNO = c.sno,
                    Load_Name = c.cargo,


                }).FirstOrDefault();

                if (veh != null)
                {
                    return veh;
                }
                else
                {

                    return null;
                }
            }
        }

        /// <summary>
        /// Overwrites name and audit fields of the row matching veh.SNO, keeping submit_date and
        /// history; an unknown SNO changes nothing.
        /// </summary>
        public void UpdateLoad(Load veh)
        {
            using (var Roledb = new epsEntities1())
            {

                load_types acc = Roledb.load_types.Where(u => u.sno == veh.SNO).FirstOrDefault();

                if (acc != null)
                {

                    acc.cargo = veh.Load_Name;
                    acc.auditby = veh.AuditBy;
                    acc.auditdate = DateTime.Now;
                    Roledb.SaveChanges();
                }

            }
        }

        public void UpdateLoadHist(Load veh)
        {
            using (var Roledb = new epsEntities1())
            {

                load_types acc = Roledb.load_types.Where(u => u.sno == veh.SNO).FirstOrDefault();

                if (acc != null)
                {
                      
                    // The row stays in the table and is still found by EditLoad, but ValidateLoad
                    // and GetLoads skip it from now on.
                    acc.history = "yes";
                    acc.auditby = veh.AuditBy;
                    acc.auditdate = DateTime.Now;
                    Roledb.SaveChanges();
                }

            }
        }

        /// <summary>
        /// Deletes the row itself, unlike UpdateLoadHist; an unknown number is ignored.
        /// </summary>
        public void DeleteLoad(long no)
        {
            using (var Roledb = new epsEntities1())
            {

                load_types acc = Roledb.load_types.Where(n => n.sno == no).FirstOrDefault();
                if (acc != null)
                {
                    Roledb.DeleteObject(acc);
                    Roledb.SaveChanges();
                }
            }
        }
    }
}
