/*
 * Stores and reads transporter registrations in the transporter_reg table and reads its audit
 * copies from transporter_reg_audit through the epsEntities1 entity context. The Registration
 * class is both the data object passed in and out and the set of operations that use it. Each
 * method opens its own context in a using block, works on it, saves if needed and disposes it, so
 * calls share no database state. A new record starts with active set to 0; UpdateActive or
 * UpdateActiveT set it to 1, and ValidateCredentials accepts only active records. Login tracking
 * lives in log_att, log_status, log_time and c_time.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace BusinessLayer.BusinessEntities.Transporter
{
    /// <summary>
    /// Read methods build new Registration objects with only some properties filled, so unset
    /// strings stay null and unset DateTime properties stay at DateTime.MinValue. Update methods
    /// find the row from the Transporter_ID or A_Code on the reg argument.
    /// </summary>
    public class Registration
    {
        /// <summary>
        /// Row key. AddUser leaves it unset because the database assigns it. Most update methods
        /// look rows up by this value.
        /// </summary>
        public long Transporter_ID { get; set; }
        public string Transporter_Type { get; set; }
        public string Trans_Comp_Reg_No { get; set; }
        /// <summary>
        /// Mapped to the veh_reg_no column, which UpdateLanguage and GetLanguage also use to store
        /// and read the language message.
        /// </summary>
        public string Veh_Reg_No { get; set; }
        public string Transporter_Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Pobox { get; set; }
        public string Contact_Person { get; set; }
        public string Designation { get; set; }
        public string Contact_Per_Home { get; set; }
        public string Mobile_Number { get; set; }
        public string Email_ID { get; set; }
        /// <summary>
        /// Holds the password value exactly as it is compared and stored. UpdateActive and
        /// UpdateActiveT read this property from the instance they are called on.
        /// </summary>
        public string Pwd { get; set; }
        /// <summary>
        /// Code matched against the a_code column by GetActiveDetails and UpdateActive.
        /// </summary>
        public string A_Code { get; set; }
        /// <summary>
        /// Holds the active column as an int. In the shown code it is 0 for a new record and 1 once
        /// activated.
        /// </summary>
        public int Active { get; set; }
        public DateTime A_Date { get; set; }
        public DateTime Created_Date { get; set; }

        public DateTime Expiry_Date { get; set; }
        public DateTime C_Time { get; set; }
        public DateTime AuditDate { get; set; }
        public DateTime Log_Time { get; set; }

        public string Flag { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public long AuditBY { get; set; }
        public string ISD_Code { get; set; }

        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }

        /// <summary>
        /// Login attempt count. The count is chosen by the caller and stored as given by
        /// UpdateLogAttemp and UpdateLogAttempt_Block; UpdateTime1 resets it to 0.
        /// </summary>
        public int Log_Att { get; set; }
        /// <summary>
        /// Compared for equality by ValidateCredentials_Block. UpdateTime1 clears it to an empty
        /// string.
        /// </summary>
        public string Log_Status { get; set; }


        /// <summary>
        /// Inserts one new transporter_reg row built from reg. The row starts inactive (active =
        /// 0), and create_date, a_date and auditdate all get the current local time.
        /// Transporter_ID, Veh_Reg_No, flag and the login fields are not written here.
        /// </summary>
        public void AddUser(Registration reg)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var t = new transporter_reg()
                {
                    transporter_type = reg.Transporter_Type,
                    trans_comp_reg_no = reg.Trans_Comp_Reg_No,
                    transporter_name = reg.Transporter_Name,
                    address1 = reg.Address1,
                    address2 = reg.Address2,
                    pobox = reg.Pobox,

                    contact_person = reg.Contact_Person,
                    designation = reg.Designation,
                    contact_per_phone = reg.Contact_Per_Home,
                    mobile_number = reg.Mobile_Number,
                    contact_per_email = reg.Email_ID,
                    password = reg.Pwd,

                    create_date = DateTime.Now,
                    expiry_date = DateTime.Now.AddMonths(3),
                    a_date = DateTime.Now,
                    a_code = reg.A_Code,
                    active = 0,
                    country = reg.Country,
                    city = reg.City,
                    auditdate = DateTime.Now,
                    isd_code = reg.ISD_Code
                };

                // AddObject only queues the insert. Without the SaveChanges call that follows,
                // nothing reaches the database before the context is disposed.
                dc.transporter_reg.AddObject(t);
                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Returns true when at least one row has this exact contact email, whether active or not.
        /// It returns false when none do.
        /// </summary>
        public bool ValidateEmail(string email)
        {
            using (epsEntities1 dc = new epsEntities1())
            {

                var v = dc.transporter_reg.Where(u => u.contact_per_email == email);
                if (v.Count() > 0)
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// True only when some row matches the email and the password and also has active equal to
        /// 1. A correct password on a record that is not yet activated returns false.
        /// </summary>
        public bool ValidateCredentials(string emailId, string password)
        {

            using (epsEntities1 dc = new epsEntities1())
            {

                var v = dc.transporter_reg.Where(c => c.contact_per_email == emailId && c.password == password && c.active == 1);
                if (v.Count() > 0)
                {
                    return true;
                }
                return false;
            }

        }

        /// <summary>
        /// Lists active transporters for selection, as ID and display name only, sorted by that
        /// name. It returns null rather than an empty list when there are none, so callers must
        /// check for null.
        /// </summary>
        public List<Registration> GetTransporters()
        {


            List<Registration> lst;
            using (epsEntities1 dc = new epsEntities1())
            {
                var s = dc.transporter_reg.Where(c => c.active == 1)
                    .Select(c => new Registration()
                    {
                        Transporter_ID = c.transporter_id,
                        Transporter_Name = c.transporter_name == null ? c.contact_person : c.transporter_name
                    });

                lst = s.OrderBy(a => a.Transporter_Name).ToList();

                if (lst != null && lst.Count > 0)
                {
                    return lst;
                }

                return null;
            }

        }
        /// <summary>
        /// Counts only active rows (active == 1) on the database side. The int result widens to the
        /// long return type.
        /// </summary>
        public long GetTransportersC()
        {


            using (epsEntities1 dc = new epsEntities1())
            {
                var count = dc.transporter_reg.Count(p=>p.active == 1);
                return count;


            }
        }
        /// <summary>
        /// Refills a Web Forms DropDownList. It first clears it and puts an "All" item with value
        /// "0" at the top, then adds one item per active transporter, each valued by its ID as a
        /// string. The items follow GetTransporters' name order. When GetTransporters returns null,
        /// only "All" remains.
        /// </summary>
        public void dynamicTransporters(DropDownList ddl)
        {
            ddl.Items.Clear();

            ddl.Items.Add(new ListItem("All", "0"));
            
            List<BusinessEntities.Transporter.Registration> lst = GetTransporters();

            if (lst != null)
            {
                foreach (var item in lst)
                {
                    ddl.Items.Add(new ListItem(item.Transporter_Name, Convert.ToString(item.Transporter_ID)));
                }
            }
        }

        /// <summary>
        /// Checks only whether any row has this email, ignoring password and active state. Its
        /// result matches ValidateEmail for the same input.
        /// </summary>
        public bool IsAuthenticated(string emailId)
        {

            using (epsEntities1 dc = new epsEntities1())
            {

                var v = dc.transporter_reg.Where(c => c.contact_per_email == emailId);
                if (v.Count() > 0)
                {
                    return true;
                }
                return false;
            }

        }

        /// <summary>
        /// True when a row has both this email and a log_status equal to status. A null status
        /// matches nothing through this equality.
        /// </summary>
        public bool ValidateCredentials_Block(string emailId, string status)
        {

            using (epsEntities1 dc = new epsEntities1())
            {

                var v = dc.transporter_reg.Where(c => c.contact_per_email == emailId && c.log_status == status);
                if (v.Count() > 0)
                {
                    return true;
                }
                return false;
            }

        }

        /// <summary>
        /// Loads one registration by ID, including the stored password and expiry date. It returns
        /// null when the ID does not exist.
        /// </summary>
        public Registration GetRegDetails(long tid)
        {
            using (epsEntities1 dc = new epsEntities1())
            {

                var v = dc.transporter_reg
                    .Where(c => c.transporter_id == tid)
                    .Select(c => new Registration()
                    {
                        Transporter_ID = c.transporter_id,
                        Transporter_Type = c.transporter_type,
                        Transporter_Name = c.transporter_name,
                        Trans_Comp_Reg_No = c.trans_comp_reg_no,
                        Designation = c.designation,
                        Contact_Person = c.contact_person,
                        Address1 = c.address1,
                        Address2 = c.address2,
                        Pobox = c.pobox,
                        Contact_Per_Home = c.contact_per_phone,
                        Mobile_Number = c.mobile_number,
                        Email_ID = c.contact_per_email,
                        Pwd = c.password,
                        Expiry_Date = (DateTime)c.expiry_date,
                        City = c.city,
                        Country = c.country
                    });

                var s = v.FirstOrDefault();

                if (s != null)
                {
                    return s;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns every registration, active or not, in database order. Pwd is set to an empty
        /// string instead of being read. City is not projected, so it stays null.
        /// </summary>
        public List<Registration> GetAllRegDetails()
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var v = dc.transporter_reg.Select(c => new Registration()
                    {
                        Transporter_ID = c.transporter_id,
                        Transporter_Type = c.transporter_type,
                        Transporter_Name = c.transporter_name,
                        Trans_Comp_Reg_No = c.trans_comp_reg_no,
                        Designation = c.designation,
                        Contact_Person = c.contact_person,
                        Address1 = c.address1,
                        Address2 = c.address2,
                        Pobox = c.pobox,
                        Contact_Per_Home = c.contact_per_phone,
                        Mobile_Number = c.mobile_number,
                        Email_ID = c.contact_per_email,
                        Pwd = string.Empty,
                        Expiry_Date = (DateTime)c.expiry_date,
                        Country = c.country
                    });

                // ToList returns an empty list, not null, when the table is empty. The null branch
                // below therefore does not run for this result.
                var s = v.ToList();

                if (s != null)
                {
                    return s;
                }
                return null;
            }

        }

        /// <summary>
        /// Lists inactive registrations created at or after dt, ordered by ID ascending. It returns
        /// an empty list when none qualify. The password is replaced by an empty string.
        /// </summary>
        public List<Registration> GetTrans_InActive(DateTime dt)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                // Both conditions run on the database side. A dt of DateTime.MinValue selects
                // every inactive row whose create_date is set.
                var result = dc.transporter_reg.Where(c => c.active == 0 && c.create_date >= dt)
                    .Select(c => new Registration()
                    {
                        Transporter_ID = c.transporter_id,
                        Transporter_Type = c.transporter_type,
                        Transporter_Name = c.transporter_name,
                        Trans_Comp_Reg_No = c.trans_comp_reg_no,
                        Designation = c.designation,
                        Contact_Person = c.contact_person,
                        Address1 = c.address1,
                        Address2 = c.address2,
                        Pobox = c.pobox,
                        Contact_Per_Home = c.contact_per_phone,
                        Mobile_Number = c.mobile_number,
                        Email_ID = c.contact_per_email,
                        Pwd = string.Empty,
                        Created_Date = (DateTime)c.create_date,
                        Country = c.country
                    }).OrderBy(a=>a.Transporter_ID);

                var lst = result.ToList();

                if (lst != null)
                {
                    return lst;
                }
                return null;
            }
        }

        /// <summary>
        /// Lists active registrations ordered by ID with contact details and creation date. Pwd is
        /// not projected, so it stays null. It returns an empty list when nothing is active, unlike
        /// GetTransporters.
        /// </summary>
        public List<Registration> GetTrans_Active()
        {


            List<Registration> lst;
            using (epsEntities1 dc = new epsEntities1())
            {
                var s = dc.transporter_reg.Where(c => c.active == 1)
                    .Select(c => new Registration()
                    {
                        Transporter_ID = c.transporter_id,
                        Transporter_Type = c.transporter_type,
                        Transporter_Name = c.transporter_name,
                        Trans_Comp_Reg_No = c.trans_comp_reg_no,
                        Designation = c.designation,
                        Contact_Person = c.contact_person,
                        Address1 = c.address1,
                        Address2 = c.address2,
                        Pobox = c.pobox,
                        Contact_Per_Home = c.contact_per_phone,
                        Mobile_Number = c.mobile_number,
                        Email_ID = c.contact_per_email,
                        Created_Date = (DateTime)c.create_date,
                        Country = c.country
                    });

                lst = s.OrderBy(a => a.Transporter_ID).ToList();

                if (lst != null)
                {
                    return lst;
                }
                return null;
            }

        }

        /// <summary>
        /// Returns a short form of every registration, with only ID, type, phone and name filled.
        /// </summary>
        public List<Registration> GetAllRegDetails1()
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var v = dc.transporter_reg.Select(c => new Registration()
                {
                    Transporter_ID = c.transporter_id,
                    Transporter_Type = c.transporter_type,
                    Contact_Per_Home = c.contact_per_phone,
                    Transporter_Name = c.transporter_name
                });

                var s = v.ToList();

                if (s != null)
                {
                    return s;
                }
                return null;
            }

        }

        /// <summary>
        /// Reads every row of the audit table, with the audit ID, action and date next to the
        /// registration fields.
        /// </summary>
        public List<Registration> GetAllRegDetails_Audit()
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var v = dc.transporter_reg_audit.Select(c => new Registration()
                {
                    AuditID = c.auditid,
                    AuditAction = c.auditaction,
                    Transporter_ID = c.transporter_id,
                    Transporter_Type = c.transporter_type,
                    Transporter_Name = c.transporter_name,
                    Trans_Comp_Reg_No = c.trans_comp_reg_no,
                    Designation = c.designation,
                    Contact_Person = c.contact_person,
                    Address1 = c.address1,
                    Address2 = c.address2,
                    Pobox = c.pobox,
                    Contact_Per_Home = c.contact_per_phone,
                    Email_ID = c.contact_per_email,
                    Country = c.country,
                    AuditDate = (DateTime)c.auditdate,
                    AuditDone =c.contact_person
                });

                var s = v.ToList();

                if (s != null)
                {
                    return s;
                }
                return null;
            }

        }

        /// <summary>
        /// Same projection as GetAllRegDetails_Audit, limited to audit rows whose auditdate falls
        /// between frm and the day after to, both ends inclusive.
        /// </summary>
        public List<Registration> GetAllRegDetails_Audit_Date(DateTime frm, DateTime to)
        {

           
            // Moving the upper bound one day later brings in the entries of the whole last day.
            // For example, to = day 5 at 00:00 gives an upper bound of day 6 at 00:00, so an entry
            // on day 5 at 14:30 is returned. An entry at exactly midnight of day 6 is also
            // returned.
            DateTime dttodt = to.AddDays(1);
            using (epsEntities1 dc = new epsEntities1())
            {

                var result = dc.transporter_reg_audit.Where(c => c.auditdate >= frm && c.auditdate <= dttodt).
                    Select(c => new Registration()
                    {
                        AuditID = c.auditid,
                        AuditAction = c.auditaction,
                        Transporter_ID = c.transporter_id,
                        Transporter_Type = c.transporter_type,
                        Transporter_Name = c.transporter_name,
                        Trans_Comp_Reg_No = c.trans_comp_reg_no,
                        Designation = c.designation,
                        Contact_Person = c.contact_person,
                        Address1 = c.address1,
                        Address2 = c.address2,
                        Pobox = c.pobox,
                        Contact_Per_Home = c.contact_per_phone,
                        Email_ID = c.contact_per_email,
                        Country = c.country,
                        AuditDate = (DateTime)c.auditdate,
                        AuditDone = c.contact_person
                    });

                var s = result.ToList();

                if (s != null)
                {
                    return s;
                }
                return null;
            }
        }

        /// <summary>
        /// Loads the record for a login email, including the stored password, expiry date and flag,
        /// so the caller can compare and route. Transporter_Name is not projected. It returns null
        /// for an unknown email. When several rows share the email, FirstOrDefault picks one with
        /// no set order.
        /// </summary>
        public Registration GetLoginUserDetails(string email)
        {


            using (epsEntities1 dc = new epsEntities1())
            {
                var v = dc.transporter_reg.Where(c => c.contact_per_email == email).
                         Select(c => new Registration()
                         {
                             Transporter_ID = c.transporter_id,
                             Transporter_Type = c.transporter_type,
                             Trans_Comp_Reg_No = c.trans_comp_reg_no,
                             Designation = c.designation,
                             Contact_Person = c.contact_person,
                             Address1 = c.address1,
                             Address2 = c.address2,
                             Pobox = c.pobox,
                             Contact_Per_Home = c.contact_per_phone,
                             Mobile_Number = c.mobile_number,
                             Email_ID = c.contact_per_email,
                             Pwd = c.password,
                             Expiry_Date = (DateTime)c.expiry_date,
                             Flag = c.flag
                         });

                var s = v.FirstOrDefault();
                if (s != null)
                {
                    return s;
                }
                return null;
            }
        }

        /// <summary>
        /// Replaces the password of the record with reg.Transporter_ID and pushes its expiry three
        /// months past now, the same period AddUser sets. An unknown ID leaves the database
        /// unchanged and raises no error.
        /// </summary>
        public void UpdatePassword(Registration reg)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var t = dc.transporter_reg.Where(u => u.transporter_id == reg.Transporter_ID).FirstOrDefault();
                if (t != null)
                {
                    t.password = reg.Pwd;
                    t.expiry_date = DateTime.Now.AddMonths(3);
                    dc.SaveChanges();

                }

            }

        }

        /// <summary>
        /// Finds a registration by activation code and returns its ID, email, active state and
        /// a_date, which the caller can use to check the code before calling UpdateActive. It
        /// returns null for an unknown code.
        /// </summary>
        public Registration GetActiveDetails(string code)
        {
            using (epsEntities1 dc = new epsEntities1())
            {

                var v = dc.transporter_reg
                    .Where(c => c.a_code == code)
                    .Select(c => new Registration()
                    {
                        Transporter_ID = c.transporter_id,
                        Email_ID = c.contact_per_email,
                        Active = (int)c.active,
                        A_Date = (DateTime)c.a_date
                    });

                var s = v.FirstOrDefault();

                if (s != null)
                {
                    return s;
                }
                return null;
            }
        }

        /// <summary>
        /// Activates the row whose a_code equals reg.A_Code and sets its password. The password
        /// comes from the Pwd property of the instance this method is called on, not from reg, so
        /// that value must be set before the call.
        /// </summary>
        public void UpdateActive(Registration reg)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var t = dc.transporter_reg.Where(u => u.a_code == reg.A_Code).FirstOrDefault();
                if (t != null)
                {
                    t.active = 1;
                    t.password = Pwd;
                    dc.SaveChanges();

                }
            }
        }

        /// <summary>
        /// Does the same as UpdateActive, but finds the row by reg.Transporter_ID. The password
        /// again comes from this instance's Pwd.
        /// </summary>
        public void UpdateActiveT(Registration reg)
        {


            using (epsEntities1 dc = new epsEntities1())
            {
                var t = dc.transporter_reg.Where(u => u.transporter_id == reg.Transporter_ID).FirstOrDefault();
                if (t != null)
                {
                    t.active = 1;
                    t.password = Pwd;
                    dc.SaveChanges();

                }

            }
        }

        /// <summary>
        /// Stamps c_time with the current local time for the given transporter, leaving the attempt
        /// counters as they are.
        /// </summary>
        public void UpdateTime(Registration reg)
        {


            using (epsEntities1 dc = new epsEntities1())
            {

                var t = dc.transporter_reg.Where(u => u.transporter_id == reg.Transporter_ID).FirstOrDefault();
                if (t != null)
                {
                    t.c_time = DateTime.Now;
                    dc.SaveChanges();

                }
            }
        }

        /// <summary>
        /// Stamps c_time and also resets the login state: log_att becomes 0 and log_status an empty
        /// string. After this, ValidateCredentials_Block with an earlier non-empty status returns
        /// false for the record.
        /// </summary>
        public void UpdateTime1(Registration reg)
        {


            using (epsEntities1 dc = new epsEntities1())
            {

                var t = dc.transporter_reg.Where(u => u.transporter_id == reg.Transporter_ID).FirstOrDefault();
                if (t != null)
                {
                    t.c_time = DateTime.Now;
                    t.log_att = 0;
                    t.log_status = string.Empty;
                    dc.SaveChanges();

                }
            }
        }

        /// <summary>
        /// Stores the attempt count chosen by the caller and marks log_time with now. The method
        /// does not add to the count itself, so the caller reads it first, for example through
        /// GetLogAtt, and passes the new value.
        /// </summary>
        public void UpdateLogAttemp(Registration reg)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var t = dc.transporter_reg.Where(u => u.transporter_id == reg.Transporter_ID).FirstOrDefault();
                if (t != null)
                {
                    t.log_att = reg.Log_Att;
                    t.log_time = DateTime.Now;
                    dc.SaveChanges();

                }
            }
        }

        /// <summary>
        /// Like UpdateLogAttemp, but also writes reg.Log_Status, the value
        /// ValidateCredentials_Block later compares against.
        /// </summary>
        public void UpdateLogAttempt_Block(Registration reg)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var t = dc.transporter_reg.Where(u => u.transporter_id == reg.Transporter_ID).FirstOrDefault();
                if (t != null)
                {
                    t.log_att = reg.Log_Att;
                    t.log_status = reg.Log_Status;
                    t.log_time = DateTime.Now;
                    dc.SaveChanges();

                }
            }
        }

        /// <summary>
        /// Returns the last attempt time and count for a transporter. It returns null when the ID
        /// is unknown or log_time was never set, so "no attempts recorded" and "no such
        /// transporter" look the same to callers.
        /// </summary>
        public Registration GetLogAtt(long tid)
        {
            using (epsEntities1 dc = new epsEntities1())
            {

                var v = dc.transporter_reg.Where(c => c.transporter_id == tid && c.log_time != null)
                    .Select(c => new Registration()
                    {
                       Log_Time=(DateTime)c.log_time,Log_Att=(int)c.log_att
                    });

                var s = v.FirstOrDefault();

                if (s != null)
                {
                    return s;
                }
                return null;
            }
        }

        /// <summary>
        /// Sets the text column flag to the string "true". It is a string, not a boolean, so
        /// readers of GetFlag compare text.
        /// </summary>
        public void UpdateFlagT(Registration reg)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var t = dc.transporter_reg.Where(u => u.transporter_id == reg.Transporter_ID).FirstOrDefault();
                if (t != null)
                {
                    t.flag = "true";
                    dc.SaveChanges();

                }
            }
        }

        /// <summary>
        /// Sets flag to the string "false". It does nothing when the ID is unknown.
        /// </summary>
        public void UpdateFlagF(Registration reg)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var t = dc.transporter_reg.Where(u => u.transporter_id == reg.Transporter_ID).FirstOrDefault();
                if (t != null)
                {
                    t.flag = "false";
                    dc.SaveChanges();

                }
                
            }
        }

        /// <summary>
        /// Writes message into the veh_reg_no column of the given transporter. GetLanguage reads
        /// the same column back.
        /// </summary>
        public void UpdateLanguage(long tid, string message)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var t = dc.transporter_reg.Where(u => u.transporter_id == tid).FirstOrDefault();
                if (t != null)
                {
                    t.veh_reg_no = message;
                    dc.SaveChanges();

                }

            }
        }

        /// <summary>
        /// Returns an object holding only Veh_Reg_No for the transporter, or null when the ID does
        /// not exist. An existing row with an empty column still yields an object whose Veh_Reg_No
        /// is null.
        /// </summary>
        public Registration GetLanguage(long tid)
        {
            using (epsEntities1 dc = new epsEntities1())
            {

                var v = dc.transporter_reg.Where(c => c.transporter_id == tid)
                    .Select(c => new Registration()
                    {                        
                        Veh_Reg_No = c.veh_reg_no
                    });

                var s = v.FirstOrDefault();

                if (s != null)
                {
                    return s;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the c_time written by UpdateTime or UpdateTime1. It returns null both for an
        /// unknown ID and for a row whose c_time was never set.
        /// </summary>
        public Registration GetTime(long tid)
        {
            using (epsEntities1 dc = new epsEntities1())
            {

                var v = dc.transporter_reg.Where(c => c.transporter_id == tid && c.c_time != null)
                    .Select(c => new Registration()
                    {
                        C_Time = (DateTime)c.c_time
                    });

                var s = v.FirstOrDefault();

                if (s != null)
                {
                    return s;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns an object holding only the flag text. A row never touched by UpdateFlagT or
        /// UpdateFlagF gives a non-null object whose Flag is whatever the column holds, possibly
        /// null.
        /// </summary>
        public Registration GetFlag(long tid)
        {
            using (epsEntities1 dc = new epsEntities1())
            {

                var v = dc.transporter_reg.Where(c => c.transporter_id == tid)
                    .Select(c => new Registration()
                    {
                        Flag = c.flag                        
                    });

                var s = v.FirstOrDefault();

                if (s != null)
                {
                    return s;
                }
                return null;
            }
        }

        /// <summary>
        /// Overwrites phone, mobile and city from reg and records who changed them and when in
        /// auditby and auditdate. Other fields, including email and password, are left as they are,
        /// and an unknown ID changes nothing.
        /// </summary>
        public void UpdateContact(Registration reg)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var t = dc.transporter_reg.Where(u => u.transporter_id == reg.Transporter_ID).FirstOrDefault();
                if (t != null)
                {
                    t.contact_per_phone = reg.Contact_Per_Home;
                    t.mobile_number = reg.Mobile_Number;
                    t.auditdate = DateTime.Now;
                    t.auditby = reg.AuditBY;
                    t.city = reg.City;
                    dc.SaveChanges();
                }
            }
        }
    }
}
