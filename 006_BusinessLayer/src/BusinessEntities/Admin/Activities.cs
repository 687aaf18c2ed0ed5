/*
 * Reads and writes rows of the activity_master table through the epsEntities1 context, mapping
 * them to and from Activities objects, which serve both as the data carrier and as the service.
 * Each method opens its own context in a using block, so no state is shared between calls, and
 * every change is saved at once with SaveChanges. Most list queries keep only rows whose status is
 * "Active", narrowed by module number, module name or code. Every list method sorts by description
 * and returns null rather than an empty list. dynamicActivites pours the active list into a
 * DropDownList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Activities
    {
        /// <summary>
        /// Row key read from sno; it is the value matched by the edit, update and delete methods
        /// and the one put in drop-down items.
        /// </summary>
        public long Sno { get; set; }
        public long MSno { get; set; }
        public string Code { get; set; }
        public string Desc { get; set; }
        public string Activity_Status { get; set; }

        public string MName { get; set; }
        public DateTime Submit_Date { get; set; }
        /// <summary>
        /// Written to the auditby column by AddActivity and UpdateActivity.
        /// </summary>
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }


        /// <summary>
        /// Copies dep's fields, not this instance's, into a new row. Sno is not set here, and
        /// auditdate comes from the local clock rather than from dep.
        /// </summary>
        public void AddActivity(Activities dep)
        {
            using (var entities = new epsEntities1())
            {
                var _Activity = new activity_master()
                {
                    code = dep.Code,
                    mname =dep.MName,
                    msno =dep.MSno,
                    descript = dep.Desc,
                    activity_status = dep.Activity_Status,
                    auditby = dep.AuditBy,
                    auditdate = System.DateTime.Now
                };
                entities.activity_master.AddObject(_Activity);
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// True when at least one row has both this module name and this description. For example,
        /// two rows with mname "HR" and descript "Leave" give a count of 2 and so true.
        /// </summary>
        public bool ValidateMdoule(string mnam,string aname)
        {
            using (var entities = new epsEntities1())
            {
                return entities.activity_master.Where(c => c.mname == mnam && c.descript ==aname).Count() > 0;
            }
        }

        public List<Activities> GetActivities()
        {
            using (var entities = new epsEntities1())
            {
                // No filter, so inactive rows are included. The sort runs on Desc after
                // projection, and ToList runs the query before the context is disposed.
                var list = entities.activity_master.Select(c => new Activities()
                {
                    Sno = c.sno,
                    Code = c.code,
                    MName = c.mname,
                    Desc = c.descript,
                    Activity_Status = c.activity_status
                }).OrderBy(z => z.Desc).ToList();

                // An empty result is turned into null, so callers must check for null before
                // iterating.
                if (list != null && list.Count > 0)
                {
                    return list;
                }
                else
                {
                    return null;
                }
            }
        }

        public List<Activities> GetActivities_Active()
        {
            using (var entities = new epsEntities1())
            {
                // Status must equal the exact string "Active"; any other value, such as
                // "Inactive", is left out.
                var list = entities.activity_master.Where(c=>c.activity_status=="Active").Select(c => new Activities()
                {
                    Sno = c.sno,
                    Code = c.code,
                    MName = c.mname,
                    Desc = c.descript,
                    Activity_Status = c.activity_status
                }).OrderBy(z => z.Desc).ToList();

                if (list != null && list.Count > 0)
                {
                    return list;
                }
                else
                {
                    return null;
                }
            }
        }

        public List<Activities> GetActivities_Module(long mno)
        {
            using (var entities = new epsEntities1())
            {
                // Both conditions must hold: the row belongs to module mno and its status is
                // "Active".
                var list = entities.activity_master.Where(c => c.msno == mno && c.activity_status=="Active").Select(c => new Activities()
                {
                    Sno = c.sno,
                    Code = c.code,
                    MName = c.mname,
                    Desc = c.descript,
                    Activity_Status = c.activity_status
                }).OrderBy(z => z.Desc).ToList();

                if (list != null && list.Count > 0)
                {
                    return list;
                }
                else
                {
                    return null;
                }
            }
        }

        public List<Activities> GetActivities_Module_Code(string code)
        {
            using (var entities = new epsEntities1())
            {
                // The same code can match several rows, so a list is returned. This differs from
                // GetActivity_Code, which takes only the first match and ignores status.
                var list = entities.activity_master.Where(c => c.code == code &&  c.activity_status == "Active").Select(c => new Activities()
                {
                    Sno = c.sno,
                    Code = c.code,
                    MName = c.mname,
                    Desc = c.descript,
                    Activity_Status = c.activity_status
                }).OrderBy(z => z.Desc).ToList();

                if (list != null && list.Count > 0)
                {
                    return list;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Takes the highest sno in the table. First throws InvalidOperationException when the
        /// table has no rows.
        /// </summary>
        public long GetLastInsertedId()
        {
            using (var entities = new epsEntities1())
            {
                var lastEntryId = (from x in entities.activity_master select x)
                .OrderByDescending(x => x.sno).First().sno;
                return lastEntryId;
            }
        }

        /// <summary>
        /// Looks up the row whose sno equals deptid, with no status filter.
        /// </summary>
        public Activities EditActivity(int deptid)
        {
            using (var entities = new epsEntities1())
            {
                var query = (from c in entities.activity_master
                             where c.sno == deptid
                             select new Activities()
                             {
                                 Sno = (int)c.sno,
                                 Code = c.code,
                                 MName = c.mname,
                                 MSno = (long)c.msno,
                                 Desc = c.descript,
                                 Activity_Status = c.activity_status
                             });
                // Yields null when no row has that sno.
                return query.FirstOrDefault();
            }

        }
        /// <summary>
        /// Matches on code alone, whatever the status.
        /// </summary>
        public Activities GetActivity_Code(string code)
        {
            using (var entities = new epsEntities1())
            {
                var query = (from c in entities.activity_master
                             where c.code == code
                             select new Activities()
                             {
                                 Sno = (int)c.sno,
                                 Code = c.code,
                                 MSno = (long)c.msno,
                                 MName = c.mname,
                                 Desc = c.descript,
                                 Activity_Status = c.activity_status
                             });
                return query.FirstOrDefault();
            }
        }
        /// <summary>
        /// Filters by module name rather than module number; otherwise it works like
        /// GetActivities_Module.
        /// </summary>
        public List<Activities> GetActivities_MCode(string name)
        {
            using (var entities = new epsEntities1())
            {
                var list = entities.activity_master.Where(c => c.mname == name && c.activity_status == "Active").Select(c => new Activities()
                {
                    Sno = c.sno,
                    Code = c.code,
                    MName = c.mname,
                    Desc = c.descript,
                    Activity_Status = c.activity_status
                }).OrderBy(z => z.Desc).ToList();

                if (list != null && list.Count > 0)
                {
                    return list;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns one activity of module mno regardless of status. There is no ordering, so this
        /// code does not fix which of several matching rows comes back.
        /// </summary>
        public Activities GetActivity_MNo(long mno)
        {
            using (var entities = new epsEntities1())
            {
                var query = (from c in entities.activity_master
                             where c.msno == mno
                             select new Activities()
                             {
                                 Sno = (int)c.sno,
                                 Code = c.code,
                                 MSno = (long)c.msno,
                                 MName = c.mname,
                                 Desc = c.descript,
                                 Activity_Status = c.activity_status
                             });
                return query.FirstOrDefault();
            }
        }

        /// <summary>
        /// Only status and audit fields are changed; Code, MName and Desc in dep are not written.
        /// When no row has dep.Sno, nothing is saved and no error is raised.
        /// </summary>
        public void UpdateActivity(Activities dep)
        {
            using (var entities = new epsEntities1())
            {
                var query = entities.activity_master.Where(u => u.sno == dep.Sno).FirstOrDefault();
                if (query != null)
                {
                    query.activity_status = dep.Activity_Status;
                    query.auditby = dep.AuditBy;
                    query.auditdate = System.DateTime.Now;
                    entities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Removes the row with this sno; a missing row is a silent no-op.
        /// </summary>
        public void DeleteActivity(long no)
        {
            using (var entities = new epsEntities1())
            {
                var query = entities.activity_master.Where(n => n.sno == no).FirstOrDefault();
                if (query != null)
                {
                    entities.activity_master.DeleteObject(query);
                    entities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch, so earlier items and the selection are dropped. The
        /// first item is a placeholder with an empty value, so a value check can tell that nothing
        /// was chosen.
        /// </summary>
        public void dynamicActivites(DropDownList ddl)
        {
            ddl.Items.Clear();
            ddl.Items.Add(new ListItem("Select Activities", ""));
            var metiod = new Activities();
            // Null when there are no active rows, leaving only the placeholder.
            var users = metiod.GetActivities_Active();
            if (users != null)
            {
                foreach (var rtypes in users)
                {
                    // Shows the code and stores Sno as text; for example, Sno 7 with code "A01"
                    // becomes an item with text "A01" and value "7".
                    ddl.Items.Add(new ListItem(rtypes.Code, Convert.ToString(rtypes.Sno)));
                }
            }
        }
    }
}
