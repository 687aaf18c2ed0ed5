/*
 * NewPermit serves two roles: it carries the data of one permit application, and it holds
 * data-access methods over the epsEntities1 Entity Framework context. Each method opens and
 * disposes its own context in a using block, so calls share no state except the database.
 * AddPermit copies the supplied object onto a new permit_apply row and returns its application_no.
 * The update methods find a row by Application_No and change a few columns, and ValidateAxelPermit
 * checks whether a matching row exists. The two list methods project rows back into NewPermit
 * objects and return null instead of an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        /// <summary>
        /// Key the update methods use to find a permit_apply row; AddPermit ignores it and returns
        /// the row's own application_no instead.
        /// </summary>
        public long Application_No { get; set; }
        public long AuditID { get; set; }
        public string Permit_Application_No { get; set; }
        public DateTime Application_Date { get; set; }
        public string Cargo_Type { get; set; }
        public long Cargo_Name { get; set; }
        public string App_Type { get; set; }
        public string Truck_Type { get; set; }
        public string Truck_No { get; set; }
        public string Applicant_Name { get; set; }
        public string Designation { get; set; }
        public string Trailer_No { get; set; }
        public string Axel_Configuration { get; set; }
        public decimal Total_Width { get; set; }
        public decimal Total_Height { get; set; }
        public decimal Total_Length { get; set; }
        public long Total_Weight { get; set; }
        public string Cargo_Details { get; set; }
        public string Route_From { get; set; }
        public string Route_To { get; set; }
        public string Route_Via { get; set; }
        public string Zallalin_Required { get; set; }
        public string Weight_Ticket { get; set; }
        public long No_Of_Escor_Veh { get; set; }
        public string Escort_Veh_Type1 { get; set; }
        public string Escort_Veh_No1 { get; set; }
        public string Escort_Veh_Type2 { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public string Escort_Veh_No2 { get; set; }
        public string Letter_Trafic_Police { get; set; }
        public string Survey_Route_Report { get; set; }
        public string Advertisement { get; set; }
        public string Cargo_Drawings { get; set; }
        /// <summary>
        /// Written by AddPermit, UpdateStatus and UpdateStatus_Service_App, and read back by
        /// GetPermitDetails; the code does not check its values.
        /// </summary>
        public string Status { get; set; }
        public string Posted_By { get; set; }
        /// <summary>
        /// AddPermit casts this to int before storing it. In an unchecked context, a value above
        /// int.MaxValue keeps only its low 32 bits, so 2147483648 would be stored as -2147483648.
        /// </summary>
        public long Transporter_ID { get; set; }
        public string Transporter_Name { get; set; }
        /// <summary>
        /// AddPermit does not read this; it stamps posted_date with DateTime.Now at insert time.
        /// </summary>
        public DateTime Posted_Date { get; set; }
        public DateTime Amendment_Date { get; set; }
        /// <summary>
        /// The shown methods never copy this to the database; AddPermit and UpdateStatus take
        /// auditdate from DateTime.Now instead.
        /// </summary>
        public DateTime Audit_Date { get; set; }
        public int Axel_Weight { get; set; }
        public int Axel_Weight1 { get; set; }
        public int Axel_Weight2 { get; set; }
        public int Axel_Weight3 { get; set; }
        public int Axel_Weight4 { get; set; }
        public long Escort1 { get; set; }
        public long Escort2 { get; set; }
        /// <summary>
        /// Stored together with a fresh auditdate, both by AddPermit and by UpdateStatus.
        /// </summary>
        public long AuditBy { get; set; }
        public long No_Polices { get; set; }
        public long No_Vehicles { get; set; }
        public string Zallalin_CT { get; set; }
        public string Weight_CT { get; set; }
        public string Police_CT { get; set; }
        public string Survey_CT { get; set; }
        public string Advg_CT { get; set; }
        public string Drawings_CT { get; set; }
        public long CatID { get; set; }
        public string C_Name { get; set; }
        public long StatusID { get; set; }
        public string Desig_CT { get; set; }
        public string Desig_FileName { get; set; }
        public string Desig_Status { get; set; }
        public string Hire_FileName { get; set; }
        public string Hire_CT { get; set; }
        public string Torre_Regno { get; set; }
        public string ALE_FileName { get; set; }
        /// <summary>
        /// UpdateALE stores this and ALE_FileName; AddPermit does not copy either of them.
        /// </summary>
        public string ALE_CT { get; set; }
        public string Indivi_FileName { get; set; }
        public string Indivi_CT { get; set; }
        public string Mas_FileName { get; set; }
        public string Mas_CT { get; set; }
        public string Hauler_Name { get; set; }
        public string Hauler_Street { get; set; }
        public string Hauler_Zip { get; set; }
        public string Hauler_Country { get; set; }
        public string Hauler_City { get; set; }
        public string Hauler_Telephone { get; set; }
        public string Hauler_Fax { get; set; }
        public string Hauler_Email { get; set; }
        public DateTime Date_Transport { get; set; }
        /// <summary>
        /// Nullable, unlike Date_Transport, and passed to to_transport as it stands, so an insert
        /// may leave the end of the transport period empty.
        /// </summary>
        public DateTime? To_Transport { get; set; }
        public string CargoLoad { get; set; }
        public long? CargoLoadNo { get; set; }
        public string LoadCat { get; set; }
        public long? LoadNo { get; set; }
        public string VType { get; set; }
        public long? VTypeNo { get; set; }
        public string OwnHire { get; set; }
        /// <summary>
        /// This and the other nullable load and vehicle fields are copied unchanged by AddPermit;
        /// null values are stored as null.
        /// </summary>
        public long? Mass_Weight { get; set; }

        #region dashboard statistics for transporter
        /// <summary>
        /// Retrieves No of permits having status "TOTAL APPLICATION"
        /// </summary>
        public long Total { get; set; }

        /// <summary>
        /// Retrieves No of permits having status "APPROVED FOR PAYMENT"
        /// </summary>
        public long Approved { get; set; }

        /// <summary>
        /// Retrieves No of permits having status "FEE PAID"
        /// </summary>
        public long FeePaid { get; set; }

        /// <summary>
        /// Retrieves No of permits having status "ISSUED PERMIT"
        /// </summary>
        public long Issued { get; set; }

        /// <summary>
        /// Retrieves No of permits having status "PROCESS"
        /// </summary>
        public long Process { get; set; }

        /// <summary>
        /// Retrieves No of permits having status "EXPIRED"
        /// </summary>
        public long Expired { get; set; }
        #endregion

        /// <summary>
        /// Reads every value from np rather than from this instance, so it can be called on any
        /// NewPermit object. Only the listed properties are mapped; fields such as Applicant_Name,
        /// Designation or Survey_Route_Report are left out of the new row.
        /// </summary>
        public long AddPermit(NewPermit np)
        {
            // The context is disposed when the block ends, so the entity becomes detached once the
            // method returns.
            using (var context = new epsEntities1())
            {
                // posted_date and auditdate come from the clock at insert time; transporter_id
                // receives the int cast of Transporter_ID.
                permit_apply permitapply = new permit_apply()
                {
                    permit_app_no = np.Permit_Application_No,
                    application_date = np.Application_Date,
                    cargo_type = np.Cargo_Type,
                    truck_type = np.Truck_Type,
                    truck_no = np.Truck_No,
                    cargo_name = np.Cargo_Name,
                    app_type = np.App_Type,
                    trailer_no = np.Trailer_No,
                    axle_configuration = np.Axel_Configuration,
                    total_width = np.Total_Width,
                    total_height = np.Total_Height,
                    total_length = np.Total_Length,
                    total_weight = np.Total_Weight,
                    cargo_details = np.Cargo_Details,
                    route_from = np.Route_From,
                    route_to = np.Route_To,
                    route_via = np.Route_Via,
                    zallalin_requred = np.Zallalin_Required,
                    weight_ticket = np.Weight_Ticket,
                    no_of_escor_veh = np.No_Of_Escor_Veh,
                    escort_veh_type1 = np.Escort_Veh_Type1,
                    escort_veh_no1 = np.Escort_Veh_No1,
                    escort_veh_type2 = np.Escort_Veh_Type2,
                    escort_veh_no2 = np.Escort_Veh_No2,
                    letter_traffic_police = np.Letter_Trafic_Police,
                    advertisement = np.Advertisement,
                    cargo_drawings = np.Cargo_Drawings,
                    status = np.Status,
                    posted_by = np.Posted_By,
                    posted_date = DateTime.Now,
                    transporter_id = (int)np.Transporter_ID,
                    escort1 = np.Escort1,
                    escort2 = np.Escort2,
                    auditby = np.AuditBy,
                    auditdate = DateTime.Now,
                    no_polices = np.No_Polices,
                    no_vehicles = np.No_Vehicles,
                    zallalin_ct = np.Zallalin_CT,
                    weight_ct = np.Weight_CT,
                    police_ct = np.Police_CT,
                    advg_ct = np.Advg_CT,
                    drawings_ct = np.Drawings_CT,
                    hire_ct = np.Hire_CT,
                    hire_filename = np.Hire_FileName,
                    hauler_name = np.Hauler_Name,
                    hauler_city = np.Hauler_City,
                    hauler_street = np.Hauler_Street,
                    hauler_country = np.Hauler_Country,
                    hauler_zip = np.Hauler_Zip,
                    hauler_email = np.Hauler_Email,
                    hauler_fax = np.Hauler_Fax,
                    hauler_telephone = np.Hauler_Telephone,
                    date_transport = np.Date_Transport,
                    to_transport = np.To_Transport,
                    mas_ct = np.Mas_CT,
                    mas_filename = np.Mas_FileName,
                    cargoload = np.CargoLoad,
                    cargono = np.CargoLoadNo,
                    loadcat = np.LoadCat,
                    loadno = np.LoadNo,
                    vtype = np.VType,
                    vtypeno = np.VTypeNo,
                    ownhire = np.OwnHire,
                    mass_weight = np.Mass_Weight,
                    indivi_ct=np.Indivi_CT,
                    indivi_filename=np.Indivi_FileName,
                    torre_regno=np.Torre_Regno
                };
                // AddObject only queues the insert; nothing reaches the database until SaveChanges
                // runs on the next line.
                context.permit_apply.AddObject(permitapply);
                context.SaveChanges();
                // Read after SaveChanges, so if the database assigns the key on insert, that
                // assigned value is what is returned.
                return permitapply.application_no;
            }


        }


        /// <summary>
        /// Changes status and the audit fields (auditby and auditdate) together, unlike
        /// UpdateStatus_Service_App, which changes status alone.
        /// </summary>
        public void UpdateStatus(NewPermit np)
        {
            using (var context = new epsEntities1())
            {
                // FirstOrDefault returns null when no row has this application_no, and the method
                // then returns without saving or reporting anything.
                permit_apply permitapply = context.permit_apply.Where(u => u.application_no == np.Application_No).FirstOrDefault();
                if (permitapply != null)
                {
                    permitapply.status = np.Status;
                    permitapply.auditby = np.AuditBy;
                    // Uses the current time; np.Audit_Date is not read.
                    permitapply.auditdate = DateTime.Now;
                    context.SaveChanges();
                }

            }
        }

        /// <summary>
        /// Attaches the ALE document columns to an existing application. An unknown Application_No
        /// is skipped silently, as in UpdateStatus.
        /// </summary>
        public void UpdateALE(NewPermit np)
        {
            using (var context = new epsEntities1())
            {
                permit_apply permitapply = context.permit_apply.Where(u => u.application_no == np.Application_No).FirstOrDefault();
                if (permitapply != null)
                {
                    // Only these two columns change; status and the audit fields stay as they
                    // were.
                    permitapply.ale_ct = np.ALE_CT;
                    permitapply.ale_filename = np.ALE_FileName;
                    context.SaveChanges();
                }

            }
        }

        /// <summary>
        /// Unlike UpdateStatus, leaves auditby and auditdate untouched, so the row keeps its last
        /// audit record.
        /// </summary>
        public void UpdateStatus_Service_App(NewPermit np)
        {
            using (var context = new epsEntities1())
            {
                permit_apply permitapply = context.permit_apply.Where(u => u.application_no == np.Application_No).FirstOrDefault();
                if (permitapply != null)
                {
                    permitapply.status = np.Status;                 
                    context.SaveChanges();
                }

            }
        }

        /// <summary>
        /// Returns true when at least one stored application has cargo_type equal to vehicle and
        /// axle_configuration equal to axelconfig. For example, passing the cargo_type and axle
        /// configuration of any saved row gives true.
        /// </summary>
        public bool ValidateAxelPermit(string vehicle, string axelconfig)
        {
            using (var context = new epsEntities1())
            {
                // The vehicle argument is compared with cargo_type, not with truck_type.
                var row = context.permit_apply.Where(c => c.cargo_type == vehicle && c.axle_configuration == axelconfig);
                // Count() runs the full count on the server even though any single match is enough
                // for the result.
                if (row.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns all details of a permit
        /// </summary>
        public List<NewPermit> GetPermitDetails()
        {
            // Only the fields set in the projection below are filled; the others keep their
            // defaults, such as 0, null or DateTime.MinValue.
            List<NewPermit> permits;
            using (var context = new epsEntities1())
            {

                // Reads every permit_apply row with no filter or ordering, so the list order is
                // whatever the database returns.
                permits = context.permit_apply
                    .Select(c => new NewPermit
                    {
                        Application_No = c.application_no,
                        Permit_Application_No = c.permit_app_no,
                        Cargo_Type = c.cargo_type,
                        Truck_Type = c.truck_type,
                        Truck_No = c.truck_no,
                        Cargo_Details = c.cargo_details,
                        Application_Date = c.application_date.Value,
                        Route_From = c.route_from,
                        Route_To = c.route_to,
                        Status = c.status,
                    }).ToList();

                // ToList never returns null, so this test only catches an empty table, which
                // callers receive as null.
                if (permits != null && permits.Count > 0)
                {
                    return permits;
                }
                else
                {
                    return null;
                }
            }
       }

        /// <summary>
        /// Returns all permit's details with properties related to Dashboard Statistics
        /// </summary>
        public List<NewPermit> GetTransView()
        {
            // Each item describes one transporter, not one permit: only the transporter fields and
            // the dashboard counters are set.
            List<NewPermit> newPermit;
            using (var context = new epsEntities1())
            {
                // Reads the t_wise_permit_status source, which supplies per-transporter counts.
                // Each column is cast to long, and Expired is taken from Invoice_Expired.
                IQueryable<NewPermit> results =  context.t_wise_permit_status
                    .Select(c => new NewPermit
                    {
                        Transporter_ID = (long)c.transporter_id,
                        Transporter_Name = c.transporter_name,
                        Total = (long)c.total_applications,
                        Process = (long)c.PROCESS,
                        Approved = (long)c.Approved_FOR_Payment,
                        FeePaid = (long)c.Fee_Paid,
                        Issued = (long)c.Issued_Permit,
                        Expired = (long)c.Invoice_Expired,
                    });

                // The query only runs here; ToList executes it with the sort by Transporter_Name
                // included.
                newPermit = results.OrderBy(a => a.Transporter_Name).ToList();

                // As in GetPermitDetails, an empty result becomes null, so callers must check for
                // null before they use the list.
                if (newPermit != null && newPermit.Count > 0)
                {
                    return newPermit;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
