/*
 * Records and reports login sessions for transporter accounts through the entity context. AddEMP
 * inserts a row stamped with the current login time. UpdateEmp later closes the newest row for the
 * same id by stamping its logout time, so the two are meant to be called in that order for each
 * session. The two read methods map stored rows back into this same class, either all rows or
 * those whose login falls in a date window, and they return null rather than an empty list when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    public  class Track_Trans
    {
        public Int64 SNO { get; set; }
        public long EID { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public DateTime? Login_Time { get; set; }
        public DateTime? Logout_Time { get; set; }
        public string IP_Address { get; set; }

        public void AddEMP(Track_Trans sc)
        {
            using (epsEntities1 _obje = new epsEntities1()) {
                // The login time comes from the server clock here, so any Login_Time already set
                // on sc is ignored.
                transporter_track trans = new transporter_track()
                {
                   
                    tid = sc.EID,
                    full_name = sc.Name,
                    email_id = sc.Email,
                    login_time = DateTime.Now,
                    ip_address= sc.IP_Address
                    
                };
                _obje.transporter_track.AddObject(trans);
                _obje.SaveChanges();
            }
        }

        public void UpdateEmp(Track_Trans dep)
        {
            epsEntities1 _obj = new epsEntities1();
            try
            {
                // The newest row is the one with the highest sno. If an earlier login was never
                // closed, a later login still gets the logout stamp and the earlier row keeps a
                // null logout_time. When no row matches the id, nothing is saved.
                transporter_track dep1 = _obj.transporter_track.Where(u => u.tid == dep.EID).OrderByDescending(u=>u.sno).FirstOrDefault();
                if (dep1 != null)
                {
                  
                   dep1.logout_time = DateTime.Now;

                    
                    _obj.SaveChanges();
                }
            }
            finally
            {
                if (_obj != null)
                {
                    _obj.Dispose();
                }
            }
        }

        public List<Track_Trans> GetTrans_Track()
        {
            using (epsEntities1 obje = new epsEntities1())
            {
                List<Track_Trans> data = obje.transporter_track.
                      Select(c => new Track_Trans
                      {

                          SNO=c.sno,
                          EID = c.tid.Value,
                          Name= c.full_name,
                          Email=c.email_id,
                          Login_Time=c.login_time,
                          Logout_Time= c.logout_time,

                          IP_Address=c.ip_address
                         
                      }).ToList();
                if (data != null && data.Count > 0)
                {
                    return data;
                }
                return null;
            }
        }

        public List<Track_Trans> GetTrans_Track_Date(DateTime frm, DateTime to)
        {
            // The upper bound is moved one day past to. With frm at 1 March and to at 3 March,
            // both at midnight, logins up to and including 4 March 00:00 are returned, which
            // covers all of 3 March.
            DateTime add = to.AddDays(1);
            epsEntities1 obje = new epsEntities1();
            try
            {
                var data = obje.transporter_track.Where(c => c.login_time >= frm && c.login_time <= add).Select(c => new Track_Trans
                {

                    SNO = c.sno,
                    EID = c.tid.Value,
                    Name = c.full_name,
                    Email = c.email_id,
                    Login_Time = c.login_time,
                    Logout_Time = c.logout_time,

                    IP_Address = c.ip_address

                }).ToList();
                if (data != null && data.Count > 0)
                {
                    return data;
                }
                return null;
            }

            finally
            {
                if (obje != null)
                {
                    obje.Dispose();
                }
            }
        }
    }
}
