/*
 * Reads or updates permit_apply rows for one transporter. One routine fetches that transporter's
 * applications returned to the applicant in the last five days, joins each to its cargo name and
 * maps it into a NewPermit. The other sets the escort vehicle flag on every application of that
 * transporter with a given status. Each routine opens its own epsEntities1 context, so they share
 * no state and may run in either order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Net.Mail;
using DataLayer.EDMX;
using System.Security.Authentication;
using System.Data.Objects.SqlClient;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        public List<NewPermit> GetNotify_Return(long tid)
        {

            // The cutoff is taken once from the local clock. Called at noon on day 10, only rows
            // audited after noon on day 5 qualify, because the comparison is strict.
            var rt = new
            {
                tid = tid,
                add = DateTime.Now.AddDays(-5),

            };

            using (var dc = new epsEntities1())
            {
                // The inner join drops any application whose cargo_name has no matching
                // cargo_names sno. ToList runs the query on the database at this point.
                var recent = (from c in dc.permit_apply
                              join a in dc.cargo_names on c.cargo_name equals a.sno
                              where (c.transporter_id == rt.tid) && (c.status == "Return to Applicant") && c.auditdate > rt.add
                              select new
                              {
                                  Application_No = c.application_no,
                                  Permit_Application_No = c.permit_app_no,
                                  Cargo_Type = c.cargo_type,
                                  Truck_Type = c.truck_type,
                                  Truck_No = c.truck_no,
                                  Cargo_Details = c.cargo_details,
                                  C_Name = a.cargo,
                                  Application_Date = (DateTime)c.application_date,
                                  Route_From = c.route_from,
                                  Route_To = c.route_to,
                                  Posted_Date = (DateTime)c.posted_date,
                                  Status = c.status,

                              }).ToList();

                // Sorting and mapping run in memory on the rows already fetched, highest
                // application number first.
                var sip = (from r in recent
                           orderby r.Application_No descending
                           select new NewPermit
                           {
                               Application_No = r.Application_No,
                               Permit_Application_No = r.Permit_Application_No,
                               Cargo_Type = r.Cargo_Type,
                               Truck_Type = r.Truck_Type,
                               Truck_No = r.Truck_No,
                               Cargo_Details = r.Cargo_Details,
                               C_Name = r.C_Name,
                               Application_Date = (DateTime)r.Application_Date,
                               Route_From = r.Route_From,
                               Route_To = r.Route_To,
                               Posted_Date = (DateTime)r.Posted_Date,
                               Status = r.Status
                           }).ToList();

                if (sip != null && sip.Count > 0)
                {

                    return sip;

                }

                // Callers get null rather than an empty list when nothing matched.
                return null;
            }

        }

        public void UpdateApp_Mul(long tid, string sta)
        {

            var rt = new
            {
                tid = tid,
                sta = sta,

            };

            using (var bh = new epsEntities1())
            {
                // The status must equal the stored text exactly.
                var data = (bh.permit_apply.Where(r => r.status == rt.sta)).Where(s => s.transporter_id == rt.tid).ToList();

                foreach (var values in data)
                {
                    // The column holds text, so the value is the string "false". The single
                    // SaveChanges below writes every changed row, and when nothing matched it
                    // saves nothing.
                    values.escort_veh_type1 = "false";
                }

                bh.SaveChanges();

            }

        }
    }
}
