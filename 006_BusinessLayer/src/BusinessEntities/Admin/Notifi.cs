/*
 * Maps notification records between the Notifi class and the notifications table through the
 * epsEntities1 context, and covers add, update, delete, lookup and listing. Each method opens its
 * own context, runs one query or change, and disposes the context before returning, so calls share
 * no state. Reads project entity columns into new Notifi objects. Writes copy Notifi properties
 * onto a tracked entity and then call SaveChanges. A caller that needs the key of a new row calls
 * AddNotify and then GetLastInsertedId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using BusinessLayer.BusinessEntities;
using System.Data;
using System.Transactions;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Notifi
    {
        public long Sno { get; set; }
        public long Days { get; set; }
        public long Over_Weight_To { get; set; }
        public string Title { get; set; }
        public string Descrip { get; set; }
        public DateTime Effective_Date { get; set; }
        public DateTime Expired_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string Doc1_CT { get; set; }
        public string Doc1_FileName { get; set; }
        public string Doc2_CT { get; set; }
        public string Doc2_FileName { get; set; }
        public string Doc3_CT { get; set; }
        public string Doc3_FileName { get; set; }
        public long AuditID { get; set; }

        /// <summary>
        /// Inserts one row built from olg. olg.Sno is not copied, and posteddate is always the
        /// current local time rather than a value taken from the argument.
        /// </summary>
        public void AddNotify(Notifi olg)
        {
            using (DataLayer.EDMX.epsEntities1 dbSmartEntities = new DataLayer.EDMX.epsEntities1())
            {
                DataLayer.EDMX.notification oES_Notify = new DataLayer.EDMX.notification
                {
                    title = olg.Title,
                    desc = olg.Descrip,
                    doc1_ct = olg.Doc1_CT,
                    doc1_filename = olg.Doc1_FileName,
                    days = olg.Days,
                    effectivedate = olg.Effective_Date,
                    audtitby = olg.AuditBy,
                    posteddate = DateTime.Now,
                    expireddate = olg.Expired_Date,

                };
                // AddObject only stages the insert. The row reaches the database when SaveChanges
                // runs on the next line, before the context is disposed.
                dbSmartEntities.notifications.AddObject(oES_Notify);
                dbSmartEntities.SaveChanges();
            }
        }


        /// <summary>
        /// Returns true when at least one row has an effectivedate exactly equal to edate. The
        /// comparison includes the time part, so 10:00 and 10:01 on the same day do not match.
        /// </summary>
        public bool ValidateNotification(DateTime edate)
        {
            using (DataLayer.EDMX.epsEntities1 dbSmartEntities = new DataLayer.EDMX.epsEntities1())
            {
                var gvm = dbSmartEntities.notifications.Where(c => edate == c.effectivedate);
                if (gvm.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Deletes the row whose sno equals the argument. When no row matches, nothing is changed
        /// and no error is raised.
        /// </summary>
        public void DeleteGVMOverload(long sno)
        {
            using (DataLayer.EDMX.epsEntities1 dbSmartEntities = new DataLayer.EDMX.epsEntities1())
            {
                DataLayer.EDMX.notification oES_GVMO = dbSmartEntities.notifications.Where(n => n.sno == sno).FirstOrDefault();
                if (oES_GVMO != null)
                {
                    dbSmartEntities.notifications.DeleteObject(oES_GVMO);
                    dbSmartEntities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns the highest sno in the table, whichever caller inserted it. First() throws
        /// InvalidOperationException when the table has no rows.
        /// </summary>
        public long GetLastInsertedId()
        {
            using (DataLayer.EDMX.epsEntities1 dbSmartEntities = new DataLayer.EDMX.epsEntities1())
            {
                return (dbSmartEntities.notifications.Select(x => x).OrderByDescending(x => x.sno)).First().sno;
            }
        }

        /// <summary>
        /// Returns every row ordered by ascending sno. It returns null rather than an empty list
        /// when the table is empty, so callers must check for null.
        /// </summary>
        public List<Notifi> GetNotifi()
        {
            {
                using (DataLayer.EDMX.epsEntities1 dbSmartEntities = new DataLayer.EDMX.epsEntities1())
                {
                    // The projection reads .Value from days, effectivedate and expireddate, so it
                    // expects those columns to be non-null in every row.
                    var ListNotify = (from c in dbSmartEntities.notifications
                                      select new Notifi()
                                      {
                                          Sno = c.sno,
                                          Title = c.title,
                                          Descrip = c.desc,
                                          Doc1_CT = c.doc1_ct,
                                          Doc1_FileName = c.doc1_filename,
                                          Doc2_CT = c.doc2_ct,
                                          Doc2_FileName = c.doc2_filename,
                                          Doc3_CT = c.doc3_ct,
                                          Doc3_FileName = c.doc3_filename,
                                          Days = c.days.Value,
                                          Effective_Date = c.effectivedate.Value,
                                          Expired_Date = c.expireddate.Value,

                                      }).OrderBy(k => k.Sno).ToList();
                    if (ListNotify != null && ListNotify.Count > 0)
                        return ListNotify;
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// Fetches the single row with the given sno, or null if there is none. Expired_Date and
        /// AuditBy are not projected, so they keep their defaults (DateTime.MinValue and 0).
        /// </summary>
        public Notifi EditNotify(long SNO)
        {
            using (DataLayer.EDMX.epsEntities1 dbSmartEntities = new DataLayer.EDMX.epsEntities1())
            {
                var Notify = (from c in dbSmartEntities.notifications
                              where c.sno == SNO
                              select new Notifi()
                              {

                                  Sno = c.sno,
                                  Title = c.title,
                                  Descrip = c.desc,
                                  Doc1_CT = c.doc1_ct,
                                  Doc1_FileName = c.doc1_filename,
                                  Doc2_CT = c.doc2_ct,
                                  Doc2_FileName = c.doc2_filename,
                                  Doc3_CT = c.doc3_ct,
                                  Doc3_FileName = c.doc3_filename,
                                  Days = c.days.Value,
                                  Effective_Date = c.effectivedate.Value,


                              }).FirstOrDefault();
                if (Notify != null)
                {
                    return Notify;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the notifications that are active now. A row is active when effectivedate &lt;=
        /// now &lt;= expireddate, and both bounds are inclusive. For example, a row effective on
        /// the 1st and expiring on the 10th is returned on the 5th, and also at exactly the expiry
        /// instant.
        /// </summary>
        public List<Notifi> GNotifiy()
        {
            {
                using (DataLayer.EDMX.epsEntities1 dbSmartEntities = new DataLayer.EDMX.epsEntities1())
                {
                    // The final OrderBy on Sno replaces the descending effectivedate sort, so
                    // results come back in ascending sno order.
                    var ListNotify = (from c in dbSmartEntities.notifications.OrderByDescending(c => c.effectivedate)
                                      where c.effectivedate <= DateTime.Now && c.expireddate >= DateTime.Now
                                      select new Notifi()
                                      {
                                          Sno = c.sno,
                                          Title = c.title,
                                          Descrip = c.desc,
                                          Doc1_CT = c.doc1_ct,
                                          Doc1_FileName = c.doc1_filename,
                                          Doc2_CT = c.doc2_ct,
                                          Doc2_FileName = c.doc2_filename,
                                          Doc3_CT = c.doc3_ct,
                                          Doc3_FileName = c.doc3_filename,
                                          Days = c.days.Value,
                                          Effective_Date = c.effectivedate.Value,
                                          Expired_Date = c.expireddate.Value,

                                      }).OrderBy(x => x.Sno).ToList();

                    // ToList never returns null, so this method returns an empty list when nothing
                    // is active, unlike GetNotifi, which returns null.
                    if (ListNotify != null)
                    {
                        return ListNotify;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

        }
        /// <summary>
        /// Overwrites the row matching ola.Sno with the argument's values, and does nothing if no
        /// row matches. Every copied field is written even when it was left at its default, so the
        /// caller must fill them all. Expired_Date needs particular care because EditNotify does
        /// not load it.
        /// </summary>
        public void UpdateNotify(Notifi ola)
        {
            using (DataLayer.EDMX.epsEntities1 dbSmartEntities = new DataLayer.EDMX.epsEntities1())
            {
                DataLayer.EDMX.notification oES_Notify = dbSmartEntities.notifications.Where(u => u.sno == ola.Sno).FirstOrDefault();
                if (oES_Notify != null)
                {
                    oES_Notify.title = ola.Title;
                    oES_Notify.desc = ola.Descrip;
                    oES_Notify.doc1_ct = ola.Doc1_CT;
                    oES_Notify.doc1_filename = ola.Doc1_FileName;
                    oES_Notify.days = ola.Days;
                    oES_Notify.effectivedate = ola.Effective_Date;
                    oES_Notify.expireddate = ola.Expired_Date;
                    oES_Notify.audtitby = ola.AuditBy;
                    // posteddate is reset to the current time on every update, not only on insert.
                    oES_Notify.posteddate = DateTime.Now;

                    // The entity was loaded by this same context, so the context tracks the
                    // property changes above and SaveChanges writes them as an update.
                    dbSmartEntities.SaveChanges();
                }
            }
        }
    }
}
