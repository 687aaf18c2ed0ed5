/*
 * Sends one stored-procedure call per request and maps its result rows back into response objects.
 * The connection string comes from application state, and one SpParameters set is built by a
 * branch chosen on the lower-cased Action. Save, update and block copy the fields of the last
 * slcList item, convert the two dates and map IsActive to 1 or 0. Get sends only a branch id and
 * fills everything else with DBNull. After the call, the output code and message are read and each
 * row of the first table becomes an SlcList. These are wrapped in a single SlcBO inside a
 * ResponseSlcBO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class Slc
    {

        /// <summary>
        /// Saves, updates, blocks or lists leaving certificates through the one procedure
        /// Fee.AddUpdateGetSlc_ZENRATIA, chosen by objSlcBO.Action. Failures never propagate: any
        /// exception comes back as responseCode "0" with the exception text as the message.
        /// </summary>
        public ResponseSlcBO SaveUpdateGetSlcZENRATIA(SlcBO objSlcBO)
        {


            // Built before the try so the catch block can fill it and the method always returns
            // it.
            ResponseSlcBO objResp = new ResponseSlcBO();
            // Everything from the configuration lookup to the row mapping sits inside this try. A
            // missing setting, a null Action, a null list, a bad date, a database error or a
            // missing column all end in the same catch with code "0".
            try
            {
                // ExecuteDataSet fills this set further down. Only its first table is ever read.
                DataSet dsresult = new DataSet();
                DataTable dt = new DataTable();
                // Starts empty and is overwritten by the application-state lookup just below,
                // before any use.
                string strconnection = "";

                // The connection string comes from a Hashtable in application state under
                // "Setting", key "ConnectionString". If that entry is missing, the exception here
                // is reported through the catch like any other failure.
                System.Collections.Hashtable properties = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                // The cast needs the stored value to be a string. Any other type raises
                // InvalidCastException. Outside a web request HttpContext.Current is null, and the
                // lookup fails with NullReferenceException. Both are caught below.
                strconnection = (string)properties["ConnectionString"];
                // A new executor is built on every call from the string just read. Nothing is kept
                // between calls.
                CommandExecutor objDal = new CommandExecutor(strconnection, true);
                DataSet dsXsdPath = new DataSet();


                // The first result set lands in a table named "Slc". It is read later as
                // Tables[0].
                string[] tblnames = { "Slc" };
                // This one object carries every input for whichever branch runs. It also carries
                // the two outputs, which must be added before ExecuteDataSet and are read back
                // from the same object after it.
                SpParameters objAddPara = new SpParameters(RdbmsType.SqlServer);

                // Action is sent as the caller gave it, but the branches below compare it
                // lower-cased. "Save" and "SAVE" both take the save path, while the procedure
                // receives the original casing. A null Action throws at the first ToLower and is
                // reported through the catch.
                objAddPara.Add("@Action", System.Data.DbType.String, objSlcBO.Action, System.Data.ParameterDirection.Input);

                // Defaults for every field. In the get branch, and when slcList has no items,
                // these defaults are what later code sees.
                string SRNNumber = "";
                string ChallanNo = "";
                // IsActive starts as "" rather than null, so an empty slcList passes the later
                // ToLower checks without error and sends @IsActive 0.
                string IsActive = "";
                string Remarks = "";
                String TCNumber = "";
                String PermanentEduNo = "";
                // The ids start at 0. With an empty slcList, update and block send @SlcId 0,
                // @BranchId 0 and @StudentId 0, and get sends @BranchId 0.
                int BranchId = 0;
                int SlcId = 0;
                int StudentId = 0;
                String Admissionno = "";
                String Name = "";
                String Mname = "";
                String Fname = "";
                String Nationality = "";
                String ScheduleCaste = "";
                String FirstAdmissiondateWithClass = "";
                String Dob = "";
                String DobInWords = "";
                String Lastclass = "";
                String LastclassInWords = "";
                String Lastschool = "";
                String Failedclass = "";
                String Subjects = "";
                String QualifiedPromotion = "";
                String PromotionclassInFigures = "";
                String PromotionclassInWords = "";
                String MonthUptoPaid = "";
                String Concessionname = "";
                String Workingdays = "";
                String Presentdays = "";
                String Nccdetail = "";
                String Games = "";
                String Generalconduct = "";
                // Both dates start as "". An empty slcList therefore makes save, update and block
                // send today's server date for @Applicationdate and for @Issuedate.
                String Applicationdate = "";
                String Issuedate = "";
                String Reason = "";
                // CreatedBy stays 0 unless an item supplies it, and it is sent as given with no
                // check against any user.
                int CreatedBy = 0;

                // Only "save", "update", "block" and "get" add the field parameters. Any other
                // Action reaches the procedure with just @Action, @Rcode and @Rmessage.
                if (objSlcBO.Action.ToLower() == "save")
                {

                    // Each pass overwrites the same locals, so only the last item in slcList is
                    // sent. Earlier items are read but have no effect. An empty list sends the
                    // defaults: 0 for the ids, "" for the strings.
                    foreach (var item in objSlcBO.slcList)
                    {

                        // slcList must not be null, since a foreach over null throws
                        // NullReferenceException and the call ends in the catch. As a worked case,
                        // items with SlcId 7 and then 9 leave SlcId at 9 after the loop.
                        SlcId = item.SlcId;
                        BranchId = item.BranchId;
                        TCNumber = item.TCNumber;
                        SRNNumber = item.SRNNumber;
                        // The save, update and block paths read PermanentEduNo from the item; it goes
                        // out as @PEN.
                        PermanentEduNo = item.PermanentEduNo;
                        StudentId = item.StudentId;
                        Admissionno = item.Admissionno;
                        Name = item.Name;
                        Mname = item.Mname;
                        Fname = item.Fname;
                        Nationality = item.Nationality;
                        ScheduleCaste = item.ScheduleCaste;
                        FirstAdmissiondateWithClass = item.FirstAdmissiondateWithClass;
                        // Dob is copied as the caller wrote it. Unlike the two dates reformatted
                        // further down, it is never parsed or checked.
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
                        // IsActive is lower-cased further down. A null value here throws there,
                        // and the error comes back through the catch.
                        IsActive = item.IsActive;
                        ChallanNo = item.ChallanNo;

                    }

                    // Save always sends a null @SlcId, whatever SlcId the item holds, so the
                    // procedure is left to assign the id.
                    objAddPara.Add("@SlcId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    // The branch id comes straight from the item. The same value reappears as
                    // BranchId in the rows the procedure returns.
                    objAddPara.Add("@BranchId", System.Data.DbType.Int32, BranchId, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@TCNumber", System.Data.DbType.String, TCNumber, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@SRNNumber", System.Data.DbType.String, SRNNumber, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PEN", System.Data.DbType.String, PermanentEduNo, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@StudentId", System.Data.DbType.Int32, StudentId, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Admissionno", System.Data.DbType.String, Admissionno, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Name", System.Data.DbType.String, Name, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Mname", System.Data.DbType.String, Mname, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Fname", System.Data.DbType.String, Fname, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Nationality", System.Data.DbType.String, Nationality, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@ScheduleCaste", System.Data.DbType.String, ScheduleCaste, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@FirstAdmissiondateWithClass", System.Data.DbType.String, FirstAdmissiondateWithClass, System.Data.ParameterDirection.Input);
                    // Dob goes out as the raw caller text, so any layout, "05-03-2024" or "5 March
                    // 2024", reaches the procedure unchanged.
                    objAddPara.Add("@Dob", System.Data.DbType.String, Dob, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@DobInWords", System.Data.DbType.String, DobInWords, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Lastclass", System.Data.DbType.String, Lastclass, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@LastclassInWords", System.Data.DbType.String, LastclassInWords, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Lastschool", System.Data.DbType.String, Lastschool, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Failedclass", System.Data.DbType.String, Failedclass, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Subjects", System.Data.DbType.String, Subjects, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@QualifiedPromotion", System.Data.DbType.String, QualifiedPromotion, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PromotionclassInFigures", System.Data.DbType.String, PromotionclassInFigures, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PromotionclassInWords", System.Data.DbType.String, PromotionclassInWords, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@MonthUptoPaid", System.Data.DbType.String, MonthUptoPaid, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Concessionname", System.Data.DbType.String, Concessionname, System.Data.ParameterDirection.Input);
                    // Working and present days travel as strings with no numeric check here, so
                    // text such as "220" or "" is passed exactly as received.
                    objAddPara.Add("@Workingdays", System.Data.DbType.String, Workingdays, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Presentdays", System.Data.DbType.String, Presentdays, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Nccdetail", System.Data.DbType.String, Nccdetail, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Games", System.Data.DbType.String, Games, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Generalconduct", System.Data.DbType.String, Generalconduct, System.Data.ParameterDirection.Input);



                    // Dates arrive day-first and are sent as ISO strings. For example "05-03-2024"
                    // becomes "2024-03-05". Any other layout, such as "5/3/2024", makes ParseExact
                    // throw FormatException, which the catch returns as code "0".
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        // ParseExact with this pattern accepts only two-digit day and month, a
                        // four-digit year and hyphens, with no surrounding spaces. "05-03-2024"
                        // passes. "5-3-2024", " 05-03-2024" and "31-02-2024" all throw, and
                        // nothing is sent to the procedure.
                        DateTime ApplicationdateDatetTime = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        // The parsed date is sent as text, not as a date type, so the procedure
                        // decides how "2024-03-05" becomes a stored value. The time part is always
                        // midnight and is dropped by the format.
                        objAddPara.Add("@Applicationdate", System.Data.DbType.String, ApplicationdateDatetTime.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        // An empty or null application date is replaced with today's date on the
                        // server clock, in the same ISO form.
                        objAddPara.Add("@Applicationdate", System.Data.DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }



                    // Same conversion as the application date: "31-12-2023" becomes "2023-12-31".
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        // The application date is parsed first. A good application date followed
                        // by a bad issue date still aborts the whole call before ExecuteDataSet
                        // runs.
                        DateTime IssuedateDatetTime = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objAddPara.Add("@Issuedate", System.Data.DbType.String, IssuedateDatetTime.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        // An empty or null issue date also falls back to today on the server
                        // clock.
                        objAddPara.Add("@Issuedate", System.Data.DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }

                    // Reason, ChallanNo and Remarks are passed through untouched. A null item
                    // value reaches the parameter as null, not as "".
                    objAddPara.Add("@Reason", System.Data.DbType.String, Reason, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@ChallanNo", System.Data.DbType.String, ChallanNo, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Remarks", System.Data.DbType.String, Remarks, System.Data.ParameterDirection.Input);
                    // The same CreatedBy goes out for save, update and block, so the procedure
                    // sees whichever user id the last item carries.
                    objAddPara.Add("@CreatedBy", System.Data.DbType.Int32, CreatedBy, System.Data.ParameterDirection.Input);
                    // Only the text "active" in any casing maps to 1. Any other text, including
                    // "inactive" or "", maps to 0.
                    if (IsActive.ToLower() == "active")
                    {
                        // "Active", "ACTIVE" and "active" all send 1 here.
                        objAddPara.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        // "Inactive", "yes", "1" and "" all land here and send 0.
                        objAddPara.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                    // The caller's IP address from CommonMethods.GetIPAddress goes with every
                    // action, get included.
                    objAddPara.Add("@ipAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                }

                else if (objSlcBO.Action.ToLower() == "update")
                {
                    // As in save, only the last item's values survive the loop.
                    foreach (var item in objSlcBO.slcList)
                    {

                        // The update loop follows the same last-item rule. Items with SlcId 4 and
                        // then 11 update only row 11.
                        SlcId = item.SlcId;
                        BranchId = item.BranchId;
                        TCNumber = item.TCNumber;
                        SRNNumber = item.SRNNumber;
                        // Update reads PermanentEduNo, the property that get fills.
                        PermanentEduNo = item.PermanentEduNo;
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

                    }
                    // Update passes the item's SlcId, so the procedure can find the existing row.
                    // An empty list sends 0 here.
                    objAddPara.Add("@SlcId", System.Data.DbType.Int32, SlcId, System.Data.ParameterDirection.Input);
                    // Apart from @SlcId, this parameter list matches the save branch item for
                    // item, including the date conversion and IsActive mapping below.
                    objAddPara.Add("@BranchId", System.Data.DbType.Int32, BranchId, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@TCNumber", System.Data.DbType.String, TCNumber, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@SRNNumber", System.Data.DbType.String, SRNNumber, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PEN", System.Data.DbType.String, PermanentEduNo, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@StudentId", System.Data.DbType.Int32, StudentId, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Admissionno", System.Data.DbType.String, Admissionno, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Name", System.Data.DbType.String, Name, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Mname", System.Data.DbType.String, Mname, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Fname", System.Data.DbType.String, Fname, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Nationality", System.Data.DbType.String, Nationality, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@ScheduleCaste", System.Data.DbType.String, ScheduleCaste, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@FirstAdmissiondateWithClass", System.Data.DbType.String, FirstAdmissiondateWithClass, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Dob", System.Data.DbType.String, Dob, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@DobInWords", System.Data.DbType.String, DobInWords, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Lastclass", System.Data.DbType.String, Lastclass, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@LastclassInWords", System.Data.DbType.String, LastclassInWords, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Lastschool", System.Data.DbType.String, Lastschool, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Failedclass", System.Data.DbType.String, Failedclass, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Subjects", System.Data.DbType.String, Subjects, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@QualifiedPromotion", System.Data.DbType.String, QualifiedPromotion, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PromotionclassInFigures", System.Data.DbType.String, PromotionclassInFigures, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PromotionclassInWords", System.Data.DbType.String, PromotionclassInWords, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@MonthUptoPaid", System.Data.DbType.String, MonthUptoPaid, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Concessionname", System.Data.DbType.String, Concessionname, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Workingdays", System.Data.DbType.String, Workingdays, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Presentdays", System.Data.DbType.String, Presentdays, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Nccdetail", System.Data.DbType.String, Nccdetail, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Games", System.Data.DbType.String, Games, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Generalconduct", System.Data.DbType.String, Generalconduct, System.Data.ParameterDirection.Input);

                    // Same day-first to ISO conversion and same today fallback as in save.
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        // Get returns Applicationdate as "dd-MM-yyyy", the very layout parsed
                        // here. A row read by get can be sent back through update without
                        // reformatting its dates.
                        DateTime ApplicationdateDatetTime = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objAddPara.Add("@Applicationdate", System.Data.DbType.String, ApplicationdateDatetTime.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        // With no application date supplied, an update sends today's date, not the
                        // date already stored for the row.
                        objAddPara.Add("@Applicationdate", System.Data.DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }



                    // Issue dates follow the same strict day-first parse. "31-12-2023" is sent as
                    // "2023-12-31".
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime IssuedateDatetTime = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objAddPara.Add("@Issuedate", System.Data.DbType.String, IssuedateDatetTime.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        objAddPara.Add("@Issuedate", System.Data.DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }


                    // These three strings go out exactly as the last item holds them.
                    objAddPara.Add("@Reason", System.Data.DbType.String, Reason, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@ChallanNo", System.Data.DbType.String, ChallanNo, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Remarks", System.Data.DbType.String, Remarks, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@CreatedBy", System.Data.DbType.Int32, CreatedBy, System.Data.ParameterDirection.Input);
                    // Same mapping: "active" in any casing gives 1, anything else gives 0.
                    if (IsActive.ToLower() == "active")
                    {
                        // Same mapping as save: only "active" in any casing sends 1.
                        objAddPara.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        objAddPara.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                    // The IP address is read once per call, after all item fields are in place.
                    objAddPara.Add("@ipAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                }


                else if (objSlcBO.Action.ToLower() == "block")
                {
                    // Block sends the full field set just as update does. Which fields the
                    // procedure reads for a block is decided there.
                    foreach (var item in objSlcBO.slcList)
                    {

                        // The block loop copies the same item fields as update, and the last item
                        // wins here too.
                        SlcId = item.SlcId;
                        BranchId = item.BranchId;
                        TCNumber = item.TCNumber;
                        SRNNumber = item.SRNNumber;
                        PermanentEduNo = item.PermanentEduNo;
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

                    }
                    // The item's SlcId picks the row. With an empty list it is 0.
                    objAddPara.Add("@SlcId", System.Data.DbType.Int32, SlcId, System.Data.ParameterDirection.Input);
                    // Block and update build identical parameter lists. Only the @Action value
                    // tells the procedure which of the two to perform.
                    objAddPara.Add("@BranchId", System.Data.DbType.Int32, BranchId, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@TCNumber", System.Data.DbType.String, TCNumber, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@SRNNumber", System.Data.DbType.String, SRNNumber, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PEN", System.Data.DbType.String, PermanentEduNo, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@StudentId", System.Data.DbType.Int32, StudentId, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Admissionno", System.Data.DbType.String, Admissionno, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Name", System.Data.DbType.String, Name, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Mname", System.Data.DbType.String, Mname, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Fname", System.Data.DbType.String, Fname, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Nationality", System.Data.DbType.String, Nationality, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@ScheduleCaste", System.Data.DbType.String, ScheduleCaste, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@FirstAdmissiondateWithClass", System.Data.DbType.String, FirstAdmissiondateWithClass, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Dob", System.Data.DbType.String, Dob, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@DobInWords", System.Data.DbType.String, DobInWords, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Lastclass", System.Data.DbType.String, Lastclass, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@LastclassInWords", System.Data.DbType.String, LastclassInWords, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Lastschool", System.Data.DbType.String, Lastschool, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Failedclass", System.Data.DbType.String, Failedclass, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Subjects", System.Data.DbType.String, Subjects, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@QualifiedPromotion", System.Data.DbType.String, QualifiedPromotion, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PromotionclassInFigures", System.Data.DbType.String, PromotionclassInFigures, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PromotionclassInWords", System.Data.DbType.String, PromotionclassInWords, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@MonthUptoPaid", System.Data.DbType.String, MonthUptoPaid, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Concessionname", System.Data.DbType.String, Concessionname, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Workingdays", System.Data.DbType.String, Workingdays, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Presentdays", System.Data.DbType.String, Presentdays, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Nccdetail", System.Data.DbType.String, Nccdetail, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Games", System.Data.DbType.String, Games, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Generalconduct", System.Data.DbType.String, Generalconduct, System.Data.ParameterDirection.Input);

                    // Same date conversion and fallback as in save. A bad format here also fails
                    // the whole call.
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        // A block request with a badly formatted application date fails here
                        // before the procedure is reached.
                        DateTime ApplicationdateDatetTime = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objAddPara.Add("@Applicationdate", System.Data.DbType.String, ApplicationdateDatetTime.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        // An empty application date on a block is sent as today's server date,
                        // exactly as in save and update.
                        objAddPara.Add("@Applicationdate", System.Data.DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }



                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime IssuedateDatetTime = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objAddPara.Add("@Issuedate", System.Data.DbType.String, IssuedateDatetTime.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        objAddPara.Add("@Issuedate", System.Data.DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }


                    // Reason goes out with a block as with an update, and how it is used is
                    // decided by the procedure.
                    objAddPara.Add("@Reason", System.Data.DbType.String, Reason, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@ChallanNo", System.Data.DbType.String, ChallanNo, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Remarks", System.Data.DbType.String, Remarks, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@CreatedBy", System.Data.DbType.Int32, CreatedBy, System.Data.ParameterDirection.Input);
                    // Same "active" to 1, otherwise 0 mapping.
                    if (IsActive.ToLower() == "active")
                    {
                        // A block still maps IsActive, so the item needs a non-null IsActive even
                        // when blocking.
                        objAddPara.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        objAddPara.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                    // The IP address is attached to block requests in the same position as in save
                    // and update.
                    objAddPara.Add("@ipAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                }


                else if (objSlcBO.Action.ToLower() == "get")
                {
                    // Get uses only BranchId. With several items the last one's branch wins; with
                    // none, BranchId 0 is sent.
                    foreach (var item in objSlcBO.slcList)
                    {

                        BranchId = item.BranchId;

                    }
                    // Every other field goes out as DBNull so the procedure receives the same
                    // parameter set for every action.
                    objAddPara.Add("@SlcId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    // Only @BranchId carries a real value in a get. With items for branches 2 and
                    // then 5, branch 5 is sent.
                    objAddPara.Add("@BranchId", System.Data.DbType.Int32, BranchId, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@TCNumber", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@SRNNumber", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PEN", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@StudentId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Admissionno", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Name", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Mname", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Fname", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Nationality", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@ScheduleCaste", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@FirstAdmissiondateWithClass", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Dob", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@DobInWords", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Lastclass", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@LastclassInWords", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Lastschool", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Failedclass", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Subjects", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@QualifiedPromotion", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PromotionclassInFigures", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@PromotionclassInWords", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@MonthUptoPaid", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Concessionname", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Workingdays", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Presentdays", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Nccdetail", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Games", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Generalconduct", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    // Both dates go out as DBNull, so get never parses a date and cannot fail on a
                    // date layout.
                    objAddPara.Add("@Applicationdate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Issuedate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Reason", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@ChallanNo", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@Remarks", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@CreatedBy", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    // Get never calls ToLower on IsActive, so a null IsActive in the item cannot
                    // fail this branch.
                    objAddPara.Add("@IsActive", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    objAddPara.Add("@ipAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);

                }

                // Both outputs are read back after the call. Rcode is a 16-bit integer and turns
                // into a string for the response.
                objAddPara.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // The message output starts as "" and is replaced by whatever the procedure sets.
                // If it sets nothing, Convert.ToString below still yields a string.
                objAddPara.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                // Every action expects a result set back. For save, update and block the returned
                // rows are mapped just like a get.
                objDal.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetSlc_ZENRATIA", dsresult, tblnames, objAddPara);

                // Convert.ToString turns a null output into "", not null.
                string responseCode = Convert.ToString(objAddPara.GetOutputParamValue("@Rcode"));
                // An exception in ExecuteDataSet skips both reads, so on a database error neither
                // output reaches the response.
                string responseMessage = Convert.ToString(objAddPara.GetOutputParamValue("@Rmessage"));


                // The list stays empty unless the first table has rows, and it is only returned on
                // the rows path.
                List<SlcList> objSlcList = new List<SlcList>();
                // dsresult is created above and is never null here. A call that returns no result
                // set at all leaves Tables empty, and Tables[0] then throws into the catch.
                if (dsresult != null)
                {
                    // Only the first table, the one named "Slc", is looked at, and any later table
                    // in dsresult is not read. Zero rows routes to the fixed "Record not exist"
                    // reply.
                    if (dsresult.Tables[0].Rows.Count > 0)
                    {
                        // Some names change across the boundary. Column PermanentEducationNum
                        // fills PermanentEduNo, which went out as @PEN, and column UpdatedOn fills
                        // ModifyDate. Applicationdate and Issuedate come back as "dd-MM-yyyy".
                        // CreatedOn and ModifyDate use a 12-hour clock, so 14:30 on 5 March 2024
                        // becomes "05-03-2024 02:30 PM" in an English culture. HouseName, ClassId,
                        // the Branch fields and ChallanStatus are only read here and are never
                        // sent by any branch.
                        foreach (DataRow dr in dsresult.Tables[0].Rows)
                        {
                            // Each row must hold every column named below. A missing column throws
                            // ArgumentException and fails the whole call. Int32 columns such as
                            // ClassId, BranchId, SlcId, StudentId and CreatedBy throw on DBNull.
                            // The string columns turn DBNull into "".
                            objSlcList.Add(new SlcList
                            {
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                HouseName = Convert.ToString(dr["HouseName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SlcId = Convert.ToInt32(dr["SlcId"]),
                                SRNNumber= Convert.ToString(dr["SRNNumber"]),
                                PermanentEduNo= Convert.ToString(dr["PermanentEducationNum"]),
                                TCNumber= Convert.ToString(dr["TCNumber"]),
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
                                Applicationdate = dr["Applicationdate"] == DBNull.Value || dr["Applicationdate"] == null ? (string)null : Convert.ToDateTime(dr["Applicationdate"]).ToString("dd-MM-yyyy"),
                                Issuedate = dr["Issuedate"] == DBNull.Value || dr["Issuedate"] == null ? (string)null : Convert.ToDateTime(dr["Issuedate"]).ToString("dd-MM-yyyy"),
                                Reason = Convert.ToString(dr["Reason"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IsActive = Convert.ToString(dr["IsActive"]),

                                CreatedOn = dr["CreatedOn"] == DBNull.Value || dr["CreatedOn"] == null ? (string)null : Convert.ToDateTime(dr["CreatedOn"]).ToString("dd-MM-yyyy hh:mm tt"),
                                ModifyDate = dr["UpdatedOn"] == DBNull.Value || dr["UpdatedOn"] == null ? (string)null : Convert.ToDateTime(dr["UpdatedOn"]).ToString("dd-MM-yyyy hh:mm tt"),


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
                        // The rows are wrapped in a single SlcBO inside a list, so callers read
                        // responseObject[0].slcList.
                        List<SlcBO> objSlcList1 = new List<SlcBO>();
                        // Exactly one SlcBO is added, so responseObject always has one element on
                        // this path, whatever the row count.
                        objSlcList1.Add(
                           new SlcBO
                           {
                               slcList = objSlcList
                           }
                          );
                        // The procedure's Rcode and Rmessage are passed through only when rows
                        // came back.
                        objResp.responseCode = responseCode;
                        // Rmessage passes through unchanged, so any text the procedure sets,
                        // success or otherwise, reaches the caller.
                        objResp.responseMessage = responseMessage;
                        // RecordCount is the number of rows in the first table, equal to the count
                        // of objSlcList.
                        objResp.RecordCount = dsresult.Tables[0].Rows.Count;
                        // The response object is assigned only here, so a caller gets
                        // responseObject populated only when rows came back.
                        objResp.responseObject = objSlcList1;


                    }
                    else
                    {
                        // With no rows, the procedure's Rcode and Rmessage are dropped and
                        // replaced by this fixed message and code "0". A save or update that
                        // returns an empty set therefore reports "0" even if the procedure
                        // succeeded.
                        objResp.responseMessage = "Record not exist in database";
                        // responseObject is not assigned on this path. Callers should test
                        // RecordCount or the code before reading responseObject[0].
                        objResp.RecordCount = 0;
                        // The code is the string "0", not the numeric Rcode, and it matches the
                        // code the catch sets.
                        objResp.responseCode = "0";
                    }
                }





            }
            catch (Exception e)
            {
                // The exception's stack trace is not copied into the response; only e.Message is
                // returned.
                StackTrace trace = new StackTrace();
                // Code "0" is shared with the no-rows case, so callers need the message to tell
                // the two apart. RecordCount and responseObject keep their defaults here.
                objResp.responseCode = "0";
                // For a database error this message is the only trace of it in the response. The
                // outputs were never read, because the exception skipped past them.
                objResp.responseMessage = e.Message;
            }
            // The same objResp, created before the try, is returned from the rows, no-rows and
            // error paths, so the caller always receives a non-null response.
            return (objResp);
        }


    }
}
