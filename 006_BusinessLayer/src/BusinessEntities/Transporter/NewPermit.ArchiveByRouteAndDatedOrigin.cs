/*
 * Reads permit applications for an archive view, joining each permit_apply row to its cargo_names
 * row so the cargo name comes back with the permit. One query filters by text in the route's
 * origin and destination, and the other by a posted-date window plus text in the origin. Each call
 * opens and disposes its own epsEntities1 context, builds new NewPermit objects sorted by
 * application number descending, and returns null instead of an empty list.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        /// <summary>
        /// Contains matches substrings, so a from1 that is part of a place name matches every
        /// origin containing it.
        /// </summary>
        public List<NewPermit> GetTPDetailsArcAdmin_FT(string from1, string to1)//Arc FromTO
        {
            using (epsEntities1 db = new epsEntities1())
            {
                // The inner join drops any permit whose cargo_name has no matching cargo_names
                // sno. ToList runs the query while the context is still open.
                List<NewPermit> list1 = (from c in db.permit_apply
                                         join a in db.cargo_names on c.cargo_name equals a.sno
                                         where (c.route_from.Contains(from1) && c.route_to.Contains(to1))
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
                                         }).OrderByDescending(k => k.Application_No).ToList();
                // Callers get null, not an empty list, when no row matches, so they must check for
                // null before using the result.
                if (list1 != null && list1.Count > 0)
                    return list1;
                else return null;
            }
        }

        public List<NewPermit> GetTPDetailsArcAdmin_Date_F(DateTime frm, DateTime to, string from1)
        {
            // If to is midnight of a day, t is the next midnight, and the inclusive comparison
            // lets every post from the whole of the to day through.
            DateTime t = to.AddDays(1);

            using (epsEntities1 db = new epsEntities1())
            {
                List<NewPermit> list1 = (from c in db.permit_apply
                                         join a in db.cargo_names on c.cargo_name equals a.sno
                                         where (c.posted_date >= frm && c.posted_date <= t) && c.route_from.Contains(from1)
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
                                         }).OrderByDescending(k => k.Application_No).ToList();
                // As in the route search, null stands for no matches.
                if (list1 != null && list1.Count > 0)
                    return list1;
                else return null;
            }

        }


    }
}
