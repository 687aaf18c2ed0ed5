/*
 * Stores, changes, blocks or lists student leaving records through one stored procedure,
 * Fee.AddUpdateGetSlcGRIS, and maps the procedure's first result table back into SlcList objects.
 * The request's Action text picks a branch, and each branch builds the same set of named
 * parameters. Save, update and block copy every field from the request's slcList. Save, update and
 * block also turn the two date strings from day-month-year into year-month-day, and the row
 * mapping turns them back. Get sends only the branch and leaves most fields null. The procedure's
 * code and message reach the caller only when rows come back, and any exception becomes a response
 * with code "0" and the exception text.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Configuration;
using System.Globalization;
using System.Net.Http;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using BusinessLayer.CommonClass;
using System.Net.Http.Headers;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class Slc
    {
        /// <summary>
        /// Takes a request whose Action is "save", "update", "block" or "get" in any letter case,
        /// runs one stored-procedure call, and returns a ResponseSlcBO. It never returns null and
        /// never lets an exception escape, so callers must check responseCode and responseMessage,
        /// not catch errors. On success responseObject holds a one-element list whose single SlcBO
        /// carries every returned row.
        /// </summary>
        public ResponseSlcBO SaveUpdateGetSlcGRIS(SlcBO objSlcBO)
        {
            // Created before the try block so the catch block can fill in the same object, and it
            // is the value returned on every path.
            ResponseSlcBO objResponseSlcBO = new ResponseSlcBO();
            try
            {
                // The connection string comes from a Hashtable kept in application state under
                // "Setting", key "ConnectionString". Outside a web request HttpContext.Current is
                // null, and a missing entry or a wrong type also fails here; all of these end in
                // the catch block before any parameter is built.
                CommandExecutor exec = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Filled by ExecuteDataSet below; the code reads only Tables[0] from it.
                DataSet ds = new DataSet();
                // One table name is given, and the result is read by index 0 rather than by this
                // name, so the first result set of the procedure is the one that matters.
                string[] strTableNames = new string[] { "Slc" };
                SpParameters pList = new SpParameters(RdbmsType.SqlServer);
                // @Action carries the caller's text with its original casing, while the branch
                // tests below compare a lowercased copy. "Save" therefore takes the save branch,
                // but the procedure still receives "Save".
                pList.Add("@Action", DbType.String, objSlcBO.Action, ParameterDirection.Input);
                // These locals start as empty strings and zeros so that an empty slcList still
                // gives non-null values to the save, update and block parameters. In the get
                // branch most of them are replaced by DBNull.
                string SRNNumber = "";
                string ChallanNo = "";
                string IsActive = "";
                string Admissionno = "";
                string ProofofDOB = "";
                string IsSchoolUnderGovt = "";
                string PermanentEduNo = "";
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
                // The integer ids default to 0, which is what save, update and block send when
                // slcList has no entries.
                int SlcId = 0;
                int BranchId = 0;
                int StudentId = 0;
                int CreatedBy = 0;
                string TCNumber = "";
                // ToLower uses the current culture; a null Action throws here and is reported
                // through the catch block with no database call. An Action matching none of the
                // four branches adds no record parameters, and the procedure is still called
                // further down.
                if (objSlcBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the same locals, so only the last entry in slcList is
                    // sent. For example, entries with BranchId 3 then 5 send 5. An empty list
                    // leaves every local at its default.
                    foreach (SlcList obj in objSlcBO.slcList)
                    {
                        // The copied SlcId is not used by the save branch, which sends DBNull for
                        // @SlcId below.
                        SlcId = obj.SlcId;
                        BranchId = obj.BranchId;
                        TCNumber = obj.TCNumber;
                        SRNNumber = obj.SRNNumber;
                        StudentId = obj.StudentId;
                        Admissionno = obj.Admissionno;
                        Name = obj.Name;
                        Mname = obj.Mname;
                        Fname = obj.Fname;
                        Nationality = obj.Nationality;
                        ScheduleCaste = obj.ScheduleCaste;
                        FirstAdmissiondateWithClass = obj.FirstAdmissiondateWithClass;
                        Dob = obj.Dob;
                        DobInWords = obj.DobInWords;
                        Lastclass = obj.Lastclass;
                        LastclassInWords = obj.LastclassInWords;
                        Lastschool = obj.Lastschool;
                        Failedclass = obj.Failedclass;
                        Subjects = obj.Subjects;
                        QualifiedPromotion = obj.QualifiedPromotion;
                        PromotionclassInFigures = obj.PromotionclassInFigures;
                        PromotionclassInWords = obj.PromotionclassInWords;
                        MonthUptoPaid = obj.MonthUptoPaid;
                        Concessionname = obj.Concessionname;
                        Workingdays = obj.Workingdays;
                        Presentdays = obj.Presentdays;
                        Nccdetail = obj.Nccdetail;
                        Games = obj.Games;
                        Generalconduct = obj.Generalconduct;
                        // Kept as text here; it is parsed and reformatted when the parameter is
                        // added.
                        Applicationdate = obj.Applicationdate;
                        Issuedate = obj.Issuedate;
                        Reason = obj.Reason;
                        Remarks = obj.Remarks;
                        CreatedBy = obj.CreatedBy;
                        // Text form of the active flag; it becomes 1 or 0 when @IsActive is added.
                        IsActive = obj.IsActive;
                        ChallanNo = obj.ChallanNo;
                        ProofofDOB = obj.ProofofDOB;
                        IsSchoolUnderGovt = obj.IsSchoolUnderGovt;
                        PermanentEduNo = obj.PermanentEduNo;
                    }
                    // Save never sends a record id, whatever the request held.
                    pList.Add("@SlcId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Integer parameters take the copied values, or 0 when slcList was empty.
                    pList.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    pList.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    pList.Add("@SRNNumber", DbType.String, SRNNumber, ParameterDirection.Input);
                    pList.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    pList.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    pList.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    pList.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    pList.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    pList.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    pList.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    // This value is passed on as the caller's text with no date parsing, unlike
                    // Applicationdate and Issuedate.
                    pList.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    // Dob and DobInWords go through unchanged as strings; no format is checked
                    // here.
                    pList.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    pList.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    pList.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    pList.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    pList.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    pList.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    pList.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    pList.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    pList.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    pList.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    pList.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    pList.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    pList.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    pList.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    pList.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    pList.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    pList.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);
                    // A null or empty Applicationdate falls back to today's server date. Any other
                    // value must match "dd-MM-yyyy" exactly.
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        // ParseExact with the invariant culture needs two-digit day and month and
                        // a four-digit year separated by dashes. A value like "5-3-" followed by a
                        // year, with no leading zeros, throws FormatException. The catch block
                        // then reports it, and the procedure is never called.
                        DateTime dApplicationdate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        // The parsed date is sent as year-month-day text with a String DbType, not
                        // as a date value. The row mapping below turns it back into "dd-MM-yyyy".
                        string newFormattedDate = dApplicationdate.ToString("yyyy-MM-dd");
                        pList.Add("@Applicationdate", DbType.String, newFormattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        // DateTime.Now is the web server's local clock, and only its date part
                        // survives the format string.
                        var currentDate = DateTime.Now;
                        var currentFormattedDate = currentDate.ToString("yyyy-MM-dd");
                        pList.Add("@Applicationdate", DbType.String, currentFormattedDate, ParameterDirection.Input);
                    }
                    // Issuedate follows the same rule: blank means today, and anything else must
                    // parse as "dd-MM-yyyy".
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        // A malformed issue date throws here, after Applicationdate has already
                        // been added, and the whole call ends in the catch block.
                        DateTime dIssuedate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        string newFormattedDate = dIssuedate.ToString("yyyy-MM-dd");
                        pList.Add("@Issuedate", DbType.String, newFormattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        // With no issue date supplied, the record is sent with today's date as its
                        // issue date.
                        var currentDate = DateTime.Now;
                        var currentFormattedDate = currentDate.ToString("yyyy-MM-dd");
                        pList.Add("@Issuedate", DbType.String, currentFormattedDate, ParameterDirection.Input);
                    }
                    pList.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    pList.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    pList.Add("@ProofofDOB", DbType.String, ProofofDOB, ParameterDirection.Input);
                    // IsSchoolUnderGovt is sent as the caller's text, with no mapping to a number
                    // as IsActive gets.
                    pList.Add("@IsSchoolUnderGovt", DbType.String, IsSchoolUnderGovt, ParameterDirection.Input);
                    pList.Add("@PermanentEduNo", DbType.String, PermanentEduNo, ParameterDirection.Input);
                    pList.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    // CreatedBy is sent in save, update and block alike.
                    pList.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // Only "active" in any letter case gives 1; every other text, including empty
                    // and "inactive", gives 0. A null IsActive throws on ToLower and ends in the
                    // catch block.
                    if (IsActive.ToLower() == "active")
                    {
                        pList.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        pList.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    // Every branch, get included, adds the value returned by
                    // CommonMethods.GetIPAddress.
                    pList.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSlcBO.Action.ToLower() == "update")
                {

                    // The update branch copies fields the same way as save, so again only the last
                    // list entry counts.
                    foreach (SlcList obj in objSlcBO.slcList)
                    {
                        SlcId = obj.SlcId;
                        BranchId = obj.BranchId;
                        TCNumber = obj.TCNumber;
                        SRNNumber = obj.SRNNumber;
                        StudentId = obj.StudentId;
                        Admissionno = obj.Admissionno;
                        Name = obj.Name;
                        Mname = obj.Mname;
                        Fname = obj.Fname;
                        Nationality = obj.Nationality;
                        ScheduleCaste = obj.ScheduleCaste;
                        FirstAdmissiondateWithClass = obj.FirstAdmissiondateWithClass;
                        Dob = obj.Dob;
                        DobInWords = obj.DobInWords;
                        Lastclass = obj.Lastclass;
                        LastclassInWords = obj.LastclassInWords;
                        Lastschool = obj.Lastschool;
                        Failedclass = obj.Failedclass;
                        Subjects = obj.Subjects;
                        QualifiedPromotion = obj.QualifiedPromotion;
                        PromotionclassInFigures = obj.PromotionclassInFigures;
                        PromotionclassInWords = obj.PromotionclassInWords;
                        MonthUptoPaid = obj.MonthUptoPaid;
                        Concessionname = obj.Concessionname;
                        Workingdays = obj.Workingdays;
                        Presentdays = obj.Presentdays;
                        Nccdetail = obj.Nccdetail;
                        Games = obj.Games;
                        Generalconduct = obj.Generalconduct;
                        Applicationdate = obj.Applicationdate;
                        Issuedate = obj.Issuedate;
                        Reason = obj.Reason;
                        Remarks = obj.Remarks;
                        CreatedBy = obj.CreatedBy;
                        IsActive = obj.IsActive;
                        ChallanNo = obj.ChallanNo;
                        ProofofDOB = obj.ProofofDOB;
                        IsSchoolUnderGovt = obj.IsSchoolUnderGovt;
                        PermanentEduNo = obj.PermanentEduNo;
                    }
                    // Unlike save, update sends the SlcId taken from the request. With an empty
                    // slcList that id is 0.
                    pList.Add("@SlcId", DbType.Int32, SlcId, ParameterDirection.Input);
                    pList.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    pList.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    pList.Add("@SRNNumber", DbType.String, SRNNumber, ParameterDirection.Input);
                    pList.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    pList.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    pList.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    pList.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    pList.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    pList.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    pList.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    pList.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    pList.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    pList.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    pList.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    pList.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    pList.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    pList.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    pList.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    pList.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    pList.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    pList.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    pList.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    pList.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    pList.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    pList.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    pList.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    pList.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    pList.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);
                    // The date handling matches save: blank becomes today, and other text must be
                    // "dd-MM-yyyy" and is resent as year-month-day.
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        DateTime dApplicationdate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        string newFormattedDate = dApplicationdate.ToString("yyyy-MM-dd");
                        pList.Add("@Applicationdate", DbType.String, newFormattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        var currentDate = DateTime.Now;
                        var currentFormattedDate = currentDate.ToString("yyyy-MM-dd");
                        pList.Add("@Applicationdate", DbType.String, currentFormattedDate, ParameterDirection.Input);
                    }
                    // A bad Issuedate format throws here in update just as in save.
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime dIssuedate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        string newFormattedDate = dIssuedate.ToString("yyyy-MM-dd");
                        pList.Add("@Issuedate", DbType.String, newFormattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        var currentDate = DateTime.Now;
                        var currentFormattedDate = currentDate.ToString("yyyy-MM-dd");
                        pList.Add("@Issuedate", DbType.String, currentFormattedDate, ParameterDirection.Input);
                    }
                    pList.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    pList.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    pList.Add("@ProofofDOB", DbType.String, ProofofDOB, ParameterDirection.Input);
                    pList.Add("@IsSchoolUnderGovt", DbType.String, IsSchoolUnderGovt, ParameterDirection.Input);
                    pList.Add("@PermanentEduNo", DbType.String, PermanentEduNo, ParameterDirection.Input);
                    pList.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    // CreatedBy is resent on update with whatever the request holds; it is not
                    // cleared.
                    pList.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // The same "active" test as in save decides 1 or 0.
                    if (IsActive.ToLower() == "active")
                    {
                        pList.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        pList.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    // The update branch ends with the same parameter names as save, so the
                    // procedure sees a full set in both cases.
                    pList.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);


                }
                else if (objSlcBO.Action.ToLower() == "block")
                {
                    // Block copies the whole record and sends exactly the same parameters as
                    // update. Only the @Action text lets the procedure treat it differently.
                    foreach (SlcList obj in objSlcBO.slcList)
                    {
                        SlcId = obj.SlcId;
                        BranchId = obj.BranchId;
                        TCNumber = obj.TCNumber;
                        SRNNumber = obj.SRNNumber;
                        StudentId = obj.StudentId;
                        Admissionno = obj.Admissionno;
                        Name = obj.Name;
                        Mname = obj.Mname;
                        Fname = obj.Fname;
                        Nationality = obj.Nationality;
                        ScheduleCaste = obj.ScheduleCaste;
                        FirstAdmissiondateWithClass = obj.FirstAdmissiondateWithClass;
                        Dob = obj.Dob;
                        DobInWords = obj.DobInWords;
                        Lastclass = obj.Lastclass;
                        LastclassInWords = obj.LastclassInWords;
                        Lastschool = obj.Lastschool;
                        Failedclass = obj.Failedclass;
                        Subjects = obj.Subjects;
                        QualifiedPromotion = obj.QualifiedPromotion;
                        PromotionclassInFigures = obj.PromotionclassInFigures;
                        PromotionclassInWords = obj.PromotionclassInWords;
                        MonthUptoPaid = obj.MonthUptoPaid;
                        Concessionname = obj.Concessionname;
                        Workingdays = obj.Workingdays;
                        Presentdays = obj.Presentdays;
                        Nccdetail = obj.Nccdetail;
                        Games = obj.Games;
                        Generalconduct = obj.Generalconduct;
                        Applicationdate = obj.Applicationdate;
                        Issuedate = obj.Issuedate;
                        Reason = obj.Reason;
                        Remarks = obj.Remarks;
                        CreatedBy = obj.CreatedBy;
                        IsActive = obj.IsActive;
                        ChallanNo = obj.ChallanNo;
                        ProofofDOB = obj.ProofofDOB;
                        IsSchoolUnderGovt = obj.IsSchoolUnderGovt;
                        PermanentEduNo = obj.PermanentEduNo;
                    }
                    // The SlcId from the last list entry is sent, so block needs a real id to act
                    // on a specific record.
                    pList.Add("@SlcId", DbType.Int32, SlcId, ParameterDirection.Input);
                    pList.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    pList.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    pList.Add("@SRNNumber", DbType.String, SRNNumber, ParameterDirection.Input);
                    pList.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    pList.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    pList.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    pList.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    pList.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    pList.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    pList.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    pList.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    pList.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    pList.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    pList.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    pList.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    pList.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    pList.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    pList.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    pList.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    pList.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    pList.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    pList.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    pList.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    pList.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    pList.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    pList.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    pList.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    pList.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);
                    // Even when blocking, the date strings must parse as "dd-MM-yyyy" or the call
                    // fails before reaching the database.
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        DateTime dApplicationdate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        string newFormattedDate = dApplicationdate.ToString("yyyy-MM-dd");
                        pList.Add("@Applicationdate", DbType.String, newFormattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        var currentDate = DateTime.Now;
                        var currentFormattedDate = currentDate.ToString("yyyy-MM-dd");
                        pList.Add("@Applicationdate", DbType.String, currentFormattedDate, ParameterDirection.Input);
                    }
                    // A blank issue date in a block request is sent as today's date.
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime dIssuedate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        string newFormattedDate = dIssuedate.ToString("yyyy-MM-dd");
                        pList.Add("@Issuedate", DbType.String, newFormattedDate, ParameterDirection.Input);
                    }
                    else
                    {
                        var currentDate = DateTime.Now;
                        var currentFormattedDate = currentDate.ToString("yyyy-MM-dd");
                        pList.Add("@Issuedate", DbType.String, currentFormattedDate, ParameterDirection.Input);
                    }
                    pList.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    pList.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    pList.Add("@ProofofDOB", DbType.String, ProofofDOB, ParameterDirection.Input);
                    pList.Add("@IsSchoolUnderGovt", DbType.String, IsSchoolUnderGovt, ParameterDirection.Input);
                    pList.Add("@PermanentEduNo", DbType.String, PermanentEduNo, ParameterDirection.Input);
                    pList.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    pList.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // The IsActive text from the request still decides the flag sent with a block.
                    if (IsActive.ToLower() == "active")
                    {
                        pList.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        pList.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    // Block adds the caller address just as save and update do.
                    pList.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSlcBO.Action.ToLower() == "get")
                {
                    // Get reads only BranchId from the request, and again it takes the last
                    // entry's value, or 0 for an empty list.
                    foreach (SlcList obj in objSlcBO.slcList)
                    {
                        BranchId = obj.BranchId;
                    }
                    // Every record field except BranchId is sent as DBNull, so the filter comes
                    // from @BranchId and @Action alone.
                    pList.Add("@SlcId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    pList.Add("@TCNumber", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@SRNNumber", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Admissionno", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Mname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Fname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Nationality", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@ScheduleCaste", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@FirstAdmissiondateWithClass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Dob", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@DobInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Lastclass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@LastclassInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Lastschool", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Failedclass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Subjects", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@QualifiedPromotion", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@PromotionclassInFigures", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@PromotionclassInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@MonthUptoPaid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Concessionname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Workingdays", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Presentdays", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Nccdetail", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Games", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Generalconduct", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Applicationdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Issuedate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@ChallanNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // These three are sent as the locals' starting empty strings rather than
                    // DBNull, because the get loop never assigns them.
                    pList.Add("@ProofofDOB", DbType.String, ProofofDOB, ParameterDirection.Input);
                    pList.Add("@IsSchoolUnderGovt", DbType.String, IsSchoolUnderGovt, ParameterDirection.Input);
                    pList.Add("@PermanentEduNo", DbType.String, PermanentEduNo, ParameterDirection.Input);
                    pList.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // With IsActive sent as DBNull, the branch does not filter on the active flag.
                    pList.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pList.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                // The output parameters are added after whichever branch ran. The Int16 @Rcode
                // starts at 0 and is overwritten by the procedure.
                pList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The @Rmessage output is read back after the call along with @Rcode.
                pList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This runs for every Action, including unrecognised ones. A database error thrown
                // here goes to the catch block and skips the reading below.
                exec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetSlcGRIS", ds, strTableNames, pList);
                // Convert.ToString turns a null or DBNull output into an empty string, so Rcode
                // and Rmessage are never null.
                string Rcode = Convert.ToString(pList.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pList.GetOutputParamValue("@Rmessage"));
                // Built fresh on every call; it stays empty unless the first table has rows.
                List<SlcList> objSlcList = new List<SlcList>();
                if (ds != null)
                {
                    // If the procedure produced no result set at all, indexing Tables[0] throws,
                    // and the catch block reports that exception message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        // Rows are mapped in the order the procedure returned them.
                        foreach (DataRow r in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull in BranchId, SlcId, StudentId or
                            // CreatedBy, which fails the whole call, while Convert.ToString turns
                            // DBNull into an empty string. The two dates come back as
                            // "dd-MM-yyyy", the same form the save branch parses, so a returned
                            // row can be resubmitted. CreatedOn and ModifyDate use a 12-hour clock
                            // with the current culture's AM/PM marker, and ModifyDate reads the
                            // UpdatedOn column. A missing column name throws as well.
                            objSlcList.Add(new SlcList()
                            {
                                BranchId = Convert.ToInt32(r["BranchId"]),
                                SlcId = Convert.ToInt32(r["SlcId"]),
                                SRNNumber = Convert.ToString(r["SRNNumber"]),
                                TCNumber = Convert.ToString(r["TCNumber"]),
                                StudentId = Convert.ToInt32(r["StudentId"]),
                                Admissionno = Convert.ToString(r["Admissionno"]),
                                Name = Convert.ToString(r["Name"]),
                                Mname = Convert.ToString(r["Mname"]),
                                Fname = Convert.ToString(r["Fname"]),
                                Nationality = Convert.ToString(r["Nationality"]),
                                ScheduleCaste = Convert.ToString(r["ScheduleCaste"]),
                                FirstAdmissiondateWithClass = Convert.ToString(r["FirstAdmissiondateWithClass"]),
                                Dob = Convert.ToString(r["Dob"]),
                                DobInWords = Convert.ToString(r["DobInWords"]),
                                Lastclass = Convert.ToString(r["Lastclass"]),
                                LastclassInWords = Convert.ToString(r["LastclassInWords"]),
                                Lastschool = Convert.ToString(r["Lastschool"]),
                                Failedclass = Convert.ToString(r["Failedclass"]),
                                Subjects = Convert.ToString(r["Subjects"]),
                                QualifiedPromotion = Convert.ToString(r["QualifiedPromotion"]),
                                PromotionclassInFigures = Convert.ToString(r["PromotionclassInFigures"]),
                                PromotionclassInWords = Convert.ToString(r["PromotionclassInWords"]),
                                MonthUptoPaid = Convert.ToString(r["MonthUptoPaid"]),
                                Concessionname = Convert.ToString(r["Concessionname"]),
                                Workingdays = Convert.ToString(r["Workingdays"]),
                                Presentdays = Convert.ToString(r["Presentdays"]),
                                Nccdetail = Convert.ToString(r["Nccdetail"]),
                                Games = Convert.ToString(r["Games"]),
                                Generalconduct = Convert.ToString(r["Generalconduct"]),
                                Applicationdate = (r["Applicationdate"] == DBNull.Value ||r["Applicationdate"] == null )? null : Convert.ToDateTime(r["Applicationdate"]).ToString("dd-MM-yyyy"),
                                Issuedate = (r["Issuedate"] == DBNull.Value || r["Issuedate"] == null) ? null : Convert.ToDateTime(r["Issuedate"]).ToString("dd-MM-yyyy"),
                                Reason = Convert.ToString(r["Reason"]),
                                Remarks = Convert.ToString(r["Remarks"]),
                                CreatedBy = Convert.ToInt32(r["CreatedBy"]),
                                IsActive = Convert.ToString(r["IsActive"]),
                                CreatedOn = (r["CreatedOn"] == DBNull.Value || r["CreatedOn"] == null) ? null : Convert.ToDateTime(r["CreatedOn"]).ToString("dd-MM-yyyy hh:mm tt"),
                                ModifyDate = (r["UpdatedOn"] == DBNull.Value || r["UpdatedOn"] == null) ? null : Convert.ToDateTime(r["UpdatedOn"]).ToString("dd-MM-yyyy hh:mm tt"),
                                BranchName = Convert.ToString(r["BranchName"]),
                                BranchAddress = Convert.ToString(r["BranchAddress"]),
                                BranchPhoneNo = Convert.ToString(r["BranchPhoneNo"]),
                                BranchEmail = Convert.ToString(r["BranchEmail"]),
                                AffiliationNo = Convert.ToString(r["AffiliationNo"]),
                                SchoolCode = Convert.ToString(r["SchoolCode"]),
                                BranchLogo = Convert.ToString(r["BranchLogo"]),
                                ChallanStatus = Convert.ToString(r["ChallanStatus"]),
                                ChallanNo = Convert.ToString(r["ChallanNo"]),
                                ProofofDOB = Convert.ToString(r["ProofofDOB"]),
                                IsSchoolUnderGovt = Convert.ToString(r["IsSchoolUnderGovt"]),
                                PermanentEduNo = Convert.ToString(r["PermanentEduNo"]),
                                studentImage = GetString(r, "StudentImage"),

                            });
                        }

                        // All mapped rows are wrapped in a single SlcBO, and that is placed in a
                        // one-element list.
                        List<SlcBO> result = new List<SlcBO>();
                        result.Add(new SlcBO()
                        {
                            slcList = objSlcList
                        });
                        // The procedure's own code and message reach the caller only on this path,
                        // where rows were returned.
                        objResponseSlcBO.responseCode = Rcode;
                        objResponseSlcBO.responseMessage = Rmessage;
                        // RecordCount is the row count of the first table, equal to the number of
                        // SlcList entries built.
                        objResponseSlcBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseSlcBO.responseObject = result;

                    }
                    else
                    {
                        // With no rows, the procedure's Rcode and Rmessage are discarded and
                        // replaced by this fixed text and code "0". A save or update whose
                        // procedure returns no rows therefore reports it this way.
                        objResponseSlcBO.responseMessage = "Record not exist in database";
                        objResponseSlcBO.RecordCount = 0;
                        objResponseSlcBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, from a bad date format to a missing column, lands here with code
                // "0". RecordCount and responseObject keep their defaults, so only the message
                // tells an error apart from the no-rows case.
                objResponseSlcBO.responseCode = "0";
                objResponseSlcBO.responseMessage = ex.Message;
            }
            // Reached on every path, with the response filled by the row mapping, the no-rows
            // branch or the catch block.
            return objResponseSlcBO;
        }
    }
}
