/*
 * Stores, checks, lists, edits and deletes grade groups in the axle_grades table through the
 * epsEntities1 data context. Groups is both the shape of one row and the holder of these
 * operations, and each method opens its own short-lived context, so no state is shared between
 * calls. Every write calls SaveChanges before the context is disposed, so changes are committed
 * when the method returns. ValidateGroup lets a caller check whether a name is already in use
 * before calling AddGrade.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Groups
    {
        public long SNO { get; set; }
        public string Group_Name { get; set; }
        public string Desc { get; set; }
        public string Status { get; set; }
        public DateTime Submit_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }

        /// <summary>
        /// Both auditdate and effective_date are stamped with the current local time, so any dates
        /// the caller set on dep are ignored. SNO is not copied.
        /// </summary>
        public void AddGrade(Groups dep)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                axle_grades coun = new axle_grades()
                {
                    groupname=dep.Group_Name,
                    desc = dep.Desc,
                    status=dep.Status,
                    auditdate=DateTime.Now,
                    auditby = dep.AuditBy,
                    effective_date = DateTime.Now,
                };
                context.axle_grades.AddObject(coun);
                context.SaveChanges();
            }
        }
        /// <summary>
        /// Returns true when at least one row already has exactly this groupname, so true means the
        /// name is taken, not that it is acceptable.
        /// </summary>
        public bool ValidateGroup(string depname)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var validate = from c in context.axle_grades where c.groupname == depname select c;
                if (validate.Count() > 0)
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
        /// Only SNO, name, description and status are filled in and the other properties keep their
        /// defaults. An empty table gives null rather than an empty list, so callers must check for
        /// null before iterating.
        /// </summary>
        public List<Groups> GetGroups()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var ticket = (from c in context.axle_grades
                              select new Groups
                              {
                                  SNO = c.sno,
                                  Group_Name = c.groupname,
                                  Desc = c.desc,
                                  Status = c.status
                              }).ToList();
                if (ticket != null && ticket.Count > 0)
                {
                    return ticket;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Finds the row whose sno equals SNO and projects it the same way as GetGroups. For
        /// example, a value that matches no row returns null.
        /// </summary>
        public Groups EditGroups(long SNO)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var usernam = context.axle_grades.Where(c => c.sno == SNO);
                var result = (from c in usernam select new Groups
                {
                    SNO=c.sno,
                    Group_Name=c.groupname,
                    Desc=c.desc,
                    Status=c.status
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
        /// Only desc and the two audit columns are written, so a changed Group_Name or Status on
        /// dep is not saved. If dep.SNO matches no row, nothing changes and no error is raised.
        /// </summary>
        public void UpdateGroups(Groups dep)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var userupdate = (from u in context.axle_grades where u.sno == dep.SNO select u).FirstOrDefault();
                if (userupdate != null)
                {
                    userupdate.desc = dep.Desc;
                    userupdate.auditby = dep.AuditBy;
                    userupdate.auditdate = DateTime.Now;
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Deletes the matching row and saves at once. A value that matches no row is ignored
        /// without error.
        /// </summary>
        public void DeleteGroups(long no)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var delete = (from tale in context.axle_grades where tale.sno == no select tale).FirstOrDefault();
                if (delete != null)
                {
                    context.DeleteObject(delete);
                    context.SaveChanges();
                }
            }
        }
    }
}
