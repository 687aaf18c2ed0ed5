/*
 * Maps employee rows of the emp_detail table to and from this flat object through the epsEntities1
 * context. AddUser copies a filled object into a new row and saves it, while three list methods
 * project rows back into partly filled objects. Each method opens and disposes its own context, so
 * no state is shared between calls and any instance can serve as the caller. The list methods
 * return null instead of an empty list when nothing matches, so callers must test for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Employee
{
    public partial class UserDetails
    {
        /// <summary>
        /// Filled only by the list methods; AddUser does not copy it into the new row.
        /// </summary>
        public long Emp_Details_ID { get; set; }
        public string Emp_No { get; set; }
        public string Full_Name { get; set; }
        public string Designation { get; set; }
        public string Department { get; set; }
        public string Email_ID { get; set; }
        public string Pwd { get; set; }
        public string Mobile_Number { get; set; }
        /// <summary>
        /// AddUser ignores Created_Date and Expiry_Date and stamps its own times, and the list
        /// methods leave them unset.
        /// </summary>
        public DateTime Created_Date { get; set; }
        public DateTime Expiry_Date { get; set; }
        public long Status_Code { get; set; }
        public string Emp_Status { get; set; }
        public string Assign_Designation { get; set; }
        public string WorkStation { get; set; }
        public DateTime C_Time { get; set; }
        public DateTime Log_Time { get; set; }
        public string Flag { get; set; }
        public string Emp_Active { get; set; }
        public long DeptID { get; set; }
        public long AuditBy { get; set; }
        public string Region_Name { get; set; }
        public Nullable<long> Region_ID { get; set; }
        public Nullable<long> WBS_ID { get; set; }
        public string WBS_Name { get; set; }
        public string WB_Name { get; set; }
        public string WB_ID { get; set; }
        public string Role_Code { get; set; }
        public string Role_Name { get; set; }

        public int Log_Att { get; set; }
        public string Log_Status { get; set; }
        
        /// <summary>
        /// Inserts one row built from udetails rather than from this instance. Created and audit
        /// dates take the current local time, and the expiry is three months on: a user added on 31
        /// January expires on 30 April, because AddMonths clamps to the month end. Role_Code,
        /// Role_Name, Emp_Status, Flag and the log fields are not written.
        /// </summary>
        public void AddUser(UserDetails udetails)
        {
            using (epsEntities1 dx = new epsEntities1())
            {
                emp_detail udata = new emp_detail()
                {
                    emp_no = udetails.Emp_No,
                    full_name = udetails.Full_Name,
                    designation = udetails.Designation,
                    department = udetails.Department,
                    email_id = udetails.Email_ID,
                    pwd = udetails.Pwd,
                    mobile_number = udetails.Mobile_Number,
                    created_date = DateTime.Now,
                    expiry_date = DateTime.Now.AddMonths(3),
                    status_code = udetails.Status_Code,
                    workstation = udetails.WorkStation,
                    deptid = udetails.DeptID,
                    auditby = udetails.AuditBy,
                    auditdate = DateTime.Now,
                    emp_active=udetails.Emp_Active,
                    region_id=udetails.Region_ID,
                    region_name=udetails.Region_Name,
                    wb_station_id=udetails.WBS_ID,
                    wb_station_name=udetails.WBS_Name,
                    wb_id=udetails.WB_ID,
                    wb_name=udetails.WB_Name

                };
                // AddObject only queues the row and SaveChanges writes it; an error there
                // propagates out after the using block disposes the context.
                dx.emp_detail.AddObject(udata);
                dx.SaveChanges();
            }



        }

        
        public List<UserDetails> ListofUsers()
        {
            using (epsEntities1 dx = new epsEntities1())
            {
                // Returns every employee with only identity, contact and department fields set,
                // and the rest keep default values. The department text comes from emp_detail
                // itself, unlike ListofUsers_New.
                List<UserDetails> udlist = (from c in dx.emp_detail
                                         select new UserDetails
                                         {
                                             Emp_Details_ID = c.emp_detail_ID,
                                             Emp_No = c.emp_no,
                                             Full_Name = c.full_name,
                                             Mobile_Number = c.mobile_number,
                                             Designation=c.designation,
                                             Department=c.department,
                                             Email_ID=c.email_id,
                                             DeptID=(int)c.deptid
                                         }).ToList();
                // An empty table yields null, not an empty list.
                if (udlist != null && udlist.Count > 0)
                { return udlist; }
                else { return null; }
                    
            }
           
        }

        /// <summary>
        /// Despite the parameter name, code is compared with the designation column, so only
        /// employees whose stored designation equals it are returned.
        /// </summary>
        public List<UserDetails> ListofUsers_Role(string code)
        {
            using (epsEntities1 dx = new epsEntities1())
            {
                List<UserDetails> udlist = (from c in dx.emp_detail
                                             where c.designation == code
                                            select new UserDetails
                                            {
                                                Emp_Details_ID = c.emp_detail_ID,
                                                Emp_No = c.emp_no,
                                                Full_Name = c.full_name,
                                                Mobile_Number = c.mobile_number,
                                                Designation = c.designation,
                                                Department = c.department,
                                                Email_ID = c.email_id,
                                                DeptID = (int)c.deptid
                                            }).ToList();
                if (udlist != null && udlist.Count > 0)
                { return udlist; }
                else { return null; }

            }

        }

        public List<UserDetails> ListofUsers_New()
        {
            using (epsEntities1 dx = new epsEntities1())
            {
                // The inner join with department_list drops an employee whose deptid has no
                // department row, and lists one once per matching department row. Departments
                // whose history is "yes" are excluded, and the explicit null test keeps
                // departments whose history is unset. Department here is the name from
                // department_list, not the text stored on the employee row.
                List<UserDetails> udlist = (from c in dx.emp_detail join a in dx.department_list on c.deptid equals a.deptid
                                            where a.history == null || a.history !="yes"
                                             select new UserDetails
                                             {
                                                 Emp_Details_ID = c.emp_detail_ID,
                                                 Emp_No = c.emp_no,
                                                 Full_Name = c.full_name,
                                                 Mobile_Number = c.mobile_number,
                                                 Designation = c.designation,
                                                 Department = a.department_name,
                                                 Email_ID = c.email_id,
                                                 DeptID = (int)c.deptid
                                             }).ToList();
                // Same null-for-empty rule as ListofUsers.
                if (udlist != null && udlist.Count > 0)
                { return udlist; }
                else { return null; }

            }

        }
    }
}
