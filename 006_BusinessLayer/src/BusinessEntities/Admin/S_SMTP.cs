/*
 * Holds an SMTP mail-server setting and its audit fields, and also reads and writes those settings
 * in the smtps, smtp_audit and email_text sets. Each method opens its own epsEntities1 context in
 * a using block, so calls share no state and can run in any order; S_SMTP arguments are only read.
 * A row can be hard-deleted, overwritten in place, or flagged as history, which hides it from
 * GetSMTPS but not from getSMTPText. The list methods return null rather than an empty list when
 * nothing matches.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class S_SMTP
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]

        public long SNO
        {
            get;
            set;
        }
        public String From_Address
        {
            get;
            set;
        }
        public String SMTP_Address
        {
            get;
            set;
        }
        public String SMTP_Port
        {
            get;
            set;
        }
        public String SMTP_UName
        {
            get;
            set;
        }
        public String SMTP_Password
        {
            get;
            set;
        }
        public DateTime Effective_Date
        {
            get;
            set;
        }
        public long AuditBy
        {
            get;
            set;
        }
        public DateTime Audit_Date
        {
            get;
            set;
        }
        public String AuditAction
        {
            get;
            set;
        }
        /// <summary>
        /// Only the audit queries set this, and always to the constant "admin".
        /// </summary>
        public String AuditDone
        {
            get;
            set;
        }
        /// <summary>
        /// Filled only from smtp_audit rows; the smtps queries leave it at 0.
        /// </summary>
        public long AuditID
        {
            get;
            set;
        }
        public string History
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as text and copied to and from ssl_enable unchanged, so its format is whatever the
        /// stored column holds.
        /// </summary>
        public string SSL_Enable
        {
            get;
            set;
        }
        /// <summary>
        /// This function is to add data of smtp details to smtp
        /// </summary>
        /// <param name="sc">It will take smtp details</param>
        public void AddSMTP(S_SMTP sc)
        {
            // Only the values of sc are used; the instance this is called on is ignored.
            using(epsEntities1 ent=new epsEntities1())
            {
                smtp sm = new smtp
                {
                    from_address = sc.From_Address,
                    smtp_address = sc.SMTP_Address,
                    smtp_port = sc.SMTP_Port,
                    smtp_name = sc.SMTP_UName,
                    smtp_password = sc.SMTP_Password,
                    effective_date = DateTime.Now,
                    auditby = sc.AuditBy,
                    auditdate = DateTime.Now,
                    ssl_enable= sc.SSL_Enable
                };
                ent.smtps.AddObject(sm);
                // AddObject only queues the insert, and the row is written when SaveChanges runs.
                ent.SaveChanges();
            }
        }

        /// <summary>
        /// This will return all smtp records that are not history
        /// </summary>
        /// <returns>returns records</returns>
        public List<S_SMTP> GetSMTPS()
        {
            List<S_SMTP> smtps;
            using (epsEntities1 ent = new epsEntities1())
            {
                // Rows whose history is null or anything other than "yes" are kept, so only rows
                // flagged by UpdateSMTPHist are hidden. The projection leaves out user name,
                // password and SSL setting, which stay null.
                smtps = (from c in ent.smtps
                             where c.history == null || c.history!="yes"
                            select new S_SMTP
                            {
                               SNO= c.sno,
                               From_Address= c.from_address,
                               SMTP_Address = c.smtp_address,
                               SMTP_Port=c.smtp_port,
                               Effective_Date = (DateTime)c.effective_date
                            }).ToList();
                // ToList does not give null, so in practice this turns an empty result into null,
                // and callers must check for null.
                if (smtps != null && smtps.Count > 0)
                    return smtps;
                else
                    return null;

            }

        }


        public S_SMTP getSMTPText()
        {
            using (epsEntities1 ent = new epsEntities1())
            {
                // Unlike GetSMTPS, this applies no history filter, so the row with the latest
                // effective date wins even if it was flagged as history. With no rows it returns
                // null.
                var smtp = (from c in ent.smtps.OrderByDescending(c => c.effective_date)
                             select new S_SMTP
                            {
                                SNO = c.sno,
                                From_Address = c.from_address,
                                SMTP_Address = c.smtp_address,
                                SMTP_Port = c.smtp_port,
                                SMTP_UName=c.smtp_name,
                                SMTP_Password=c.smtp_password,
                                Effective_Date = (DateTime)c.effective_date,
                                SSL_Enable=c.ssl_enable
                            }).FirstOrDefault();
                if (smtp != null)
                    return smtp;
                else
                    return null;

            }

        }
        /// <summary>
        /// This function will select records based on serial no 
        /// </summary>
        /// <param name="sno">It will take serial no</param>
        /// <returns>return records</returns>
        public S_SMTP EditSMTP(long sno)
        {
            using (epsEntities1 ent = new epsEntities1())
            {
                var smtp = (from c in ent.smtps
                                where c.sno == sno
                                select new S_SMTP
                                {
                                    // Effective_Date is not projected, so the returned object
                                    // carries the default DateTime and AuditBy stays 0.
                                    SNO = c.sno,
                                    From_Address = c.from_address,
                                    SMTP_Address = c.smtp_address,
                                    SMTP_Port = c.smtp_port,
                                    SMTP_UName = c.smtp_name,
                                    SMTP_Password=c.smtp_password,
                                    SSL_Enable=c.ssl_enable
                                }).FirstOrDefault();
                if (smtp != null)
                    return smtp;
                else
                    return null;

            }

        }



        /// <summary>
        /// This will delete record based on serial no 
        /// </summary>
        /// <param name="no">It will take serial no </param>
        public void DeleteSMTP(long no)
        {
            using (epsEntities1 ent = new epsEntities1())
            {
                // Takes the first row with this serial number. If no such row exists, nothing
                // happens and no error is raised.
                var smtp = (from n in ent.smtps where n.sno == no select n).FirstOrDefault();

                if (smtp != null)
                {
                    // Removes the row outright, unlike UpdateSMTPHist, which keeps it and sets a
                    // flag.
                    ent.DeleteObject(smtp);
                    ent.SaveChanges();
                }
            }

        }

        /// <summary>
        /// This will return the latest email text
        /// </summary>
        /// <returns>returns records</returns>
        public EText getEText()
        {
            using (epsEntities1 ent = new epsEntities1())
            {
                // Picks the email_text row with the latest effective date and copies only its
                // serial number and text. Returns null when the set is empty.
                var p = (from c in ent.email_text.OrderByDescending(c => c.effective_date)
                            select new EText
                            {
                                SNO = c.sno,
                                E_Text = c.text,                               
                            }).FirstOrDefault();
                if (p != null)
                    return p;
                else
                    return null;

            }

        }


        public void UpdateSMTP(S_SMTP dep)
        {
            using (epsEntities1 ent = new epsEntities1())
            {
                // Matches on dep.SNO. If no row has that number the call does nothing, so an SNO
                // of 0 from a fresh object silently updates nothing.
                var smtp = (from u in ent.smtps where u.sno == dep.SNO select u).FirstOrDefault();
                if (smtp != null)
                {
                    smtp.from_address = dep.From_Address;
                    smtp.smtp_address = dep.SMTP_Address;
                    smtp.smtp_port = dep.SMTP_Port;
                    smtp.smtp_name = dep.SMTP_UName;
                    smtp.smtp_password = dep.SMTP_Password;
                    // Resetting effective_date to now makes an edited row the newest, so after an
                    // update getSMTPText returns it even if another row was added later.
                    smtp.effective_date = DateTime.Now;
                    smtp.auditby = dep.AuditBy;
                    smtp.auditdate = DateTime.Now;
                    // Every field is overwritten, so a null in dep clears the stored value rather
                    // than leaving it as it was.
                    smtp.ssl_enable = dep.SSL_Enable;

                    ent.SaveChanges();
                }
            }

        }


        /// <summary>
        /// This will mark an smtp record as history
        /// </summary>
        /// <param name="dep">takes Serial no, Audit By</param>
        public void UpdateSMTPHist(S_SMTP dep)
        {
            using (epsEntities1 ent = new epsEntities1())
            {
                var smtp = (from u in ent.smtps where u.sno == dep.SNO select u).FirstOrDefault();
                if (smtp != null)
                {
                    // Only history and the audit fields change, so the row stays readable by
                    // EditSMTP and getSMTPText and can still be deleted.
                    smtp.history = "yes";
                    smtp.auditby = dep.AuditBy;
                    smtp.auditdate = DateTime.Now;

                    ent.SaveChanges();
                }
            }

        }


        /// <summary>
        /// This will return all smtp audit records
        /// </summary>
        /// <returns>returns records</returns>
        public List<S_SMTP> GetSMTPS_Audit()
        {
            List<S_SMTP> smtp;
            using (epsEntities1 ent = new epsEntities1())
            {
                // Reads the separate audit set in stored order, with no sorting or filtering.
                smtp = (from c in ent.smtp_audit
                          select new S_SMTP
                          {
                              AuditID = c.auditid,
                              AuditAction=c.auditaction,
                              SNO = c.sno,
                              From_Address=c.from_address,
                              SMTP_Address=c.smtp_address,
                              Audit_Date = (DateTime)c.auditdate,
                              AuditDone="admin"
                          }).ToList();
                if (smtp != null && smtp.Count > 0)
                    return smtp;
                else
                    return null;

            }

        }


        /// <summary>
        /// This will return smtp audit records within a date range
        /// </summary>
        /// <returns>returns records</returns>
        public List<S_SMTP> GetSMTPS_Audit_Date(DateTime frm, DateTime to)
        {
            // Moves the upper bound forward one day so that, when to is midnight, entries made at
            // any time on that day are included. Because the test below is <=, an entry stamped
            // exactly at the following midnight is included as well.
            DateTime to1 = to.AddDays(1);
            List<S_SMTP> smtp;
            using (epsEntities1 ent = new epsEntities1())
            {
                // Rows with a null audit date fail both comparisons and are left out, so the
                // (DateTime) cast only sees rows that have a value.
                smtp = (from c in ent.smtp_audit
                        where c.auditdate >= frm && c.auditdate <= to1
                          select new S_SMTP
                          {
                              AuditID = c.auditid,
                              AuditAction = c.auditaction,
                              SNO = c.sno,
                              From_Address=c.from_address,
                              SMTP_Address=c.smtp_address,
                              Audit_Date = (DateTime)c.auditdate,
                              AuditDone = "admin"
                          }).ToList();
                // As in the other list methods, an empty range gives null, not an empty list.
                if (smtp != null && smtp.Count > 0)
                    return smtp;
                else
                    return null;

            }

        }
    }
}
