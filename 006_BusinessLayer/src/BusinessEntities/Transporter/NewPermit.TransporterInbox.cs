/*
 * Builds a transporter's inbox of permit applications by joining each application to its cargo
 * name and skipping those whose status is "Invoice Expired". Each row becomes a NewPermit, sorted
 * newest application number first. The method returns null rather than an empty list when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Net.Http;
using System.Transactions;
using RestSharp;
using DataLayer.EDMX;


namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        /// <summary>
        /// tid is compared with permit_apply.transporter_id, so only that transporter's
        /// applications are returned.
        /// </summary>
        public  List<NewPermit> GetTPDetails_Inbox( long tid)
        {
            using (var serviceProxy = new epsEntities1())
            {
                // This is an inner join, so an application whose cargo_name has no matching
                // cargo_names.sno is left out of the result.
                List<NewPermit> tplist = (from a in serviceProxy.permit_apply
                                                      join b in serviceProxy.cargo_names
                                                      on a.cargo_name equals b.sno
                                                      where (a.transporter_id == tid && a.status != "Invoice Expired")
                                                      select new NewPermit
                                                      {
                                                          Application_No = a.application_no,
                                                          Permit_Application_No = a.permit_app_no,
                                                          Cargo_Type = a.cargo_type,
                                                          Truck_Type = a.truck_type,
                                                          Truck_No = a.truck_no,
                                                          Cargo_Details = a.cargo_details,
                                                          C_Name = b.cargo,
                                                          Application_Date = (DateTime)a.application_date,
                                                          Route_From = a.route_from,
                                                          Route_To = a.route_to,
                                                          Posted_Date = (DateTime)a.posted_date,
                                                          Status = a.status
                                                      }).OrderByDescending(k => k.Application_No).ToList();

                if (tplist != null && tplist.Count > 0)
                {
                    return tplist;
                }
                else
                {
                    // Callers must check for null, because no matching rows gives null rather than
                    // an empty list.
                    return null;
                }

            }
        }
    }
}
