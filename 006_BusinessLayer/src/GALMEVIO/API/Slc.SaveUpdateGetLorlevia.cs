/*
 * Turns one request into a single stored-procedure call for an Slc record, then maps the
 * procedure's result rows back into a response. SaveGetSlcLORLEVIA gets the connection string from
 * the application's "Setting" hashtable and picks a branch by the lowercased Action. For save,
 * update and block it copies the last slcList entry into locals, then adds named parameters,
 * reformatting the application and issue dates and turning IsActive into 0 or 1. After the
 * procedure runs, the two output parameters give the status code and message. The first result set
 * becomes a list of SlcList rows wrapped in one SlcBO, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using dal;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.Diagnostics;
using System.Configuration;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Net.Http;
using System.Globalization;
using System.Net.Security;
using BusinessLayer.CommonClass;
using System.Net.NetworkInformation;
using BusinessLayer.GALMEVIO.BO;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class Slc
    {
        /// <summary>
        /// Handles the save, update, block and get actions for school leaving certificates through
        /// one stored procedure, and returns the rows that procedure sends back. Every failure is
        /// caught, so callers always get a response object; on error responseCode is "0" and
        /// responseMessage holds the exception text. An action name that is null makes the first
        /// ToLower call throw, which ends up in that same catch.
        /// </summary>
        public ResponseSlcBO SaveGetSlcLORLEVIA(SlcBO objSlcBO)
        {
            // The response is created before the try block, so the catch fills the same object and
            // the single return at the end hands back whichever path set it. Fields that a path
            // does not set keep whatever defaults ResponseSlcBO gives them.
            ResponseSlcBO objResponse = new ResponseSlcBO();
            try
            {
                DataSet dsFeePolicy = new DataSet();
                DataTable dt = new DataTable();
                Hashtable _htCNF = new Hashtable(); ;
                // Settings come from ASP.NET application state, so this method needs a live
                // request context. Outside a request HttpContext.Current is null and this access
                // throws, and a stored value that is not a Hashtable throws InvalidCastException.
                // Both end in the catch with responseCode "0".
                _htCNF = (Hashtable)HttpContext.Current.Application["Setting"];
                // A Hashtable indexer returns null for a missing key. A settings table without
                // "ConnectionString" therefore makes ToString throw a NullReferenceException
                // before any parameter is built.
                CommandExecutor ce = new CommandExecutor(_htCNF["ConnectionString"].ToString(), true);
                // ds starts empty and is filled by ExecuteDataSet. The code after the call reads
                // only its first table, by position.
                DataSet ds = new DataSet();
                // The name array goes to ExecuteDataSet along with ds. The mapping code never
                // looks a table up by this name, so renaming it does not change which table is
                // read.
                string[] tableNames = new string[] { "Slc" };
                // All branches share this one parameter collection. The branch taken decides which
                // inputs are added, and the two output parameters are added after the branches for
                // every action.
                SpParameters spParams = new SpParameters(dal.RdbmsType.SqlServer);
                // @Action carries objSlcBO.Action exactly as sent. A request with "Save" selects
                // the save branch below, but the procedure still receives "Save" in its original
                // letter case. If objSlcBO itself is null this line throws and the catch reports
                // it.
                spParams.Add("@Action", DbType.String, objSlcBO.Action, ParameterDirection.Input);
                // These locals start as empty strings, so a save, update or block with an empty
                // slcList sends "" rather than null for every text field. The get branch relies on
                // the same defaults for six of its parameters.
                string TCNumber = "";
                string ChallanNo = "";
                string SlcNumber = "";
                string Admissionno = "";
                string Name = "";
                string Mname = "";
                string Fname = "";
                string Nationality = "";
                string ScheduleCaste = "";
                string FirstAdmissiondateWithClass = "";
                string Dob = "";
                string DobInWords = "";
                string Lastclass = "";
                string LastclassInWords = "";
                string Lastschool = "";
                string Failedclass = "";
                string Subjects = "";
                string QualifiedPromotion = "";
                string PromotionclassInFigures = "";
                string PromotionclassInWords = "";
                string MonthUptoPaid = "";
                string Concessionname = "";
                string Workingdays = "";
                string Presentdays = "";
                string Nccdetail = "";
                string Games = "";
                string Generalconduct = "";
                string Applicationdate = "";
                string Issuedate = "";
                string Reason = "";
                string Remarks = "";
                string IsActive = "";
                string AadharNumber = "";
                string RegistrationXI = "";
                string RegistrationNoix = "";
                string DeactivateDate = "";
                string Religion = "";
                string PermanentEduNo = "";
                // Result and Message are assigned only after the procedure has run. No branch
                // reads them before that point.
                string Result;
                // The integer locals default to 0. With an empty slcList, save, update and block
                // send 0 for BranchId, StudentId and CreatedBy, and update and block also send
                // SlcId 0.
                int SlcId = 0;
                int branchId = 0;
                int StudentId = 0;
                int CreatedBy = 0;
                string Message;
                // Action is matched without regard to case, so "Save", "SAVE" and "save" all take
                // this branch. An action that matches none of the four names adds no parameters
                // except @Action and the two outputs, so the procedure runs with only those.
                if (objSlcBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the same locals, so only the last entry in slcList
                    // reaches the procedure. If the list is empty the locals keep their defaults:
                    // empty strings and 0, which means BranchId 0 and IsActive 0 are sent. If
                    // slcList is null, the foreach throws and the catch handles it.
                    foreach (var item in objSlcBO.slcList)
                    {
                        SlcId = item.SlcId;
                        branchId = item.BranchId;
                        // The item's SRNNumber is kept in the local SlcNumber and later sent as
                        // @SRNNumber. The local name and the parameter name differ while they hold
                        // the same value.
                        TCNumber = item.TCNumber;
                        SlcNumber = item.SRNNumber;
                        StudentId = item.StudentId;
                        Admissionno = item.Admissionno;
                        Name = item.Name;
                        Mname = item.Mname;
                        Fname = item.Fname;
                        Nationality = item.Nationality;
                        ScheduleCaste = item.ScheduleCaste;
                        FirstAdmissiondateWithClass = item.FirstAdmissiondateWithClass;
                        Dob = item.Dob;
                        DobInWords = item.DobInWords;
                        Lastclass = item.Lastclass;
                        LastclassInWords = item.LastclassInWords;
                        Lastschool = item.Lastschool;
                        Failedclass = item.Failedclass;
                        Subjects = item.Subjects;
                        QualifiedPromotion = item.QualifiedPromotion;
                        PromotionclassInFigures = item.PromotionclassInFigures;
                        PromotionclassInWords = item.PromotionclassInWords;
                        MonthUptoPaid = item.MonthUptoPaid;
                        Concessionname = item.Concessionname;
                        Workingdays = item.Workingdays;
                        Presentdays = item.Presentdays;
                        Nccdetail = item.Nccdetail;
                        Games = item.Games;
                        Generalconduct = item.Generalconduct;
                        // The application and issue dates are copied here as raw text. Their
                        // format is checked only later, when the parameters are built.
                        Applicationdate = item.Applicationdate;
                        Issuedate = item.Issuedate;
                        Reason = item.Reason;
                        Remarks = item.Remarks;
                        CreatedBy = item.CreatedBy;
                        // IsActive stays as text here and is turned into 0 or 1 further down. A
                        // null from the last item stays null until the ToLower call on it throws.
                        IsActive = item.IsActive;
                        ChallanNo = item.ChallanNo;
                        AadharNumber = item.AadharNumber;
                        RegistrationXI = item.RegistrationXI;
                        RegistrationNoix = item.RegistrationNoix;
                        DeactivateDate = item.DeactivateDate;
                        Religion = item.Religion;
                        PermanentEduNo = item.PermanentEduNo;

                    }
                    // Save always sends a null @SlcId, even when the incoming item carries one.
                    // This leaves it to the procedure to decide which record to create.
                    spParams.Add("@SlcId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // The branch id is sent as given, with no check that it is positive. The 0
                    // left by an empty list reaches the procedure unchanged.
                    spParams.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spParams.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    spParams.Add("@SRNNumber", DbType.String, SlcNumber, ParameterDirection.Input);
                    // StudentId is sent as an integer. An empty list sends 0 rather than DBNull,
                    // so the procedure always receives a number from this branch.
                    spParams.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    spParams.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    // Name, Mname and Fname are passed exactly as received, with no trimming or
                    // change of letter case.
                    spParams.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    spParams.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    spParams.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    spParams.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    spParams.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    spParams.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    // Unlike the application and issue dates, Dob is passed through as the
                    // caller's text with no parsing or reformatting. The procedure receives
                    // whatever date shape the client used.
                    spParams.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    spParams.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    spParams.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    spParams.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    spParams.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    spParams.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    spParams.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    spParams.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    spParams.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    spParams.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    spParams.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    spParams.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    spParams.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    spParams.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    spParams.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    spParams.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    spParams.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);
                    // The fields from AadharNumber to PermanentEduNo are sent as plain strings. An
                    // item that leaves one of them null hands null to SpParameters, while an empty
                    // list sends "" from the local defaults.
                    spParams.Add("@AadharNumber", DbType.String, AadharNumber, ParameterDirection.Input);
                    spParams.Add("@RegistrationXI", DbType.String, RegistrationXI, ParameterDirection.Input);
                    spParams.Add("@RegistrationNoix", DbType.String, RegistrationNoix, ParameterDirection.Input);
                    // DeactivateDate is a string like Dob. It skips the dd-MM-yyyy to yyyy-MM-dd
                    // conversion applied to the application and issue dates.
                    spParams.Add("@DeactivateDate", DbType.String, DeactivateDate, ParameterDirection.Input);
                    spParams.Add("@Religion", DbType.String, Religion, ParameterDirection.Input);
                    spParams.Add("@PermanentEduNo", DbType.String, PermanentEduNo, ParameterDirection.Input);
                    // Incoming dates must be exactly dd-MM-yyyy in the invariant culture and are
                    // sent on as yyyy-MM-dd. For example, "05-03-2024" becomes "2024-03-05". Any
                    // other shape, such as "5/3/2024", makes ParseExact throw a FormatException,
                    // and the catch turns that into responseCode "0".
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        // ParseExact is called without DateTimeStyles, so leading or trailing
                        // spaces, as in " 05-03-2024", are rejected. Impossible dates such as
                        // "31-02-2024" also throw. The throw comes before the procedure call, so
                        // nothing is sent to the database.
                        DateTime AppDate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        // The yyyy-MM-dd text goes out with DbType.String, which leaves any
                        // conversion to a real date to the procedure.
                        spParams.Add("@Applicationdate", DbType.String, AppDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // A null or empty application date is replaced with the server's current
                        // local date. A blank field therefore never reaches the procedure as null.
                        spParams.Add("@Applicationdate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // The application date is parsed first. When both dates are malformed, the
                    // error message returned therefore comes from the application date.
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime IssueDate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        // The issue date gets the same conversion, so "28-02-2024" is sent as
                        // "2024-02-28".
                        spParams.Add("@Issuedate", DbType.String, IssueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // A missing issue date also falls back to today's server date, in the same
                        // yyyy-MM-dd form.
                        spParams.Add("@Issuedate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // Reason, ChallanNo and Remarks are free text passed straight through, with no
                    // length or content check here.
                    spParams.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    spParams.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    spParams.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    // CreatedBy comes from the request item, not from any session or login value.
                    // The procedure receives whatever id the caller supplies.
                    spParams.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // Only the text "active", in any letter case, maps to 1. Every other value,
                    // including "inactive" and "", maps to 0. A null IsActive throws here and is
                    // reported through the catch.
                    if (IsActive.ToLower() == "active")
                    {
                        // "Active" and "ACTIVE" both lower to "active" and send 1. " active" with
                        // a leading space sends 0, because the text is not trimmed.
                        spParams.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        // An IsActive of "" left by an empty slcList lands here and sends 0,
                        // because an empty string lowers without error.
                        spParams.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    // The caller's IP address goes with every action, including get.
                    spParams.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSlcBO.Action.ToLower() == "update")
                {
                    // Update reads slcList the same way save does. The last entry wins, an empty
                    // list leaves the defaults, and a null list throws into the catch.
                    foreach (var item in objSlcBO.slcList)
                    {
                        // Unlike in save, the SlcId copied here is sent. With several entries in
                        // the list, only the last entry's SlcId reaches the procedure.
                        SlcId = item.SlcId;
                        branchId = item.BranchId;
                        TCNumber = item.TCNumber;
                        SlcNumber = item.SRNNumber;
                        StudentId = item.StudentId;
                        Admissionno = item.Admissionno;
                        Name = item.Name;
                        Mname = item.Mname;
                        Fname = item.Fname;
                        Nationality = item.Nationality;
                        ScheduleCaste = item.ScheduleCaste;
                        FirstAdmissiondateWithClass = item.FirstAdmissiondateWithClass;
                        Dob = item.Dob;
                        DobInWords = item.DobInWords;
                        Lastclass = item.Lastclass;
                        LastclassInWords = item.LastclassInWords;
                        Lastschool = item.Lastschool;
                        Failedclass = item.Failedclass;
                        Subjects = item.Subjects;
                        QualifiedPromotion = item.QualifiedPromotion;
                        PromotionclassInFigures = item.PromotionclassInFigures;
                        PromotionclassInWords = item.PromotionclassInWords;
                        MonthUptoPaid = item.MonthUptoPaid;
                        Concessionname = item.Concessionname;
                        Workingdays = item.Workingdays;
                        Presentdays = item.Presentdays;
                        Nccdetail = item.Nccdetail;
                        Games = item.Games;
                        Generalconduct = item.Generalconduct;
                        Applicationdate = item.Applicationdate;
                        Issuedate = item.Issuedate;
                        Reason = item.Reason;
                        Remarks = item.Remarks;
                        CreatedBy = item.CreatedBy;
                        IsActive = item.IsActive;
                        ChallanNo = item.ChallanNo;
                        AadharNumber = item.AadharNumber;
                        RegistrationXI = item.RegistrationXI;
                        RegistrationNoix = item.RegistrationNoix;
                        DeactivateDate = item.DeactivateDate;
                        Religion = item.Religion;
                        PermanentEduNo = item.PermanentEduNo;

                    }
                    // Update and block both pass the item's own SlcId. This id is what tells them
                    // apart from save, which sends null. Apart from the action name, these two
                    // branches build the same parameter list.
                    spParams.Add("@SlcId", DbType.Int32, SlcId, ParameterDirection.Input);
                    // From here to @PermanentEduNo the list matches the save branch one for one. A
                    // field added to one branch must be added to the others, or the branches will
                    // stop sending the same parameter names.
                    spParams.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spParams.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    spParams.Add("@SRNNumber", DbType.String, SlcNumber, ParameterDirection.Input);
                    spParams.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    spParams.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    spParams.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    spParams.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    spParams.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    spParams.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    spParams.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    spParams.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    spParams.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    spParams.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    spParams.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    spParams.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    spParams.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    spParams.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    spParams.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    spParams.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    spParams.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    spParams.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    spParams.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    spParams.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    spParams.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    spParams.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    spParams.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    spParams.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    spParams.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);
                    spParams.Add("@AadharNumber", DbType.String, AadharNumber, ParameterDirection.Input);
                    spParams.Add("@RegistrationXI", DbType.String, RegistrationXI, ParameterDirection.Input);
                    spParams.Add("@RegistrationNoix", DbType.String, RegistrationNoix, ParameterDirection.Input);
                    spParams.Add("@DeactivateDate", DbType.String, DeactivateDate, ParameterDirection.Input);
                    spParams.Add("@Religion", DbType.String, Religion, ParameterDirection.Input);
                    spParams.Add("@PermanentEduNo", DbType.String, PermanentEduNo, ParameterDirection.Input);
                    // These are the same date rules as in save: dd-MM-yyyy is required, and a
                    // blank value defaults to today.
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        // As in save, a parse failure here throws FormatException before
                        // ExecuteDataSet runs. A bad date therefore sends nothing to the procedure
                        // for this request.
                        DateTime AppDate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spParams.Add("@Applicationdate", DbType.String, AppDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Because a blank becomes today, an update cannot send an empty
                        // application date. A cleared field arrives as the server's current date.
                        spParams.Add("@Applicationdate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime IssueDate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spParams.Add("@Issuedate", DbType.String, IssueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@Issuedate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    spParams.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    spParams.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    spParams.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    // Update sends the item's CreatedBy under the same @CreatedBy name. There is
                    // no separate parameter for the user making the change.
                    spParams.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // Update can change the active flag, using the same rule that only "active"
                    // gives 1.
                    if (IsActive.ToLower() == "active")
                    {
                        spParams.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    // The IP value is fetched after all other inputs have been added, once for
                    // each call.
                    spParams.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSlcBO.Action.ToLower() == "block")
                {
                    // Block reads the last slcList entry exactly as update does. A block request
                    // therefore needs a full item, with valid or blank dates and a non-null
                    // IsActive, or it fails before the procedure runs.
                    foreach (var item in objSlcBO.slcList)
                    {
                        SlcId = item.SlcId;
                        branchId = item.BranchId;
                        TCNumber = item.TCNumber;
                        SlcNumber = item.SRNNumber;
                        StudentId = item.StudentId;
                        Admissionno = item.Admissionno;
                        Name = item.Name;
                        Mname = item.Mname;
                        Fname = item.Fname;
                        Nationality = item.Nationality;
                        ScheduleCaste = item.ScheduleCaste;
                        FirstAdmissiondateWithClass = item.FirstAdmissiondateWithClass;
                        Dob = item.Dob;
                        DobInWords = item.DobInWords;
                        Lastclass = item.Lastclass;
                        LastclassInWords = item.LastclassInWords;
                        Lastschool = item.Lastschool;
                        Failedclass = item.Failedclass;
                        Subjects = item.Subjects;
                        QualifiedPromotion = item.QualifiedPromotion;
                        PromotionclassInFigures = item.PromotionclassInFigures;
                        PromotionclassInWords = item.PromotionclassInWords;
                        MonthUptoPaid = item.MonthUptoPaid;
                        Concessionname = item.Concessionname;
                        Workingdays = item.Workingdays;
                        Presentdays = item.Presentdays;
                        Nccdetail = item.Nccdetail;
                        Games = item.Games;
                        Generalconduct = item.Generalconduct;
                        Applicationdate = item.Applicationdate;
                        Issuedate = item.Issuedate;
                        Reason = item.Reason;
                        Remarks = item.Remarks;
                        CreatedBy = item.CreatedBy;
                        IsActive = item.IsActive;
                        ChallanNo = item.ChallanNo;
                        AadharNumber = item.AadharNumber;
                        RegistrationXI = item.RegistrationXI;
                        RegistrationNoix = item.RegistrationNoix;
                        DeactivateDate = item.DeactivateDate;
                        Religion = item.Religion;
                        PermanentEduNo = item.PermanentEduNo;

                    }
                    // Block sends the full field set just as update does. Any difference in effect
                    // between them comes only from the @Action value the procedure receives.
                    spParams.Add("@SlcId", DbType.Int32, SlcId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spParams.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    spParams.Add("@SRNNumber", DbType.String, SlcNumber, ParameterDirection.Input);
                    spParams.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    spParams.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    spParams.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    spParams.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    spParams.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    spParams.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    spParams.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    spParams.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    spParams.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    spParams.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    spParams.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    spParams.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    spParams.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    spParams.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    spParams.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    spParams.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    spParams.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    spParams.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    spParams.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    spParams.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    spParams.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    spParams.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    spParams.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    spParams.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    spParams.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);
                    spParams.Add("@AadharNumber", DbType.String, AadharNumber, ParameterDirection.Input);
                    spParams.Add("@RegistrationXI", DbType.String, RegistrationXI, ParameterDirection.Input);
                    spParams.Add("@RegistrationNoix", DbType.String, RegistrationNoix, ParameterDirection.Input);
                    spParams.Add("@DeactivateDate", DbType.String, DeactivateDate, ParameterDirection.Input);
                    spParams.Add("@Religion", DbType.String, Religion, ParameterDirection.Input);
                    spParams.Add("@PermanentEduNo", DbType.String, PermanentEduNo, ParameterDirection.Input);
                    // Block also needs valid dd-MM-yyyy dates or blanks. A badly formed date stops
                    // the block before the procedure is called.
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        DateTime AppDate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spParams.Add("@Applicationdate", DbType.String, AppDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // A blank application date is replaced with today's date for block too,
                        // just as it is for save and update.
                        spParams.Add("@Applicationdate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime IssueDate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        spParams.Add("@Issuedate", DbType.String, IssueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@Issuedate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    spParams.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    spParams.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    spParams.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // Block does not force @IsActive to 0. The flag still follows the item's text,
                    // so a block request whose item says "active" sends 1.
                    if (IsActive.ToLower() == "active")
                    {
                        spParams.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    spParams.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSlcBO.Action.ToLower() == "get")
                {
                    // For get, only BranchId is taken from the list, and again it is the last
                    // item's value. With an empty list, BranchId 0 is sent.
                    foreach (var item in objSlcBO.slcList)
                    {
                        // Get needs only BranchId, but a null slcList still throws here. Callers
                        // must send a list, and one entry is enough.
                        branchId = item.BranchId;
                    }
                    // Get sends null for every filter except BranchId, so the result is scoped by
                    // branch alone.
                    spParams.Add("@SlcId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // BranchId is the only value get takes from the request, and an empty list
                    // sends 0.
                    spParams.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    // Text inputs go out as DBNull here, so the procedure receives SQL NULL rather
                    // than the empty strings save sends for missing values.
                    spParams.Add("@TCNumber", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SRNNumber", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Admissionno", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Mname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Fname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Nationality", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ScheduleCaste", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@FirstAdmissiondateWithClass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Dob", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@DobInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Lastclass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@LastclassInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Lastschool", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Failedclass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Subjects", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@QualifiedPromotion", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@PromotionclassInFigures", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@PromotionclassInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@MonthUptoPaid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Concessionname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Workingdays", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Presentdays", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Nccdetail", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Games", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Generalconduct", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Unlike save, update and block, get sends DBNull for both dates instead of
                    // falling back to today's date.
                    spParams.Add("@Applicationdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Issuedate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ChallanNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // CreatedBy and IsActive are also DBNull here, so no user id or active flag
                    // from the request reaches the procedure on get.
                    spParams.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // The IP value is computed for get as well, so CommonMethods.GetIPAddress runs
                    // on every recognised action.
                    spParams.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // These six parameters are never assigned in the get branch. They therefore
                    // carry the initial empty string rather than DBNull, unlike the other filters
                    // above.
                    spParams.Add("@AadharNumber", DbType.String, AadharNumber, ParameterDirection.Input);
                    spParams.Add("@RegistrationXI", DbType.String, RegistrationXI, ParameterDirection.Input);
                    spParams.Add("@RegistrationNoix", DbType.String, RegistrationNoix, ParameterDirection.Input);
                    spParams.Add("@DeactivateDate", DbType.String, DeactivateDate, ParameterDirection.Input);
                    spParams.Add("@Religion", DbType.String, Religion, ParameterDirection.Input);
                    spParams.Add("@PermanentEduNo", DbType.String, PermanentEduNo, ParameterDirection.Input);
                }
                // The procedure reports its status through these two output parameters. Their
                // values are read back only after ExecuteDataSet returns.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds from the procedure's result sets. If it throws, for
                // example on a connection or procedure error, control goes straight to the catch
                // and neither output parameter is read.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetSlcLORLEVIA", ds, tableNames, spParams);
                // The return code is passed back to the caller as text, for example 1 becomes "1".
                // It is copied into the response only when at least one row comes back.
                Result = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                // If @Rmessage reads back as DBNull, Convert.ToString turns it into an empty
                // string rather than null.
                Message = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // The list is built fresh on every call and is attached to the response only when
                // rows exist.
                List<SlcList> objSlcList = new List<SlcList>();
                // ds is always created above, so the real precondition is the next line. The
                // procedure must return at least one result set, or Tables[0] throws and the catch
                // reports the error.
                if (ds != null)
                {
                    // Every action, including save, update and block, answers with the procedure's
                    // first result set. The procedure's own code and message are returned only
                    // when that result set has rows.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row is mapped by column name. If the procedure omits a column, the
                        // DataRow indexer throws ArgumentException, and the catch replaces the
                        // whole response and discards the rows already mapped.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Integer columns such as BranchId, SlcId, StudentId and CreatedBy
                            // must not be DBNull, because Convert.ToInt32 throws on DBNull. String
                            // columns turn DBNull into "". The date columns below keep null
                            // instead. Each date comes back in the same dd-MM-yyyy form that the
                            // save path accepts, so a returned record can be posted again without
                            // reformatting. CreatedOn and the UpdatedOn column, which is exposed
                            // as ModifyDate, use a 12-hour clock. For example, 14:30 on 5 March
                            // 2024 becomes "05-03-2024 02:30 PM". The branch name, address, logo
                            // and codes travel with each row so a certificate can be printed
                            // without a separate lookup.
                            objSlcList.Add(new SlcList()
                            {

                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SlcId = Convert.ToInt32(dr["SlcId"]),
                                SRNNumber = Convert.ToString(dr["SRNNumber"]),
                                TCNumber = Convert.ToString(dr["TCNumber"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                Admissionno = Convert.ToString(dr["Admissionno"]),
                                Name = Convert.ToString(dr["Name"]),
                                Mname = Convert.ToString(dr["Mname"]),
                                Fname = Convert.ToString(dr["Fname"]),
                                Nationality = Convert.ToString(dr["Nationality"]),
                                ScheduleCaste = Convert.ToString(dr["ScheduleCaste"]),
                                FirstAdmissiondateWithClass = Convert.ToString(dr["FirstAdmissiondateWithClass"]),
                                Dob = Convert.ToString(dr["Dob"]),
                                DobInWords = Convert.ToString(dr["DobInWords"]),
                                Lastclass = Convert.ToString(dr["Lastclass"]),
                                LastclassInWords = Convert.ToString(dr["LastclassInWords"]),
                                Lastschool = Convert.ToString(dr["Lastschool"]),
                                Failedclass = Convert.ToString(dr["Failedclass"]),
                                Subjects = Convert.ToString(dr["Subjects"]),
                                QualifiedPromotion = Convert.ToString(dr["QualifiedPromotion"]),
                                PromotionclassInFigures = Convert.ToString(dr["PromotionclassInFigures"]),
                                PromotionclassInWords = Convert.ToString(dr["PromotionclassInWords"]),
                                MonthUptoPaid = Convert.ToString(dr["MonthUptoPaid"]),
                                Concessionname = Convert.ToString(dr["Concessionname"]),
                                Workingdays = Convert.ToString(dr["Workingdays"]),
                                Presentdays = Convert.ToString(dr["Presentdays"]),
                                Nccdetail = Convert.ToString(dr["Nccdetail"]),
                                Games = Convert.ToString(dr["Games"]),
                                Generalconduct = Convert.ToString(dr["Generalconduct"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                RegistrationXI = Convert.ToString(dr["RegistrationXI"]),
                                RegistrationNoix = Convert.ToString(dr["RegistrationNoix"]),
                                DeactivateDate = Convert.ToString(dr["DeactivateDate"]),
                                Religion = Convert.ToString(dr["Religion"]),
                                PermanentEduNo = Convert.ToString(dr["PermanentEduNo"]),
                                Applicationdate = dr["Applicationdate"] == DBNull.Value || dr["Applicationdate"] == null ? null : Convert.ToDateTime(dr["Applicationdate"]).ToString("dd-MM-yyyy"),
                                Issuedate = dr["Issuedate"] == DBNull.Value || dr["Issuedate"] == null ? null : Convert.ToDateTime(dr["Issuedate"]).ToString("dd-MM-yyyy"),
                                Reason = Convert.ToString(dr["Reason"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                CreatedOn = dr["CreatedOn"] == DBNull.Value || dr["CreatedOn"] == null ? null : Convert.ToDateTime(dr["CreatedOn"]).ToString("dd-MM-yyyy hh:mm tt"),
                                ModifyDate = dr["UpdatedOn"] == DBNull.Value || dr["UpdatedOn"] == null ? null : Convert.ToDateTime(dr["UpdatedOn"]).ToString("dd-MM-yyyy hh:mm tt"),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddress = Convert.ToString(dr["BranchAddress"]),
                                BranchPhoneNo = Convert.ToString(dr["BranchPhoneNo"]),
                                BranchEmail = Convert.ToString(dr["BranchEmail"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                ChallanStatus = Convert.ToString(dr["ChallanStatus"]),
                                ChallanNo = Convert.ToString(dr["ChallanNo"]),

                            });
                        }
                        // The rows are wrapped in a single SlcBO, so callers read
                        // responseObject[0].slcList to get the list.
                        List<SlcBO> objSlc = new List<SlcBO>();
                        // Only one SlcBO is ever added. Apart from slcList, its properties are
                        // left at their defaults.
                        objSlc.Add(new SlcBO()
                        {
                            slcList = objSlcList
                        });
                        // Result is the text form of @Rcode. If the output came back as DBNull,
                        // Result is an empty string rather than "0".
                        objResponse.responseCode = Result;
                        objResponse.responseMessage = Message;
                        // RecordCount equals the number of rows in the first result set, not a
                        // total across pages or branches.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        // responseObject is set only on this path. The empty-result and error
                        // paths never assign it.
                        objResponse.responseObject = objSlc;
                    }
                    else
                    {
                        // An empty result set reports code "0" and this fixed message, even after
                        // a save or update the procedure may have completed. In that case the
                        // procedure's own Rcode and Rmessage are not passed on.
                        objResponse.responseMessage = "Record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace str = new StackTrace();
                // "0" is also the code used when no rows are found. Callers can tell the two cases
                // apart only by the message text.
                objResponse.responseCode = "0";
                // Only the outermost exception's Message is copied, and RecordCount and
                // responseObject are not assigned here. If the failure happens while rows are
                // being mapped, the partial list is dropped.
                objResponse.responseMessage = ex.Message;

            }
            // Every path, errors included, returns a non-null response. Callers check responseCode
            // instead of catching exceptions from this method.
            return objResponse;
        }



    }
}
