/*
 * Reads one permit application from the permit_apply table by its application number and copies
 * its columns into a new NewPermit object for the caller. GePDetails opens its own Entity
 * Framework context, runs a single projection query and returns the result, or null when nothing
 * matches. The method neither reads nor changes the instance it is called on, and no state is kept
 * between calls. The context lives only for the length of one call, so every call makes its own
 * round trip to the database.
 */
using System;
using System.Linq;
using System.Web;
using DataLayer.Mapping;
using System.Data.Entity.Core.Objects;
using Newtonsoft.Json;
using RestSharp;
using BusinessLayer.Common;
using System.Transactions;
using DataLayer.EDMX;
using Newtonsoft.Json.Linq;
using BusinessLayer.BusinessEntities.Transporter.OTP;
using BusinessLayer.BusinessEntities.Transporter.Admin;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
  
       
        /// <summary>
        /// Looks up the application whose application_no equals permitID and returns a freshly
        /// built NewPermit holding that row's values. The receiver is only a way to reach the
        /// method: its own properties are left as they were, so callers must use the return value.
        /// A permitID that matches no row gives null rather than an empty object. If several rows
        /// share the same application number, the query has no ordering, so which one comes back is
        /// not defined.
        /// </summary>
        public NewPermit GePDetails(long permitID)
        {
            // The context is created and disposed inside this call. This works because
            // FirstOrDefault runs the query and builds the result before the using block ends.
            // Projected NewPermit objects are not entity types tracked by the context, so their
            // values stay readable after disposal. Changes made to them are not written back to
            // permit_apply through this context.
            using (epsEntities1 dB = new epsEntities1())
            {

                // The where clause and the select are turned into one SQL query. Nothing is sent
                // to the database until FirstOrDefault runs, and it asks for at most one row. Only
                // the columns named in the projection are read. Because the target is a new
                // NewPermit and not the mapped permit_apply entity, the returned object is a copy
                // with no link back to the row.
                NewPermit objNewPermitDet = (from c in dB.permit_apply

                                             where c.application_no == permitID


                                             select new NewPermit
                                             {
                                                 // Most properties take the column of the same name.
                                                 // A few names differ from their column:
                                                 // Zallalin_Required comes from zallalin_requred,
                                                 // Letter_Trafic_Police from letter_traffic_police,
                                                 // CargoLoadNo from cargono, Audit_Date from
                                                 // auditdate and Axel_Configuration from
                                                 // axle_configuration. The explicit casts to
                                                 // DateTime, decimal and long turn nullable columns
                                                 // into non-nullable properties. For such a column, a
                                                 // null in the matched row makes Entity Framework
                                                 // throw while building the object instead of
                                                 // supplying a default. So dates, dimensions, weights
                                                 // and counts like escort1 or no_vehicles must hold
                                                 // values for the lookup to succeed.
                                                 Application_No = c.application_no


                                                 ,
                                                 Permit_Application_No = c.permit_app_no

                                                 ,
                                                 Application_Date = (DateTime)c.application_date

                                                 ,
                                                 Cargo_Type = c.cargo_type

                                                 ,
                                                 Truck_Type = c.truck_type

                                                 ,
                                                 Cargo_Name = (long)c.cargo_name

                                                 ,
                                                 App_Type = c.app_type

                                                 ,
                                                 Truck_No = c.truck_no

                                                 ,
                                                 Trailer_No = c.trailer_no

                                                 ,
                                                 Axel_Configuration = c.axle_configuration

                                                 ,
                                                 Total_Height = (decimal)c.total_height

                                                 ,
                                                 Total_Length = (decimal)c.total_length

                                                 ,
                                                 Total_Width = (decimal)c.total_width

                                                 ,
                                                 Total_Weight = (long)c.total_weight

                                                 ,
                                                 Cargo_Details = c.cargo_details

                                                 ,
                                                 Route_From = c.route_from

                                                 ,
                                                 Route_To = c.route_to

                                                 ,
                                                 Route_Via = c.route_via

                                                 ,
                                                 Zallalin_Required = c.zallalin_requred

                                                 ,
                                                 Weight_Ticket = c.weight_ticket

                                                 ,
                                                 No_Of_Escor_Veh = (long)c.no_of_escor_veh

                                                 ,
                                                 Escort_Veh_Type1 = c.escort_veh_type1

                                                 ,
                                                 Escort_Veh_No1 = c.escort_veh_no1

                                                 ,
                                                 Escort_Veh_Type2 = c.escort_veh_type2

                                                 ,
                                                 Escort_Veh_No2 = c.escort_veh_no2

                                                 ,
                                                 Letter_Trafic_Police = c.letter_traffic_police

                                                 ,
                                                 Survey_Route_Report = c.survey_route_report

                                                 ,
                                                 Advertisement = c.advertisement

                                                 ,
                                                 Cargo_Drawings = c.cargo_drawings

                                                 ,
                                                 Posted_By = c.posted_by
                                                 ,
                                                 Status = c.status

                                                 ,
                                                 Posted_Date = (DateTime)c.posted_date

                                                 ,
                                                 Audit_Date = (DateTime)c.auditdate

                                                 ,
                                                 Transporter_ID = (long)c.transporter_id

                                                 ,
                                                 Escort1 = (long)c.escort1

                                                 ,
                                                 Escort2 = (long)c.escort2

                                                 ,
                                                 No_Polices = (long)c.no_polices

                                                 ,
                                                 No_Vehicles = (long)c.no_vehicles

                                                 ,
                                                 Drawings_CT = c.drawings_ct

                                                 ,
                                                 Zallalin_CT = c.zallalin_ct

                                                 ,
                                                 Weight_CT = c.weight_ct

                                                 ,
                                                 Police_CT = c.police_ct

                                                 ,
                                                 Survey_CT = c.survey_ct

                                                 ,
                                                 Advg_CT = c.advg_ct

                                                 ,
                                                 Desig_CT = c.desig_ct

                                                 ,
                                                 Desig_FileName = c.desig_filename

                                                 ,
                                                 Desig_Status = c.desig_status

                                                 ,
                                                 Hire_CT = c.hire_ct

                                                 ,
                                                 Hire_FileName = c.hire_filename

                                                 ,
                                                 Hauler_Name = c.hauler_name

                                                 ,
                                                 Hauler_Street = c.hauler_street

                                                 ,
                                                 Hauler_City = c.hauler_city

                                                 ,
                                                 Hauler_Zip = c.hauler_zip

                                                 ,
                                                 Hauler_Country = c.hauler_country

                                                 ,
                                                 Hauler_Fax = c.hauler_fax

                                                 ,
                                                 Hauler_Telephone = c.hauler_telephone

                                                 ,
                                                 Hauler_Email = c.hauler_email

                                                 ,
                                                 To_Transport = c.to_transport

                                                 ,
                                                 Mas_CT = c.mas_ct

                                                 ,
                                                 Mas_FileName = c.mas_filename

                                                 ,
                                                 ALE_CT = c.ale_ct

                                                 ,
                                                 ALE_FileName = c.ale_filename

                                                 ,
                                                 CargoLoad = c.cargoload

                                                 ,
                                                 CargoLoadNo = c.cargono

                                                 ,
                                                 LoadCat = c.loadcat

                                                 ,
                                                 LoadNo = c.loadno

                                                 ,
                                                 OwnHire = c.ownhire

                                                 ,
                                                 Mass_Weight = c.mass_weight

                                                 ,
                                                 Indivi_CT = c.indivi_ct

                                                 ,
                                                 Indivi_FileName = c.indivi_filename

                                                 ,
                                                 Torre_Regno = c.torre_regno

                                             }).FirstOrDefault();

                // Returns the copied values, or null when no row matched, so callers must check
                // for null before reading any property. The returned object is fully built before
                // the context is disposed. Later reads of its properties do not touch the
                // database, and they do not reflect changes made to the row after this call.
                return objNewPermitDet;

            }
        }

    }
}
