/*
 * Gives create, read, update and delete access to the overhangs table through the epsEntities1
 * context, copying rows to and from this class's properties. Each method opens its own context in
 * a using block, so no tracked state is shared between calls and every change is saved before the
 * method returns. Reads fill only SNO, Left, Right, Wall and, in GOverHang, Effective_Date. Read
 * methods return null rather than an empty result when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using DataLayer.EDMX;
using System.Data;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class OverHang
    {
        public long SNO { get; set; }
        public string Left { get; set; }
        public string Right { get; set; }
        public string Wall { get; set; }
        public string Ex1 { get; set; }
        public string Ex2 { get; set; }
        public DateTime Submit_Date { get; set; }
        public DateTime Effective_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }

        /// <summary>
        /// Inserts a row from dep's Left, Right, Wall and AuditBy. Both dates are stamped with the
        /// current local time, so Effective_Date and Audit_Date on dep are ignored, and sno is not
        /// set here.
        /// </summary>
        public void AddDept(OverHang dep)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var newOverHang = new overhang()
                {
                    right = dep.Right,
                    left = dep.Left,
                    wall = dep.Wall,
                    effectivedate = DateTime.Now,
                    audtitby = dep.AuditBy,
                    auditdate = DateTime.Now
                    
                };
                db.overhangs.AddObject(newOverHang);
                db.SaveChanges();

            }
        }

        /// <summary>
        /// Returns true when at least one row's right column equals depname; no other column is
        /// compared.
        /// </summary>
        public bool ValidateOverHang(string depname)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var qry = db.overhangs.Where(c => c.right == depname);
                return qry.Count() > 0 ? true : false;

            }
        }

        public List<OverHang> GetOverHangs()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                List<OverHang> newDep = db.overhangs.Select(c => new OverHang
                {
                    SNO = c.sno,
                    Left = c.left,
                    Right = c.right,
                    Wall = c.wall
                }).ToList();
                // An empty table gives null instead of an empty list, so callers must check for
                // null before iterating.
                if (newDep != null && newDep.Count > 0)
                    return newDep;
                return null;
            }
        }

        /// <summary>
        /// Reads one row by sno, or returns null when none matches; it does not change anything.
        /// </summary>
        public OverHang EditOverHang(long deptid)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var newDep = (from c in db.overhangs
                              where c.sno == deptid
                              select new OverHang
                              {
                                  SNO = c.sno,
                                  Left = c.left,
                                  Right = c.right,
                                  Wall = c.wall
                              }).FirstOrDefault();
                if (newDep != null)
                    return newDep;
                return null;

            }
        }

        /// <summary>
        /// Orders by effective date, newest first, and returns the first row, or null when the
        /// table is empty. When two rows share the latest date, the query does not fix which one is
        /// returned.
        /// </summary>
        public OverHang GOverHang()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var newDep = (from c in db.overhangs
                              select new OverHang
                              {
                                  SNO = c.sno,
                                  Left = c.left,
                                  Right = c.right,
                                  Wall = c.wall,
                                  Effective_Date = (DateTime)c.effectivedate
                              }).OrderByDescending(x => x.Effective_Date).FirstOrDefault();
                if (newDep != null)
                    return newDep;
                return null;

            }
        }

        /// <summary>
        /// Overwrites Left, Right and Wall on the row matching dep.SNO and refreshes only its audit
        /// date, so effectivedate keeps its value. An unknown SNO is ignored.
        /// </summary>
        public void UpdateOverHang(OverHang dep)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var updateOverHang = db.overhangs.Where(u => u.sno == dep.SNO).FirstOrDefault();
                if(updateOverHang != null)
                {
                    updateOverHang.right  = dep.Right;
                    updateOverHang.left = dep.Left;
                    updateOverHang.wall = dep.Wall;
                    updateOverHang.auditdate = DateTime.Now;
                    db.SaveChanges();
                }

            }
        }

        /// <summary>
        /// An unknown number deletes nothing and raises no error.
        /// </summary>
        public void DeleteOverHang(long no)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var delDepartment = db.overhangs.Where(n => n.sno == no).FirstOrDefault();
                if (delDepartment != null)
                {
                    db.DeleteObject(delDepartment);
                    db.SaveChanges();
                }
            }
        }
    }
}
