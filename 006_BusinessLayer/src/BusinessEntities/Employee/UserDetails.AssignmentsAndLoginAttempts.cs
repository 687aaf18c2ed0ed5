/*
 * Reads and updates single rows of the emp_detail table by emp_detail_ID, and each method opens
 * its own epsEntities1 context and disposes it before returning. The update methods load the first
 * matching row, change a few columns and save. When no row matches, they do nothing and raise no
 * error. GetLogAtt, GetTime and GetFlag copy one or two columns into a new UserDetails and return
 * null when no row qualifies. Login-attempt state lives in log_att, log_status and log_time, which
 * the log methods write and GetLogAtt and ValidateCredentials_Block read.
 */
using System;
using System.Linq;
using DataLayer.EDMX;
using System.Data.Entity;
using System.Data.Objects;
using System.Web;

namespace BusinessLayer.BusinessEntities.Employee
{
    public partial class UserDetails
    {


        /// <summary>
        /// Copies emp_status and assign_designation from ud onto the row whose ID is
        /// ud.Emp_Details_ID, and leaves every other column as stored.
        /// </summary>
        public void UpdateTAssignDetails(UserDetails ud)
        {

            using (epsEntities1 entities = new epsEntities1())
            {             
                var _tran1 = entities.emp_detail.Where(u => u.emp_detail_ID == ud.Emp_Details_ID).FirstOrDefault();
                if (_tran1 != null)
                {
                    _tran1.emp_status = ud.Emp_Status;
                    _tran1.assign_designation = ud.Assign_Designation;
                    entities.SaveChanges();
                }
            }
        }
        

      


        public void UpdateFromDetails(UserDetails ud)
        {

            using (epsEntities1 entities = new epsEntities1())
            {
                var _tran1 = entities.emp_detail.Where(u => u.emp_detail_ID == ud.Emp_Details_ID).FirstOrDefault();
                if (_tran1 != null)
                {
                    // Clears only emp_status and leaves assign_designation in place, unlike
                    // UpdateToDetails, which clears both.
                    _tran1.emp_status = "";                 
                    entities.SaveChanges();
                }
            }
        }

       
        /// <summary>
        /// Both columns are set to empty strings, not null, so readers see "" after this call.
        /// </summary>
        public void UpdateToDetails(UserDetails ud)
        {

            using (epsEntities1 entities = new epsEntities1())
            {
                var _tran1 = entities.emp_detail.Where(u => u.emp_detail_ID == ud.Emp_Details_ID).FirstOrDefault();
                if (_tran1 != null)
                {
                    _tran1.emp_status = "";
                    _tran1.assign_designation = "";
                    entities.SaveChanges();
                }


            }
        }

        /// <summary>
        /// Has the same effect as UpdateFromDetails, but is keyed by a raw ID instead of a
        /// UserDetails instance.
        /// </summary>
        public void UpdateDelFromDetails(long sno)
        {

            using (epsEntities1 entities = new epsEntities1())
            {
                var _tran1 = entities.emp_detail.Where(u => u.emp_detail_ID == sno).FirstOrDefault();
                if (_tran1 != null)
                {
                    _tran1.emp_status = "";
                    entities.SaveChanges();
                }

               
            }
        }

        /// <summary>
        /// Has the same effect as UpdateToDetails, keyed by sno.
        /// </summary>
        public void UpdateDelToDetails(long sno)
        {

            using (epsEntities1 entities = new epsEntities1())
            {
                var _tran1 = entities.emp_detail.Where(u => u.emp_detail_ID == sno).FirstOrDefault();
                if (_tran1 != null)
                {
                    _tran1.emp_status = "";
                    _tran1.assign_designation = "";
                    entities.SaveChanges();
                }


            }
        }


        /// <summary>
        /// Writes only assign_designation from ud, and emp_status keeps its stored value.
        /// </summary>
        public void UpdateDelParToDetails(UserDetails ud)
        {
            using (epsEntities1 entities = new epsEntities1())
            {

                var _tran1 = entities.emp_detail.Where(u => u.emp_detail_ID == ud.Emp_Details_ID).FirstOrDefault();
                if (_tran1 != null)
                {
                    _tran1.assign_designation = ud.Assign_Designation;
                    entities.SaveChanges();
                }


            }
        }

        /// <summary>
        /// Stamps c_time with the server's local clock, and GetTime later reads this value back.
        /// </summary>
        public void UpdateTime(UserDetails ud)
        {

            using (epsEntities1 entities = new epsEntities1())
            {
                var _tran1 = entities.emp_detail.Where(u => u.emp_detail_ID == ud.Emp_Details_ID).FirstOrDefault();
                if (_tran1 != null)
                {
                    _tran1.c_time = DateTime.Now;
                    entities.SaveChanges();
                }
            }
        }

