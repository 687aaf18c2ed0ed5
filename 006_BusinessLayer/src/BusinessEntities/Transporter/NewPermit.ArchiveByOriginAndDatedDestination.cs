/*
 * Builds lists of permit applications for an admin archive view. Each method opens its own
 * database context, joins permit_apply rows to cargo_names to resolve the cargo name, and projects
 * every matching row into a new NewPermit. One method filters by origin text, the other by a
 * posted-date range plus destination text. Both sort by Application_No descending and return null
 * instead of an empty list.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        public List<NewPermit> GetTPDetailsArcAdmin_F(string from1)
        {
            // ToList runs the query inside this using block, so the results are fully loaded
            // before the context is disposed.
            using (epsEntities1 _context = new epsEntities1())
            {
                // Inner join: a permit whose cargo_name has no matching sno in cargo_names is
                // dropped. Contains does a substring match on route_from, so any origin that
                // contains the text from1 is included.
                List<NewPermit> list = (from c in _context.permit_apply
                                             join a in _context.cargo_names on c.cargo_name equals a.sno

                                             where (c.route_from.Contains(from1))
                                             select new NewPermit
                                             {
                                                 // Each result row becomes a new NewPermit. C_Name
                                                 // comes from the joined cargo table, and all other
                                                 // fields come from permit_apply.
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

                                             }).OrderByDescending(k => k.Application_No).ToList();
                // No matches gives null rather than an empty list, so callers must check for null.
                if (list != null && list.Count > 0)
                {
                    return list;
                }
                return null;
            }
        }

        public List<NewPermit> GetTPDetailsArcAdmin_Date_T(DateTime frm, DateTime to, string from1)
        {
            // Adds one day to the upper bound, so a "to" at midnight of day D still includes
            // permits posted during day D. Because the comparison is <=, a permit posted exactly
            // at midnight of D+1 is included too.
            DateTime toPlusOneDay = to.AddDays(1);
            using (epsEntities1 _context = new epsEntities1())
            {
                // The from1 text is matched against route_to here, while the date window applies
                // to posted_date.
                List<NewPermit> list = (from c in _context.permit_apply
                                     join a in _context.cargo_names on c.cargo_name equals a.sno

                                     where c.posted_date >= frm && c.posted_date <= toPlusOneDay && c.route_to.Contains(from1)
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

                                     }).OrderByDescending(k => k.Application_No).ToList();
                // Same as above: an empty result comes back as null.
                if (list != null && list.Count > 0)
                {
                    return list;
                }
                return null;
            }
        }
    }
}
