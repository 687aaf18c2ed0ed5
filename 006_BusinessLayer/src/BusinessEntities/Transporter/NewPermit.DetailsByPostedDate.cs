/*
 * Loads every permit application whose posted date falls in a requested range and returns each one
 * as a NewPermit, with the applicant name taken from the matching transporter registration's
 * contact person. The date filter and the join are both in one LINQ to Entities query, so the
 * database does the filtering. The results are read into memory before the database context is
 * disposed. An empty result comes back as null rather than as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        /// <summary>
        /// Uses no state of the instance it is called on. It builds new NewPermit objects from the
        /// parameters and the database alone. Both ends of the range are inclusive, and frm is
        /// compared exactly as passed, so if it carries a time of day, anything posted earlier that
        /// same day is left out.
        /// </summary>
        public List<NewPermit> GePDetails_DMine(DateTime frm, DateTime to)
        {
            // Widens the upper bound so that every post on the day of to is included, whatever its
            // time of day. For example, if to is midnight starting day D, edt is midnight starting
            // D+1. A post at 23:59 on D passes, and because the test below uses <=, so does one
            // posted exactly at midnight of D+1.
            DateTime edt = to.AddDays(1);

            // The context lives only for this block. ToList inside it runs the query and fills the
            // list while the connection is still available. Removing ToList and returning the bare
            // query would defer execution until after the context is disposed.
            using (epsEntities1 epsDB = new epsEntities1())
            {
                // This is an inner join on transporter_id, which has two effects on the rows
                // returned. An application with no matching transporter_reg row is dropped from
                // the result. If several registration rows share one transporter_id, the
                // application appears once for each of them. Application_Name comes from that
                // joined row's contact_person, not from the application itself.
                List<NewPermit> _Obj = (from a in epsDB.permit_apply
                                        where a.posted_date >= frm && a.posted_date <= edt
                                        join b in epsDB.transporter_reg on a.transporter_id equals b.transporter_id
                                        select new NewPermit
                                        {
                                            // Columns with an explicit (DateTime), (decimal) or
                                            // (long) cast are read into non-nullable properties.
                                            // If one of those columns is null in a matching row,
                                            // materialisation throws and the whole call fails
                                            // instead of skipping that row.
                                            Application_No = a.application_no,
                                            Permit_Application_No = a.permit_app_no,
                                            Application_Date = (DateTime)a.application_date,
                                            Cargo_Type = a.cargo_type,
                                            Truck_Type = a.truck_type,
                                            Cargo_Name = (long)a.cargo_name,
                                            App_Type = a.app_type,
                                            Truck_No = a.truck_no,
                                            Trailer_No = a.trailer_no,
                                            Axel_Configuration = a.axle_configuration,
                                            Total_Height = (decimal)a.total_height,
                                            Total_Length = (decimal)a.total_length,
                                            Total_Width = (decimal)a.total_width,
                                            Total_Weight = (long)a.total_weight,
                                            Cargo_Details = a.cargo_details,
                                            Route_From = a.route_from,
                                            Route_To = a.route_to,
                                            Route_Via = a.route_via,
                                            Zallalin_Required = a.zallalin_requred,
                                            Weight_Ticket = a.weight_ticket,
                                            No_Of_Escor_Veh = (long)a.no_of_escor_veh,
                                            Escort_Veh_Type1 = a.escort_veh_type1,
                                            Escort_Veh_No1 = a.escort_veh_no1,
                                            Escort_Veh_Type2 = a.escort_veh_type2,
                                            Escort_Veh_No2 = a.escort_veh_no2,
                                            Letter_Trafic_Police = a.letter_traffic_police,
                                            Survey_Route_Report = a.survey_route_report,
                                            Advertisement = a.advertisement,
                                            Cargo_Drawings = a.cargo_drawings,
                                            Posted_By = a.posted_by,
                                            Status = a.status,
                                            Posted_Date = (DateTime)a.posted_date,
                                            Audit_Date = (DateTime)a.auditdate,
                                            Transporter_ID = (long)a.transporter_id,
                                            Escort1 = (long)a.escort1,
                                            Escort2 = (long)a.escort2,
                                            No_Polices = (long)a.no_polices,
                                            No_Vehicles = (long)a.no_vehicles,
                                            Drawings_CT = a.drawings_ct,
                                            Zallalin_CT = a.zallalin_ct,
                                            Weight_CT = a.weight_ct,
                                            Police_CT = a.police_ct,
                                            Survey_CT = a.survey_ct,
                                            Advg_CT = a.advg_ct,
                                            Desig_CT = a.desig_ct,
                                            Desig_FileName = a.desig_filename,
                                            Desig_Status = a.desig_status,
                                            Hire_CT = a.hire_ct,
                                            Hire_FileName = a.hire_filename,
                                            Hauler_Name = a.hauler_name,
                                            Hauler_Street = a.hauler_street,
                                            Hauler_City = a.hauler_city,
                                            Hauler_Zip = a.hauler_zip,
                                            Hauler_Country = a.hauler_country,
                                            Hauler_Fax = a.hauler_fax,
                                            Hauler_Telephone = a.hauler_telephone,
                                            Hauler_Email = a.hauler_email,
                                            To_Transport = a.to_transport,
                                            Mas_CT = a.mas_ct,
                                            Mas_FileName = a.mas_filename,
                                            ALE_CT = a.ale_ct,
                                            ALE_FileName = a.ale_filename,
                                            CargoLoad = a.cargoload,
                                            CargoLoadNo = a.cargono,
                                            LoadCat = a.loadcat,
                                            LoadNo = a.loadno,
                                            OwnHire = a.ownhire,
                                            Mass_Weight = a.mass_weight,
                                            Indivi_CT = a.indivi_ct,
                                            Indivi_FileName = a.indivi_filename,
                                            Torre_Regno = a.torre_regno,
                                            Applicant_Name = b.contact_person
                                        }
                                      ).ToList();


                // Callers must check for null, not just an empty list. A range with no posted
                // applications returns null, and so does one where frm is later than to plus one
                // day. Any non-empty result is returned in whatever order the database produces,
                // because the query has no ordering.
                if (_Obj != null && _Obj.Count > 0)
                    return _Obj;
                else
                    return null;

            }

        }
    }
}
