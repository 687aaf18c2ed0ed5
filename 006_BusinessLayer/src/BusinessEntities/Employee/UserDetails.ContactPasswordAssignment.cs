/*
 * Reads and updates rows of the emp_detail table through the epsEntities1 data context, mapping
 * them to and from UserDetails objects. Each method opens and disposes its own context, so no
 * state is shared between calls and they can run in any order. Read methods filter by email,
 * designation or emp_detail_ID and project the matching row into a new UserDetails. Update methods
 * load the tracked entity, copy chosen fields from the passed UserDetails onto it and call
 * SaveChanges. When no row matches, read methods return null and update methods do nothing.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Employee
{
    public partial class UserDetails
    {
        public UserDetails GetEmpDetails_Admin(string eid)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                // Rows are ordered by emp_detail_ID before FirstOrDefault, so if several rows
                // share the email, the one with the lowest ID is returned. Null comes back when
                // none match.
                var imgs = dc.emp_detail.Where(c => c.email_id == eid).Select(c => new UserDetails()
                {
                    Emp_Details_ID = c.emp_detail_ID,
                    Emp_No = c.emp_no,
                    Full_Name = c.full_name,
                    Designation = c.designation,
                    Department = c.department,
                    Email_ID = c.email_id,
                    WorkStation = c.workstation,
                    Pwd = c.pwd,
                    Mobile_Number = c.mobile_number,
                    DeptID = (long)c.deptid,
                    Emp_Active = c.emp_active,
                    Region_ID = c.region_id,
                    Region_Name = c.region_name,
                    WBS_ID = c.wb_station_id,
                    WBS_Name = c.wb_station_name,
                    WB_ID = c.wb_id,
                    WB_Name = c.wb_name
                }).OrderBy(a => a.Emp_Details_ID).FirstOrDefault();
                if (imgs != null)
                {
                    return imgs;
                }
                else
                    return null;
            }
        }
        public UserDetails GetMobile(string desig)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                // There is no OrderBy here, so when several employees share the designation, the
                // database decides whose number comes back. Only Mobile_Number is filled; every
                // other field keeps its default.
                var imgs = dc.emp_detail.Where(c => c.designation == desig).Select(c => new UserDetails()
                {
                    Mobile_Number = c.mobile_number
                }).FirstOrDefault();
                if (imgs != null)
                {
                    return imgs;
                }
                else
                    return null;
            }
        }
        public List<UserDetails> GetMobileList(string desig)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                // Returns one UserDetails per matching row, each carrying only Mobile_Number. It
                // returns an empty list when the designation matches nothing.
                var imgs = dc.emp_detail.Where(c => c.designation == desig).Select(c => new UserDetails()
                {
                    Mobile_Number = c.mobile_number
                }).ToList();
                if (imgs != null)
                {
                    return imgs;
                }
                else
                    return null;
            }
        }
        public void UpdateEmpContact(UserDetails ud)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                // Looks the row up by primary key. A missing ID ends the method silently, with
                // nothing saved.
                var Cust = dc.emp_detail.Where(u => u.emp_detail_ID == ud.Emp_Details_ID).FirstOrDefault();
                if (Cust != null)
                {
                    Cust.full_name = ud.Full_Name;
                    Cust.department = ud.Department;
                    Cust.workstation = ud.WorkStation;
                    Cust.deptid = ud.DeptID;
                    Cust.auditby = ud.AuditBy;
                    // The audit timestamp is the server's local time at the moment of the update,
                    // not a value passed in through ud.
                    Cust.auditdate = DateTime.Now;
                    Cust.emp_active = ud.Emp_Active;
                    Cust.region_id = ud.Region_ID;
                    Cust.region_name = ud.Region_Name;
                    Cust.wb_station_id = ud.WBS_ID;
                    Cust.wb_station_name = ud.WBS_Name;
                    Cust.wb_id = ud.WB_ID;
                    Cust.wb_name = ud.WB_Name;
                    // Only the fields assigned above are written. Designation, email, password and
                    // status_code keep their stored values.
                    dc.SaveChanges();
                }
            }
        }
        public void UpdateEmpContact1(UserDetails ud)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var Cust = dc.emp_detail.Where(u => u.emp_detail_ID == ud.Emp_Details_ID).FirstOrDefault();
                if (Cust != null)
                {
                    Cust.full_name = ud.Full_Name;
                    Cust.department = ud.Department;
                    Cust.workstation = ud.WorkStation;
                    Cust.deptid = ud.DeptID;
                    Cust.auditby = ud.AuditBy;
                    Cust.auditdate = DateTime.Now;
                    Cust.emp_active = ud.Emp_Active;
                    Cust.region_id = ud.Region_ID;
                    Cust.region_name = ud.Region_Name;
                    Cust.wb_station_id = ud.WBS_ID;
                    Cust.wb_station_name = ud.WBS_Name;
                    Cust.wb_id = ud.WB_ID;
                    Cust.wb_name = ud.WB_Name;
                    // Unlike UpdateEmpContact, this variant also overwrites designation and
                    // status_code with the values in ud.
                    Cust.designation = ud.Designation;
                    Cust.status_code = ud.Status_Code;
                    dc.SaveChanges();
                }
            }
        }
        public void UpdatePassword(UserDetails reg)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var Cust = dc.emp_detail.Where(u => u.emp_detail_ID == reg.Emp_Details_ID).FirstOrDefault();
                if (Cust != null)
                {
                    Cust.pwd = reg.Pwd;
                    // The new expiry is three calendar months from now. DateTime.AddMonths clamps
                    // the day, so a change on 31 May gives 31 August, while one on 30 November
                    // gives 28 or 29 February.
                    Cust.expiry_date = DateTime.Now.AddMonths(3);
                    dc.SaveChanges();
                }
            }
        }
        public void UpdatePassword_Admin(UserDetails reg)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                // Matches on email rather than ID. If several rows share the email, the first one
                // the database returns is updated and the rest stay unchanged.
                var Cust = dc.emp_detail.Where(u => u.email_id == reg.Email_ID).FirstOrDefault();
                if (Cust != null)
                {
                    Cust.pwd = reg.Pwd;
                    Cust.expiry_date = DateTime.Now.AddMonths(3);
                    dc.SaveChanges();
                }
            }
        }
        public UserDetails GetAssignDetails(long eid)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var imgs = dc.emp_detail.Where(c => c.emp_detail_ID == eid).Select(c => new UserDetails()
                {
                    Emp_Details_ID = c.emp_detail_ID,
                    Full_Name = c.full_name,
                    Designation = c.designation,
                    Status_Code = (long)(int)c.status_code,
                    Emp_Status = c.emp_status,
                    Assign_Designation = c.assign_designation,
                    WorkStation = c.workstation
                }).FirstOrDefault();
                if (imgs != null)
                {
                    return imgs;
                }
                else
                    return null;
            }
        }
        public void UpdateFAssignDetails(UserDetails ud)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var Cust = dc.emp_detail.Where(u => u.emp_detail_ID == ud.Emp_Details_ID).FirstOrDefault();
                if (Cust != null)
                {
                    // Only emp_status is written. Assign_Designation and the other fields read by
                    // GetAssignDetails keep their stored values.
                    Cust.emp_status = ud.Emp_Status;
                    dc.SaveChanges();
                }
            }

        }
    }
}
