/*
 * Keeps a list of division types in the divis_types table, in the same way as the load type class
 * but without the application check. Every method opens a fresh epsEntities1 context and disposes
 * it before returning. Rows whose history is "yes" count as retired: the name check and the list
 * leave them out, while lookup, update and delete by serial number still reach them.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class LoadC
    {
        public long SNO { get; set; }

        public string LoadC_Name { get; set; }

        public DateTime Submit_Date { get; set; }

        public long AuditBy { get; set; }

        public DateTime Audit_Date { get; set; }

        public string AuditAction { get; set; }

        public string AuditDone { get; set; }

        public long AuditID { get; set; }

        public string History { get; set; }
        /// <summary>
        /// Adds a row with veh's name and AuditBy, both dates set to the current local time and
        /// history left unset, so it is active at once.
        /// </summary>
        public void AddLoadC(LoadC veh)
        {
            using (var Roledb = new epsEntities1())
            {

                divis_types acc = new divis_types()
                {

                    divi = veh.LoadC_Name,

                    submit_date = DateTime.Now,
                    auditby = veh.AuditBy,
                    auditdate = DateTime.Now,


                };
                Roledb.divis_types.AddObject(acc);

                int status = Roledb.SaveChanges();

            }

        }

        public bool ValidateLoadC(string diviname)
        {
            using (var Roledb = new epsEntities1())
            {
                // Null history counts as active here, so only rows explicitly marked "yes" free
                // their name for reuse.
                var acc = Roledb.divis_types.Where(c => c.divi == diviname && !(c.history != null && c.history == "yes"));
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
        /// Active divisions sorted by name with only SNO and LoadC_Name set; null, not an empty
        /// list, when there are none.
        /// </summary>
        public List<LoadC> GetLoadCs()
        {
            using (var Roledb = new epsEntities1())
            {

                List<LoadC> veh = Roledb.divis_types.Where(c => !(c.history != null && c.history == "yes")).Select(c => new LoadC
                {
                    SNO = c.sno,
                    LoadC_Name = c.divi,

                }).OrderBy(x => x.LoadC_Name).ToList();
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
        /// Finds one row by serial number, retired or not, and returns null when the number is
        /// unknown.
        /// </summary>
        public LoadC EditLoadC(long vid)
        {
            using (var Vehdb = new epsEntities1())
            {
                var veh = Vehdb.divis_types.Where(c => c.sno == vid).Select(c => new LoadC
                {
                    SNO = c.sno,
                    LoadC_Name = c.divi,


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
        /// Changes name and audit fields of the row with veh.SNO and leaves submit_date and history
        /// as stored; no row, no change.
        /// </summary>
        public void UpdateLoadC(LoadC veh)
        {
            using (var Roledb = new epsEntities1())
            {

                divis_types acc = Roledb.divis_types.Where(u => u.sno == veh.SNO).FirstOrDefault();

                if (acc != null)
                {

                    acc.divi = veh.LoadC_Name;
                    acc.auditby = veh.AuditBy;
                    acc.auditdate = DateTime.Now;
                    Roledb.SaveChanges();
                }

            }
        }

        public void UpdateLoadCHist(LoadC veh)
        {
            using (var Roledb = new epsEntities1())
            {

                divis_types acc = Roledb.divis_types.Where(u => u.sno == veh.SNO).FirstOrDefault();

                if (acc != null)
                {

                    // Retires the row instead of deleting it, so ValidateLoadC and GetLoadCs no
                    // longer see it.
                    acc.history = "yes";
                    acc.auditby = veh.AuditBy;
                    acc.auditdate = DateTime.Now;
                    Roledb.SaveChanges();
                }

            }
        }
        /// <summary>
        /// Removes the row for good; a serial number with no row is ignored.
        /// </summary>
        public void DeleteLoadC(long no)
        {
            using (var Roledb = new epsEntities1())
            {

                divis_types acc = Roledb.divis_types.Where(n => n.sno == no).FirstOrDefault();
                if (acc != null)
                {
                    Roledb.DeleteObject(acc);
                    Roledb.SaveChanges();
                }
            }
        }
    }
}
