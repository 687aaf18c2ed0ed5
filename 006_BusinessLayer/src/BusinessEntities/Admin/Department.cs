/*
 * Department works both as a data carrier and as a set of methods that read and write department
 * rows through an epsEntities1 context. Each method opens its own context and disposes it before
 * returning, so calls share no state and need no set order. Rows whose history is "yes" are hidden
 * from validation and the department lists; UpdateDeptHist sets that flag, while DeleteDepartment
 * removes the row outright. Audit listings read the separate department_list_audit set. List
 * methods return null instead of an empty list, so callers must check for null.
 */
namespace BusinessLayer.BusinessEntities.Admin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DataLayer.EDMX;
   

    public  class Department
    {

        public long DeptID { get; set; }

        public string Department_Name { get; set; }

        public DateTime Submit_Date { get; set; }

        public long AuditBy { get; set; }

        public DateTime Audit_Date { get; set; }

        public string AuditAction { get; set; }

        public string AuditDone { get; set; }

        public long AuditID { get; set; }

        public string History { get; set; }

        /// <summary>
        /// Only Department_Name and AuditBy are taken from dep; both dates are stamped with the
        /// current local time, and DeptID is not set here.
        /// </summary>
        public void AddDept(Department dep)
        {
            using (var Db = new epsEntities1())
            {
                var Dept = new department_list()
                {
                    department_name = dep.Department_Name,
                    submit_date = DateTime.Now,
                    auditby = dep.AuditBy,
                    auditdate = DateTime.Now

                };
                Db.department_list.AddObject(Dept);
                Db.SaveChanges();

            }
        }

        /// <summary>
        /// Returns true when any row not flagged as history has exactly this name. A name held only
        /// by a row whose history is "yes" returns false, so it can be reused.
        /// </summary>
        public bool ValidateDept(string depname)
        {
            using (var Db = new epsEntities1())
            {
                // The explicit null test keeps rows that have no history value. In the translated
                // SQL, a null compared with "yes" by != is not true, so those rows would otherwise
                // be dropped.
                var result = Db.department_list.Where(c => c.department_name == depname && (c.history == null || c.history != "yes"));
                if (result.Count() > 0)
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
        /// Only DeptID and Department_Name are filled; the audit and date properties keep their
        /// default values.
        /// </summary>
        public List<Department> GetDepartments()
        {
            using (var Db = new epsEntities1())
            {
                var result = Db.department_list.Where(c => c.history == null || c.history != "yes").Select(c => new Department()
                {
                    DeptID = c.deptid,
                    Department_Name = c.department_name
                }).ToList();
                if (result != null && result.Count > 0)
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
        }

        public List<Department> GetDepartments_hist()
        {
            using (var Db = new epsEntities1())
            {
                // Uses the same history filter and projection as GetDepartments, with Distinct
                // applied before the list is built.
                var result = Db.department_list.Where(c => c.history == null || c.history != "yes").Select(c => new Department()
                {
                    DeptID = c.deptid,
                    Department_Name = c.department_name
                }).Distinct().ToList();
                if (result != null && result.Count > 0)
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
        }
        public List<Department> GetDepartments_Audit()
        {
            using (var Db = new epsEntities1())
            {
                // Reads every audit row with no filter. AuditDone is always the constant "admin"
                // rather than a value from the row. The casts of deptid and auditdate fail when
                // materializing a row that holds null in either column.
                var result = Db.department_list_audit.Select(c => new Department()
                {
                    AuditID = c.auditid,
                    AuditAction = c.auditaction,
                    DeptID = (long)c.deptid,
                    Department_Name = c.department_name,
                    Audit_Date = (DateTime)c.auditdate,
                    AuditDone = "admin"
                }).ToList();
                if (result != null && result.Count > 0)
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
        }

        public List<Department> GetDepartments_Audit_Date(DateTime frm, DateTime to)
        {
            // Widens the range by a day so that audits made during the to day match. For example,
            // if to is a date at midnight, todt becomes the next midnight. Because both bounds are
            // inclusive, an entry at exactly that next midnight also matches.
            var todt = to.AddDays(1);
            using (var db = new epsEntities1())
            {
                var data = from x in db.department_list_audit where x.auditdate >= frm && x.auditdate <= todt select x;

                var result = data.Select(c => new Department()
                {
                    AuditID = c.auditid,
                    AuditAction = c.auditaction,
                    DeptID = (long)c.deptid,
                    Department_Name = c.department_name,
                    Audit_Date = (DateTime)c.auditdate,
                    AuditDone = "admin"
                }).ToList();
                if (result != null && result.Count > 0)
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Despite its name, this method only reads. It returns the id and name of the matching
        /// row, or null when no row has this id.
        /// </summary>
        public Department EditDepartment(int deptid)
        {
            using (var Db = new epsEntities1())
            {
                var q = Db.department_list.Where(c => c.deptid == deptid);

                var result = q.Select(c => new Department()
                {
                    DeptID = (int)c.deptid,
                    Department_Name = c.department_name
                }).FirstOrDefault();
                if (result != null)
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Overwrites the name and AuditBy of the matching row and stamps the audit date. The
        /// history flag is left unchanged, and an unknown DeptID is ignored without error.
        /// </summary>
        public void UpdateDepartment(Department dep)
        {
            using (var Db = new epsEntities1())
            {
                var result = Db.department_list.Where(u => u.deptid == dep.DeptID).FirstOrDefault();
                if (result != null)
                {
                    result.department_name = dep.Department_Name;
                    result.auditby = dep.AuditBy;
                    result.auditdate = DateTime.Now;

                    Db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Marks the row as history rather than deleting it, so ValidateDept and both
        /// GetDepartments methods stop returning it. The name then counts as free for AddDept
        /// callers.
        /// </summary>
        public void UpdateDeptHist(Department dep)
        {
            using (var Db = new epsEntities1())
            {
                var result = Db.department_list.Where(u => u.deptid == dep.DeptID).FirstOrDefault();
                if (result != null)
                {
                    result.history = "yes";
                    result.auditby = (long)dep.AuditBy;
                    result.auditdate = DateTime.Now;
                    Db.SaveChanges();
                }
               
            }
        }
        
        /// <summary>
        /// Physically deletes the row rather than flagging it; does nothing when no row has this
        /// id.
        /// </summary>
        public void DeleteDepartment(long no)
        {
            using (var Db = new epsEntities1())
            {
                var q = Db.department_list.Where(n => n.deptid == no);
                var result = q.FirstOrDefault();
                if (result != null)
                {
                    Db.DeleteObject(result);
                    Db.SaveChanges();
                }
            }
        }

    }
}
