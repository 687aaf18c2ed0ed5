/*
 * Looks up permit applications for an admin archive view in two ways: by cargo name, or by
 * posted-date range plus route endpoints. Each method opens its own epsEntities1 context and joins
 * permit_apply to cargo_names so the readable cargo name is included. The matches are copied into
 * new NewPermit objects and sorted by Application_No, highest first. A method returns null, not an
 * empty list, when nothing matches.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        /// <summary>
        /// Matches any permit whose cargo name contains the given text as a substring, so a partial
        /// name can match several cargo names.
        /// </summary>
        public List<NewPermit> GetTPDetailsArcAdmin_Cargo(string cargo)
        {
            var objDetls = new List<NewPermit>();
            using (var context = new epsEntities1())
            {
                // The inner join drops permits whose cargo_name has no matching sno in
                // cargo_names, so those permits never appear in the results.
                var query = from c in context.permit_apply
                            join a in context.cargo_names on c.cargo_name equals a.sno // Join each entity
                            where a.cargo.Contains(cargo)
                            select new NewPermit
                            {
                                Application_No = c.application_no,
                                Permit_Application_No = c.permit_app_no,
                                Cargo_Type = c.cargo_type,
                                Truck_Type = c.truck_type,
                                Truck_No = c.truck_no,
                                C_Name = a.cargo,
                                Cargo_Details = c.cargo_details,
                                Application_Date = (DateTime)c.application_date,
                                Route_From = c.route_from,
                                Route_To = c.route_to,
                                Status = c.status,
                                Posted_Date = (DateTime)c.posted_date,

                            };

                // ToList runs the query while the context is still open; the result is detached
                // from it once the using block ends.
                objDetls = query.OrderByDescending(k => k.Application_No).ToList();
                if (objDetls != null && objDetls.Count > 0)
                {
                    return objDetls;
                }
                // Callers must check for null, because an empty match gives null rather than an
                // empty list.
                return null;

            }
        }

        public List<NewPermit> GetTPDetailsArcAdmin_Date_FT(DateTime frm, DateTime to, string from1, string to1)
        {
            // The end of the range is pushed one day later so that the whole of the to day is
            // included. For example, if to is midnight on day D, the range ends at midnight on
            // D+1, which covers every time on D.
            DateTime dtNext = to.AddDays(1);
            var objDetls = new List<NewPermit>();
            using (var context = new epsEntities1())
            {
                // All four conditions must hold: posted_date is inside the range, and both route
                // fields contain their search text as substrings.
                var query = from c in context.permit_apply
                            join a in context.cargo_names on c.cargo_name equals a.sno // Join each entity 
                            where c.posted_date >= frm && c.posted_date <= dtNext && c.route_from.Contains(from1) && c.route_to.Contains(to1)
                            select new NewPermit
                            {
                                Application_No = c.application_no,
                                Permit_Application_No = c.permit_app_no,
                                Cargo_Type = c.cargo_type,
                                Truck_Type = c.truck_type,
                                Truck_No = c.truck_no,
                                C_Name = a.cargo,
                                Cargo_Details = c.cargo_details,
                                Application_Date = (DateTime)c.application_date,
                                Route_From = c.route_from,
                                Route_To = c.route_to,
                                Status = c.status,
                                Posted_Date = (DateTime)c.posted_date
                            };

                objDetls = query.OrderByDescending(k => k.Application_No).ToList();
                if (objDetls != null && objDetls.Count > 0)
                {
                    return objDetls;
                }
                return null;

            }
        }
    }
}
