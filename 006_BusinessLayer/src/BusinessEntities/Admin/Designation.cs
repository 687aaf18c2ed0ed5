/*
 * Keeps designation records as rows of the status_code table through the epsEntities1 context.
 * Each method opens and disposes its own context, so no state is shared between calls. Values
 * travel from the properties of a Designation argument into status_code columns, and query results
 * come back as new Designation objects with only some properties filled. A row is retired by
 * setting history to "yes", and the list and name-check queries skip retired rows;
 * DeleteDesignation removes the row itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// Serves both as the data carrier and as the service; the methods read their Designation
    /// argument, not the current instance.
    /// </summary>
    public class Designation
    {
        /// <summary>
        /// Filled from the row's sno, cast to int, while lookups compare sno with long arguments.
        /// </summary>
        public int SNO { get; set; }
        public String Desig_Name { get; set; }
        public String Desig { get; set; }
        public DateTime Submit_Date { get; set; }
        public long AuditBy { get; set; }
        /// <summary>
        /// Filled from status_code1 only by GetDesignations, GetDesignations_Assign and GetStatus;
        /// EditDesignation and EditDesignation_Des leave it at 0.
        /// </summary>
        public long StatusCodes { get; set; }
        public String History { get; set; }
        public DateTime Audit_Date { get; set; }
        public String AuditAction { get; set; }
        public String AuditDone { get; set; }
        public long AuditID { get; set; }


        public void AddDesignation(Designation veh)
        {

            using (var ctx = new epsEntities1())
            {

                // Every new row gets status_code1 11 whatever the argument holds; sno and history
                // are not assigned here, so history stays null and the active-row filters treat
                // the row as current.
                status_code code = new status_code
                {
                    status_code1 = 11,
                    designation = veh.Desig,
                    desig_name = veh.Desig_Name,
                    auditby = veh.AuditBy,
                    auditdate = DateTime.Now

                };

                ctx.status_code.AddObject(code);
                ctx.SaveChanges();

            }
        }

        public bool ValidateDesignation(string cargoname)
        {
            using (var ctx = new epsEntities1())
            {
                // Matches the name against both the designation and the desig_name columns, so "X"
                // counts as taken when it appears in either column of any row not marked history
                // "yes".
                var v = from c in ctx.status_code
                        where
                        (c.designation == cargoname ||
                        c.desig_name == cargoname) && (
                        c.history == null || c.history != "yes")
                        select c;

                // Count is used only for presence, so a name matching several rows still just
                // returns true.
                if (v.Count() > 0)
                {
                    return true;
                }
                return false;

            }
        }

        public bool ValidateAppDesig(string desig)
        {
            using (var ctx = new epsEntities1())
            {
                // Checks emp_detail rather than status_code and applies no history filter, so it
                // is true when any employee row carries exactly this designation.
                var v = from c in ctx.emp_detail
                        where
                         c.designation == desig
                        select c;

                if (v.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public List<Designation> GetDesignations()
        {
            using (var ctx = new epsEntities1())
            {
                {
                    // Keeps rows whose history is null or anything other than "yes"; the explicit
                    // null test keeps null-history rows, which the inequality alone would drop
                    // under database null comparison.
                    List<Designation> downward = (from c in ctx.status_code
                                                  where
                                                      c.history == null ||
                                                      c.history != "yes"

                                                  select new Designation
                                                  {
                                                      SNO = (int)c.sno,
                                                      Desig = c.designation,
                                                      Desig_Name = c.desig_name,
                                                      StatusCodes = c.status_code1
                                                  }).ToList();
                    if (downward != null && downward.Count() > 0)
                    {
                        return downward;
                    }
                    // Returns null rather than an empty list when no active rows exist, so callers
                    // must check for null before iterating.
                    return null;

                }
            }
        }

        public List<Designation> GetDesignations_Assign()
        {
            using (var ctx = new epsEntities1())
            {
                {
                    // Applies the same active-row filter and also drops the three fixed
                    // designations Weighbridge, Police and ADS; like GetDesignations, it returns
                    // null when nothing remains.
                    List<Designation> downward = (from c in ctx.status_code
                                                  where
                                                   (c.history == null ||
                                                      c.history != "yes" ) && (c.designation != "Weighbridge" && c.designation != "Police" && c.designation != "ADS")
                                            
                                                  select new Designation
                                                  {
                                                      SNO = (int)c.sno,
                                                      Desig = c.designation,
                                                      Desig_Name = c.desig_name,
                                                      StatusCodes = c.status_code1
                                                  }).ToList();
                    if (downward != null && downward.Count() > 0)
                    {
                        return downward;
                    }
                    return null;

                }
            }
        }


        public Designation EditDesignation(long vid)
        {
            using (var ctx = new epsEntities1())
            {
                {
                    // Looks up by sno without a history filter, so retired rows can still be
                    // loaded for editing; the result leaves StatusCodes at 0.
                    Designation downward = ctx.status_code.Where(c => c.sno == vid)
                                                  .Select(c => new Designation
                                                  {
                                                      SNO = (int)c.sno,
                                                      Desig = c.designation,
                                                      Desig_Name = c.desig_name,
                                                  }).FirstOrDefault();
                    if (downward != null)
                    {
                        return downward;
                    }
                    return null;

                }
            }
        }

        public Designation EditDesignation_Des(string vid)
        {
            using (var ctx = new epsEntities1())
            {
                {
                    // Matches on the designation column only, with no ordering and no history
                    // filter, so if retired and active rows share a designation, which one
                    // FirstOrDefault returns is not fixed.
                    Designation downward = ctx.status_code.Where(c => c.designation == vid)
                                                  .Select(c => new Designation
                                                  {
                                                      SNO = (int)c.sno,
                                                      Desig = c.designation,
                                                      Desig_Name = c.desig_name,
                                                  }).FirstOrDefault();
                    if (downward != null)
                    {
                        return downward;
                    }
                    return null;

                }
            }
        }

        public Designation GetStatus(string desig)
        {
            using (var ctx = new epsEntities1())
            {
                {
                    // Same lookup as EditDesignation_Des but also copies status_code1 into
                    // StatusCodes, so callers get the status code for a designation name, or null
                    // when no row matches.
                    Designation statuscode = ctx.status_code.Where(c => c.designation == desig)
                                                  .Select(c => new Designation
                                                  {
                                                      SNO = (int)c.sno,
                                                      StatusCodes = c.status_code1,
                                                      Desig = c.designation,
                                                      Desig_Name = c.desig_name,
                                                  }).FirstOrDefault();
                    if (statuscode != null)
                    {
                        return statuscode;
                    }
                    return null;

                }
            }
        }
        public void UpdateDesignation(Designation veh)
        {

            using (var ctx = new epsEntities1())
            {
                // If no row has this sno, nothing is saved and the call returns silently.
                status_code code = ctx.status_code.Where(u => u.sno == veh.SNO).FirstOrDefault();
                if (code != null)
                {
                    // Rewrites only the names and the audit fields; status_code1 and history keep
                    // their stored values.
                    code.designation = veh.Desig;
                    code.desig_name = veh.Desig_Name;
                    code.auditby = veh.AuditBy;
                    code.auditdate = DateTime.Now;
                    ctx.SaveChanges();
                }
            }
        }

        public void UpdateDesigHist(Designation veh)
        {

            using (var ctx = new epsEntities1())
            {
                status_code code = ctx.status_code.Where(u => u.sno == veh.SNO).FirstOrDefault();
                if (code != null)
                {
                    // Marks the row as retired instead of deleting it, which hides it from
                    // GetDesignations, GetDesignations_Assign and ValidateDesignation but not from
                    // the lookups by sno or designation.
                    code.history = "yes";
                    code.auditby = veh.AuditBy;
                    code.auditdate = DateTime.Now;
                    ctx.SaveChanges();
                }
            }
        }

        public void DeleteDesignation(long no)
        {
            using (var ctx = new epsEntities1())
            {
                // First throws when no row has this sno, unlike the FirstOrDefault lookups used by
                // the update methods.
                status_code contMas = ctx.status_code.Where(n => n.sno == no).First();
                if (contMas != null)
                {
                    // Removes the row outright, so unlike UpdateDesigHist no retired copy stays in
                    // the table.
                    ctx.DeleteObject(contMas);
                    ctx.SaveChanges();
                }
            }
        }
    }
}
