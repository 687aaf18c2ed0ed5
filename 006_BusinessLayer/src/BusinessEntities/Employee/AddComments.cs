/*
 * Stores and reads comment rows in the emp_comments table, and reads status codes from the
 * status_code table, through the epsEntities1 context. AddComments is both the method host and the
 * carrier of values: callers fill an instance for inserts and updates, and lookups project rows
 * into new instances with only a few fields set. Every method opens its own context in a using
 * block and disposes it before returning, so calls share no state except the database. The list
 * lookups return null rather than an empty list when nothing matches, so callers must test for
 * null.
 */
using BusinessLayer.BusinessEntities.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DataLayer.EDMX;
using System.Transactions;
using System.Data.Objects.SqlClient;

namespace BusinessLayer.BusinessEntities.Employee
{
    public class AddComments
    {
        public long Comments_ID { get; set; }
        public long Emp_Detail_ID { get; set; }
        public long Transporter_ID { get; set; }
        /// <summary>
        /// Set only by PStatus, PStatus1 and PStatus_DSE, which copy a status code into it.
        /// </summary>
        public long Status_Code { get; set; }
        public long Application_No { get; set; }
        public String Comments { get; set; }
        /// <summary>
        /// Filled on reads only; InsertComments ignores it and stamps the row with the current
        /// time.
        /// </summary>
        public DateTime Comments_Date { get; set; }
        /// <summary>
        /// Several list lookups put the designation in brackets after the name here, so its format
        /// depends on which method filled it.
        /// </summary>
        public String FullName { get; set; }
        public string Designation { get; set; }
        public string Status { get; set; }
        public int Status_ID { get; set; }
        public string Comments_From { get; set; }
        public string Comments_Given { get; set; }
        public long AuditBy { get; set; } 

        /// <summary>
        /// Builds one emp_comments row from the caller's values and inserts it. Comments_ID,
        /// Status_Code and AuditBy are not copied. Transporter_ID and Application_No are cast to
        /// int, so values outside the int range lose their high bits unless the project compiles in
        /// checked mode.
        /// </summary>
        public void InsertComments(AddComments ac)
        {
            using(epsEntities1 eps = new epsEntities1())
            {
                emp_comments em = new emp_comments()
                {
                    emp_detail_ID = ac.Emp_Detail_ID,
                    transporter_id = (int)ac.Transporter_ID,
                    application_no = (int)ac.Application_No,
                    Comments = ac.Comments,
                    comments_date = DateTime.Now,
                    full_name = ac.FullName,
                    designation = ac.Designation,
                    status = ac.Status,
                    status_id = ac.Status_ID,
                    comments_from = ac.Comments_From,
                    comments_given = ac.Comments_Given
                };

                // AddObject only queues the insert; the row reaches the database at SaveChanges,
                // and an error there surfaces as an exception from this method.
                eps.emp_comments.AddObject(em);
                eps.SaveChanges();
            }
        }

        /// <summary>
        /// Returns every comment for one application number. FullName is built as name plus
        /// designation in brackets: full_name "Clerk One" with designation "DSE" becomes "Clerk One
        /// (DSE)".
        /// </summary>
        public List<AddComments> CheckComments(long pid)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var getData = eps.emp_comments.Where(c => c.application_no == pid).Select(c => new AddComments() { FullName = c.full_name + " (" + c.designation + ")", Comments_Date = (DateTime)c.comments_date, Comments = c.Comments }).ToList();
                
