/*
 * Reads transporter permit data through the entity context in two queries. The first query matches
 * destination text against applications joined to their cargo names. The second lists audit rows
 * joined to the transporter registration. Each method opens its own context, and the using block
 * disposes it once ToList has materialized the NewPermit objects. Both methods return null instead
 * of an empty list when nothing matches, so callers must check for null.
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
        /// Filters by substring on route_to, so a from1 of "Pune" also matches "Pune Station".
        /// Results are ordered by Application_No, highest first.
        /// </summary>
        public List<NewPermit> GetTPDetailsArcAdmin_T(string from1)
        {
            using (epsEntities1 Data = new epsEntities1())
            {
                // This is an inner join on cargo_name equal to sno, so an application whose
                // cargo_name has no matching cargo_names row is left out. The (DateTime) casts
                // need application_date and posted_date to hold values, because a null in either
                // throws while the list is built.
                var lstObject = Data.permit_apply.Join(Data.cargo_names,
                    c => c.cargo_name,
                     a => a.sno,
                    (c, a) => new { c = c, a = a }).Where(h => h.c.route_to.Contains(from1)).Select(
                                            d => new NewPermit
                                            {
                                                Application_No = d.c.application_no,
                                                Permit_Application_No = d.c.permit_app_no,
                                                Cargo_Type = d.c.cargo_type,
                                                Truck_Type = d.c.truck_type,
                                                Truck_No = d.c.truck_no,
                                                C_Name = d.a.cargo,
                                                Cargo_Details = d.c.cargo_details,
                                                Application_Date = (DateTime)d.c.application_date,
                                                Route_From = d.c.route_from,
                                                Route_To = d.c.route_to,
                                                Status = d.c.status,
                                                Posted_Date = (DateTime)d.c.posted_date
                                            }).OrderByDescending(k => k.Application_No).ToList();
                if (lstObject != null && lstObject.Count > 0)
                    return lstObject;
                else
                    return null;
            }
        }
        /// <summary>
        /// Returns every audit row that has a matching transporter, with no filter and no explicit
        /// order.
        /// </summary>
        public List<NewPermit> GetTPDetails_Audit()
        {
            using (epsEntities1 Data = new epsEntities1())
            {
                // Joins on transporter_id, and AuditDone takes the transporter's contact_person.
                // The casts on the dimensions, weight and auditdate need those columns to be
                // non-null, or materializing the row throws.
                var lstObject = Data.permit_apply_audit.Join(Data.transporter_reg,
                    c => c.transporter_id,
                     a => a.transporter_id,
                    (c, a) => new { c = c, a = a }).Select(
                                            d => new NewPermit
                                            {
                                                AuditID = d.c.auditid,
                                                AuditAction = d.c.auditaction,
                                                Permit_Application_No = d.c.permit_app_no,
                                                Truck_Type = d.c.cargo_type,
                                                Axel_Configuration = d.c.axle_configuration,
                                                Total_Width = (decimal)d.c.total_width,
                                                Total_Height = (decimal)d.c.total_height,
                                                Total_Length = (decimal)d.c.total_length,
                                                Total_Weight = (long)d.c.total_weight,
                                                Truck_No = d.c.truck_no,
                                                Cargo_Details = d.c.cargo_details,
                                                Route_From = d.c.route_from,
                                                Route_To = d.c.route_to,
                                                Status = d.c.status,
                                                Audit_Date = (DateTime)d.c.auditdate,
                                                AuditDone = d.a.contact_person,
                                            }).ToList();
                if (lstObject != null && lstObject.Count > 0)
                    return lstObject;
                else
                    return null;
            }
        }
    }
}
