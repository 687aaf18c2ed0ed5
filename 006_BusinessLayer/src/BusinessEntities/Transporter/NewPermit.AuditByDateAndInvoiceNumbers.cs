/*
 * Reads permit data through the epsEntities1 context. It returns audit rows within a date range
 * together with the transporter's contact person, all permit applications with their cargo name,
 * and the permit application numbers that start with a given prefix and are waiting for payment.
 * Each method opens its own context and runs its query with ToList before the context is disposed.
 * The first two methods return null when nothing matches, while the third returns an empty list.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        public List<NewPermit> GetTPDetails_Audit_Date(DateTime frm, DateTime to)
        {
            // Moves the upper bound one day later so that rows stamped at any time on the "to" day
            // are included. For example, to = midnight on the 5th becomes midnight on the 6th, and
            // because the comparison uses <=, a row stamped exactly at that midnight is included
            // too.
            DateTime todate = to.AddDays(1);
            using (var ctx = new epsEntities1())
            {
                // The inner join drops audit rows whose transporter_id has no transporter_reg
                // match. The casts below assume those columns hold values for every matched row.
                var result = (from c in ctx.permit_apply_audit
                              join a in ctx.transporter_reg on c.transporter_id equals a.transporter_id
                              where c.auditdate >= frm && c.auditdate <= todate
                              select new NewPermit()
                              {
                                  // Truck_Type is read from cargo_type, and AuditDone is read from
                                  // the transporter's contact person rather than from the audit
                                  // row.
                                  AuditID = c.auditid,
                                  AuditAction = c.auditaction,
                                  Permit_Application_No = c.permit_app_no,
                                  Truck_Type = c.cargo_type,
                                  Axel_Configuration = c.axle_configuration,
                                  Total_Width = (decimal)c.total_width,
                                  Total_Height = (decimal)c.total_height,
                                  Total_Length = (decimal)c.total_length,
                                  Total_Weight = (long)c.total_weight,
                                  Truck_No = c.truck_no,
                                  Cargo_Details = c.cargo_details,
                                  Route_From = c.route_from,
                                  Route_To = c.route_to,
                                  Status = c.status,
                                  Audit_Date = (DateTime)c.auditdate,
                                  AuditDone = a.contact_person

                              });
                var x = result.ToList();
                // ToList never yields null, so only Count decides the result, and callers must
                // handle a null return for no rows.
                if (x != null && x.Count > 0)
                {
                    return x;
                }
                else
                {
                    return null;
                }
            }
        }
        public List<NewPermit> GetATPDetails()
        {
            using (var ctx = new epsEntities1())
            {
                // Applications whose cargo_name has no matching sno in cargo_names are left out by
                // this join.
                var result = (from c in ctx.permit_apply
                              join a in ctx.cargo_names on c.cargo_name equals a.sno
                              select new NewPermit()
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
                                  Posted_Date = (DateTime)c.posted_date,
                                  Status = c.status,
                                  
                              });
                // The descending sort on Application_No runs in the query before the rows are
                // loaded into the list.
                var x = result.OrderByDescending(k => k.Application_No).ToList();
                if (x != null && x.Count > 0)
                {
                    return x;
                }
                else
                {
                    return null;
                }
            }
        }
        public List<string> GetTrans_Invoice(string invname)
        {
            List<string> pay = new List<string>();
            using (var ctx = new epsEntities1())
            {
                // Only rows whose status exactly equals "Approved for Payment" and whose number
                // begins with invname are returned.
                var result = ctx.permit_apply
                    .Where(c => c.permit_app_no.StartsWith(invname) && c.status == "Approved for Payment")
                    .Select(c => c.permit_app_no);
                pay = result.ToList();
                return pay;
            }
        }
    }
    
}
