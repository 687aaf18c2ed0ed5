/*
 * Reads and updates rows of the permit_apply table. Each method opens its own epsEntities1 context
 * in a using block, so no context or tracked entity is shared between calls and any order of calls
 * works. The lookups translate between the numeric application_no and the string permit_app_no, or
 * fetch a transporter id and status. They return a NewPermit that carries only the projected
 * fields, or null when no row matches. The update methods find the row by np.Application_No, copy
 * a group of fields onto it and save. The Validate methods answer whether any matching row exists.
 */
using System;
using System.Linq;
using DataLayer.EDMX;
using System.Linq.Expressions;
using DataLayer;

namespace BusinessLayer.BusinessEntities.Transporter
{
   public partial class NewPermit
    {
        /// <summary>
        /// Maps a numeric application_no to its permit_app_no string. The result has only
        /// Permit_Application_No filled, and is null when no row matches, since the null check
        /// below returns exactly what FirstOrDefault gave.
        /// </summary>
        public NewPermit GetAppNo(long permitID)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var tt = (from c in context.permit_apply
                          where c.application_no == permitID
                          select new NewPermit
                          { Permit_Application_No = c.permit_app_no }).FirstOrDefault();

                if (tt != null)
                    return tt;
                else
                    return null;
            }
        }
        /// <summary>
        /// The reverse of GetAppNo: it matches on the permit_app_no string and returns a NewPermit
        /// carrying only Application_No. If several rows share the string, the query has no
        /// ordering, so the database decides which one comes first.
        /// </summary>
        public NewPermit GetPermitID(string appno)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var tt = (from c in context.permit_apply
                          where c.permit_app_no == appno
                          select new NewPermit
                          { Application_No = c.application_no }).FirstOrDefault();

                if (tt != null)
                    return tt;
                else
                    return null;
            }
        }

        /// <summary>
        /// The same lookup by appno as GetPermitID, but it also fills Transporter_ID and Status.
        /// Every other property keeps its default value.
        /// </summary>
        public NewPermit GetStatus_Service(string appno)
        {
            using (var ctx = new epsEntities1())
            {
                var tt = (from c in ctx.permit_apply
                          where c.permit_app_no == appno
                          select new NewPermit
                          { Application_No = c.application_no, Transporter_ID = (long)c.transporter_id, Status = c.status }).FirstOrDefault();
                if (tt != null)
                    return tt;
                else
                    return null;
            }
        }
        /// <summary>
        /// Returns the transporter id of the application as the only filled property. The value
        /// passes through int before it is widened to long.
        /// </summary>
        public NewPermit GetTPNo(long permitID)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var tt = (from c in context.permit_apply
                          where c.application_no == permitID
                          select new NewPermit
                          { Transporter_ID = (long)(int)c.transporter_id}).FirstOrDefault();

                if (tt != null)
                    return tt;
                else
                    return null;
            }
        }
        /// <summary>
        /// Overwrites nearly every column of the matched row with np's values, including nulls and
        /// defaults. A caller that passes a partly filled NewPermit clears the columns it left
        /// empty. When no row has np.Application_No, nothing is written and no exception is raised.
        /// </summary>
        public void UpdatePermit(NewPermit np)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var update = (from u in context.permit_apply
                              where u.application_no == np.Application_No
                              select u).FirstOrDefault();
                if (update != null)
                {
                    update.application_date = np.Application_Date;
                    update.permit_app_no = np.Permit_Application_No;
                    update.cargo_type = np.Cargo_Type;
                    update.cargo_name = np.Cargo_Name;
                    update.app_type = np.App_Type;
                    update.truck_type = np.Truck_Type;
                    update.truck_no = np.Truck_No;
                    update.trailer_no = np.Trailer_No;
                    update.axle_configuration = np.Axel_Configuration;
                    update.total_height = np.Total_Height;
                    update.total_length = np.Total_Length;
                    update.total_width = np.Total_Width;
                    update.total_weight = np.Total_Weight;
                    update.cargo_details = np.Cargo_Details;
                    update.route_from = np.Route_From;
                    update.route_to = np.Route_To;
                    update.route_via = np.Route_Via;
                    update.zallalin_requred = np.Zallalin_Required;
                    update.weight_ticket = np.Weight_Ticket;
                    update.no_of_escor_veh = np.No_Of_Escor_Veh;
                    update.escort_veh_type1 = np.Escort_Veh_Type1;
                    update.escort_veh_no1 = np.Escort_Veh_No1;
                    update.escort_veh_type2 = np.Escort_Veh_Type2;
                    update.escort_veh_no2 = np.Escort_Veh_No2;
                    update.letter_traffic_police = np.Letter_Trafic_Police;
                    update.advertisement = np.Advertisement;
                    update.cargo_drawings = np.Cargo_Drawings;
                    update.posted_by = np.Posted_By;
                    update.status = np.Status;
                    // amended_date and auditdate come from the local clock at the time of the
                    // call, not from np.
                    update.amended_date = DateTime.Now;
                    update.escort1 = np.Escort1;
                    update.escort2 = np.Escort2;
                    update.auditby = np.AuditBy;
                    update.auditdate = DateTime.Now;
                    update.no_polices = np.No_Polices;
                    update.no_vehicles = np.No_Vehicles;
                    update.zallalin_ct = np.Zallalin_CT;
                    update.weight_ct = np.Weight_CT;
                    update.police_ct = np.Police_CT;
                    update.advg_ct = np.Advg_CT;
                    update.drawings_ct = np.Drawings_CT;
                    update.hire_ct = np.Hire_CT;
                    update.hire_filename = np.Hire_FileName;
                    update.hauler_name = np.Hauler_Name;
                    update.hauler_street = np.Hauler_Street;
                    update.hauler_city = np.Hauler_City;
                    update.hauler_country = np.Hauler_Country;
                    update.hauler_telephone = np.Hauler_Telephone;
                    update.hauler_fax = np.Hauler_Fax;
                    update.hauler_zip = np.Hauler_Zip;
                    update.hauler_email = np.Hauler_Email;
                    update.date_transport = np.Date_Transport;
                    update.to_transport = np.To_Transport;
                    update.mas_ct = np.Mas_CT;
                    update.mas_filename = np.Mas_FileName;
                    update.cargoload = np.CargoLoad;
                    update.cargono = np.CargoLoadNo;
                    update.loadcat = np.LoadCat;
                    update.loadno = np.LoadNo;
                    update.ownhire = np.OwnHire;
                    update.mass_weight = np.Mass_Weight;
                    update.indivi_ct = np.Indivi_CT;
                    update.indivi_filename = np.Indivi_FileName;
                    update.torre_regno = np.Torre_Regno;


                    // Every assignment above is written together by this one SaveChanges call, and
                    // only when the row was found.
                    context.SaveChanges();

                }
            }
        }

       /// <summary>
       /// Writes only survey_route_report and survey_ct and leaves the other columns as they are.
       /// An unknown application number makes this a no-op.
       /// </summary>
       public void UpdateRoutePermit(NewPermit np)
       {
           using (epsEntities1 context = new epsEntities1())
           {
               var update = (from u in context.permit_apply
                             where u.application_no == np.Application_No
                             select u).FirstOrDefault();
               if (update != null)
               {
                   update.survey_route_report = np.Survey_Route_Report;
                   update.survey_ct = np.Survey_CT;

                   context.SaveChanges();

               }
           }
       }

       /// <summary>
       /// Same find-then-save pattern for the three desig columns. Storing a non-null
       /// desig_filename here is what makes ValidateTransDoc return true for this application
       /// afterwards.
       /// </summary>
       public void UpdateTransDoc(NewPermit np)
       {
           using (epsEntities1 context = new epsEntities1())
           {
               var update = (from u in context.permit_apply
                             where u.application_no == np.Application_No
                             select u).FirstOrDefault();
               if (update != null)
               {
                   update.desig_ct = np.Desig_CT;
                   update.desig_filename = np.Desig_FileName;
                   update.desig_status = np.Desig_Status;
                   context.SaveChanges();

               }
           }
       }

       /// <summary>
       /// Uses only np.Application_No. Whatever np holds, the literal string "true" is written into
       /// truck_type, replacing the value that UpdatePermit stored there.
       /// </summary>
       public void UpdateCCTV(NewPermit np)
       {
           using (epsEntities1 context = new epsEntities1())
           {
               var update = (from u in context.permit_apply
                             where u.application_no == np.Application_No
                             select u).FirstOrDefault();
               if (update != null)
               {
                   update.truck_type = "true";
                   context.SaveChanges();

               }
           }
       }
      
       /// <summary>
       /// True only when this application exists and its desig_filename is not null, for example
       /// after UpdateTransDoc has stored a file name. Count() runs as a database count.
       /// </summary>
       public Boolean ValidateTransDoc(long sno) 
       {
            using (epsEntities1 context = new epsEntities1())
            {
                var tt = context.permit_apply.Where(c => c.application_no == sno && c.desig_filename != null);
                if (tt.Count() > 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Orders every row by application_no, descending, and takes the first, so the result is
        /// the largest application_no stored at that moment. On an empty table, First() throws
        /// InvalidOperationException instead of returning a value.
        /// </summary>
        public long GetLastInsertedId()
        {
            long id;
            using (epsEntities1 context = new epsEntities1())
            {
                var m = context.permit_apply.Select(x => x);
                id = m.OrderByDescending(x => x.application_no).First().application_no;
            }
            return id;
        }

       /// <summary>
       /// Compares sno with no_of_escor_veh across all rows, not within one application. For
       /// example, sno = 2 gives true as soon as any application records 2 in that column.
       /// </summary>
       public Boolean ValidateCategory(long sno)
       {
           using (epsEntities1 context = new epsEntities1())
           {
               var tt = context.permit_apply.Where(c => c.no_of_escor_veh == sno);
               if (tt.Count() > 0)
                   return true;
               else
                   return false;
           }
       } 
       
       public Boolean ValidateMass(long sno)
       {
           using (epsEntities1 context = new epsEntities1())
           {
               // Checks whether any application has this value as its mass weight. It does not
               // filter by application number, so it is true whenever at least one row matches.
               var tt = context.permit_apply.Where(c => c.mass_weight == sno);
               if (tt.Count() > 0)
                   return true;
               else
                   return false;
           }
       }
    }
}
