/*
 * Saves, updates, blocks or lists school-leaving certificate records for a branch through one
 * stored procedure, Fee.AddUpdateGetSlc, and turns its result rows into a response object. The
 * lowercased Action picks how the parameter list is filled. Save, update and block read every
 * field from the request list. Get sends only the branch id and leaves every other field null.
 * Whatever the action, the first returned table is mapped back into SlcList items, and the
 * procedure's output code and message are copied into the response. Any exception becomes a
 * response with code "0" instead of reaching the caller.
 */
using BusinessLayer.GALMEVIO.BO;
using System;
using System.Collections.Generic;
using System.Data;
using dal;
using System.Web;
using BusinessLayer.CommonClass;
using System.Collections;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class Slc
    {
        public ResponseSlcBO SaveUpdateGetSlc(SlcBO objSlcBO)
        {
            // Created before the try so the catch block can fill it. The method then always
            // returns this object rather than throwing.
            ResponseSlcBO objResponse = new ResponseSlcBO();
            try
            {
                DataSet ds;
                DataTable dtToSave;
                Hashtable htToSave;
                // Reads the connection string from the application-wide "Setting" hashtable. This
                // needs a live HttpContext: outside a web request, HttpContext.Current is null and
                // the resulting exception is turned into code "0" by the catch below.
                Hashtable Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                String ConnectionString = (string)Settings["ConnectionString"];
                CommandExecutor objCommandExecutor;
                // The executor is built once per call from the connection string read above and is
                // used only for the single ExecuteDataSet call further down.
                objCommandExecutor = new CommandExecutor(ConnectionString, true);
                DataSet dsOutput = new DataSet();
                // The one table name handed to ExecuteDataSet along with dsOutput. The reading
                // code below still reads the result as Tables[0] by index, not by this name.
                string[] strFromTable = { "Slc" };
                var objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The Action value goes to the procedure with its original casing. The branches
                // below compare a lowercased copy, so "Save" and "save" take the same branch here
                // while the procedure sees the text exactly as the caller wrote it.
                objSpParameters.Add("@Action", DbType.String, objSlcBO.Action, ParameterDirection.Input);

                // These locals start as empty strings and zeros. If the request list is empty,
                // these defaults are what gets sent; for example, IsActive "" becomes 0 and
                // StudentId becomes 0. The get branch overwrites only BranchId, so ApaarID still
                // holds "" when it is added after the branches.
                string SRNNumber = "";
                string ChallanNo = "";
                string IsActive = "";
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
                string TCNumber = "";
                string PermanentEduNo = "";
                string ApaarID = "";
                int StudentId = 0;
                int SlcId = 0;
                int BranchId = 0;
                int CreatedBy = 0;
                // ToLower on a null Action throws a NullReferenceException, which the catch turns
                // into code "0". An action matching none of the four names adds no field
                // parameters: the procedure is then called with only @Action, @ApaarID,
                // @ipAddress-less defaults absent, @Rcode and @Rmessage.
                if (objSlcBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the same locals, so with items A then B only B's values
                    // reach the procedure. A null slcList throws at the foreach and ends in the
                    // catch.
                    foreach (SlcList objSlclist in objSlcBO.slcList)
                    {
                        SlcId = objSlclist.SlcId;
                        BranchId = objSlclist.BranchId;
                        TCNumber = objSlclist.TCNumber;
                        SRNNumber = objSlclist.SRNNumber;
                        PermanentEduNo = objSlclist.PermanentEduNo;
                        StudentId = objSlclist.StudentId;
                        Admissionno = objSlclist.Admissionno;
                        Name = objSlclist.Name;
                        Mname = objSlclist.Mname;
                        Fname = objSlclist.Fname;
                        Nationality = objSlclist.Nationality;
                        ScheduleCaste = objSlclist.ScheduleCaste;
                        FirstAdmissiondateWithClass = objSlclist.FirstAdmissiondateWithClass;
                        Dob = objSlclist.Dob;
                        DobInWords = objSlclist.DobInWords;
                        Lastclass = objSlclist.Lastclass;
                        LastclassInWords = objSlclist.LastclassInWords;
                        Lastschool = objSlclist.Lastschool;
                        Failedclass = objSlclist.Failedclass;
                        Subjects = objSlclist.Subjects;
                        QualifiedPromotion = objSlclist.QualifiedPromotion;
                        PromotionclassInFigures = objSlclist.PromotionclassInFigures;
                        PromotionclassInWords = objSlclist.PromotionclassInWords;
                        MonthUptoPaid = objSlclist.MonthUptoPaid;
                        Concessionname = objSlclist.Concessionname;
                        Workingdays = objSlclist.Workingdays;
                        Presentdays = objSlclist.Presentdays;
                        Nccdetail = objSlclist.Nccdetail;
                        Games = objSlclist.Games;
                        Generalconduct = objSlclist.Generalconduct;
                        Applicationdate = objSlclist.Applicationdate;
                        Issuedate = objSlclist.Issuedate;
                        Reason = objSlclist.Reason;
                        Remarks = objSlclist.Remarks;
                        CreatedBy = objSlclist.CreatedBy;
                        IsActive = objSlclist.IsActive;
                        ChallanNo = objSlclist.ChallanNo;
                        ApaarID = objSlclist.ApaarID;
                    }
                    // On save, @SlcId is always sent as DBNull even though SlcId was read from the
                    // request. The record's id comes from the procedure, not from the caller.
                    objSpParameters.Add("@SlcId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    objSpParameters.Add("@SRNNumber", DbType.String, SRNNumber, ParameterDirection.Input);
                    objSpParameters.Add("@PEN", DbType.String, PermanentEduNo, ParameterDirection.Input);
                    objSpParameters.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    objSpParameters.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    objSpParameters.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    objSpParameters.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    objSpParameters.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    objSpParameters.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    // Text fields such as FirstAdmissiondateWithClass and Dob go through unchanged
                    // as strings. Only the two dates below are reparsed and reformatted.
                    objSpParameters.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    objSpParameters.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    objSpParameters.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    objSpParameters.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    objSpParameters.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    objSpParameters.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    objSpParameters.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    objSpParameters.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    objSpParameters.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    objSpParameters.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    objSpParameters.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    objSpParameters.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    objSpParameters.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    objSpParameters.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    objSpParameters.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    objSpParameters.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    objSpParameters.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    objSpParameters.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);

                    // The date must arrive as day-month-year with dashes and two-digit day and
                    // month, for example "07-09-" followed by a four-digit year. It is reordered
                    // to year-month-day before being sent, still as a string. A value using
                    // slashes, a single-digit day or an impossible day throws a FormatException,
                    // and the whole call returns code "0".
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        DateTime applicationDate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpParameters.Add("@Applicationdate", DbType.String, applicationDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // An empty or null application date is replaced by the server's local
                        // current date in the same year-month-day form, so the procedure never
                        // receives a null here on save.
                        objSpParameters.Add("@Applicationdate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // Same rule as the application date: day-month-year text is reordered to
                    // year-month-day, and an empty value falls back to the server's current date.
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime issueDate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpParameters.Add("@Issuedate", DbType.String, issueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@Issuedate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    objSpParameters.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    objSpParameters.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    objSpParameters.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // The comparison ignores case, so "Active" and "ACTIVE" both send 1, while
                    // "Inactive", "" or any other text sends 0. A null IsActive from the request
                    // throws here and ends in the catch with code "0".
                    if (IsActive.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    // The caller's IP address, as returned by the shared helper, is recorded with
                    // every call, including get.
                    objSpParameters.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSlcBO.Action.ToLower() == "update")
                {
                    foreach (SlcList objSlclist in objSlcBO.slcList)
                    {
                        SlcId = objSlclist.SlcId;
                        BranchId = objSlclist.BranchId;
                        TCNumber = objSlclist.TCNumber;
                        SRNNumber = objSlclist.SRNNumber;
                        PermanentEduNo = objSlclist.PermanentEduNo;
                        StudentId = objSlclist.StudentId;
                        Admissionno = objSlclist.Admissionno;
                        Name = objSlclist.Name;
                        Mname = objSlclist.Mname;
                        Fname = objSlclist.Fname;
                        Nationality = objSlclist.Nationality;
                        ScheduleCaste = objSlclist.ScheduleCaste;
                        FirstAdmissiondateWithClass = objSlclist.FirstAdmissiondateWithClass;
                        Dob = objSlclist.Dob;
                        DobInWords = objSlclist.DobInWords;
                        Lastclass = objSlclist.Lastclass;
                        LastclassInWords = objSlclist.LastclassInWords;
                        Lastschool = objSlclist.Lastschool;
                        Failedclass = objSlclist.Failedclass;
                        Subjects = objSlclist.Subjects;
                        QualifiedPromotion = objSlclist.QualifiedPromotion;
                        PromotionclassInFigures = objSlclist.PromotionclassInFigures;
                        PromotionclassInWords = objSlclist.PromotionclassInWords;
                        MonthUptoPaid = objSlclist.MonthUptoPaid;
                        Concessionname = objSlclist.Concessionname;
                        Workingdays = objSlclist.Workingdays;
                        Presentdays = objSlclist.Presentdays;
                        Nccdetail = objSlclist.Nccdetail;
                        Games = objSlclist.Games;
                        Generalconduct = objSlclist.Generalconduct;
                        Applicationdate = objSlclist.Applicationdate;
                        Issuedate = objSlclist.Issuedate;
                        Reason = objSlclist.Reason;
                        Remarks = objSlclist.Remarks;
                        CreatedBy = objSlclist.CreatedBy;
                        IsActive = objSlclist.IsActive;
                        ChallanNo = objSlclist.ChallanNo;
                        ApaarID = objSlclist.ApaarID;
                    }
                    // Unlike save, the id from the last list item is passed through. With an empty
                    // list it stays 0.
                    objSpParameters.Add("@SlcId", DbType.Int32, SlcId, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    objSpParameters.Add("@SRNNumber", DbType.String, SRNNumber, ParameterDirection.Input);
                    objSpParameters.Add("@PEN", DbType.String, PermanentEduNo, ParameterDirection.Input);
                    objSpParameters.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    objSpParameters.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    objSpParameters.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    objSpParameters.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    objSpParameters.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    objSpParameters.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    objSpParameters.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    objSpParameters.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    objSpParameters.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    objSpParameters.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    objSpParameters.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    objSpParameters.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    objSpParameters.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    objSpParameters.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    objSpParameters.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    objSpParameters.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    objSpParameters.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    objSpParameters.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    objSpParameters.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    objSpParameters.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    objSpParameters.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    objSpParameters.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    objSpParameters.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    objSpParameters.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);
                    // The date rule is repeated from save: day-month-year input is reordered, and
                    // an empty value becomes today's server date. A change to the format must be
                    // made in all three copies and in the reverse formatting when rows are read
                    // back.
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        DateTime applicationDate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpParameters.Add("@Applicationdate", DbType.String, applicationDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@Applicationdate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime issueDate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpParameters.Add("@Issuedate", DbType.String, issueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@Issuedate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    objSpParameters.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    objSpParameters.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    objSpParameters.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // Here too only a case-insensitive "active" maps to 1. Every other value,
                    // including an empty list's "", maps to 0.
                    if (IsActive.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpParameters.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSlcBO.Action.ToLower() == "block")
                {
                    foreach (SlcList objSlclist in objSlcBO.slcList)
                    {
                        SlcId = objSlclist.SlcId;
                        BranchId = objSlclist.BranchId;
                        TCNumber = objSlclist.TCNumber;
                        SRNNumber = objSlclist.SRNNumber;
                        PermanentEduNo = objSlclist.PermanentEduNo;
                        StudentId = objSlclist.StudentId;
                        Admissionno = objSlclist.Admissionno;
                        Name = objSlclist.Name;
                        Mname = objSlclist.Mname;
                        Fname = objSlclist.Fname;
                        Nationality = objSlclist.Nationality;
                        ScheduleCaste = objSlclist.ScheduleCaste;
                        FirstAdmissiondateWithClass = objSlclist.FirstAdmissiondateWithClass;
                        Dob = objSlclist.Dob;
                        DobInWords = objSlclist.DobInWords;
                        Lastclass = objSlclist.Lastclass;
                        LastclassInWords = objSlclist.LastclassInWords;
                        Lastschool = objSlclist.Lastschool;
                        Failedclass = objSlclist.Failedclass;
                        Subjects = objSlclist.Subjects;
                        QualifiedPromotion = objSlclist.QualifiedPromotion;
                        PromotionclassInFigures = objSlclist.PromotionclassInFigures;
                        PromotionclassInWords = objSlclist.PromotionclassInWords;
                        MonthUptoPaid = objSlclist.MonthUptoPaid;
                        Concessionname = objSlclist.Concessionname;
                        Workingdays = objSlclist.Workingdays;
                        Presentdays = objSlclist.Presentdays;
                        Nccdetail = objSlclist.Nccdetail;
                        Games = objSlclist.Games;
                        Generalconduct = objSlclist.Generalconduct;
                        Applicationdate = objSlclist.Applicationdate;
                        Issuedate = objSlclist.Issuedate;
                        Reason = objSlclist.Reason;
                        Remarks = objSlclist.Remarks;
                        CreatedBy = objSlclist.CreatedBy;
                        IsActive = objSlclist.IsActive;
                        ChallanNo = objSlclist.ChallanNo;
                        ApaarID = objSlclist.ApaarID;
                    }
                    // As in update, @SlcId carries the request's id, so the procedure knows which
                    // certificate the block applies to.
                    objSpParameters.Add("@SlcId", DbType.Int32, SlcId, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@TCNumber", DbType.String, TCNumber, ParameterDirection.Input);
                    objSpParameters.Add("@SRNNumber", DbType.String, SRNNumber, ParameterDirection.Input);
                    objSpParameters.Add("@PEN", DbType.String, PermanentEduNo, ParameterDirection.Input);
                    objSpParameters.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    objSpParameters.Add("@Admissionno", DbType.String, Admissionno, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, Name, ParameterDirection.Input);
                    objSpParameters.Add("@Mname", DbType.String, Mname, ParameterDirection.Input);
                    objSpParameters.Add("@Fname", DbType.String, Fname, ParameterDirection.Input);
                    objSpParameters.Add("@Nationality", DbType.String, Nationality, ParameterDirection.Input);
                    objSpParameters.Add("@ScheduleCaste", DbType.String, ScheduleCaste, ParameterDirection.Input);
                    objSpParameters.Add("@FirstAdmissiondateWithClass", DbType.String, FirstAdmissiondateWithClass, ParameterDirection.Input);
                    objSpParameters.Add("@Dob", DbType.String, Dob, ParameterDirection.Input);
                    objSpParameters.Add("@DobInWords", DbType.String, DobInWords, ParameterDirection.Input);
                    objSpParameters.Add("@Lastclass", DbType.String, Lastclass, ParameterDirection.Input);
                    objSpParameters.Add("@LastclassInWords", DbType.String, LastclassInWords, ParameterDirection.Input);
                    objSpParameters.Add("@Lastschool", DbType.String, Lastschool, ParameterDirection.Input);
                    objSpParameters.Add("@Failedclass", DbType.String, Failedclass, ParameterDirection.Input);
                    objSpParameters.Add("@Subjects", DbType.String, Subjects, ParameterDirection.Input);
                    objSpParameters.Add("@QualifiedPromotion", DbType.String, QualifiedPromotion, ParameterDirection.Input);
                    objSpParameters.Add("@PromotionclassInFigures", DbType.String, PromotionclassInFigures, ParameterDirection.Input);
                    objSpParameters.Add("@PromotionclassInWords", DbType.String, PromotionclassInWords, ParameterDirection.Input);
                    objSpParameters.Add("@MonthUptoPaid", DbType.String, MonthUptoPaid, ParameterDirection.Input);
                    objSpParameters.Add("@Concessionname", DbType.String, Concessionname, ParameterDirection.Input);
                    objSpParameters.Add("@Workingdays", DbType.String, Workingdays, ParameterDirection.Input);
                    objSpParameters.Add("@Presentdays", DbType.String, Presentdays, ParameterDirection.Input);
                    objSpParameters.Add("@Nccdetail", DbType.String, Nccdetail, ParameterDirection.Input);
                    objSpParameters.Add("@Games", DbType.String, Games, ParameterDirection.Input);
                    objSpParameters.Add("@Generalconduct", DbType.String, Generalconduct, ParameterDirection.Input);
                    // The same day-month-year to year-month-day conversion, with the current
                    // server date as the fallback, as in the save and update branches.
                    if (!string.IsNullOrEmpty(Applicationdate))
                    {
                        DateTime applicationDate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpParameters.Add("@Applicationdate", DbType.String, applicationDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@Applicationdate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(Issuedate))
                    {
                        DateTime issueDate = DateTime.ParseExact(Issuedate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpParameters.Add("@Issuedate", DbType.String, issueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@Issuedate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    objSpParameters.Add("@Reason", DbType.String, Reason, ParameterDirection.Input);
                    objSpParameters.Add("@ChallanNo", DbType.String, ChallanNo, ParameterDirection.Input);
                    objSpParameters.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // The IsActive mapping is the same as in the other branches, so a block
                    // request still sends 0 or 1 taken from the request's text.
                    if (IsActive.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpParameters.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSlcBO.Action.ToLower() == "get")
                {
                    foreach (SlcList objSlclist in objSlcBO.slcList)
                    {
                        BranchId = objSlclist.BranchId;
                    }
                    // Every other field is explicitly DBNull, including @SlcId and @StudentId. The
                    // procedure receives the full parameter set but only the branch id carries a
                    // value.
                    objSpParameters.Add("@SlcId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@TCNumber", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@SRNNumber", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@PEN", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Admissionno", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Mname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Fname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Nationality", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ScheduleCaste", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FirstAdmissiondateWithClass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Dob", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@DobInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Lastclass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@LastclassInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Lastschool", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Failedclass", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Subjects", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@QualifiedPromotion", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@PromotionclassInFigures", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@PromotionclassInWords", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@MonthUptoPaid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Concessionname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Workingdays", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Presentdays", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Nccdetail", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Games", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Generalconduct", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // The dates are sent as DBNull here. They are not defaulted to today as in the
                    // write branches.
                    objSpParameters.Add("@Applicationdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Issuedate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ChallanNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Sending DBNull rather than 0 or 1 keeps the IsActive parameter empty, unlike
                    // the write branches, which always send one of the two.
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // @ApaarID is added after the branch so every action sends it. It goes through
                // GetStringOrDbNull, and for get or an empty list the value is still the initial
                // "". The @Rcode output parameter on the same line carries the procedure's status
                // code and is read back after execution.
                objSpParameters.Add("@ApaarID", DbType.String, GetStringOrDbNull(ApaarID), ParameterDirection.Input); objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Output message from the procedure. It is copied to the response only when rows
                // come back.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The single database round trip. All rows of the procedure's first result set
                // land in dsOutput, and the output parameters are filled in objSpParameters
                // afterwards.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetSlc", dsOutput, strFromTable, objSpParameters);
                // Output values are read only after execution, and Convert.ToString turns a null
                // output into an empty string.
                string responsecode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<SlcList> objSlcList = new List<SlcList>();
                // dsOutput is always a non-null DataSet here, because it was created before the
                // call. If the procedure returns no result set, Tables[0] throws and the catch
                // returns code "0" with the exception message.
                if (dsOutput != null)
                {
                    // The procedure's result rows are returned for every action, not just get. A
                    // save or update that returns rows answers with the stored certificate data.
                    if (dsOutput.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drToSave in dsOutput.Tables[0].Rows)
                        {
                            // Each column is read by name, so a column missing from the result
                            // throws. Convert.ToInt32 on a null ClassId, BranchId, SlcId,
                            // StudentId or CreatedBy throws an InvalidCastException, while
                            // Convert.ToString turns a null text column into "". The dates are
                            // formatted back to day-month-year, so they can be sent again
                            // unchanged on an update. CreatedOn and UpdatedOn use a 12-hour clock
                            // with an AM/PM marker, and UpdatedOn is stored as ModifyDate. ApaarID
                            // is read through GetString instead of Convert.ToString.
                            objSlcList.Add(new SlcList
                            {
                                ClassId = Convert.ToInt32(drToSave["ClassId"]),
                                HouseName = Convert.ToString(drToSave["HouseName"]),
                                BranchId = Convert.ToInt32(drToSave["BranchId"]),
                                SlcId = Convert.ToInt32(drToSave["SlcId"]),
                                SRNNumber = Convert.ToString(drToSave["SRNNumber"]),
                                PermanentEduNo = Convert.ToString(drToSave["PermanentEduNo"]),
                                TCNumber = Convert.ToString(drToSave["TCNumber"]),
                                StudentId = Convert.ToInt32(drToSave["StudentId"]),
                                Admissionno = Convert.ToString(drToSave["Admissionno"]),
                                Name = Convert.ToString(drToSave["Name"]),
                                Mname = Convert.ToString(drToSave["Mname"]),
                                Fname = Convert.ToString(drToSave["Fname"]),
                                Nationality = Convert.ToString(drToSave["Nationality"]),
                                ScheduleCaste = Convert.ToString(drToSave["ScheduleCaste"]),
                                FirstAdmissiondateWithClass = Convert.ToString(drToSave["FirstAdmissiondateWithClass"]),
                                Dob = Convert.ToString(drToSave["Dob"]),
                                DobInWords = Convert.ToString(drToSave["DobInWords"]),
                                Lastclass = Convert.ToString(drToSave["Lastclass"]),
                                LastclassInWords = Convert.ToString(drToSave["LastclassInWords"]),
                                Lastschool = Convert.ToString(drToSave["Lastschool"]),
                                Failedclass = Convert.ToString(drToSave["Failedclass"]),
                                Subjects = Convert.ToString(drToSave["Subjects"]),
                                QualifiedPromotion = Convert.ToString(drToSave["QualifiedPromotion"]),
                                PromotionclassInFigures = Convert.ToString(drToSave["PromotionclassInFigures"]),
                                PromotionclassInWords = Convert.ToString(drToSave["PromotionclassInWords"]),
                                MonthUptoPaid = Convert.ToString(drToSave["MonthUptoPaid"]),
                                Concessionname = Convert.ToString(drToSave["Concessionname"]),
                                Workingdays = Convert.ToString(drToSave["Workingdays"]),
                                Presentdays = Convert.ToString(drToSave["Presentdays"]),
                                Nccdetail = Convert.ToString(drToSave["Nccdetail"]),
                                Games = Convert.ToString(drToSave["Games"]),
                                Generalconduct = Convert.ToString(drToSave["Generalconduct"]),
                                Applicationdate = drToSave["Applicationdate"] != DBNull.Value && drToSave["Applicationdate"] != null ? Convert.ToDateTime(drToSave["Applicationdate"]).ToString("dd-MM-yyyy") : null,
                                Issuedate = drToSave["Issuedate"] != DBNull.Value && drToSave["Issuedate"] != null ? Convert.ToDateTime(drToSave["Issuedate"]).ToString("dd-MM-yyyy") : null,
                                Reason = Convert.ToString(drToSave["Reason"]),
                                Remarks = Convert.ToString(drToSave["Remarks"]),
                                CreatedBy = Convert.ToInt32(drToSave["CreatedBy"]),
                                IsActive = Convert.ToString(drToSave["IsActive"]),
                                CreatedOn = drToSave["CreatedOn"] != DBNull.Value && drToSave["CreatedOn"] != null ? Convert.ToDateTime(drToSave["CreatedOn"]).ToString("dd-MM-yyyy hh:mm tt") : null,
                                ModifyDate = drToSave["UpdatedOn"] != DBNull.Value && drToSave["UpdatedOn"] != null ? Convert.ToDateTime(drToSave["UpdatedOn"]).ToString("dd-MM-yyyy hh:mm tt") : null,
                                BranchName = Convert.ToString(drToSave["BranchName"]),
                                BranchAddress = Convert.ToString(drToSave["BranchAddress"]),
                                BranchPhoneNo = Convert.ToString(drToSave["BranchPhoneNo"]),
                                BranchEmail = Convert.ToString(drToSave["BranchEmail"]),
                                AffiliationNo = Convert.ToString(drToSave["AffiliationNo"]),
                                SchoolCode = Convert.ToString(drToSave["SchoolCode"]),
                                BranchLogo = Convert.ToString(drToSave["BranchLogo"]),
                                ChallanStatus = Convert.ToString(drToSave["ChallanStatus"]),
                                ChallanNo = Convert.ToString(drToSave["ChallanNo"]),
                                ApaarID         = GetString(drToSave, "ApaarID"),
                            });
                        }

                        // The rows are wrapped in a single SlcBO whose slcList holds every mapped
                        // row, and that SlcBO is the only item in the response list.
                        List<SlcBO> lisSlcBO = new List<SlcBO>();
                        lisSlcBO.Add(new SlcBO
                        {
                            slcList = objSlcList
                        });
                        // The procedure's own code and message are passed on only on this path,
                        // where at least one row was returned.
                        objResponse.responseCode = responsecode;
                        objResponse.responseMessage = responseMessage;
                        // The count is the number of rows in the first table, so it always matches
                        // the length of the slcList built above.
                        objResponse.RecordCount = dsOutput.Tables[0].Rows.Count;
                        objResponse.responseObject = lisSlcBO;
                    }
                    else
                    {
                        // When no rows come back, the procedure's @Rcode and @Rmessage are
                        // dropped. The response gets this fixed message and code "0" even if a
                        // save or block itself went through.
                        objResponse.responseMessage = "Record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Every failure, whether missing settings, a null field, a bad date, a database
                // error or a null integer column, ends up as code "0" with the exception's
                // message. RecordCount and responseObject keep their defaults.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            // This is the only exit from the method, so callers must check responseCode and
            // responseMessage instead of catching exceptions.
            return objResponse;
        }
    }
}