        public void UpdateTime1(UserDetails ud)
        {

            using (epsEntities1 entities = new epsEntities1())
            {
                var _tran1 = entities.emp_detail.Where(u => u.emp_detail_ID == ud.Emp_Details_ID).FirstOrDefault();
                if (_tran1 != null)
                {
                    _tran1.c_time = DateTime.Now;
                    // Besides stamping c_time, this resets the attempt counter to 0 and log_status
                    // to empty. ValidateCredentials_Block then stops matching this row for any
                    // non-empty status.
                    _tran1.log_att = 0;
                    _tran1.log_status = String.Empty;
                    entities.SaveChanges();
                }
            }
        }

        //Updating Log_Att , Log_Time
        public void UpdateLogAttemp(UserDetails reg)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var _user = entities.emp_detail.Where(u => u.emp_detail_ID == reg.Emp_Details_ID).FirstOrDefault();
                if (_user != null)
                {
                    // Stores the caller's count as given, because no incrementing happens here.
                    // log_time records when the count was last written.
                    _user.log_att = reg.Log_Att;
                    _user.log_time = System.DateTime.Now;
                    entities.SaveChanges();
                }
            }
        }


        /// <summary>
        /// Works like UpdateLogAttemp but also writes Log_Status, so the count, the status and the
        /// time change together in one SaveChanges call.
        /// </summary>
        public void UpdateLogAttempt_Block(UserDetails reg)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var _user = entities.emp_detail.Where(u => u.emp_detail_ID == reg.Emp_Details_ID).FirstOrDefault();
                if (_user != null)
                {
                    _user.log_att = reg.Log_Att;
                    _user.log_status = reg.Log_Status;
                    _user.log_time = System.DateTime.Now;
                    entities.SaveChanges();
                }
            }
        }


        // Retrieving Log Time and Log_Att
        public UserDetails GetLogAtt(long tid)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                // Rows whose log_time is null are filtered out, so a user who has never had an
                // attempt recorded yields null rather than a default time.
                var _tran1 = (from c in entities.emp_detail
                              where c.emp_detail_ID == tid && c.log_time != default(DateTime?)
                              select new UserDetails
                              {
                                  Log_Time = (DateTime)c.log_time,
                                  Log_Att = (int)c.log_att

                              }).FirstOrDefault();
                // A null result means that no row has this ID or that the row's log_time is still
                // unset.
                if (_tran1 != null)
                {
                    return _tran1;
                }

                return null;
            }
        }

     


        public Boolean ValidateCredentials_Block(string emailId, string status)
        {

            using (epsEntities1 entities = new epsEntities1())
            {
                // Matches on the exact email and the exact log_status value. The query only builds
                // SQL here and does not run until Count is called.
                var _user = (from u in entities.emp_detail
                             where u.email_id == emailId && u.log_status == status
                             select u);

                // Count() runs in the database. The result is true when at least one row for the
                // email holds exactly the given status, for example one stored earlier by
                // UpdateLogAttempt_Block.
                if (_user.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }
        }
       

        public void UpdateFlagT(UserDetails ud)
        {

            using (epsEntities1 entities = new epsEntities1())
            {
                var _tran1 = entities.emp_detail.Where(u => u.emp_detail_ID == ud.Emp_Details_ID).FirstOrDefault();
                if (_tran1 != null)
                {
                    // flag is a text column holding the literal strings "true" or "false", not a
                    // boolean.
                    _tran1.flag = "true";
                    entities.SaveChanges();
                }
            }
        }

        public void UpdateFlagF(UserDetails ud)
        {

            using (epsEntities1 entities = new epsEntities1())
            {
                var _tran1 = entities.emp_detail.Where(u => u.emp_detail_ID == ud.Emp_Details_ID).FirstOrDefault();
                if (_tran1 != null)
                {
                    // This is the counterpart of UpdateFlagT. GetFlag returns whichever string was
                    // written last.
                    _tran1.flag = "false";
                    entities.SaveChanges();
                }
            }
        }


        public UserDetails GetTime(int eid)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                // Rows with a null c_time are excluded, so a row never stamped by UpdateTime or
                // UpdateTime1 produces a null return.
                var _tran1 = (from c in entities.emp_detail
                              where c.emp_detail_ID == eid && c.c_time != default(DateTime?)

                              select new UserDetails
                              {

                                  C_Time = (DateTime)c.c_time,

                              }).FirstOrDefault();
                if (_tran1 != null)
                {
                    return _tran1;
                }

                return null;
            }
        }


        public UserDetails GetFlag(int eid)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                // There is no null filter on flag. A row whose flag is null still returns a
                // UserDetails with Flag null, so a null return here means only that the ID does
                // not exist.
                var _tran1 = (from c in entities.emp_detail
                              where c.emp_detail_ID == eid 

                              select new UserDetails
                              {
                                
                                  Flag = c.flag
                              }).FirstOrDefault();
                if (_tran1 != null)
                {
                    return _tran1;
                }

                return null;
            }
        }
    }
}
