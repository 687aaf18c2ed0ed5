/*
 * Moves one set of string fields between this class and the lang_permit table through the
 * epsEntities1 context. The methods treat the table as one logical row. AddUser inserts a row
 * built from the instance passed in. ValidatePermit reports whether any row exists.
 * GetPermitDetails reads the first row the database returns into a new instance. UpdateContact
 * overwrites that first row. Each method opens and disposes its own context, so the calls share no
 * state except the database.
 */
using System;
using System.Linq;
using DataLayer.EDMX;
using DataLayer;
namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// Serves as both the data carrier and the access object. AddUser and UpdateContact read from
    /// their reg argument rather than from this instance, so a caller can pass any instance,
    /// including this.
    /// </summary>
    public class Language_Permit
    {
        /// <summary>
        /// None of the methods here read or write SNO, so an instance returned by GetPermitDetails
        /// always has SNO equal to 0.
        /// </summary>
        public long SNO { get; set; }
        public string Add_Application { get; set; }
        /// <summary>
        /// Maps to the column eidt_application in all three mapping blocks. Captcha maps to captch,
        /// From to fromr, To to tor and PEDate to pexpireddate. A rename must keep these pairs
        /// matched in AddUser, GetPermitDetails and UpdateContact.
        /// </summary>
        public string Edit_Application { get; set; }
        public string View_Application { get; set; }
        public string V_Cargo_Details { get; set; }
        public string Type_Vehicle { get; set; }
        public string Type_CNames { get; set; }
        public string Cargo_Name { get; set; }
        public string Cargo_Details { get; set; }
        public string V_Registration { get; set; }
        public string T_Registration { get; set; }
        public string Axle_Config { get; set; }
        public string Axle_Weight { get; set; }
        public string Total_Weight { get; set; }
        public string App_Date_Time { get; set; }
        public string Journey_Date { get; set; }
        public string Height { get; set; }
        public string Width { get; set; }
        public string Length { get; set; }
        public string No_Police { get; set; }
        public string No_Vehicle { get; set; }
        public string Captcha { get; set; }
        public string Route { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Via { get; set; }
        public string Escort { get; set; }
        public string EV_Type { get; set; }
        public string EV_Reg { get; set; }
        public string Attach { get; set; }
        public string Cargo_Image { get; set; }
        public string Tanroads { get; set; }
        public string Police { get; set; }
        public string Zallalin { get; set; }
        public string Route_Survey { get; set; }
        public string Advg { get; set; }
        public string Mowtc { get; set; }
        public string T_Schedule { get; set; }
        public string Fee_Sur { get; set; }
        public string Comments { get; set; }
        public string Submit { get; set; }
        public string Cancel { get; set; }
        public string Add1 { get; set; }
        public string Add2 { get; set; }
        public string Add3 { get; set; }
        public string Add4 { get; set; }
        public string Add5 { get; set; }
        /// <summary>
        /// Effective_Date and AuditDate are never copied to the table. AddUser and UpdateContact
        /// stamp DateTime.Now instead. GetPermitDetails does not read them back, so they stay at
        /// DateTime.MinValue on the instance it returns.
        /// </summary>
        public DateTime Effective_Date { get; set; }
        public DateTime AuditDate { get; set; }
        /// <summary>
        /// Copied into auditby on insert and update but not read back by GetPermitDetails, so a
        /// returned instance has 0 here.
        /// </summary>
        public long AuditBY { get; set; }
        /// <summary>
        /// AuditAction, AuditDone and AuditID are not mapped by any method in this class, so values
        /// set on them are neither saved nor loaded.
        /// </summary>
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        /// <summary>
        /// The properties from VLease onward form a second group. Each one appears in the insert,
        /// the read projection and the update, and a new property needs an entry in all three to
        /// round-trip.
        /// </summary>
        public string VLease { get; set; }
        public string APDetails { get; set; }
        public string NApplicant { get; set; }
        public string NHauler { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string PEDate { get; set; }
        public string Mass { get; set; }
        public string ORear { get; set; }
        public string OFront { get; set; }
        public string ORight { get; set; }
        public string OLeft { get; set; }
        public string ODrawbar { get; set; }
        public string VRDetails { get; set; }
        public string Certificate { get; set; }
        public string Axleno { get; set; }
        public string AxleSpace { get; set; }
        public string RAxleLoad { get; set; }
        public string AAxleLoad { get; set; }
        public string AInformation { get; set; }
        public string LoadInfo { get; set; }
        public string LoadType { get; set; }
        public string LoadCat { get; set; }
        public string Phone1 { get; set; }
        public string UDocument { get; set; }
        public string AInfo { get; set; }
        public string ULaden { get; set; }
        public string Laden { get; set; }
        public string Load { get; set; }
        public string TInfo { get; set; }
        public string Journey { get; set; }
        public string VConfig { get; set; }
        public string VRDet { get; set; }
        public long AuditID { get; set; }
        /// <summary>
        /// Builds a new lang_permit entity from reg's properties and saves it. It does not check
        /// for an existing row, so two calls leave two rows. GetPermitDetails and UpdateContact
        /// then act on whichever row FirstOrDefault yields, with no ordering to decide it. A null
        /// reg throws NullReferenceException at the first property read, before anything is saved.
        /// </summary>
        public void AddUser(Language_Permit reg)
        {
            // The context is disposed when the using block ends, so SaveChanges must run inside it
            // for the insert to reach the database.
            using (var ent = new epsEntities1())
            {
                // The object initializer copies each string property to its column unchanged, with
                // no trimming or null checks. A null property becomes a null column value if the
                // column allows it; otherwise SaveChanges fails.
                var contactlist = new lang_permit()
                {
                    add_application = reg.Add_Application,
                    eidt_application = reg.Edit_Application,
                    view_application = reg.View_Application,
                    v_cargo_details = reg.V_Cargo_Details,
                    type_vehicle = reg.Type_Vehicle,
                    type_cnames = reg.Type_CNames,
                    cargo_name = reg.Cargo_Name,
                    cargo_details = reg.Cargo_Details,
                    v_registration = reg.V_Registration,
                    t_registration = reg.T_Registration,
                    axle_config = reg.Axle_Config,
                    axle_weight = reg.Axle_Weight,
                    total_weight = reg.Total_Weight,
                    app_date_time = reg.App_Date_Time,
                    journey_date = reg.Journey_Date,
                    height = reg.Height,
                    width = reg.Width,
                    length = reg.Length,
                    no_police = reg.No_Police,
                    no_vehicle = reg.No_Vehicle,
                    captch = reg.Captcha,
                    route = reg.Route,
                    fromr = reg.From,
                    tor = reg.To,
                    via = reg.Via,
                    escort = reg.Escort,
                    ev_type = reg.EV_Type,
                    ev_reg = reg.EV_Reg,
                    attach = reg.Attach,
                    cargo_image = reg.Cargo_Image,
                    tanroads = reg.Tanroads,
                    police = reg.Police,
                    zallalin = reg.Zallalin,
                    route_survey = reg.Route_Survey,
                    advg = reg.Advg,
                    mowtc = reg.Mowtc,
                    t_schedule = reg.T_Schedule,
                    fee_sur = reg.Fee_Sur,
                    comments = reg.Comments,
                    submit = reg.Submit,
                    cancel = reg.Cancel,
                    add1 = reg.Add1,
                    add2 = reg.Add2,
                    add3 = reg.Add3,
                    add4 = reg.Add4,
                    add5 = reg.Add5,

                    effective_date = DateTime.Now,

                    audit_date = DateTime.Now,
                    auditby = reg.AuditBY,



                     vlease   =reg.VLease,
                 apdetails = reg.APDetails,
                  napplicant = reg.NApplicant,
                  nhauler = reg.NHauler,
                  street = reg.Street,
                   city= reg.City,
                   zip = reg.Zip,
                   country = reg.Country,
                   telephone = reg.Telephone,
                   fax = reg.Fax,
                   email = reg.Email,
                   pexpireddate = reg.PEDate,
                  mass = reg.Mass ,
                  orear = reg.ORear,
                   ofront = reg.OFront,
                   oleft = reg.OLeft,
                   oright = reg.ORight,
                  odrawbar = reg.ODrawbar ,
                  vrdetails = reg.VRDetails ,
                   certificate = reg.Certificate ,
                   axleno = reg.Axleno ,
                  axlespace = reg.AxleSpace ,
                  raxleload = reg.RAxleLoad ,
                 aaxleload = reg.AAxleLoad ,
                  ainformation = reg.AInformation ,
                 loadinfo = reg.LoadInfo ,
                  loadtype = reg.LoadType ,
                 loadcat = reg.LoadCat ,
                   phone1 = reg.Phone1 ,
                 udocument = reg.UDocument ,
                  ainfo = reg.AInfo ,
                 uladen = reg.ULaden ,
                  laden = reg.Laden ,
                  load = reg.Load ,
                  tinfo = reg.TInfo ,
                   journey = reg.Journey ,
                   vconfig = reg.VConfig,

                 vrdet = reg.VRDet,

                };
                // AddObject only queues the entity in the context. The database row appears at
                // SaveChanges, and if that throws, no row is written.
                ent.lang_permit.AddObject(contactlist);
                ent.SaveChanges();
            }
        }

        /// <summary>
        /// Returns true when lang_permit holds at least one row, whatever its contents, and false
        /// when the table is empty. For example, an empty table gives Count() of 0, so the result
        /// stays false.
        /// </summary>
        public bool ValidatePermit()
        {
            bool lstresults = false;
            using (var ent = new epsEntities1())
            {
                // The query is deferred and nothing runs against the database until Count() is
                // called.
                IQueryable<lang_permit> lstContacts = from u in ent.lang_permit
                                                     select u;

                // Count() runs as a count query on the database, so no row data is loaded to make
                // this check.
                if (lstContacts.Count() > 0)
                    lstresults = true;
            }

            return lstresults;
        }

        /// <summary>
        /// Reads the first row of lang_permit into a new Language_Permit, or returns null when the
        /// table has no rows. The query has no OrderBy, so with several rows the database decides
        /// which one is returned. SNO, the audit fields and both dates are not projected and keep
        /// their defaults.
        /// </summary>
        public Language_Permit GetPermitDetails()
        {
            // Stays null when FirstOrDefault finds no row, and that null is what the method
            // returns.
            Language_Permit objContact = null;
            using (var ent = new epsEntities1())
            {
                // The projection into Language_Permit is translated to SQL, so only the listed
                // columns are fetched. Limiting the result to one row happens on the database
                // through FirstOrDefault.
                objContact = ent.lang_permit.Select(reg => new Language_Permit()
                {
                   Add_Application  =reg.add_application ,
                  Edit_Application  = reg.eidt_application,
                   View_Application =reg.view_application,
                   V_Cargo_Details =reg.v_cargo_details ,
                   Type_Vehicle =reg.type_vehicle,
                   Type_CNames =reg.type_cnames,
                   Cargo_Name = reg.cargo_name,
                    Cargo_Details =reg.cargo_details,
                    V_Registration = reg.v_registration,
                    T_Registration =reg.t_registration,
                   Axle_Config =reg.axle_config,
                   Axle_Weight =reg.axle_weight,
                   Total_Weight =reg.total_weight,
                   App_Date_Time =reg.app_date_time,
                    Journey_Date =reg.journey_date,
                   Height = reg.height,
                    Width = reg.width,
                     Length =reg.length,
                    No_Police =reg.no_police,
                    No_Vehicle =reg.no_vehicle,
                    Captcha = reg.captch,
                    Route =reg.route,
                    From = reg.fromr,
                     To =reg.tor,
                    Via = reg.via,
                     Escort =reg.escort,
                    EV_Type = reg.ev_type,
                    EV_Reg =reg.ev_reg,
                   Attach =reg.attach,
                  Cargo_Image = reg.cargo_image,
                   Tanroads =reg.tanroads,
                   Police = reg.police,
                    Zallalin = reg.zallalin,
                   Route_Survey =reg.route_survey,
                   Advg =reg.advg,
                    Mowtc =reg.mowtc,
                   T_Schedule =reg.t_schedule,
                    Fee_Sur =reg.fee_sur,
                   Comments =reg.comments,
                   Submit =reg.submit,
                   Cancel =reg.cancel,
                    Add1 =reg.add1,
                   Add2 =reg.add2,
                   Add3 =reg.add3,
                    Add4 =reg.add4,
                    Add5 = reg.add5,
                   VLease = reg.vlease,
                   APDetails =reg.apdetails,
                   NApplicant =reg.napplicant,
                   NHauler = reg.nhauler,
                   Street =reg.street,
                    City =reg.city,
                   Zip =reg.zip,
                  Country = reg.country,
                   Telephone =reg.telephone,
                    Fax = reg.fax,
                  Email = reg.email,
                  PEDate  =reg.pexpireddate,
                  Mass = reg.mass,
                   ORear =reg.orear ,
                   OFront =reg.ofront,
                   OLeft = reg.oleft,
                    ORight =reg.oright,
                    ODrawbar  =reg.odrawbar ,
                  VRDetails = reg.vrdetails ,
                   Certificate =reg.certificate,
                   Axleno =reg.axleno ,
                  AxleSpace  =reg.axlespace ,
                   RAxleLoad = reg.raxleload ,
                  AAxleLoad = reg.aaxleload ,
                  AInformation =reg.ainformation ,
                LoadInfo = reg.loadinfo ,
                 LoadType  =reg.loadtype ,
                  LoadCat  =reg.loadcat ,
                   Phone1 = reg.phone1 ,
                    UDocument  =reg.udocument ,
                  AInfo  =reg.ainfo ,
                   ULaden =reg.uladen,
                  Laden  =reg.laden ,
                   Load =reg.load,
                   TInfo = reg.tinfo,
                   Journey =reg.journey ,
                 VConfig =reg.vconfig ,
                 VRDet =reg.vrdet,



                }).FirstOrDefault();
            }


            // Both branches give back objContact, so the result is the projected instance or null
            // for an empty table.
            if (objContact != null) return objContact;
            else
                return null;
        }

        /// <summary>
        /// Overwrites every mapped column of the first lang_permit row with reg's values and saves.
        /// If the table is empty, the method does nothing: it neither inserts a row nor raises an
        /// error. A caller that needs a row to exist must call AddUser first. Every mapped column
        /// is assigned, so a null property on reg clears that column rather than leaving it as it
        /// was.
        /// </summary>
        public void UpdateContact(Language_Permit reg)
        {
            using (var ent = new epsEntities1())
            {
                // objT is the entity set itself; nothing is queried until FirstOrDefault runs.
                var objT = ent.lang_permit;
                lang_permit s;

              // Select(u => u) returns the entity unchanged, so s is tracked by this context and
              // the assignments below are detected by SaveChanges. As in GetPermitDetails, there
              // is no ordering, so with several rows the database chooses which one is updated.
              s= objT.Select(u => u).FirstOrDefault();
              

                // With no row found, s is null and the method returns without calling SaveChanges.
                if (s != null)
                {
                    // The assignments follow the same property-to-column pairs as AddUser,
                    // including eidt_application, captch, fromr, tor and pexpireddate.
                    s.add_application = reg.Add_Application;
                    s.eidt_application = reg.Edit_Application;
                    s.view_application = reg.View_Application;
                    s.v_cargo_details = reg.V_Cargo_Details;
                    s.type_vehicle = reg.Type_Vehicle;
                    s.type_cnames = reg.Type_CNames;
                    s.cargo_name = reg.Cargo_Name;
                    s.cargo_details = reg.Cargo_Details;
                    s.v_registration = reg.V_Registration;
                    s.t_registration = reg.T_Registration;
                    s.axle_config = reg.Axle_Config;
                    s.axle_weight = reg.Axle_Weight;
                    s.total_weight = reg.Total_Weight;
                    s.app_date_time = reg.App_Date_Time;
                    s.journey_date = reg.Journey_Date;
                    s.height = reg.Height;
                    s.width = reg.Width;
                    s.length = reg.Length;
                    s.no_police = reg.No_Police;
                    s.no_vehicle = reg.No_Vehicle;
                    s.captch = reg.Captcha;
                    s.route = reg.Route;
                    s.fromr = reg.From;
                    s.tor = reg.To;
                    s.via = reg.Via;
                    s.escort = reg.Escort;
                    s.ev_type = reg.EV_Type;
                    s.ev_reg = reg.EV_Reg;
                    s.attach = reg.Attach;
                    s.cargo_image = reg.Cargo_Image;
                    s.tanroads = reg.Tanroads;
                    s.police = reg.Police;
                    s.zallalin = reg.Zallalin;
                    s.route_survey = reg.Route_Survey;
                    s.advg = reg.Advg;
                    s.mowtc = reg.Mowtc;
                    s.t_schedule = reg.T_Schedule;
                    s.fee_sur = reg.Fee_Sur;
                    s.comments = reg.Comments;
                    s.submit = reg.Submit;
                    s.cancel = reg.Cancel;
                    s.add1 = reg.Add1;
                    s.add2 = reg.Add2;
                    s.add3 = reg.Add3;
                    s.add4 = reg.Add4;
                    s.add5 = reg.Add5;

                    // effective_date is reset on every update, so after an update it holds the
                    // time of the last save rather than the time of the insert.
                    s.effective_date = DateTime.Now;

                    // audit_date and effective_date come from two separate DateTime.Now calls, so
                    // they can differ slightly.
                    s.audit_date = DateTime.Now;
                    // auditby takes whatever reg.AuditBY holds; if the caller left it unset, the
                    // stored value becomes 0.
                    s.auditby = reg.AuditBY;



                    s.vlease = reg.VLease;
                    s.apdetails = reg.APDetails;
                    s.napplicant = reg.NApplicant;
                    s.nhauler = reg.NHauler;
                    s.street = reg.Street;
                    s.city = reg.City;
                    s.zip = reg.Zip;
                    s.country = reg.Country;
                    s.telephone = reg.Telephone;
                    s.fax = reg.Fax;
                    s.email = reg.Email;
                    s.pexpireddate = reg.PEDate;
                    s.mass = reg.Mass;
                    s.orear = reg.ORear;
                    s.ofront = reg.OFront;
                    s.oleft = reg.OLeft;
                    s.oright = reg.ORight;
                    s.odrawbar = reg.ODrawbar;
                    s.vrdetails = reg.VRDetails;
                    s.certificate = reg.Certificate;
                    s.axleno = reg.Axleno;
                    s.axlespace = reg.AxleSpace;
                    s.raxleload = reg.RAxleLoad;
                    s.aaxleload = reg.AAxleLoad;
                    s.ainformation = reg.AInformation;
                    s.loadinfo = reg.LoadInfo;
                    s.loadtype = reg.LoadType;
                    s.loadcat = reg.LoadCat;
                    s.phone1 = reg.Phone1;
                    s.udocument = reg.UDocument;
                    s.ainfo = reg.AInfo;
                    s.uladen = reg.ULaden;
                    s.laden = reg.Laden;
                    s.load = reg.Load;
                    s.tinfo = reg.TInfo;
                    s.journey = reg.Journey;
                    s.vconfig = reg.VConfig;

                    s.vrdet = reg.VRDet;
                 
            
                    // Called only inside the null check. It writes all the changed columns of the
                    // tracked row in one update; an exception here leaves the stored row
                    // unchanged.
                    ent.SaveChanges();
                }
            }
        }
    }

    

}
