/*
 * Loads every permit application filed by one transporter, joined to its cargo name, and returns
 * them as NewPermit objects with the highest application number first. The query runs inside a
 * context that is disposed once the list is built. An empty result comes back as null rather than
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.SqlClient;
using System.Linq;
using System.Transactions;
using System.Web.UI.WebControls;
using BusinessLayer.Utility;
using DataLayer.EDMX;
namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        public List<NewPermit> GetTPDetails(long tid)
        {
            using (var db = new epsEntities1())
            {
                // This is an inner join on cargo_name to sno, so an application whose cargo_name
                // matches no cargo_names row is left out of the result.
                var data = (from c in db.permit_apply join a in db.cargo_names on c.cargo_name equals a.sno
                            where c.transporter_id == tid
                            select new BusinessLayer.BusinessEntities.Transporter.NewPermit()
                            {
                                Application_No = c.application_no,
                                Permit_Application_No = c.permit_app_no,
                                Cargo_Type = c.cargo_type,
                                Truck_Type = c.truck_type,
                                Truck_No = c.truck_no,
                                Cargo_Details = c.cargo_details,
                                C_Name= a.cargo,
                                Application_Date = (DateTime)c.application_date,
                                Route_From = c.route_from,
                                Route_To = c.route_to,
                                Posted_Date = (DateTime)c.posted_date,
                                Status = c.status
                            }).OrderByDescending(k => k.Application_No).ToList();

                // Callers must check for null, since a transporter with no applications gets null
                // here instead of an empty list.
                if (data != null && data.Count > 0)
                {
                    return data;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
