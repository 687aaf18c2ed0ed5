/*
 * Two lookups over permit applications, one matching the permit application number and the other
 * the status, each joining permit_apply to cargo_names so the cargo's name is returned instead of
 * its stored key. Both build a database query into an anonymous shape, switch to in-memory LINQ
 * with AsEnumerable to convert the dates, and sort by application number, highest first. Each call
 * opens and disposes its own context, and returns null rather than an empty list when nothing
 * matches.
 */
using DataLayer;
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        //Arc admin
        public List<NewPermit> GetTPDetailsArcAdmin_AppNo(string sta)
        {
            // The list is filled by ToList inside this using block, so the returned objects don't
            // depend on the context after it is disposed.
            using (var dbEmployees = new epsEntities1())
            {
                // An inner join, so a permit whose cargo_name has no matching sno in cargo_names
                // is left out of the result even when its permit_app_no matches.
                var GetData = (from c in dbEmployees.permit_apply
                               join a in dbEmployees.cargo_names on c.cargo_name equals a.sno
                               where c.permit_app_no == sta
                               select new
                               {
                                   // The query's columns go into this anonymous type first; the
                                   // Convert.ToDateTime calls in the next Select run only after
                                   // AsEnumerable, in memory, where a null date becomes
                                   // DateTime.MinValue.
                                   Application_No = c.application_no,
                                   Permit_Application_No = c.permit_app_no,
                                   Cargo_Type = c.cargo_type,
                                   Truck_Type = c.truck_type,
                                   Truck_No = c.truck_no,
                                   C_Name = a.cargo,
                                   Cargo_Details = c.cargo_details,
                                   Application_Date = c.application_date,
                                   Route_From = c.route_from,
                                   Route_To = c.route_to,
                                   Status = c.status,
                                   Posted_Date = c.posted_date,
                               }).AsEnumerable().Select(c => new NewPermit
                               {
                                   Application_No = c.Application_No,
                                   Permit_Application_No = c.Permit_Application_No,
                                   Cargo_Type = c.Cargo_Type,
                                   Truck_Type = c.Truck_Type,
                                   Truck_No = c.Truck_No,
                                   C_Name = c.C_Name,
                                   Cargo_Details = c.Cargo_Details,
                                   Application_Date = Convert.ToDateTime(c.Application_Date),
                                   Route_From = c.Route_From,
                                   Route_To = c.Route_To,
                                   Status = c.Status,
                                   Posted_Date = Convert.ToDateTime(c.Posted_Date),
                               }).OrderByDescending(k => k.Application_No).ToList();

                if (GetData != null)
                {
                    // An empty match yields null, not an empty list, so callers must test for null
                    // before using Count or iterating.
                    if (GetData.Count > 0)
                    {
                        return GetData;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            // Reached only when GetData is null, giving the same null result as an empty match.
            return null;
        }
        /// <summary>
        /// Same query and mapping as GetTPDetailsArcAdmin_AppNo, with only the filter changed to
        /// the status column.
        /// </summary>
        public List<NewPermit> GetTPDetailsArcAdmin_Status(string sta)
        {
            using (var dbEmployees = new epsEntities1())
            {
                // Matches the status exactly as passed; an inner join again drops permits without
                // a matching cargo_names row.
                var GetData = (from c in dbEmployees.permit_apply
                               join a in dbEmployees.cargo_names on c.cargo_name equals a.sno
                               where c.status == sta
                               select new
                               {
                                   // Projected in the database first, then converted and sorted in
                                   // memory after AsEnumerable, exactly as in the lookup by
                                   // application number.
                                   Application_No = c.application_no,
                                   Permit_Application_No = c.permit_app_no,
                                   Cargo_Type = c.cargo_type,
                                   Truck_Type = c.truck_type,
                                   Truck_No = c.truck_no,
                                   C_Name = a.cargo,
                                   Cargo_Details = c.cargo_details,
                                   Application_Date = c.application_date,
                                   Route_From = c.route_from,
                                   Route_To = c.route_to,
                                   Status = c.status,
                                   Posted_Date = c.posted_date,
                               }).AsEnumerable().Select(c => new NewPermit
                               {
                                   Application_No = c.Application_No,
                                   Permit_Application_No = c.Permit_Application_No,
                                   Cargo_Type = c.Cargo_Type,
                                   Truck_Type = c.Truck_Type,
                                   Truck_No = c.Truck_No,
                                   C_Name = c.C_Name,
                                   Cargo_Details = c.Cargo_Details,
                                   Application_Date = Convert.ToDateTime(c.Application_Date),
                                   Route_From = c.Route_From,
                                   Route_To = c.Route_To,
                                   Status = c.Status,
                                   Posted_Date = Convert.ToDateTime(c.Posted_Date),
                               }).OrderByDescending(k => k.Application_No).ToList();

                if (GetData != null)
                {
                    // No permits with this status gives null instead of an empty list, so callers
                    // can't tell no rows apart from a null result.
                    if (GetData.Count > 0)
                    {
                        return GetData;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            // Reached only when GetData is null; the outcome is the same as having no matching
            // rows.
            return null;
        }
    }
}
