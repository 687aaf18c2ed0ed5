/*
 * Maps rows of the modules_master table to and from Modules objects so modules can be added,
 * looked up, listed, given a new status and deleted, and fills web drop-down lists with active
 * modules. Each data method opens its own epsEntities1 context and disposes it before returning,
 * so no context or tracked entity is shared between calls. The list and lookup methods return
 * null, not an empty list, when nothing matches. The drop-down helpers check for that null before
 * adding items. A Modules instance serves both as a data carrier and as the object the operations
 * are called on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DataLayer.EDMX;
using System.Data;
using System.Data.SqlClient;
using System.Data.Objects;
using BusinessLayer.HelperClasses;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Modules
    {
        public long Sno { get; set; }
        public string Code { get; set; }
        public string Module_Status { get; set; }
        public string Name { get; set; }



        public DateTime Submit_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }

        /// <summary>
        /// Copies Code, Name, Module_Status and AuditBy from the argument, not from this instance.
        /// The audit date is always the server's current local time, and dep.Audit_Date is ignored.
        /// Sno is never set here.
        /// </summary>
        public void AddModule(Modules dep)
        {
            using (epsEntities1 edmx = new epsEntities1())
            {

                modules_master mstprd = new modules_master()
                {
                  code=dep.Code,
                  name=dep.Name,
                  module_status=dep.Module_Status,
                    auditby = dep.AuditBy,
                    auditdate = System.DateTime.Now
                };
                edmx.modules_master.AddObject(mstprd);
                edmx.SaveChanges();
            }

        }
        /// <summary>
        /// Returns true when at least one row has exactly this name, so true means the name is
        /// already in use. The try/finally disposes the context the same way a using block would.
        /// </summary>
        public bool ValidateMdoule(string depname)
        {
            epsEntities1 edmx = null;
            try
            {
                edmx = new epsEntities1();

                IQueryable<modules_master> query = edmx.modules_master.Where(c => c.name == depname);
                // Count() runs as a single count query on the database, so no rows are loaded.
                if (query.Count() > 0)
                {
                    return true;

                }
                else
                {
                    return false;
                }
            }
            finally
            {
                if (edmx != null) edmx.Dispose();

            }


        }
        /// <summary>
        /// Returns every module ordered by Name, with only Sno, Code, Name and Module_Status
        /// filled. An empty table gives null.
        /// </summary>
        public List<Modules> GetModules()
        {
            using (epsEntities1 edmx = new epsEntities1())
            {
                List<Modules> getmodules = edmx.modules_master.Select(c => new Modules
                {
                    Sno=c.sno,
                    Code= c.code,
                   
                    Name=c.name,
                    Module_Status=c.module_status
                   
                }).OrderBy(z=>z.Name).ToList();
                if (getmodules != null && getmodules.Count > 0)
                {
                  
                    return getmodules;
                }
                else
                {
                    return null;
                }
            }


        }
        /// <summary>
        /// Keeps only rows whose status equals the exact string "Active". Any other spelling or
        /// casing stored in the table is left out, subject to the database's string comparison. An
        /// empty result gives null.
        /// </summary>
        public List<Modules> GetModules_Active()
        {
            using (epsEntities1 edmx = new epsEntities1())
            {
                List<Modules> getmodules = edmx.modules_master.Where(c => c.module_status=="Active").Select(c => new Modules
                {
                    Sno = c.sno,
                    Code = c.code,

                    Name = c.name,
                    Module_Status = c.module_status

                }).OrderBy(z => z.Name).ToList();
                if (getmodules != null && getmodules.Count > 0)
                {

                    return getmodules;
                }
                else
                {
                    return null;
                }
            }


        }
        /// <summary>
        /// Narrows the active list to rows named "Reports", so the result holds at most the modules
        /// with that one name. The ordering only matters if several rows share that name.
        /// </summary>
        public List<Modules> GetModules_Active1()
        {
            using (epsEntities1 edmx = new epsEntities1())
            {
                List<Modules> getmodules = edmx.modules_master.Where(c => c.module_status == "Active" && c.name=="Reports").Select(c => new Modules
                {
                    Sno = c.sno,
                    Code = c.code,

                    Name = c.name,
                    Module_Status = c.module_status

                }).OrderBy(z => z.Name).ToList();
                if (getmodules != null && getmodules.Count > 0)
                {

                    return getmodules;
                }
                else
                {
                    return null;
                }
            }


        }
        /// <summary>
        /// Reads the highest sno in the table at the time of the call. First() throws
        /// InvalidOperationException when the table is empty.
        /// </summary>
        public long GetLastInsertedId()
        {
            long retVal;

            using (epsEntities1 edmx = new epsEntities1())
            {
                retVal = (from x in edmx.modules_master select x).OrderByDescending(x => x.sno).First().sno;

            }
            return retVal;
        }
       
        /// <summary>
        /// Despite the name, this only reads: it returns the module whose sno equals deptid, or
        /// null. Nothing is saved.
        /// </summary>
        public Modules EditModule(int deptid)
        {
            epsEntities1 edmx = new epsEntities1();
            try
            {
                Modules modules = edmx.modules_master.Where(c => c.sno == deptid).Select(c => new Modules
                {
                    Sno = (int)c.sno,
                    Code = c.code,

                    Name = c.name,
                    Module_Status = c.module_status
                }).FirstOrDefault();
                if (modules != null)
                {
                    return modules;
                }
                else
                {
                    return null;
                }

            }
            finally
            {
                if (edmx != null)
                { edmx.Dispose(); }
            }
        }
        /// <summary>
        /// Same lookup as EditModule but by code. When several rows share a code, FirstOrDefault
        /// picks one, and no order is applied to decide which.
        /// </summary>
        public Modules EditModule_Code(string code)
        {
            using (epsEntities1 edmx = new epsEntities1())
            {
                Modules modules = edmx.modules_master.Where(c => c.code == code).Select(c => new Modules
                {
                    Sno = (int)c.sno,
                    Code = c.code,

                    Name = c.name,
                    Module_Status = c.module_status
                }).FirstOrDefault();
                if (modules != null)
                {
                    return modules;
                }
                else
                {
                    return null;
                }

            }
        }
        /// <summary>
        /// Only module_status and the audit fields change. Code and Name in dep are not written. If
        /// no row has dep.Sno, nothing is saved and no error is raised.
        /// </summary>
        public void UpdateModule(Modules dep)
        {
            epsEntities1 edmx = new epsEntities1();
            try
            {
                modules_master updateempl = edmx.modules_master.Where(u => u.sno == dep.Sno).FirstOrDefault();
                if (updateempl != null)
                {
                    updateempl.module_status = dep.Module_Status;
                    updateempl.auditby = dep.AuditBy;
                    updateempl.auditdate = System.DateTime.Now;
                    edmx.SaveChanges();
                }
            }
            finally
            {
                if (edmx != null)
                { edmx.Dispose(); }

            }
        }
        /// <summary>
        /// Removes the row with this sno. A missing sno is a silent no-op.
        /// </summary>
        public void DeleteModule(long no)
        {
            epsEntities1 edmx = new epsEntities1();
            try
            {
                modules_master del = edmx.modules_master.Where(n => n.sno == no).FirstOrDefault();
                if (del != null)
                {
                    edmx.modules_master.DeleteObject(del);
                    edmx.SaveChanges();
                }
            }
            finally
            {
                if (edmx != null)
                {
                    edmx.Dispose();
                }
            }

        }
        /// <summary>
        /// Rebuilds the list from scratch: first a "Select Module" placeholder with an empty value,
        /// then one item per active module. Each item shows the Code as its text and the Sno as a
        /// string value. Items follow GetModules_Active's Name ordering, not Code ordering.
        /// </summary>
        public void dynamicModules(System.Web.UI.WebControls.DropDownList ddl)
        {
            ddl.Items.Clear();
            ddl.Items.Add(new System.Web.UI.WebControls.ListItem("Select Module", ""));

            // A fresh instance is used for the query. GetModules_Active reads no instance state,
            // so this behaves the same as calling it on this.
            Modules md = new Modules();

            List<BusinessLayer.BusinessEntities.Admin.Modules> mm = md.GetModules_Active();
            if (mm != null && mm.Count > 0)
            {
                foreach (Modules module in mm)
                {
                    ddl.Items.Add(new System.Web.UI.WebControls.ListItem(module.Code, Convert.ToString(module.Sno)));
                }
            }
        }
        /// <summary>
        /// Same as dynamicModules, except each item shows the module Name. With no active modules,
        /// only the placeholder remains.
        /// </summary>
        public void dynamicModules_Name(System.Web.UI.WebControls.DropDownList ddl)
        {
            ddl.Items.Clear();
            ddl.Items.Add(new System.Web.UI.WebControls.ListItem("Select Module", ""));

            Modules md = new Modules();

            List<BusinessLayer.BusinessEntities.Admin.Modules> mm = md.GetModules_Active();
            if (mm != null && mm.Count > 0)
            {
                foreach (Modules module in mm)
                {
                    ddl.Items.Add(new System.Web.UI.WebControls.ListItem(module.Name, Convert.ToString(module.Sno)));
                }
            }
        }
    }
}
