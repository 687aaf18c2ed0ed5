/*
 * Holds one overload permit record and moves it to and from the permit_alps table through an
 * ALPSEntities context. Each method opens its own context in a using block and disposes it before
 * returning, so calls share no state but the database. Adding copies properties into a new row,
 * the queries project rows back into new ALPS_EP objects with only some fields filled, and the
 * delete methods remove rows by application number or by positive permit number.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// Entity Class for Overload Permits
    /// </summary>
    public class ALPS_EP
    {
        public long SNo { get; set; }
        public DateTime Permit_Date { get; set; }
        public DateTime Posted_Date { get; set; }
        public long Permit_No { get; set; }
        public long Invoice_No { get; set; }
        public string Trans_Name { get; set; }
        public string Trans_Phone { get; set; }
        public string Trans_Email { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public long App_No { get; set; }
        public string Application_No { get; set; }
        public decimal Total_Width { get; set; }
        public decimal Total_Height { get; set; }
        public decimal Total_Length { get; set; }
        public string Dimensions { get; set; }
        public long Total_Weight { get; set; }
        public long Gross_Weight { get; set; }
        public string Cargo_Details { get; set; }
        public string Route_From { get; set; }
        public string Route_To { get; set; }
        public string Route_Via { get; set; }
        public int Valid_Days { get; set; }
        public int Trips { get; set; }
        public string Org_Officer { get; set; }
        public string Auth_Officer { get; set; }
        public long Vehicle_Sno { get; set; }
        public string Cargo { get; set; }
        public string AxleConfiguration { get; set; }
        public string Truck_No { get; set; }
        public string Trailer_No { get; set; }
        public long Overload_GVM_Fee { get; set; }
        public long Permit_Fee { get; set; }
        public long Final_Fee_USD { get; set; }
        public long Final_Fee_TZS { get; set; }
        public string Posted_By { get; set; }

        /// <summary>
        /// The new row is built from the molp argument, not from this instance, so the object used
        /// to call the method can be empty; SNo is not set in the initializer.
        /// </summary>
        public void AddOverLoadPermit(ALPS_EP molp)
        {
            using (ALPSEntities entities = new ALPSEntities())
            {
                permit_alps newOLP = new permit_alps
                {
                    permit_date = molp.Permit_Date,
                    posted_date = molp.Posted_Date,
                    permit_no = molp.Permit_No,
                    invoice_no = molp.Invoice_No,
                    transporter_name = molp.Trans_Name,
                    transporter_email = molp.Trans_Email,
                    transporter_phone_no = molp.Trans_Phone,
                    address1 = molp.Address1,
                    address2 = molp.Address2,
                    app_no = molp.App_No,
                    application_no = molp.Application_No,
                    total_width = molp.Total_Width,
                    total_height = molp.Total_Height,
                    total_length = molp.Total_Length,
                    dimensions = molp.Dimensions,
                    total_weight = molp.Total_Weight,
                    gross_weight = molp.Gross_Weight,
                    cargo_details = molp.Cargo_Details,
                    route_from = molp.Route_From,
                    route_to = molp.Route_To,
                    route_via = molp.Route_Via,
                    valid_days = molp.Valid_Days,
                    org_officer = molp.Org_Officer,
                    auth_officer = molp.Auth_Officer,
                    vehicle_sno = molp.Vehicle_Sno,
                    cargo = molp.Cargo,
                    axle_configuration = molp.AxleConfiguration,
                    truck_no = molp.Truck_No,
                    trailer_no = molp.Trailer_No,
                    overload_gvm_fee = molp.Overload_GVM_Fee,
                    permit_fee = molp.Permit_Fee,
                    final_fee_usd = molp.Final_Fee_USD,
                    final_fee_tzs = molp.Final_Fee_TZS,
                    posted_by = molp.Posted_By
                };
                // AddObject only marks the row as added in the context; nothing reaches the
                // database until SaveChanges, and an exception from the save goes to the caller
                // with no row stored.
                entities.permit_alps.AddObject(newOLP);
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Method to check if an application has a permit created or not
        /// </summary>
        public bool ValidateOLP(string appno)
        {
            using (ALPSEntities entities = new ALPSEntities())
            {
                // Count() runs as a server-side count, so no rows are loaded just to test for
                // existence.
                var olp = from u in entities.permit_alps where u.application_no == appno select u;
                // Any match gives true, so two rows sharing one application number still give
                // true, and no match gives false.
                if (olp.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public void DeleteOLP(string appno)
        {
            using (ALPSEntities entities = new ALPSEntities())
            {
                // Every row with this application number is marked for deletion, and one
                // SaveChanges removes them together; with no match, SaveChanges has no changes to
                // write.
                var olp = from n in entities.permit_alps where n.application_no == appno select n;
                foreach (var item in olp)
                {
                    entities.permit_alps.DeleteObject(item);
                }
                entities.SaveChanges();
            }
        }

        public void DeleteOLP_PID()
        {
            using (ALPSEntities entities = new ALPSEntities())
            {
                // Removes every row whose permit_no is greater than zero; rows holding zero, a
                // negative number or, by SQL comparison rules, a null permit_no are kept.
                var olp = from n in entities.permit_alps where n.permit_no > 0 select n;
                foreach (var item in olp)
                {
                    entities.permit_alps.DeleteObject(item);
                }
                entities.SaveChanges();
            }
        }

        public void DeleteOLP_PID_Count(int cnt)
        {
            using (ALPSEntities entities = new ALPSEntities())
            {
                // Take(cnt) limits the deletion to at most cnt of the matching rows, and a cnt of
                // 0 removes none; with no ordering applied, the database decides which matching
                // rows are taken.
                var olp = (from n in entities.permit_alps where n.permit_no > 0 select n).Take(cnt);
                foreach (var item in olp)
                {
                    entities.permit_alps.DeleteObject(item);
                }
                entities.SaveChanges();
            }
        }

        public void DeleteSOLP(string appno)
        {
            using (ALPSEntities entities = new ALPSEntities())
            {
                // FirstOrDefault removes at most one row even when several share the application
                // number, and SaveChanges only runs when a row was found.
                var olp = (from n in entities.permit_alps where n.application_no == appno select n).FirstOrDefault();
                if (olp != null)
                {
                    entities.DeleteObject(olp);
                    entities.SaveChanges();
                }
            }
        }

        public List<ALPS_EP> GetOLPermits()
        {
            using (ALPSEntities entities = new ALPSEntities())
            {
                // The projection runs inside the query, so only the thirteen listed properties are
                // filled and every other property keeps its default, such as null strings and zero
                // for Trips or Vehicle_Sno.
                var olcc = (entities.permit_alps.Select(molp => new ALPS_EP
                {
                    Permit_No = (long)molp.permit_no,
                    Invoice_No = (long)molp.invoice_no,
                    Application_No = molp.application_no,
                    Permit_Date = (DateTime)molp.permit_date,
                    Address1 = molp.address1,
                    Route_From = molp.route_from,
                    Route_To = molp.route_to,
                    Cargo = molp.cargo,
                    AxleConfiguration = molp.axle_configuration,
                    Dimensions = molp.dimensions,
                    Gross_Weight = (long)molp.gross_weight,
                    Final_Fee_USD = (long)molp.final_fee_usd,
                    Final_Fee_TZS = (long)molp.final_fee_tzs
                })).OrderByDescending(m => m.Permit_No).ToList();
                // ToList never yields null, so the null test never decides the result; an empty
                // table returns null instead of an empty list, and callers must check for null
                // before iterating.
                if (olcc != null && olcc.Count > 0)
                    return olcc;
                else
                    return null;
            }
        }

        public ALPS_EP GetOLPermitID(string appno)
        {
            using (ALPSEntities entities = new ALPSEntities())
            {
                // Fills the same subset of fields as GetOLPermits; if several rows share the
                // application number, no ordering is given, so which one is returned is up to the
                // database.
                var molp = (from u in entities.permit_alps where u.application_no == appno
                            select new ALPS_EP
                            {
                                Permit_No = (long)u.permit_no,
                                Invoice_No = (long)u.invoice_no,
                                Application_No = u.application_no,
                                Permit_Date = (DateTime)u.permit_date,
                                Address1 = u.address1,
                                Route_From = u.route_from,
                                Route_To = u.route_to,
                                Cargo = u.cargo,
                                AxleConfiguration = u.axle_configuration,
                                Dimensions = u.dimensions,
                                Gross_Weight = (long)u.gross_weight,
                                Final_Fee_USD = (long)u.final_fee_usd,
                                Final_Fee_TZS = (long)u.final_fee_tzs
                            }).FirstOrDefault();
                // Both branches return molp as it is; a null result means no row has this
                // application number.
                if (molp != null)
                    return molp;
                else
                    return null;
            }
        }

        public long GetLastInsertedId()
        {
            using (ALPSEntities entities = new ALPSEntities())
            {
                // Sorting by sno descending and taking the first gives the largest sno in the
                // table, e.g. 57 when the rows hold 12, 40 and 57; First throws
                // InvalidOperationException when the table is empty.
                var y = (from x in entities.permit_alps select x).OrderByDescending(x => x.sno).First();
                return y.sno;
            }
        }
    }
}
