/*
 * Maps rows of the cargo_names table, and of its audit table, to and from a flat Cargo object, and
 * adds, reads, edits, retires and deletes cargo records. Each method opens its own epsEntities1
 * context in a using block and disposes it before returning, so no context or tracked entity is
 * shared between calls. A row counts as current unless its history is "yes": the list queries and
 * the duplicate check skip retired rows, and UpdateCargoHist retires a row instead of removing it.
 * The list methods return null, not an empty list, when nothing matches.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Cargo
    {
        /// <summary>
        /// Key of the cargo_names row; EditCargo, UpdateCargo, UpdateCargoHist and DeleteCargo all
        /// look the row up by this value.
        /// </summary>
        public Int64 SNO { get; set; }
        public Int64? Clno { get; set; }
        public Int64? Lcno { get; set; }
        public string Cargo_Name { get; set; }
        public string Cload { get; set; }
        public string Lcat { get; set; }
        /// <summary>
        /// Not read by AddCargo, which stamps submit_date from the server clock instead.
        /// </summary>
        public DateTime Submit_Date { get; set; }
        public Int64 AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        /// <summary>
        /// AuditAction, AuditID and Audit_Date are filled only by the two audit queries from
        /// cargo_names_audit.
        /// </summary>
        public string AuditAction { get; set; }
        /// <summary>
        /// Always set to the constant "admin" by the audit queries, whatever the stored row holds.
        /// </summary>
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }
        /// <summary>
        ///  Adding Cargo data into database
        /// </summary>
        public void AddCargo(Cargo veh)
        {

            using (var p = new epsEntities1())
            {
                // Both timestamps come from DateTime.Now at insert time, and history is left
                // unset, so the new row counts as current for the list queries and for
                // ValidateCargo.
                cargo_names cargo_ = new cargo_names
                {

                    cargo = veh.Cargo_Name,
                    submit_date = DateTime.Now,
                    auditby = veh.AuditBy,
                    auditdate = DateTime.Now,
                    clno = veh.Clno,
                    lcno = veh.Lcno,
                    cload = veh.Cload
                };
                // The row is only staged here and nothing is written until SaveChanges on the next
                // line.
                p.cargo_names.AddObject(cargo_);
                p.SaveChanges();
            }
        }
        /// <summary>
        /// Validating Cargo 
        /// </summary>
        /// <returns>Boolean</returns>
        public Boolean ValidateCargo(string cargoname)
        {
            using (var p = new epsEntities1())
            {
                // A row matches only on the exact name, and retired rows (history "yes") are
                // ignored, so a retired name can be entered again.
                var checkcargo = (from c in p.cargo_names
                                  where ((c.cargo == cargoname) &&
                                  (c.history == null || c.history != "yes"))
                                  select c);

                // Returns true when a current row already has this name, so true means the name is
                // taken, not that it is valid.
                if (checkcargo.Count() > 0)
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
        /// Validating Cargo 
        /// </summary>
        /// <returns>Boolean</returns>
        public Boolean ValidateAppCargo(Int64 did)
        {
            using (var p = new epsEntities1())
            {
                // The cargo_name column of permit_apply holds a cargo sno, not a name; true means
                // at least one application refers to this cargo.
                var checkcargo = (from c in p.permit_apply
                                  where c.cargo_name == did
                                  select c);

                if (checkcargo.Count() > 0)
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
        /// Fetching all Cargo
        /// </summary>
        /// <returns>list of cargo modal</returns>
        public List<Cargo> GetCargos()
        {

            using (var p = new epsEntities1())
            {
                // ToList runs the query first, then OrderBy sorts the results by name in memory
                // rather than in the database.
                var Cargo_Name = (from c in p.cargo_names
                                  where ((c.history == null || c.history != "yes"))
                                  select new Cargo
                                  {
                                      SNO = c.sno,

                                      Cargo_Name = c.cargo,
                                      Clno = c.clno,
                                      Cload = c.cload
                                  }).ToList().OrderBy(x => x.Cargo_Name);


                // An empty result returns null, so callers must check for null before using the
                // list.
                if (Cargo_Name != null && Cargo_Name.Count() > 0)
                {
                    return Cargo_Name.ToList();
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Gets the cargos_ new1.
        /// </summary>
        /// <param name="cno">The cno.</param>
        /// <returns>List<Cargo>.</returns>
        public List<Cargo> GetCargos_New1(Int64 cno)
        {

            using (var p = new epsEntities1())
            {
                // Same query as GetCargos, narrowed to rows whose clno equals cno.
                var Cargo_Name = (from c in p.cargo_names
                                  where ((c.clno == cno) &&
                                  (c.history == null || c.history != "yes"))
                                  select new Cargo
                                  {
                                      SNO = c.sno,
                                      Cargo_Name = c.cargo,
                                      Clno = c.clno,
                                      Cload = c.cload
                                  }).ToList().OrderBy(x => x.Cargo_Name);


                // Returns null, not an empty list, when no current row has this clno.
                if (Cargo_Name != null && Cargo_Name.Count() > 0)
                {
                    return Cargo_Name.ToList();
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Gets the cargos_ new.
        /// </summary>
        /// <param name="cno">The cno.</param>
        /// <param name="lno">The lno.</param>
        /// <returns>List<Cargo>.</returns>
        public List<Cargo> GetCargos_New(Int64 cno, Int64 lno)
        {

            using (var p = new epsEntities1())
            {
                // Narrows by both clno and lcno; for example, cno 3 and lno 7 returns only current
                // rows with clno 3 and lcno 7, sorted by name.
                var Cargo_Name = (from c in p.cargo_names
                                  where ((c.clno == cno) && (c.lcno == lno) &&
                                  (c.history == null || c.history != "yes"))
                                  select new Cargo
                                  {
                                      SNO = c.sno,
                                      Cargo_Name = c.cargo,
                                      Clno = c.clno,
                                      Cload = c.cload
                                  }).ToList().OrderBy(x => x.Cargo_Name);


                if (Cargo_Name != null && Cargo_Name.Count() > 0)
                {
                    return Cargo_Name.ToList();
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Fetching Cargo data by passing cargo sno for editing.
        /// </summary>
        /// <param name="vid">cargo sno</param>
        /// <returns>cargo modal</returns>
        public Cargo EditCargo(Int64 vid)
        {
            using (var p = new epsEntities1())
            {
                // Not filtered by history, so a retired row is still returned; only SNO,
                // Cargo_Name, Clno and Cload are copied, and the other fields keep their defaults.
                var Cargo_Name = (from c in p.cargo_names
                                  where c.sno == vid
                                  select new Cargo
                                  {
                                      SNO = c.sno,
                                      Cargo_Name = c.cargo,
                                      Clno = c.clno,
                                      Cload = c.cload
                                  }).FirstOrDefault();

                // FirstOrDefault already yields null when no row has this sno, and that null is
                // passed back to the caller.
                if (Cargo_Name != null)
                {
                    return Cargo_Name;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Updating cargo values
        /// </summary>
        /// <param name="veh">Modal</param>
        public void UpdateCargo(Cargo veh)
        {
            using (var p = new epsEntities1())
            {
                // The row is loaded as a tracked entity so that the changes below become an UPDATE
                // on SaveChanges.
                var cargo_ = (from u in p.cargo_names
                              where u.sno == veh.SNO
                              select u).FirstOrDefault();

                // If no row has this SNO, nothing is written and no error is raised.
                if (cargo_ != null)
                {
                    cargo_.cargo = veh.Cargo_Name;
                    cargo_.auditby = veh.AuditBy;
                    cargo_.auditdate = DateTime.Now;
                    // Lcno is not copied here, so the stored lcno stays as it was.
                    cargo_.clno = veh.Clno;
                    cargo_.cload = veh.Cload;
                    p.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Updating cargo values
        /// </summary>
        /// <param name="veh">Modal</param>
        public void UpdateCargoHist(Cargo veh)
        {
            using (var p = new epsEntities1())
            {
                // Soft delete: the row stays in the table but drops out of every query that
                // filters on history.
                var cargo_ = (from u in p.cargo_names
                              where u.sno == veh.SNO
                              select u).FirstOrDefault();

                if (cargo_ != null)
                {
                    // Once history is "yes", the row no longer appears in GetCargos and the
                    // GetCargos_New queries and no longer blocks the same name in ValidateCargo.
                    cargo_.history = "yes";
                    cargo_.auditby = veh.AuditBy;
                    cargo_.auditdate = DateTime.Now;
                    p.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Deletng cargo data by passing cargo sno
        /// </summary>
        /// <returns>none</returns>
        public void DeleteCargo(Int64 no)
        {
            using (var p = new epsEntities1())
            {
                // Hard delete, unlike UpdateCargoHist; a missing sno is a silent no-op.
                var cargo = (from n in p.cargo_names
                             where n.sno == no
                             select n).FirstOrDefault();

                if (cargo != null)
                {
                    p.cargo_names.DeleteObject(cargo);
                    p.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Fetching all Cargo Audit
        /// </summary>
        /// <returns>list of cargo modal</returns>
        public List<Cargo> GetCargos_Audit()
        {

            using (var p = new epsEntities1())
            {
                // Reads the audit table with no history filter and no ordering, so rows come back
                // in the order the database returns them.
                var Cargo_Name = (from c in p.cargo_names_audit
                                  select new Cargo
                                  {
                                      AuditID = c.auditid,
                                      AuditAction = c.auditaction,
                                      SNO = (long)(int)c.sno,
                                      Cargo_Name = c.cargo,
                                      Audit_Date = (DateTime)c.auditdate,
                                      AuditDone = "admin"
                                  }).ToList();


                // Returns null when the audit table is empty.
                if (Cargo_Name != null && Cargo_Name.Count() > 0)
                {
                    return Cargo_Name.ToList();
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Fetching Cargo Audit by Date
        /// </summary>
        /// <param name="frm">From Date</param>
        /// <param name="to">To Date</param>
        /// <returns>list of cargo modal</returns>
        public List<Cargo> GetCargos_Audit_Date(DateTime frm, DateTime to)
        {
            // Moves the upper bound one day later so that entries made during the whole "to" day
            // are included; for example, if to is a day's midnight, todate is the next midnight,
            // and because the test uses <= an entry stamped exactly at that next midnight is
            // included too.
            DateTime todate = to.AddDays(1);
            using (var p = new epsEntities1())
            {
                // The lower bound frm is used as given, so any time part on frm excludes earlier
                // entries from that day.
                var Cargo_Name = (from c in p.cargo_names_audit
                                  where c.auditdate >= frm && c.auditdate <= todate
                                  select new Cargo
                                  {
                                      AuditID = c.auditid,
                                      AuditAction = c.auditaction,
                                      SNO = (long)(int)c.sno,
                                      Cargo_Name = c.cargo,
                                      Audit_Date = (DateTime)c.auditdate,
                                      AuditDone = "admin"
                                  }).ToList();


                // Returns null rather than an empty list when no audit row falls in the range.
                if (Cargo_Name != null && Cargo_Name.Count() > 0)
                {
                    return Cargo_Name.ToList();
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
