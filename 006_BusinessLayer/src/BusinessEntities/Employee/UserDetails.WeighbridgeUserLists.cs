/*
 * Builds two complementary lists of employees from emp_detail joined to department_list, keeping
 * only departments whose history is not "yes". One list holds staff designated Weighbridge or
 * Police, and the other holds the remaining designations. Each method opens its own epsEntities1
 * context, runs the query inside it with ToList, and maps each row into a new UserDetails.
 */
using BusinessLayer;
using DataLayer.EDMX;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;

namespace BusinessLayer.BusinessEntities.Employee
{
    public partial class UserDetails
    {
        public List<UserDetails> ListofUsers_New_WB()
        {
            List<UserDetails> lis;

            using (epsEntities1 db = new epsEntities1())
            {
                // The inner join drops employees whose deptid matches no department row. A
                // department counts as current when history is null or holds anything other than
                // "yes".
                lis = (from c in db.emp_detail
                       join a in db.department_list
                       on c.deptid equals a.deptid
                       
                       where((a.history==null || a.history!="yes") && (c.designation== "Weighbridge" || c.designation == "Police"))
                       select new UserDetails
                       {
                           Emp_Details_ID = c.emp_detail_ID,
                           Emp_No = c.emp_no,
                           Full_Name = c.full_name,
                           Mobile_Number = c.mobile_number,
                           Designation = c.designation,
                           Department = a.department_name,
                           Email_ID = c.email_id,
                           DeptID= (long)(int)c.deptid
                       }).ToList();

                // When nothing matches, callers get null instead of an empty list, so they must
                // null-check the result.
                if (lis != null && lis.Count > 0)
                    return lis;
                else
                    return null;
            }
        }

        /// <summary>
        /// Uses the same join and department filter as ListofUsers_New_WB but inverts the
        /// designation test, excluding both exact strings.
        /// </summary>
        public List<UserDetails> ListofUsers_New_U()
        {
            List<UserDetails> lis;

            using (epsEntities1 db = new epsEntities1())
            {
                // The designation comparisons are exact string matches, so a differently spelled
                // value falls outside the Weighbridge list and lands here.
                lis = (from c in db.emp_detail
                       join a in db.department_list
                       on c.deptid equals a.deptid

                       where ((a.history == null || a.history != "yes") && (c.designation != "Weighbridge" && c.designation != "Police"))
                       select new UserDetails
                       {
                           Emp_Details_ID = c.emp_detail_ID,
                           Emp_No = c.emp_no,
                           Full_Name = c.full_name,
                           Mobile_Number = c.mobile_number,
                           Designation = c.designation,
                           Department = a.department_name,
                           Email_ID = c.email_id,
                           DeptID = (long)(int)c.deptid
                       }).ToList();

                // When nothing matches, this also returns null rather than an empty list.
                if (lis != null && lis.Count > 0)
                    return lis;
                else
                    return null;
            }
        }
    }
}
