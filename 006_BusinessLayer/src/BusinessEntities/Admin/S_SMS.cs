/*
 * Maps rows of the sms table in epsEntities1 to and from S_SMS objects so SMS settings can be
 * added, listed, fetched, edited, marked as history and deleted. Each method opens and disposes
 * its own context, so no entity or state is kept between calls. Add and update overwrite
 * Effective_Date and the audit date with the current local time instead of using the caller's
 * values. Marking a row as history only hides it from GetSMSS, while DeleteSMS removes the row
 * outright.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class S_SMS
    {
        public long SNO { get; set; }
        public string UserName { get; set; }
        public string PWD { get; set; }
        public string From_Address { get; set; }
        public string Mobile_Service { get; set; }
        public DateTime Effective_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }

        /// <summary>
        /// History is never set here, so the new row has a null history and GetSMSS treats it as
        /// current.
        /// </summary>
        public void AddSMS(S_SMS sc)
        {
            using (var context = new epsEntities1())
            {
                DataLayer.EDMX.sm _sms = new DataLayer.EDMX.sm
                {
                    username = sc.UserName,
                    pwd = sc.PWD,
                    from_address = sc.From_Address,
                    mobile_service = sc.Mobile_Service,
                    effective_date = DateTime.Now,
                    auditby = sc.AuditBy,
                    auditdate = DateTime.Now,
                };
                context.sms.AddObject(_sms);
                context.SaveChanges();

            }
        }

        public List<S_SMS> GetSMSS()
        {
            using (var context = new epsEntities1())
            {
                // A null history or any value other than "yes" counts as current. The DateTime
                // cast expects effective_date to be filled on every row that matches.
                var sms = (from c in context.sms
                           where
                               (c.history == null || c.history != "yes")
                           select new S_SMS
                           {
                               SNO = c.sno,
                               UserName = c.username,
                               PWD = c.pwd,
                               From_Address = c.from_address,
                               Mobile_Service = c.mobile_service,
                               Effective_Date = (DateTime)c.effective_date,
                           }).ToList();
                // When nothing matches, the caller gets null rather than an empty list, so callers
                // must check for null before iterating.
                if (sms != null && sms.Count > 0)
                    return sms;
                else
                    return null;
            }
        }

        public S_SMS getSMSText()
        {
            using (var context = new epsEntities1())
            {
               
                    // The row with the newest effective_date wins, including rows flagged as
                    // history. If one row was added and another was updated later, the updated row
                    // is returned because UpdateSMTP resets its date to now.
                    var mdata = (from c in context.sms.OrderByDescending(c => c.effective_date) select new S_SMS
                    {
                       SNO = c.sno,
                       UserName = c.username,
                       PWD = c.pwd,
                       From_Address = c.from_address,
                       Mobile_Service = c.mobile_service,
                       Effective_Date = (DateTime)c.effective_date,
                    }).FirstOrDefault();
                    if (mdata != null)
                        return mdata;
                    else
                        return null;
            }
        }

        public S_SMS EditSMS(long sno)
        {
            using (var context = new epsEntities1())
            {
                // Effective_Date and the audit fields are left at their defaults, so only the
                // editable fields come back.
                var mdata = (from c in context.sms where c.sno == sno
                             select new S_SMS
                             {
                                 SNO = c.sno,
                                 UserName = c.username,
                                 PWD = c.pwd,
                                 From_Address = c.from_address,
                                 Mobile_Service = c.mobile_service,
                             }).FirstOrDefault();
                if (mdata != null)
                    return mdata;
                else
                    return null;
            }
        }

        public void DeleteSMS(long no)
        {
            using (var context = new epsEntities1())
            {
                // If no row has this sno, the method does nothing and raises no error.
                var MR = context.sms.FirstOrDefault(n => n.sno == no);

                if (MR != null)
                {

                    context.DeleteObject(MR);
                    context.SaveChanges();
                }
            }
        }

        public void UpdateSMTP(S_SMS dep)
        {
            using (var context = new epsEntities1())
            {
                // SNO selects the row to change. The entity stays attached to this context, so
                // assigning its properties is enough for SaveChanges to write them.
                var st = context.sms.Where(u => u.sno == dep.SNO).FirstOrDefault();
                if (st != null)
                {

                    st.username = dep.UserName;
                    st.pwd = dep.PWD;
                    st.from_address = dep.From_Address;
                    st.mobile_service = dep.Mobile_Service;
                    st.effective_date = DateTime.Now;
                    st.auditby = dep.AuditBy;
                    st.auditdate = DateTime.Now;

                    context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Only SNO and AuditBy are read from dep. The row's other columns are kept, and it stays
        /// visible to getSMSText and EditSMS.
        /// </summary>
        public void UpdateSMTPHist(S_SMTP dep)
        {
            using (var context = new epsEntities1())
            {
                var st = context.sms.Where(u => u.sno == dep.SNO).FirstOrDefault();
                if (st != null)
                {


                    st.history = "yes";
                    st.auditby = dep.AuditBy;
                    st.auditdate = DateTime.Now;

                    context.SaveChanges();
                }
            }
        }
    }
}
