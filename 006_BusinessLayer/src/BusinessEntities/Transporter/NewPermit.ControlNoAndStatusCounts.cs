/*
 * Reads the permit_apply table through the epsEntities1 context to list recent permits still
 * waiting for a control number, to count applications by status, posting date and transporter, and
 * to find an application's transporter and number from its permit application number. Every method
 * opens and disposes its own context, so calls share no state and need no set order.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects.SqlClient;
using System.Data.SqlClient;
using System.Data.Objects;
using System.Transactions;
using System.Data;
using System.Net.Mail;
using RestSharp;
using Newtonsoft.Json;
using BusinessLayer.BusinessEntities.CommonEntities;
using System.Web;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        /// <summary>
        /// Lists permits in status "Waiting for Control No" posted within the last ten days, newest
        /// first. The inner join with cargo_names leaves out any permit whose cargo_name matches no
        /// sno.
        /// </summary>
        public List<NewPermit> GetControl()
        {
            // The cutoff keeps the time of day. Run at 12:00 on the 20th, the cutoff is 12:00 on
            // the 10th, so a permit posted at 11:00 on the 10th is left out.
            DateTime cdt = DateTime.Now.AddDays(-10);
            using (epsEntities1 db = new epsEntities1())
            {
                List<NewPermit> list = (from c in db.permit_apply
                                        join a in db.cargo_names on c.cargo_name equals a.sno
                                        where c.status == "Waiting for Control No" && c.posted_date >= cdt
                                        select new NewPermit
                                        {
                                            Permit_Application_No = c.permit_app_no,                                          
                                            Posted_Date = (DateTime)c.posted_date,
                                            
                                        }).OrderByDescending(x => x.Posted_Date).ToList();
                if (list != null)
                {
                    return list;
                }

                return null;
            }
        }

        /// <summary>
        /// Counts applications across all transporters whose status equals sta exactly and whose
        /// posted_date is at or after frm, time of day included.
        /// </summary>
        public long GetAPPC(DateTime frm, string sta)
        {

            frm.AddDays(1);
            using (epsEntities1 db = new epsEntities1())
            {
                int list = db.permit_apply.Count(p => p.status == sta && p.posted_date >= frm);
                return list;
            }
        }

        /// <summary>
        /// Gives the same count as GetAPPC, narrowed to transporter tid. A tid of zero makes the
        /// condition compare the column with itself, so no single transporter is picked.
        /// </summary>
        public long GetAPPCT(DateTime frm, string sta,long tid)
        {

            frm.AddDays(1);
            using (epsEntities1 db = new epsEntities1())
            {
                int list = db.permit_apply.Count(p => (p.status == sta) && (p.posted_date >= frm) && (tid == 0 ? p.transporter_id == p.transporter_id : p.transporter_id == tid));
                return list;
            }
        }

        /// <summary>
        /// Counts all of one transporter's applications whatever their status. AllAppStatus_TRP
        /// counts one status within this total.
        /// </summary>
        public int AllApplications_TRP(long tid)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                int rtnlist= db.permit_apply.Where(c => c.transporter_id == tid).Count();
                return rtnlist;
            }
        }

        public int AllAppStatus_TRP(long tid,string stat)
        {
            using (epsEntities1 db = new epsEntities1())
            {
               

                int rtnlist = db.permit_apply.Where(c => c.transporter_id == tid && c.status==stat).Count();
                return rtnlist;
            }
        }

        /// <summary>
        /// Counts every application in the table, with no filter on transporter or status.
        /// </summary>
        public int AllApplications_Admin()
        {
            using (epsEntities1 db = new epsEntities1())
            {

                int rtnlist = db.permit_apply.Select(c => c).Count();
                return rtnlist;
            }
        }

        /// <summary>
        /// Counts applications in one exact status across all transporters, the admin-wide
        /// counterpart of AllAppStatus_TRP.
        /// </summary>
        public int AllAppStatus_Admin(string stat)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                int rtnlist = db.permit_apply.Where(c => c.status == stat).Count();
                return rtnlist;
            }
        }

        /// <summary>
        /// Finds the transporter id and application number for a permit application number. It
        /// returns null when no row matches, and whichever row the query yields first when several
        /// share the number.
        /// </summary>
        public NewPermit GetTID(string appno)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                NewPermit list = (from c in db.permit_apply
                                  where c.permit_app_no == appno
                                  select new NewPermit
                                  {
                                      Transporter_ID = (long)c.transporter_id,
                                      Application_No= (long)c.application_no,
                                     

                                  }).FirstOrDefault();
                if (list != null)
                {
                    return list;
                }

                return null;
            }
        }
    }
}
