/*
 * Reads employee rows from the emp_detail table through the epsEntities1 Entity Framework context.
 * It either counts the active holders of a designation or copies one row into a new UserDetails.
 * Each method opens its own context in a using block and runs its query before returning, so calls
 * share no state and can come in any order.
 */
using DataLayer.EDMX;
using System;
using System.Linq;
using System.Web;

namespace BusinessLayer.BusinessEntities.Employee
{
    /// <summary>
    /// User Business Entity
    /// </summary>
    public partial class UserDetails
    {
        /// <summary>
        /// Returns how many employees have exactly this designation and an emp_active value other
        /// than "InActive"; zero means none.
        /// </summary>
        public int IsAuthenticatedDesig(string desig)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var userauthen = context.emp_detail.Where(c => c.designation == desig && c.emp_active != "InActive");
                // Count runs the deferred query here, inside the using block, before the context
                // is disposed.
                return userauthen.Count();
            }
        }
        public UserDetails GetLoginUserDetails(string email)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Copies only login-related columns, including the stored password and role, into
                // a new UserDetails. No ordering is applied, so when several rows share an email,
                // FirstOrDefault takes whichever row the database returns first.
                var userdetails = context.emp_detail.Where(c => c.email_id == email)
                    .Select(c => new UserDetails()
                    {
                        Emp_Details_ID = c.emp_detail_ID,
                        Full_Name = c.full_name,
                        Designation = c.designation,
                        Status_Code = (Int64)(int)c.status_code,
                        Pwd = c.pwd,
                        Mobile_Number = c.mobile_number,
                        Email_ID = c.email_id,
                        Role_Code = c.rcode,
                        Role_Name = c.rdescript
                    });
                return userdetails.FirstOrDefault();
            }
        }
        public UserDetails GetEmpDetails(Int64 tid)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Matches on emp_detail_ID, which is expected to identify one row; returns null
                // when no row has that ID.
                var empdetails = context.emp_detail
                                    .Where(c => c.emp_detail_ID == tid)
                    .Select(c => new UserDetails()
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
                        WB_Name = c.wb_name,
                        Role_Code = c.rcode,
                        Role_Name = c.rdescript
                    });
                return empdetails.FirstOrDefault();
            }
        }
    }
}
