/*
 * Maps one request object onto the Fee.AddUpdateGetSlcCopy stored procedure, runs it once and
 * turns the first result table back into a response. The lower-cased Action picks a branch. The
 * three writing branches copy the last slcList item into shared locals, reorder its two dates from
 * dd-MM-yyyy to yyyy-MM-dd and add the full parameter set. Get sends only a branch id and nulls.
 * After execution, the @Rcode and @Rmessage outputs are read from the same parameter collection.
 * Each row is mapped into a new SlcList with dates back in dd-MM-yyyy, so a record that was read
 * can be sent again.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Web;
using System.Web.Configuration;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class Slc
    {
        /// <summary>
        /// Sends one request to the stored procedure Fee.AddUpdateGetSlcCopy. Action picks the
        /// parameter set: "save", "update", "block" or "get", in any letter case. Every outcome
        /// comes back in the returned ResponseSlcBO and nothing is thrown to the caller. A
        /// responseCode of "0" is used both for a caught exception and for an empty result.
        /// </summary>
        public ResponseSlcBO SaveUpdateGetSlcCopy(SlcBO objSlcBO)
        {
            // The response is created before the try block so that the catch can fill the same
            // object. The single return at the end then always hands back a non-null instance,
            // whether the failure comes from configuration, input parsing, the database call or
            // the shape of the result.
            ResponseSlcBO objResponseSlcBO = new ResponseSlcBO();
            try
            {
                DataSet myDataSet = new DataSet();
                DataTable masterTable = new DataTable();
                Hashtable mapField = new Hashtable();
                // The connection string is read from a Hashtable kept in web application state
                // under "Setting". Outside an HTTP request HttpContext.Current is null, and a
                // missing "Setting" entry casts to null. Either one makes this line throw a
                // NullReferenceException, so the call ends in the catch with code "0" before any
                // database work starts.
                var ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // One executor is built per call from that connection string and is used only
                // once, by the ExecuteDataSet call further down.
                CommandExecutor resultCmd = new CommandExecutor(ConnectionString, true);
                // ExecuteDataSet fills this DataSet with the procedure's result sets. The response
                // is built only from its first table, together with the output parameters.
                DataSet resultDataSet = new DataSet();
                string[] resultTable = { "Slc" };
                // Every input and output parameter goes into this one collection, and the output
                // values are read back from the same object after execution. It must therefore be
                // the instance passed to ExecuteDataSet.
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                // Action is sent exactly as the caller wrote it, letter case included, even though
                // the branches compare it in lower case. For example, "Save" selects the save
                // branch and still reaches the procedure as "Save".
                parameter.Add("@Action", DbType.String, objSlcBO.Action, ParameterDirection.Input);

                // These locals hold the values that reach the procedure. They are declared once,
                // outside the branches, so each branch fills them from the list and then adds
                // parameters from them. Whatever a branch does not assign keeps the empty string
                // or the 0 given here.
                string SRNNumber = "";
                string TCNumber = "";
                string IsActive = "";
                string ChallanNo = "";
                string RegistrationXI = "";
                string RegistrationNoix = "";
                string DeactivateDate = "";
                int BranchId = 0;
                int CreatedBy = 0;
                int SlcId = 0;
                int StudentId = 0;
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
                string AadharNumber = "";
                // A null Action throws here, and the catch below reports it with responseCode "0".
                // Any other Action value matches no branch, so the procedure gets only @Action and
                // the two output parameters.
                if (objSlcBO.Action.ToLower() == "save")
                {
                    // Only the last element of slcList is sent, because each pass overwrites the
                    // same locals. An empty or one-item list gives one call. If slcList is empty,
                    // the initial defaults are sent: empty strings, 0 for the ids and an empty
                    // IsActive.
                    foreach (var objSlcList in objSlcBO.slcList)
                    {
                        // A null slcList makes the foreach above throw, which ends in the catch
                        // with code "0". Fields are copied as they stand. A null string on the
                        // item stays null in the local, and IsNullOrEmpty later treats a null date
                        // the same as an empty one.
                        SlcId = objSlcList.SlcId;
                        BranchId = objSlcList.BranchId;
                        TCNumber = objSlcList.TCNumber;
                        SRNNumber = objSlcList.SRNNumber;
                        StudentId = objSlcList.StudentId;
                        Admissionno = objSlcList.Admissionno;
                        Name = objSlcList.Name;
                        Mname = objSlcList.Mname;
                        Fname = objSlcList.Fname;
                        Nationality = objSlcList.Nationality;
                        ScheduleCaste = objSlcList.ScheduleCaste;
                        FirstAdmissiondateWithClass = objSlcList.FirstAdmissiondateWithClass;
                        Dob = objSlcList.Dob;
                        DobInWords = objSlcList.DobInWords;
                        Lastclass = objSlcList.Lastclass;
                        LastclassInWords = objSlcList.LastclassInWords;
                        Lastschool = objSlcList.Lastschool;
                        Failedclass = objSlcList.Failedclass;
                        Subjects = objSlcList.Subjects;
                        QualifiedPromotion = objSlcList.QualifiedPromotion;
                        PromotionclassInFigures = objSlcList.PromotionclassInFigures;
                        PromotionclassInWords = objSlcList.PromotionclassInWords;
                        MonthUptoPaid = objSlcList.MonthUptoPaid;
                        Concessionname = objSlcList.Concessionname;
                        Workingdays = objSlcList.Workingdays;
                        Presentdays = objSlcList.Presentdays;
                        Nccdetail = objSlcList.Nccdetail;
                        Games = objSlcList.Games;
                        Generalconduct = objSlcList.Generalconduct;
                        // Both dates are held as raw text at this point. The dd-MM-yyyy check
                        // happens only when the parameters are built below, after every field has
                        // been copied.
                        Applicationdate = objSlcList.Applicationdate;
                        Issuedate = objSlcList.Issuedate;
                        Reason = objSlcList.Reason;
                        Remarks = objSlcList.Remarks;
                        CreatedBy = objSlcList.CreatedBy;
                        // IsActive stays as text here and becomes the 1 or 0 flag only when its
                        // parameter is added further down.
                        IsActive = objSlcList.IsActive;
                        ChallanNo = objSlcList.ChallanNo;
                        AadharNumber = objSlcList.AadharNumber;
                        RegistrationXI = objSlcList.RegistrationXI;
                        RegistrationNoix = objSlcList.RegistrationNoix;
                        DeactivateDate = objSlcList.DeactivateDate;
                    }
                    // A new certificate is sent with a null SlcId even when the list item has one
                    // set.
                    parameter.Add("@SlcId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // BranchId, StudentId and CreatedBy go as plain Int32 values, so an item that
                    // leaves them unset sends 0, not a database null. Only SlcId in save, and the
                    // data fields in get, are sent as nulls.
                    parameter.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    // String fields are passed straight through, with no trimming or checks. A
                    // save with an empty TCNumber sends an empty string.
                    parameter.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    parameter.Add("@SRNNumber", DbType.String, SRNNumber, ParameterDirection.Input);
                    parameter.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    parameter.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    parameter.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    parameter.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    parameter.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    parameter.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    parameter.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    // FirstAdmissiondateWithClass and Dob are passed as the caller's text. Unlike
                    // Applicationdate and Issuedate they are not parsed or reordered, so they
                    // reach the procedure in whatever form the caller supplied.
                    parameter.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    parameter.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    parameter.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    parameter.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    parameter.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    parameter.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    parameter.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    parameter.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    parameter.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    parameter.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    parameter.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    parameter.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    parameter.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    parameter.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    parameter.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    parameter.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    parameter.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    parameter.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);
                    parameter.Add("@AadharNumber", DbType.String, AadharNumber, ParameterDirection.Input);
                    parameter.Add("@RegistrationXI", DbType.String, RegistrationXI, ParameterDirection.Input);
                    parameter.Add("@RegistrationNoix", DbType.String, RegistrationNoix, ParameterDirection.Input);
                    // DeactivateDate is also sent as raw text and does not go through the
                    // dd-MM-yyyy conversion used for the two dates below.
                    parameter.Add("@DeactivateDate", DbType.String, DeactivateDate, ParameterDirection.Input);
                    // The date must be exactly "dd-MM-yyyy" or ParseExact throws a
                    // FormatException, which ends in the catch with the exception text as the
                    // message. For example, "05-03-2024" is sent as "2024-03-05".
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        // The day and the month must each have two digits. A single-digit day such
                        // as "5" instead of "05" throws, as does a year-first string or a day that
                        // the month does not have, such as the 31st of February. InvariantCulture
                        // fixes how the text is read, so the server's regional settings do not
                        // change the parse.
                        DateTime objdate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        // The reordered text goes to the procedure as a string, not as a
                        // date-typed value, so the "yyyy-MM-dd" layout is exactly what the
                        // procedure receives.
                        parameter.Add("@Applicationdate", DbType.String, objdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // A null or empty application date falls back to the server's local date
                        // for today. It is not sent as null.
                        parameter.Add("@Applicationdate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // This follows the same rule as the application date: "dd-MM-yyyy" in,
                    // "yyyy-MM-dd" out, and today's server date when empty.
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        // Issuedate is converted on its own, so one date can be supplied while the
                        // other is left empty. A bad Issuedate still throws after the application
                        // date parameter has been added, and the procedure is then not called at
                        // all.
                        DateTime objdate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        parameter.Add("@Issuedate", DbType.String, objdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        parameter.Add("@Issuedate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    parameter.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    // ChallanNo is passed as the caller's text. The response later returns both
                    // ChallanNo and a ChallanStatus column, and no branch of this method ever
                    // sends ChallanStatus.
                    parameter.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    parameter.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    // CreatedBy is taken from the item in update and block as well as in save.
                    // This method does not tell the record's creator apart from the user who makes
                    // a later change.
                    parameter.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // Only the text "active", in any case, maps to 1. Every other value, including
                    // an empty string, maps to 0. A null IsActive throws in ToLower and is
                    // reported through the catch.
                    if (IsActive.ToLower() == "active")
                    {
                        parameter.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        parameter.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    // The caller's IP address is passed with every call, including "get".
                    parameter.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSlcBO.Action.ToLower() == "update")
                {
                    // As with save, only the last list item's values are used.
                    foreach (var objSlcList in objSlcBO.slcList)
                    {
                        // Update copies exactly the same fields as save, so the list item must be
                        // a complete record. Any field left empty is sent as empty text rather
                        // than left out.
                        SlcId = objSlcList.SlcId;
                        BranchId = objSlcList.BranchId;
                        TCNumber = objSlcList.TCNumber;
                        SRNNumber = objSlcList.SRNNumber;
                        StudentId = objSlcList.StudentId;
                        Admissionno = objSlcList.Admissionno;
                        Name = objSlcList.Name;
                        Mname = objSlcList.Mname;
                        Fname = objSlcList.Fname;
                        Nationality = objSlcList.Nationality;
                        ScheduleCaste = objSlcList.ScheduleCaste;
                        FirstAdmissiondateWithClass = objSlcList.FirstAdmissiondateWithClass;
                        Dob = objSlcList.Dob;
                        DobInWords = objSlcList.DobInWords;
                        Lastclass = objSlcList.Lastclass;
                        LastclassInWords = objSlcList.LastclassInWords;
                        Lastschool = objSlcList.Lastschool;
                        Failedclass = objSlcList.Failedclass;
                        Subjects = objSlcList.Subjects;
                        QualifiedPromotion = objSlcList.QualifiedPromotion;
                        PromotionclassInFigures = objSlcList.PromotionclassInFigures;
                        PromotionclassInWords = objSlcList.PromotionclassInWords;
                        MonthUptoPaid = objSlcList.MonthUptoPaid;
                        Concessionname = objSlcList.Concessionname;
                        Workingdays = objSlcList.Workingdays;
                        Presentdays = objSlcList.Presentdays;
                        Nccdetail = objSlcList.Nccdetail;
                        Games = objSlcList.Games;
                        Generalconduct = objSlcList.Generalconduct;
                        Applicationdate = objSlcList.Applicationdate;
                        Issuedate = objSlcList.Issuedate;
                        Reason = objSlcList.Reason;
                        Remarks = objSlcList.Remarks;
                        CreatedBy = objSlcList.CreatedBy;
                        IsActive = objSlcList.IsActive;
                        ChallanNo = objSlcList.ChallanNo;
                        AadharNumber = objSlcList.AadharNumber;
                        RegistrationXI = objSlcList.RegistrationXI;
                        RegistrationNoix = objSlcList.RegistrationNoix;
                        DeactivateDate = objSlcList.DeactivateDate;
                    }
                    // Unlike save, update passes the item's SlcId through, so the procedure can
                    // find the existing row.
                    parameter.Add("@SlcId", DbType.Int32, SlcId, ParameterDirection.Input);
                    // From here on, the update parameter list repeats the save list name for name.
                    // All three writing branches call the same procedure with the same names, so a
                    // parameter added or renamed in one must change in save, update and block
                    // together.
                    parameter.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    parameter.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    parameter.Add("@SRNNumber", DbType.String, SRNNumber, ParameterDirection.Input);
                    parameter.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    parameter.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    parameter.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    parameter.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    parameter.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    parameter.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    parameter.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    parameter.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    parameter.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    parameter.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    parameter.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    parameter.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    parameter.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    parameter.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    parameter.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    parameter.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    parameter.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    parameter.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    parameter.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    parameter.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    parameter.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    parameter.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    parameter.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    parameter.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    parameter.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);
                    parameter.Add("@AadharNumber", DbType.String, AadharNumber, ParameterDirection.Input);
                    parameter.Add("@RegistrationXI", DbType.String, RegistrationXI, ParameterDirection.Input);
                    parameter.Add("@RegistrationNoix", DbType.String, RegistrationNoix, ParameterDirection.Input);
                    parameter.Add("@DeactivateDate", DbType.String, DeactivateDate, ParameterDirection.Input);
                    // The date conversion matches save: "dd-MM-yyyy" is required, or an empty
                    // value becomes today's date.
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        // For an update, a date that fails to parse throws here, before
                        // ExecuteDataSet runs. The stored row is therefore left as it was, and the
                        // caller gets the FormatException text.
                        DateTime objdate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        parameter.Add("@Applicationdate", DbType.String, objdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        parameter.Add("@Applicationdate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // Issuedate has its own check, so an update can send a converted application
                    // date together with today's server date for an empty issue date.
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime objdate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        parameter.Add("@Issuedate", DbType.String, objdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        parameter.Add("@Issuedate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    parameter.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    parameter.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    parameter.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // IsActive maps to 1 only for "active", in any case, and to 0 otherwise.
                    if (IsActive.ToLower() == "active")
                    {
                        parameter.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        parameter.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    parameter.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSlcBO.Action.ToLower() == "block")
                {
                    // Block sends the same full parameter set as update. The Action value alone
                    // tells the procedure to block the certificate.
                    foreach (var objSlcList in objSlcBO.slcList)
                    {
                        // Block reads the whole item, not just SlcId. A caller blocking a
                        // certificate must still supply well-formed dates and a non-null IsActive,
                        // or the call fails in the catch before the procedure runs.
                        SlcId = objSlcList.SlcId;
                        BranchId = objSlcList.BranchId;
                        TCNumber = objSlcList.TCNumber;
                        SRNNumber = objSlcList.SRNNumber;
                        StudentId = objSlcList.StudentId;
                        Admissionno = objSlcList.Admissionno;
                        Name = objSlcList.Name;
                        Mname = objSlcList.Mname;
                        Fname = objSlcList.Fname;
                        Nationality = objSlcList.Nationality;
                        ScheduleCaste = objSlcList.ScheduleCaste;
                        FirstAdmissiondateWithClass = objSlcList.FirstAdmissiondateWithClass;
                        Dob = objSlcList.Dob;
                        DobInWords = objSlcList.DobInWords;
                        Lastclass = objSlcList.Lastclass;
                        LastclassInWords = objSlcList.LastclassInWords;
                        Lastschool = objSlcList.Lastschool;
                        Failedclass = objSlcList.Failedclass;
                        Subjects = objSlcList.Subjects;
                        QualifiedPromotion = objSlcList.QualifiedPromotion;
                        PromotionclassInFigures = objSlcList.PromotionclassInFigures;
                        PromotionclassInWords = objSlcList.PromotionclassInWords;
                        MonthUptoPaid = objSlcList.MonthUptoPaid;
                        Concessionname = objSlcList.Concessionname;
                        Workingdays = objSlcList.Workingdays;
                        Presentdays = objSlcList.Presentdays;
                        Nccdetail = objSlcList.Nccdetail;
                        Games = objSlcList.Games;
                        Generalconduct = objSlcList.Generalconduct;
                        Applicationdate = objSlcList.Applicationdate;
                        Issuedate = objSlcList.Issuedate;
                        Reason = objSlcList.Reason;
                        Remarks = objSlcList.Remarks;
                        CreatedBy = objSlcList.CreatedBy;
                        IsActive = objSlcList.IsActive;
                        ChallanNo = objSlcList.ChallanNo;
                        AadharNumber = objSlcList.AadharNumber;
                        RegistrationXI = objSlcList.RegistrationXI;
                        RegistrationNoix = objSlcList.RegistrationNoix;
                        DeactivateDate = objSlcList.DeactivateDate;
                    }
                    // The SlcId of the last list item identifies the certificate to block.
                    parameter.Add("@SlcId", DbType.Int32, SlcId, ParameterDirection.Input);
                    // Every other field is sent with the item's values exactly as in update, so
                    // the procedure receives the same shape of call for either action.
                    parameter.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    parameter.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    parameter.Add("@SRNNumber", DbType.String, SRNNumber, ParameterDirection.Input);
                    parameter.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    parameter.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    parameter.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    parameter.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    parameter.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    parameter.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    parameter.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    parameter.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    parameter.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    parameter.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    parameter.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    parameter.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    parameter.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    parameter.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    parameter.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    parameter.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    parameter.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    parameter.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    parameter.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    parameter.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    parameter.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    parameter.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    parameter.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    parameter.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    parameter.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);
                    parameter.Add("@AadharNumber", DbType.String, AadharNumber, ParameterDirection.Input);
                    parameter.Add("@RegistrationXI", DbType.String, RegistrationXI, ParameterDirection.Input);
                    parameter.Add("@RegistrationNoix", DbType.String, RegistrationNoix, ParameterDirection.Input);
                    parameter.Add("@DeactivateDate", DbType.String, DeactivateDate, ParameterDirection.Input);
                    // Block goes through the same date rules. A bad date format stops the call
                    // before the procedure runs.
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        DateTime objdate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        parameter.Add("@Applicationdate", DbType.String, objdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        parameter.Add("@Applicationdate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime objdate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        parameter.Add("@Issuedate", DbType.String, objdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        parameter.Add("@Issuedate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    parameter.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    parameter.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    parameter.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // For block, too, the flag comes from the item's IsActive text and is not
                    // forced to 0.
                    if (IsActive.ToLower() == "active")
                    {
                        parameter.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        parameter.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    parameter.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSlcBO.Action.ToLower() == "get")
                {
                    // Get reads only BranchId from the last list item. An empty list sends
                    // BranchId 0.
                    foreach (var objSlcList in objSlcBO.slcList)
                    {
                        // Because nothing else is read, get cannot fail on a malformed date or a
                        // null IsActive the way the writing branches can. A null slcList still
                        // throws at the foreach.
                        BranchId = objSlcList.BranchId;
                    }
                    // Every field except BranchId and the IP address goes as a database null. The
                    // procedure receives the same parameter names in every action.
                    parameter.Add("@SlcId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // BranchId is the only search value this branch supplies, and it is always
                    // sent as a number, never as DBNull.
                    parameter.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    parameter.Add("@TCNumber", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@SRNNumber", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Admissionno", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Mname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Fname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Nationality", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@ScheduleCaste", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@FirstAdmissiondateWithClass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Dob", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@DobInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Lastclass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@LastclassInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Lastschool", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Failedclass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Subjects", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@QualifiedPromotion", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@PromotionclassInFigures", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@PromotionclassInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@MonthUptoPaid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Concessionname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Workingdays", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Presentdays", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Nccdetail", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Games", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Generalconduct", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Unlike save, update and block, get sends both dates as database nulls. The
                    // fallback to today's date applies only to the writing actions.
                    parameter.Add("@Applicationdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Issuedate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@ChallanNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // IsActive is a database null in get rather than 0 or 1, so the text-to-flag
                    // conversion used by the writing branches does not run here.
                    parameter.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // In this branch @ipAddress is added before the four trailing fields. In the
                    // writing branches it is the last parameter added.
                    parameter.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // These four locals are never set in the get branch, so they always go as
                    // empty strings, not nulls.
                    parameter.Add("@AadharNumber", DbType.String, AadharNumber, ParameterDirection.Input);
                    parameter.Add("@RegistrationXI", DbType.String, RegistrationXI, ParameterDirection.Input);
                    parameter.Add("@RegistrationNoix", DbType.String, RegistrationNoix, ParameterDirection.Input);
                    parameter.Add("@DeactivateDate", DbType.String, DeactivateDate, ParameterDirection.Input);

                }
                // @Rcode is a 16-bit output. Its value is read back as text below and returned
                // unchanged only when rows come back.
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // @Rmessage starts as an empty output string. Its text reaches the caller only
                // when rows come back, because the empty-result branch replaces it with a fixed
                // message.
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Rows are read from resultDataSet.Tables[0], not by the "Slc" name. If the
                // procedure returns no result set, the index throws and the catch reports it.
                resultCmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetSlcCopy", resultDataSet, resultTable, parameter);
                // The output values are read after execution. Convert.ToString turns a null result
                // into an empty string.
                var Rcode = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                // Rmessage is returned to the caller unchanged when rows exist, so its wording
                // comes from the procedure, not from this method.
                var Rmessage = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));
                // The list is rebuilt on every call, so records from an earlier call never appear
                // in this response.
                List<SlcList> lstSlc = new List<SlcList>();
                if (resultDataSet != null)
                {
                    // An empty result replaces the procedure's own code and message with "0" and a
                    // fixed text. A save, update or block whose procedure returns no rows is
                    // therefore reported as code "0".
                    if (resultDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Each row must contain every column named below. A missing column throws,
                        // and a database null in BranchId, SlcId, StudentId or CreatedBy makes
                        // Convert.ToInt32 throw. Either way the whole response becomes the catch
                        // result, and no partial list is returned.
                        foreach (DataRow row in resultDataSet.Tables[0].Rows)
                        {
                            // Dates come back in the "dd-MM-yyyy" form that save and update
                            // expect, so a record read here can be sent back unchanged. For
                            // example, 2024-03-05 becomes "05-03-2024". Null dates stay null, not
                            // empty. CreatedOn and UpdatedOn use a 12-hour clock, as in
                            // "05-03-2024 02:30 PM". The AM/PM text follows the current culture.
                            // IsActive is returned as the database value's text, not as "active".
                            lstSlc.Add(new SlcList
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                SlcId = Convert.ToInt32(row["SlcId"]),
                                SRNNumber = Convert.ToString(row["SRNNumber"]),
                                TCNumber = Convert.ToString(row["TCNumber"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                Admissionno = Convert.ToString(row["Admissionno"]),
                                Name = Convert.ToString(row["Name"]),
                                Mname = Convert.ToString(row["Mname"]),
                                Fname = Convert.ToString(row["Fname"]),
                                Nationality = Convert.ToString(row["Nationality"]),
                                ScheduleCaste = Convert.ToString(row["ScheduleCaste"]),
                                FirstAdmissiondateWithClass = Convert.ToString(row["FirstAdmissiondateWithClass"]),
                                Dob = Convert.ToString(row["Dob"]),
                                DobInWords = Convert.ToString(row["DobInWords"]),
                                Lastclass = Convert.ToString(row["Lastclass"]),
                                LastclassInWords = Convert.ToString(row["LastclassInWords"]),
                                Lastschool = Convert.ToString(row["Lastschool"]),
                                Failedclass = Convert.ToString(row["Failedclass"]),
                                Subjects = Convert.ToString(row["Subjects"]),
                                QualifiedPromotion = Convert.ToString(row["QualifiedPromotion"]),
                                PromotionclassInFigures = Convert.ToString(row["PromotionclassInFigures"]),
                                PromotionclassInWords = Convert.ToString(row["PromotionclassInWords"]),
                                MonthUptoPaid = Convert.ToString(row["MonthUptoPaid"]),
                                Concessionname = Convert.ToString(row["Concessionname"]),
                                Workingdays = Convert.ToString(row["Workingdays"]),
                                Presentdays = Convert.ToString(row["Presentdays"]),
                                Nccdetail = Convert.ToString(row["Nccdetail"]),
                                Games = Convert.ToString(row["Games"]),
                                Generalconduct = Convert.ToString(row["Generalconduct"]),
                                AadharNumber = Convert.ToString(row["AadharNumber"]),
                                RegistrationXI = Convert.ToString(row["RegistrationXI"]),
                                RegistrationNoix = Convert.ToString(row["RegistrationNoix"]),
                                DeactivateDate = Convert.ToString(row["DeactivateDate"]),
                                Applicationdate = row["Applicationdate"] == DBNull.Value || row["Applicationdate"] == null ? (string)null : Convert.ToDateTime(row["Applicationdate"]).ToString("dd-MM-yyyy"),
                                Issuedate = row["Issuedate"] == DBNull.Value || row["Issuedate"] == null ? (string)null : Convert.ToDateTime(row["Issuedate"]).ToString("dd-MM-yyyy"),
                                Reason = Convert.ToString(row["Reason"]),
                                Remarks = Convert.ToString(row["Remarks"]),
                                CreatedBy = Convert.ToInt32(row["CreatedBy"]),
                                IsActive = Convert.ToString(row["IsActive"]),
                                CreatedOn = row["CreatedOn"] == DBNull.Value || row["CreatedOn"] == null ? (string)null : Convert.ToDateTime(row["CreatedOn"]).ToString("dd-MM-yyyy hh:mm tt"),
                                ModifyDate = row["UpdatedOn"] == DBNull.Value || row["UpdatedOn"] == null ? (string)null : Convert.ToDateTime(row["UpdatedOn"]).ToString("dd-MM-yyyy hh:mm tt"),
                                BranchName = Convert.ToString(row["BranchName"]),
                                BranchAddress = Convert.ToString(row["BranchAddress"]),
                                BranchPhoneNo = Convert.ToString(row["BranchPhoneNo"]),
                                BranchEmail = Convert.ToString(row["BranchEmail"]),
                                AffiliationNo = Convert.ToString(row["AffiliationNo"]),
                                SchoolCode = Convert.ToString(row["SchoolCode"]),
                                BranchLogo = Convert.ToString(row["BranchLogo"]),
                                ChallanStatus = Convert.ToString(row["ChallanStatus"]),
                                ChallanNo = Convert.ToString(row["ChallanNo"]),
                            });
                        }
                        // The records are wrapped in a one-element list of SlcBO, so callers read
                        // responseObject[0].slcList.
                        List<SlcBO> ObjList = new List<SlcBO>();
                        // By this point every row has been converted. Text columns that are null
                        // in the database come back as empty strings through Convert.ToString,
                        // while the four date columns come back as null. A missing text value and
                        // a missing date therefore look different to callers.
                        ObjList.Add(new SlcBO
                        {
                            slcList = lstSlc
                        });
                        // The procedure's own code and message are returned only on this path. The
                        // caller sees whatever number the procedure set in @Rcode, as text.
                        objResponseSlcBO.responseCode = Rcode;
                        objResponseSlcBO.responseMessage = Rmessage;
                        // RecordCount is the number of rows in the first result table, which
                        // equals the number of records in the list.
                        objResponseSlcBO.RecordCount = resultDataSet.Tables[0].Rows.Count;
                        // responseObject is assigned only here. On the empty-result and catch
                        // paths this method leaves it at whatever default ResponseSlcBO gives it.
                        objResponseSlcBO.responseObject = ObjList;
                    }
                    else
                    {
                        // The procedure's @Rmessage, read above, is dropped on this path and
                        // replaced by this fixed text.
                        objResponseSlcBO.responseMessage = "Record not exist in database";
                        objResponseSlcBO.RecordCount = 0;
                        // Code "0" here matches the catch path, so a caller can tell no rows apart
                        // from a failure only by the message text.
                        objResponseSlcBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // The StackTrace is built but not stored or returned. RecordCount keeps its
                // default here, and responseObject stays unset.
                StackTrace t = new StackTrace();
                // Code "0" is set whichever step failed: the connection string lookup, the Action
                // or IsActive lower-casing, a date parse, the database call or a row conversion.
                objResponseSlcBO.responseCode = "0";
                // The raw exception text goes back to the caller as the response message.
                objResponseSlcBO.responseMessage = ex.Message;
            }
            // Callers read the outcome from responseCode, responseMessage and RecordCount.
            // responseObject is filled only on the path where rows came back.
            return objResponseSlcBO;
        }
    }
}
