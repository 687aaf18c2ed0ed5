/*
 * Roles holds the fields of one role row and also reads and writes the roles_master table through
 * the epsEntities1 Entity Framework context. Each method opens its own context in a using block,
 * runs one query or save, and disposes it, so calls share no state beyond the object's own
 * properties. Read methods project rows into new Roles objects with only Sno, Code, Desc, Admin1
 * and Role_Status filled. The list readers return null, not an empty list, when nothing matches.
 * The two dynamicRoles methods fill a web DropDownList from the active-role lists, putting a
 * prompt item with an empty value first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DataLayer.EDMX;
using System.Web.UI.WebControls;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Roles
    {
        public long Sno { get; set; }
        public string Code { get; set; }
        public string Admin1 { get; set; }
        public string Desc { get; set; }
        public string Role_Status { get; set; }
        public DateTime Submit_Date { get; set; }
        /// <summary>
        /// Copied to auditby by AddRole and UpdateRole, which pair it with a fresh server-side
        /// timestamp.
        /// </summary>
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }

        /// <summary>
        /// Values come from dep, not from this instance. Sno is not set here, so after saving,
        /// GetLastInsertedId can read back the highest sno.
        /// </summary>
        public void AddRole(Roles dep)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // auditdate is always DateTime.Now at insert time; dep.Audit_Date is not used.
                roles_master master = new roles_master
                {
                    code = dep.Code,
                    descript = dep.Desc,
                    admin1 = dep.Admin1,
                    role_status = dep.Role_Status,
                    auditby = dep.AuditBy,
                    auditdate = DateTime.Now                   
                };
                context.roles_master.AddObject(master);
                context.SaveChanges();
            }
        }
        /// <summary>
        /// Returns true when any row already has this description. The match is on descript, not
        /// code.
        /// </summary>
        public bool ValidateRole(string depname)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var result = context.roles_master.Where(c => c.descript == depname); 
                // Count() runs a count query on the filtered rows, so no row objects are loaded
                // just to test for a match.
                if (result.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Includes every status. Results are sorted by description, and null is returned for an
        /// empty table.
        /// </summary>
        public List<Roles> GetRoles()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var q = (from c in context.roles_master
                         select new Roles
                         {
                             Sno = c.sno,
                             Code = c.code,
                             Desc = c.descript,
                             Admin1 = c.admin1,
                             Role_Status = c.role_status
                         }).OrderBy(z => z.Desc).ToList();
                if (q != null && q.Count > 0)
                {
                    return q;
                }
                return null;
            }
        }

        public List<Roles> GetRoles_Active()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Keeps only rows whose role_status equals the literal "Active".
                var q = (from c in context.roles_master.Where(c => c.role_status == "Active")
                         select new Roles
                         {
                             Sno = c.sno,
                             Code = c.code,
                             Desc = c.descript,
                             Admin1 = c.admin1,
                             Role_Status = c.role_status
                         }).OrderBy(z => z.Desc).ToList();
                if (q != null && q.Count > 0)
                {
                    return q;
                }
                return null;
            }
        }
        /// <summary>
        /// Reads the row with the largest sno. First() throws InvalidOperationException when the
        /// table is empty.
        /// </summary>
        public long GetLastInsertedId()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var Master = context.roles_master.Select(x => x).OrderByDescending(x => x.sno).First();
                return Master.sno;
            }
        }

        /// <summary>
        /// Looks up by sno, widening the int argument to compare with the long key. Returns null
        /// when no row matches.
        /// </summary>
        public Roles EditRole(int deptid)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var q = (from c in context.roles_master.Where(c => c.sno == deptid)
                         select new Roles
                         {
                             Sno = c.sno,
                             Code = c.code,
                             Desc = c.descript,
                             Admin1 = c.admin1,
                             Role_Status = c.role_status
                         }).FirstOrDefault();
                if (q != null)
                {
                    return q;
                }
                return null;
            }
        }
        /// <summary>
        /// Same projection as EditRole, but keyed on code. If several rows share a code,
        /// FirstOrDefault takes one with no ordering.
        /// </summary>
        public Roles EditRole_Code(string code)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var q = (from c in context.roles_master.Where(c => c.code == code)
                         select new Roles
                         {
                             Sno = c.sno,
                             Code = c.code,
                             Desc = c.descript,
                             Admin1 = c.admin1,
                             Role_Status = c.role_status
                         }).FirstOrDefault();
                if (q != null)
                {
                    return q;
                }
                return null;
            }
        }
        /// <summary>
        /// Despite the parameter name, the lookup matches descript, not code.
        /// </summary>
        public Roles Role_Name(string code)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var q = (from c in context.roles_master.Where(c => c.descript == code)
                         select new Roles
                         {
                             Sno = c.sno,
                             Code = c.code,
                             Desc = c.descript,
                             Admin1 = c.admin1,
                             Role_Status = c.role_status
                         }).FirstOrDefault();
                if (q != null)
                {
                    return q;
                }
                return null;
            }
        }
        /// <summary>
        /// Only role_status, auditby and auditdate change. Code, Desc and Admin1 in dep are
        /// ignored, and a missing sno does nothing.
        /// </summary>
        public void UpdateRole(Roles dep)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var Master = context.roles_master.Where(u => u.sno == dep.Sno).FirstOrDefault();
                if (Master != null)
                {
                    Master.role_status = dep.Role_Status;                   
                    Master.auditby = dep.AuditBy;
                    Master.auditdate = DateTime.Now;
                    context.SaveChanges();
                }
            }
        }
        public void DeleteRole(long no)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // First() throws InvalidOperationException when no row has this sno, so a missing
                // id fails here.
                var Master = context.roles_master.Where(n => n.sno == no).First();
                if (Master != null)
                {
                    context.roles_master.DeleteObject(Master);
                    context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Existing items are cleared first, so repeated calls do not duplicate entries. The
        /// prompt's empty value lets callers detect "nothing chosen". Each role shows Desc as text
        /// and posts Code as its value.
        /// </summary>
        public void dynamicRoles(DropDownList ddl)
        {
            ddl.Items.Clear();
            ddl.Items.Add(new ListItem("Select Roles", ""));

            Roles objdes = new Roles();
            // A separate Roles instance does the query, so this object's own fields play no part.
            List<Roles> Origin = objdes.GetRoles_Active();
            if (Origin != null)
            {
                foreach (Roles list in Origin)
                {
                    ddl.Items.Add(new ListItem(list.Desc, list.Code)); 
                }
            }
        }
        /// <summary>
        /// Same filling as dynamicRoles, but the source is GetRoles_Active1, which leaves out two
        /// specific descriptions.
        /// </summary>
        public void dynamicRoles1(DropDownList ddl)
        {
            ddl.Items.Clear();
            ddl.Items.Add(new ListItem("Select Roles", ""));

            Roles objdes = new Roles();
            List<Roles> Origin = objdes.GetRoles_Active1();
            if (Origin != null)
            {
                foreach (Roles list in Origin)
                {
                    ddl.Items.Add(new ListItem(list.Desc, list.Code));
                }
            }
        }
        public List<Roles> GetRoles_Active1()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Active rows whose descript is exactly "Supplier" or "Investor" are excluded. For
                // example, an active "Supplier" row is left out, while "Suppliers" would stay.
                var q = (from c in context.roles_master.Where(c => c.role_status == "Active" && c.descript!= "Supplier" && c.descript != "Investor")
                         select new Roles
                         {
                             Sno = c.sno,
                             Code = c.code,
                             Desc = c.descript,
                             Admin1 = c.admin1,
                             Role_Status = c.role_status
                         }).OrderBy(z => z.Desc).ToList();
                if (q != null && q.Count > 0)
                {
                    return q;
                }
                return null;
            }
        }
    }
}
