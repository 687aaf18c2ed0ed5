/*
 * Fetches uploaded file groups for a branch from one stored procedure and maps each returned row
 * into a FileGroupList entry. It does this in two forms: one also marks each entry editable or
 * locked by adding a window from returnEditHomeworkPermission to the upload time and comparing the
 * result with the current time, and one leaves that flag out. Both read the connection string from
 * the application's "Setting" hashtable, choose a filter set from the request's ActionResult, send
 * the same ordered parameters and read back an output code and message. On success both write the
 * shared fileGrupList field and wrap it in a one-item list of MultiTypeFileBO. Any exception is
 * returned as code "0" with its message.
 */
#region "Directives"

using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

#endregion "Directives"

namespace BusinessLayer.RALVINEX.API
{
    public partial class MultipleTypeFile
    {
        #region "GetFileinGroup"

        /// <summary>
        /// Builds the filter parameters from objMTF, runs the procedure and returns a response in
        /// which every row carries an EditStatus flag. Exceptions raised inside the body are
        /// caught, so the caller always gets a response object back. Callers must check
        /// responseCode before reading responseObject, which stays null when the procedure reports
        /// anything other than "1" or returns no rows.
        /// </summary>
        public ResponseMultiTypeFileBO GetFileinGroup2New(MultiTypeFileBO objMTF)
        {
            // Created before the try so that the catch can fill in the error and the same object
            // is returned on both paths.
            ResponseMultiTypeFileBO obj = new ResponseMultiTypeFileBO();
            try
            {
                // A fresh DataSet for each call, filled by ExecuteDataSet below, so tables from
                // earlier calls never appear in this result.
                DataSet ds = new DataSet();
                Hashtable parameter = new Hashtable();
                // The connection string comes from the application-wide "Setting" hashtable, so
                // this needs a live HTTP request. Outside one, HttpContext.Current is null, and
                // the resulting exception is caught and returned as code "0".
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // A new executor is built for each call from that connection string and runs the
                // single procedure call below.
                CommandExecutor objCmd = new CommandExecutor(connectionString, true);
                // Read once per request before the query, so every row is judged against the same
                // window. Any failure here ends in the catch and returns code "0" with no rows.
                int CretedHour = returnEditHomeworkPermission(objMTF.BranchId);
                // The name only labels the loaded table. Rows are read by index, so renaming it
                // changes nothing in the mapping.
                string[] tableNames = { "Student Master" };
                // Parameters are collected in order and passed together to ExecuteDataSet. The
                // output values are read back from this same object afterwards, so it must be the
                // instance handed to that call.
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // @Action carries the raw ActionResult with its original casing, while the
                // branches below compare it lowercased. For example, "Class" selects the class
                // branch but reaches the procedure as "Class".
                objSpParameters.Add("@Action", DbType.String, objMTF.ActionResult, ParameterDirection.Input);

                // Every branch adds the same parameter names in the same order; only which values
                // are NULL differs. The procedure also receives @Action, so it can tell the
                // filters apart. An unknown or empty action falls to the final else, but a null
                // ActionResult throws on ToLower and ends in the catch.
                if (objMTF.ActionResult.ToLower() == "betweendate")
                {
                    ///////////////////////////////// For FilterBy Between Date /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    // Between-date clears class and section, so every class of the branch is
                    // searched within the date range.
                    objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // The between-date filter ignores category and sends NULL, unlike every other
                    // branch.
                    objSpParameters.Add("@CategoryCode", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                   
                    // An empty FromDate sends NULL for both dates, which leaves the date range
                    // unfiltered. A null FromDate is not empty, so it goes to ParseExact and
                    // throws.
                    if (objMTF.FromDate == "")
                    {
                        // Both dates are sent as NULL together, so this code never gives the
                        // procedure one date bound without the other.
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // FromDate must be dd-MM-yyyy, e.g. "05-03-2024" becomes "2024-03-05" for
                        // the procedure. A malformed value throws a FormatException, which the
                        // catch turns into responseCode "0" with the parse message.
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        // ToDate is parsed only when FromDate is non-empty, so both must be
                        // supplied together. An empty ToDate with a filled FromDate fails to
                        // parse.
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        // The two dates are not compared, so a FromDate later than ToDate is sent
                        // unchanged. They go as strings rather than date types, so the procedure
                        // receives text such as "2024-03-05".
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        // Only the date part is sent: ParseExact yields midnight and this format
                        // drops the time.
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // Between-date and byuser are the only filters that pass the uploader; the
                    // others send NULL for @CreateBy.
                    objSpParameters.Add("@CreateBy", DbType.Int32, objMTF.CreatedBy, ParameterDirection.Input);
                }

                else if (objMTF.ActionResult.ToLower() == "branch")
                {
                    ///////////////////////////////// For FilterBy Branch /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    // Class and section are NULL, so every class in BranchId is included.
                    objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Branch filtering keeps category but clears class and section.
                    objSpParameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    // Date handling is the same as in the between-date branch. An empty FromDate
                    // means no date bound; otherwise both strings must parse as dd-MM-yyyy.
                    if (objMTF.FromDate == "")
                    {
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // For example, "31-12-2023" parses, while "31/12/2023" or "2023-12-31"
                        // throws and the call returns code "0".
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // The uploader is not used as a filter here, even if CreatedBy is set on the
                    // request.
                    objSpParameters.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                else if (objMTF.ActionResult.ToLower() == "class")
                {
                    ///////////////////////////////// For FilterBy Class /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    // Class filtering passes ClassId but leaves SectionId NULL, so all sections of
                    // the class are returned.
                    objSpParameters.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    // A NULL section means no section restriction within ClassId.
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // CategoryCode is passed as sent. Nothing here turns zero into NULL, so a 0
                    // reaches the procedure as 0.
                    objSpParameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // A parse failure here reaches the caller only as the response message,
                        // never as a thrown exception.
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // CreatedBy is ignored when filtering by class.
                    objSpParameters.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "section")
                {
                    ///////////////////////////////// For FilterBy Section /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    // ClassId is still sent alongside SectionId, so the procedure gets both values
                    // rather than the section alone.
                    objSpParameters.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    // Section filtering needs both ClassId and SectionId set on the request.
                    objSpParameters.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    // Same empty-or-parse rule for the dates as in every other branch.
                    if (objMTF.FromDate == "")
                    {
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // No uploader filter applies when filtering by section.
                    objSpParameters.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "byuser")
                {
                    ///////////////////////////////// For FilterBy User /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    // The byuser filter narrows by class, section, category and uploader at once.
                    objSpParameters.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    // ClassId and SectionId go as sent. No value is swapped for NULL here, so a
                    // zero section reaches the procedure as zero.
                    objSpParameters.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // CreatedBy narrows the list to one uploader and is sent as an Int32 whatever
                    // its value, including zero.
                    objSpParameters.Add("@CreateBy", DbType.Int32, objMTF.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    ///////////////////////////////// For FilterBy Not Selected/None /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    // With no recognised filter, only branch and category narrow the result.
                    objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // CategoryCode still applies in the fallback, so an unrecognised action is not
                    // the same as sending no filters at all.
                    objSpParameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // The fallback parses dates the same way, so even an unrecognised action
                        // fails on a malformed FromDate.
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // All seven filter parameters after @Action are added on every path, with only
                    // their NULL pattern varying, so the procedure always receives the full set.
                    objSpParameters.Add("@CreateBy", DbType.Int32,DBNull.Value , ParameterDirection.Input);
                }

                // Output parameters are read back after execution; @Rcode "1" is the only code
                // that leads to rows being returned.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // @Rmessage starts empty. Its text is whatever the procedure sets, and it becomes
                // responseMessage on every path that reaches the lines below.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The single result set is loaded under the table name given in tableNames and
                // read below as Tables[0].
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_GetUploadedFileDetails2", ds, tableNames, objSpParameters);

                // Convert.ToString turns a DBNull or null output into an empty string, which fails
                // the "1" test below, so no rows are returned in that case.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                // A DBNull message likewise becomes an empty string rather than null.
                string responseMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));


                // Written before the row check, so that a refusal at procedure level still reaches
                // the caller with its own code and message.
                obj.responseCode = responseCode;
                obj.responseMessage = responseMsg;



                // The response code and message are set even when no rows come back, so callers
                // see the procedure's own message with a null responseObject and RecordCount left
                // at its default.
                if (responseCode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // fileGrupList is a field, not a local, and is replaced on each successful
                    // call, so concurrent calls on the same instance share it.
                    fileGrupList = new List<FileGroupList>();
                    // Each row yields one entry, in the order the procedure returned them. Nothing
                    // is sorted or deduplicated here.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Convert.ToDateTime throws on a DBNull uploadDate, which aborts the whole
                        // list through the catch.
                        DateTime createdDateandTime = Convert.ToDateTime(dr["uploadDate"]);
                        // The window from returnEditHomeworkPermission is added as minutes, not
                        // hours, despite the variable names. A value of 240 gives 4 hours: an
                        // upload at 10:00 stays editable until 14:00.
                        DateTime plus4hrsTime = createdDateandTime.AddMinutes(CretedHour);

                        // The entry stays editable only while now is strictly before upload time
                        // plus the window; at exactly the limit it is locked. Local server time is
                        // compared, so uploadDate must be stored in the same clock.
                        bool editStatus = (DateTime.Now >= plus4hrsTime) ? false : true;

                        // Text columns go through Convert.ToString, so a DBNull becomes an empty
                        // string. fileId uses Convert.ToInt32, which throws on DBNull and ends the
                        // call in the catch. UploadDate is the raw value converted with the
                        // server's current culture, so its format can differ from the dd-MM-yyyy
                        // input format.
                        fileGrupList.Add(new FileGroupList
                        {
                            FileCount = Convert.ToString(dr["FileCount"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            totlaStudent = Convert.ToString(dr["totlaStudent"]),
                            fileCategoryCode = Convert.ToString(dr["fileCategoryCode"]),
                            FilePath = Convert.ToString(dr["FilePath"]),
                            FileTitle = Convert.ToString(dr["FileTitle"]),
                            FileDescription = Convert.ToString(dr["FileDescription"]),
                            UploadDate = Convert.ToString(dr["uploadDate"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FileId = Convert.ToInt32(dr["fileId"]),
                            SenderName = Convert.ToString(dr["SenderName"]),
                            StudentNotReply = Convert.ToString(dr["StudentNotReply"]),
                            StudentReply = Convert.ToString(dr["StudentReply"]),
                            MagazinePath = Convert.ToString(dr["MagazinePath"]),
                            EditStatus = editStatus
                        });
                    }
                    // The wrapper list is built only after every row has mapped, so a failure
                    // partway through never yields a partial response.
                    List<MultiTypeFileBO> FileGroupOBJ = new List<MultiTypeFileBO>();
                    // All rows are wrapped in one MultiTypeFileBO inside a one-item list, so
                    // callers read responseObject[0].filegrouplist.
                    FileGroupOBJ.Add(new MultiTypeFileBO { filegrouplist = fileGrupList });
                    // RecordCount is the number of raw rows, which equals the number of list
                    // entries.
                    obj.RecordCount = ds.Tables[0].Rows.Count;
                    // Assigned last on the success path. After a failure partway through the rows,
                    // the fileGrupList field keeps the partial list, but the response carries none
                    // of it.
                    obj.responseObject = FileGroupOBJ;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a date parse error or a missing column, is reported as
                // code "0" with the exception text and no rows.
                obj.responseCode = "0";
                // These overwrite any code and message the procedure had already returned, if the
                // failure came after execution.
                obj.responseMessage = Convert.ToString(ex.Message);
                // responseObject is not touched here. It is assigned only at the end of the
                // success path, so it is still null on this path.
                obj.RecordCount = 0;
            }
            // A single exit serves both paths; the caller tells success from failure by
            // responseCode alone.
            return obj;
        }
        #endregion

        /// <summary>
        /// Same query and filters as GetFileinGroup2New but without the editing window, so entries
        /// carry no EditStatus and returnEditHomeworkPermission is never called.
        /// </summary>
        public ResponseMultiTypeFileBO GetFileinGroup2(MultiTypeFileBO objMTF)
        {
            // Same response shape and error handling as GetFileinGroup2New, and the same rules for
            // dates and parameters apply here.
            ResponseMultiTypeFileBO obj = new ResponseMultiTypeFileBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable parameter = new Hashtable();
                // Unlike GetFileinGroup2New, nothing besides this setting is read before the
                // procedure call.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCmd = new CommandExecutor(connectionString, true);
                string[] tableNames = { "Student Master" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // @Action again carries the raw value, while the branches below compare it
                // lowercased.
                objSpParameters.Add("@Action", DbType.String, objMTF.ActionResult, ParameterDirection.Input);

                // Branch choice and NULL pattern match GetFileinGroup2New exactly. A change to one
                // method's filters needs the same change in the other, or the two return different
                // rows for the same request.
                if (objMTF.ActionResult.ToLower() == "betweendate")
                {
                    ///////////////////////////////// For FilterBy Between Date /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Category is NULL only for between-date, as in the other method.
                    objSpParameters.Add("@CategoryCode", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // An empty FromDate leaves both dates NULL; a null FromDate throws at
                    // ParseExact and ends in the catch.
                    if (objMTF.FromDate == "")
                    {
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // The same dd-MM-yyyy rule applies: a malformed value or an empty ToDate
                        // ends in the catch with code "0".
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // Only this branch and byuser pass CreatedBy.
                    objSpParameters.Add("@CreateBy", DbType.Int32, objMTF.CreatedBy, ParameterDirection.Input);
                }


                else if (objMTF.ActionResult.ToLower() == "branch")
                {
                    ///////////////////////////////// For FilterBy Branch /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // The branch filter keeps category and clears class and section.
                    objSpParameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // The uploader is not filtered here.
                    objSpParameters.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
               
                else if (objMTF.ActionResult.ToLower() == "class")
                {
                    ///////////////////////////////// For FilterBy Class /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    // Leaving SectionId NULL returns every section of ClassId.
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // CreatedBy is ignored for the class filter.
                    objSpParameters.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "section")
                {
                    ///////////////////////////////// For FilterBy Section /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    // The section filter sends ClassId and SectionId together.
                    objSpParameters.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // No uploader filter applies for section.
                    objSpParameters.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "byuser")
                {
                    ///////////////////////////////// For FilterBy User /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    // Class, section, category and uploader all narrow the result at once.
                    objSpParameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // The same uploader value as in the between-date branch.
                    objSpParameters.Add("@CreateBy", DbType.Int32, objMTF.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    ///////////////////////////////// For FilterBy Not Selected/None /////////////////////////////////////
                    objSpParameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Only branch, category and the optional dates narrow the fallback.
                    objSpParameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    if (objMTF.FromDate == "")
                    {
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime fromdate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime todate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        objSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // The seven filter parameters are complete before the outputs are added.
                    objSpParameters.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // Outputs are added last, after all inputs, in the same order as in the other
                // method.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Same procedure and parameters as GetFileinGroup2New, so both methods get the
                // same rows for the same request; only the mapping differs.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_GetUploadedFileDetails2", ds, tableNames, objSpParameters);

                // A code other than "1" leaves responseObject null but still reports the
                // procedure's message.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));


                // Set before the row check, so the procedure's code and message reach the caller
                // even when no rows follow.
                obj.responseCode = responseCode;
                obj.responseMessage = responseMsg;



                // Rows are read only when the procedure reports "1" and the first table has data.
                if (responseCode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // This replaces the same fileGrupList field that GetFileinGroup2New writes, so
                    // a call to either method overwrites the list the other built.
                    fileGrupList = new List<FileGroupList>();
                    // One entry per row, in the order the procedure returned them.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // uploadDate is not parsed here, so a DBNull upload date becomes an empty
                        // UploadDate instead of failing the call. fileId still throws on DBNull.
                        fileGrupList.Add(new FileGroupList
                        {
                            FileCount = Convert.ToString(dr["FileCount"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            totlaStudent = Convert.ToString(dr["totlaStudent"]),
                            fileCategoryCode = Convert.ToString(dr["fileCategoryCode"]),
                            FilePath = Convert.ToString(dr["FilePath"]),
                            FileTitle = Convert.ToString(dr["FileTitle"]),
                            FileDescription = Convert.ToString(dr["FileDescription"]),
                            UploadDate = Convert.ToString(dr["uploadDate"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FileId = Convert.ToInt32(dr["fileId"]),
                            SenderName = Convert.ToString(dr["SenderName"]),
                            StudentNotReply = Convert.ToString(dr["StudentNotReply"]),
                            StudentReply = Convert.ToString(dr["StudentReply"]),
                            MagazinePath = Convert.ToString(dr["MagazinePath"])
                        });
                    }
                    List<MultiTypeFileBO> FileGroupOBJ = new List<MultiTypeFileBO>();
                    FileGroupOBJ.Add(new MultiTypeFileBO { filegrouplist = fileGrupList });
                    // The row count equals the list length, since each row adds exactly one entry.
                    obj.RecordCount = ds.Tables[0].Rows.Count;
                    // Callers read the rows as responseObject[0].filegrouplist, as with the other
                    // method.
                    obj.responseObject = FileGroupOBJ;
                }
            }
            catch (Exception ex)
            {
                // Failures are reported the same way as in GetFileinGroup2New: code "0", the
                // exception message and a zero count.
                obj.responseCode = "0";
                // As in the other method, responseObject stays null on this path.
                obj.responseMessage = Convert.ToString(ex.Message);
                obj.RecordCount = 0;
            }
            // Returned on both paths; responseCode alone tells the caller which one was taken.
            return obj;
        }
    }
}
