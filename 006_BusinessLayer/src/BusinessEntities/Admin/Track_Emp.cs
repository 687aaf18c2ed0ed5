/*
 * Records employee login sessions in the emp_track table and reads them back as Track_Emp objects.
 * AddEMP inserts a session row stamped with the current time, and UpdateEmp later stamps the
 * logout time on that employee's newest row. The four read methods project rows into Track_Emp,
 * optionally filtered by login date range or by the name "admin". Each method opens and disposes
 * its own epsEntities1 context, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessLayer.BusinessRules.Admin;
using DataLayer.EDMX;
using System.Data.Entity;
using Newtonsoft.Json;

namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// Serves both as the row shape returned to callers and as the holder of the data operations;
    /// the methods read only their arguments, never the instance's own properties.
    /// </summary>
    public class Track_Emp
    {
        #region Properties

        public long SNO { get; set; }

        public long EID { get; set; }

        public String Name { get; set; }

        public String Email { get; set; }

        public DateTime? Login_Time { get; set; }

        public DateTime? Logout_Time { get; set; }

        public String IP_Address { get; set; }
        #endregion

        /// <summary>
        /// Login time comes from the server clock, not sc.Login_Time; sc.SNO and sc.Logout_Time are
        /// ignored, so the new row starts with no logout time.
        /// </summary>
        public void AddEMP(Track_Emp sc)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                emp_track add = new emp_track()
                {
                    eid = sc.EID,
                    full_name = sc.Name,
                    email_id = sc.Email,
                    login_time = DateTime.Now,
                    ip_address = sc.IP_Address

                };
                db.emp_track.AddObject(add);
                db.SaveChanges();
            }

        }

        public void UpdateEmp(Track_Emp dep)
        {
            using (epsEntities1 db = new epsEntities1())
            {

                // The row with the highest sno for this EID counts as the latest session, and its
                // logout time is set whether or not one is already stored; with no row for the EID
                // nothing is saved.
                emp_track find = db.emp_track.Where(u => u.eid == dep.EID).OrderByDescending(u => u.sno).FirstOrDefault();
                if (find != null)
                {
                    find.logout_time = DateTime.Now;
                    db.SaveChanges();
                }
            }
        }

        public List<Track_Emp> GetEMP_Track()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                // Reads every row in the table with no filter or ordering.
                var emp = db.emp_track.Select(c => new Track_Emp()
                {
                    SNO = c.sno,
                    EID = (long)c.eid,
                    Name = c.full_name,
                    Email = c.email_id,
                    Login_Time = c.login_time,
                    Logout_Time = c.logout_time,
                    IP_Address = c.ip_address
                }).ToList();
                // An empty result returns null rather than an empty list, so callers must check
                // for null.
                if (emp != null && emp.Count > 0)
                {
                    return emp;
                }
                else
                {
                    return null;
                }
            }
        }


        public List<Track_Emp> GetEMP_Track_Date(DateTime frm, DateTime to)
        {
            // The upper bound is pushed one day past the given date and compared inclusively, e.g.
            // to = 10 Mar 00:00 gives add = 11 Mar 00:00, so all of 10 Mar and the instant 11 Mar
            // 00:00 match.
            DateTime add = to.AddDays(1);
            using (epsEntities1 db = new epsEntities1())
            {
                var emp = db.emp_track.Where(c => c.login_time >= frm && c.login_time <= add).Select(c => new Track_Emp()
                {
                    SNO = c.sno,
                    EID = (long)c.eid,
                    Name = c.full_name,
                    Email = c.email_id,
                    Login_Time = c.login_time,
                    Logout_Time = c.logout_time,
                    IP_Address = c.ip_address
                }).ToList();
                if (emp != null && emp.Count > 0)
                {
                    return emp;
                }
                else
                {
                    return null;
                }
            }
        }

        public List<Track_Emp> Admin_Track()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                // Matches only rows whose stored full name equals "admin", not a role or id.
                var emp = db.emp_track.Where(c=>c.full_name=="admin").Select(c => new Track_Emp()
                {
                    SNO = c.sno,
                    EID = (long)c.eid,
                    Name = c.full_name,
                    Email = c.email_id,
                    Login_Time = c.login_time,
                    Logout_Time = c.logout_time,
                    IP_Address = c.ip_address
                }).ToList();
                if (emp != null && emp.Count > 0)
                {
                    return emp;
                }
                else
                {
                    return null;
                }
            }
        }

        public List<Track_Emp> Admin_Track_Date(DateTime frm, DateTime to)
        {
            // Same one-day extension of the upper bound as GetEMP_Track_Date, combined with the
            // "admin" name filter.
            DateTime add = to.AddDays(1);
            using (epsEntities1 db = new epsEntities1())
            {
                var emp = db.emp_track.Where(c => c.full_name == "admin" && c.login_time >= frm && c.login_time <= add).Select(c => new Track_Emp()
                {
                    SNO = c.sno,
                    EID = (long)c.eid,
                    Name = c.full_name,
                    Email = c.email_id,
                    Login_Time = c.login_time,
                    Logout_Time = c.logout_time,
                    IP_Address = c.ip_address
                }).ToList();
                if (emp != null && emp.Count > 0)
                {
                    return emp;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