                // ToList never yields null, so this test only turns an empty result into null.
                if (getData != null && getData.Count > 0)
                    return getData;
                else
                    return null;
            }
        }
        /// <summary>
        /// Matches on the designation column. With no ordering, the database decides which row
        /// comes first when several match.
        /// </summary>
        public AddComments GetFullName(string desig, int appno)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var fname = eps.emp_comments.Where(c => c.designation == desig && c.application_no == appno).Select(c => new AddComments() { FullName = c.full_name, Designation = c.designation, Emp_Detail_ID = (long)c.emp_detail_ID}).FirstOrDefault();

                if (fname != null)
                    return fname;
                else
                    return null;
            }
        }
        /// <summary>
        /// Despite the parameter name, this compares against the status column. It also skips rows
        /// whose emp_detail_ID is zero or negative, and it returns the comment text along with the
        /// name.
        /// </summary>
        public AddComments GetFullName_New(string desig, long appno)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var fname = eps.emp_comments.Where(c => c.status == desig && c.application_no == appno && c.emp_detail_ID > 0).Select(c => new AddComments() { FullName = c.full_name, Designation = c.designation, Emp_Detail_ID = (long)c.emp_detail_ID, Comments = c.Comments }).FirstOrDefault();

                if (fname != null)
                    return fname;
                else
                    return null;
            }
        }
        /// <summary>
        /// Returns true if at least one row for this status and application has designation "DSE"
        /// and the exact comment text "Automatic Invoice". Count() runs as a single count query.
        /// </summary>
        public bool GetFullName_Automatic(string desig, long appno)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var fname = eps.emp_comments.Where(c => c.status == desig && c.application_no == appno && c.designation == "DSE" && c.Comments == "Automatic Invoice");

                if (fname.Count() > 0)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Sorting by comments_id descending makes FirstOrDefault pick the row with the highest id
        /// for that status and application.
        /// </summary>
        public AddComments GetFullName_ALC(string desig, long appno)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var fname = eps.emp_comments.OrderByDescending(c => c.comments_id).Where(c => c.status == desig && c.application_no == appno).
                        Select(c => new AddComments() { FullName = c.full_name, Designation = c.designation, Emp_Detail_ID = (long)c.emp_detail_ID }).FirstOrDefault();

                if (fname != null)
                    return fname;
                else
                    return null;
                 
                 
            }
        }
        /// <summary>
        /// Same status and application filter as GetFullName_New, but with no emp_detail_ID
        /// condition and no ordering.
        /// </summary>
        public AddComments GetFName(string status ,long appno)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var fname = eps.emp_comments.Where(c => c.status == status && c.application_no == appno).Select(c => new AddComments() {  FullName = c.full_name, Emp_Detail_ID = (long)c.emp_detail_ID }).FirstOrDefault();

                if (fname != null)
                    return fname;
                else
                    return null;
            }
        }
        /// <summary>
        /// Matches on the numeric status_id. Comments_ID is projected so the result can be sorted
        /// on it, and the row with the highest id is returned.
        /// </summary>
        public AddComments GetFName1(long status, long appno)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var fname = eps.emp_comments.Where(c => c.status_id == status && c.application_no == appno).Select(c => new AddComments() { Comments_ID = c.comments_id, FullName = c.full_name, Emp_Detail_ID = (long)c.emp_detail_ID }).OrderByDescending(a => a.Comments_ID).FirstOrDefault();

                if (fname != null)
                    return fname;
                else
                    return null;
            }
        }
        /// <summary>
        /// Keeps comments at or below a status number. With sid 5, rows with status_id 1 to 5 (and
        /// any lower values) are included.
        /// </summary>
        public List<AddComments> CheckPreviousComments(int pid, int sid)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var getData = eps.emp_comments.Where(c => c.application_no == pid && c.status_id <= sid).Select(c => new AddComments() { FullName = c.full_name + " (" + c.designation + ")", Comments_Date = (DateTime)c.comments_date, Comments = c.Comments }).ToList();
                
                if (getData != null && getData.Count > 0)
                    return getData;
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns comments from all applications except those with status_id 3, with the
        /// application, transporter and status fields filled for the caller to group.
        /// </summary>
        public List<AddComments> CheckPreviousStatus(int sid)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var getData = eps.emp_comments.Where(c => c.status_id != 3).Select(c => new AddComments() { FullName = c.full_name, Designation = c.designation, Comments_Date = (DateTime)c.comments_date, Status_ID = (int)c.status_id, Application_No = c.application_no, Transporter_ID = c.transporter_id, Comments = c.Comments }).ToList();
                
                if (getData != null && getData.Count > 0)
                    return getData;
                else
                    return null;
            }
        }

        /// <summary>
        /// Reads the status_code table. It keeps codes from 1 up to sid except 3, and adds any row
        /// designated "Senior Engineer" whatever its code. With sid 5 this gives codes 1, 2, 4 and
        /// 5, plus those rows.
        /// </summary>
        public List<AddComments> PStatus(int sid)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var getData = eps.status_code.Where(c => (c.status_code1 <= sid && c.status_code1 > 0 && c.status_code1 != 3) || c.designation == "Senior Engineer").
                    Select(c => new AddComments() { Status_Code = c.status_code1, Designation = c.designation }).ToList();

                if (getData != null && getData.Count > 0)
                    return getData;
                else
                    return null;

            }
        }
        /// <summary>
        /// Reads emp_comments, not status_code, so it yields one entry per comment row with
        /// status_id 3, and the same designation can repeat.
        /// </summary>
        public List<AddComments> PStatus1()
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var getData = eps.emp_comments.Where(c => c.status_id == 3).Select(c => new AddComments() { Status_Code = (long)c.status_id, Designation = c.designation }).ToList();

                if (getData != null && getData.Count > 0)
                    return getData;
                else
                    return null;

            }
        }
        /// <summary>
        /// Like PStatus but also leaves out code 4. With sid 5 this gives codes 1, 2 and 5, plus
        /// "Senior Engineer" rows.
        /// </summary>
        public List<AddComments> PStatus_DSE(int sid)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var getData = eps.status_code.Where(c => (c.status_code1 <= sid && c.status_code1 > 0 && c.status_code1 != 4 && c.status_code1 != 3) || c.designation == "Senior Engineer")
                    .Select(c => new AddComments() { Status_Code = c.status_code1, Designation = c.designation }).ToList();

                if (getData != null && getData.Count > 0)
                    return getData;
                else
                    return null;

            }
        }
        /// <summary>
        /// Same filter and projection as CheckComments.
        /// </summary>
        public List<AddComments> PreviousComments(int pid)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var getData = eps.emp_comments.Where(c => c.application_no == pid).Select(c => new AddComments() { FullName = c.full_name + " (" + c.designation + ")", Comments_Date = (DateTime)c.comments_date, Comments = c.Comments }).ToList();

                if (getData != null && getData.Count > 0)
                    return getData;
                else
                    return null;
            }
        }
        /// <summary>
        /// Keeps an application's comments whose designation equals desig or whose status equals
        /// ustatus. Either match is enough.
        /// </summary>
        public List<AddComments> AppComments(long pid, string desig, string ustatus)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var getData = eps.emp_comments.Where(c => c.application_no == pid && (c.designation == desig || c.status == ustatus)).Select(c => new AddComments() { FullName = c.full_name + " (" + c.designation + ")", Comments_Date = (DateTime)c.comments_date, Comments = c.Comments }).ToList();

                if (getData != null && getData.Count > 0)
                    return getData;
                else
                    return null;
            }
        }
        /// <summary>
        /// Looks up the comment text for one employee, transporter and application. Only Comments
        /// is set on the result.
        /// </summary>
        public AddComments ViewComments(long eid, long tid, long pid)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var getData = eps.emp_comments.Where(c => c.emp_detail_ID == eid && c.transporter_id == tid && c.application_no == pid).Select(c => new AddComments() { Comments = c.Comments }).FirstOrDefault();

                if (getData != null)
                    return getData;
                else
                    return null;
            }
        }
        /// <summary>
        /// Finds the first row with the same application, transporter and employee as acc and
        /// overwrites only its comment text. If no row matches, nothing is saved and no error is
        /// raised.
        /// </summary>
        public void UpdateComments(AddComments acc)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var ucomm = eps.emp_comments.Where(u => u.application_no == acc.Application_No && u.transporter_id == acc.Transporter_ID && u.emp_detail_ID == acc.Emp_Detail_ID).FirstOrDefault();

                if (ucomm != null)
                {
                    // The context tracks the loaded row, so changing this property is enough for
                    // SaveChanges to write an update.
                    ucomm.Comments = acc.Comments;
                    eps.SaveChanges();
                }
            }
        }
    }
}
