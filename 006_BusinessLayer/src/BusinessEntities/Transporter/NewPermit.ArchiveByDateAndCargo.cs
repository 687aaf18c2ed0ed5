/*
 * Reads permit applications joined to their cargo names, keeping those posted within a date range
 * and optionally those whose cargo name contains given text. Matching rows become NewPermit
 * objects, ordered by application number from highest to lowest. Each method opens its own entity
 * context and returns null instead of an empty list when no rows match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using DataLayer.Control;
using DataLayer.EDMX;
using DataLayer.Providers;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        public List<NewPermit> GetTPDetailsArcAdmin_Date(DateTime frm, DateTime to)
        {

            // Adding a day lets the whole 'to' day count when 'to' is a midnight date: to = 10 Mar
            // 00:00 gives f = 11 Mar 00:00, so a permit posted 10 Mar 15:30 is kept, and one
            // posted exactly at 11 Mar 00:00 is kept as well.
            DateTime f = to.AddDays(1);

            List<NewPermit> result = null;
            using (var x = new epsEntities1())
            {
                // Inner join of permit_apply.cargo_name to cargo_names.sno, so a permit with no
                // matching cargo row is left out of the results.
                var query = x.permit_apply.Join(x.cargo_names, c => c.cargo_name, a => a.sno, (c, a) => new            //join.
                 { c, a }).Where(h => h.c.posted_date >= frm && h.c.posted_date <= f)//where condition here.
                  .Select(h => new NewPermit
                  {
                      Application_No = h.c.application_no,
                      Permit_Application_No = h.c.permit_app_no,
                      Cargo_Type = h.c.cargo_type,
                      Truck_Type = h.c.truck_type,
                      Truck_No = h.c.truck_no,
                      C_Name = h.a.cargo,
                      Cargo_Details = h.c.cargo_details,
                      Application_Date = (DateTime)h.c.application_date,
                      Route_From = h.c.route_from,
                      Route_To = h.c.route_to,
                      Status = h.c.status,
                      Posted_Date = (DateTime)h.c.posted_date

                  }).OrderByDescending(k => k.Application_No); ;

                // The list is built here, inside the using block, so the query runs before the
                // context is disposed.
                result = query.ToList<NewPermit>();

                if (result != null && result.Count > 0)
                {
                    return result;
                }
                else
                {
                    // Callers must check for null, because no match gives null rather than an
                    // empty list.
                    return null;
                }


            }
        }


        /// <summary>
        /// Same as the date-only query, but the cargo name must also contain the given text as a
        /// substring.
        /// </summary>
        public List<NewPermit> GetTPDetailsArcAdmin_Date_Cargo(DateTime frm, DateTime to, string cargo)
        {

            // Same inclusive upper bound as above, one day past 'to'.
            DateTime f = to.AddDays(1);

            List<NewPermit> result = null;
            using (var x = new epsEntities1())
            {
                var query = x.permit_apply.Join(x.cargo_names, c => c.cargo_name, a => a.sno, (c, a) => new            //join.
                 { c, a }).Where(h => h.c.posted_date >= frm && h.c.posted_date <= f && h.a.cargo.Contains(cargo))//where condition here.
                  .Select(h => new NewPermit
                  {
                      Application_No = h.c.application_no,
                      Permit_Application_No = h.c.permit_app_no,
                      Cargo_Type = h.c.cargo_type,
                      Truck_Type = h.c.truck_type,
                      Truck_No = h.c.truck_no,
                      C_Name = h.a.cargo,
                      Cargo_Details = h.c.cargo_details,
                      Application_Date = (DateTime)h.c.application_date,
                      Route_From = h.c.route_from,
                      Route_To = h.c.route_to,
                      Status = h.c.status,
                      Posted_Date = (DateTime)h.c.posted_date

                  }).OrderByDescending(k => k.Application_No); ;
                result = query.ToList<NewPermit>();

                if (result != null && result.Count > 0)
                {
                    return result;
                }
                else
                {
                    // As above, no match gives null.
                    return null;
                }


            }
        }

    }
}
