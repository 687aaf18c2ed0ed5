/*
 * Reads shared-file listings and per-student file history from SQL Server stored procedures, and
 * updates the active status of files, turning result rows into lists returned inside a response
 * object. Every method follows the same path: it takes the connection string from the
 * application-wide Setting hashtable, builds a SpParameters list, runs one procedure with
 * ExecuteDataSet, reads the @Rcode and @Rmessage outputs, and maps the first result table only
 * when the code is "1" and rows came back. The methods never call one another, so they can be
 * called in any order. The file-group methods all overwrite the class member fileGrupList, and
 * GetFileStudentHistory overwrites fileStudentList. Exceptions are caught inside each method, so
 * callers learn the outcome from responseCode rather than from a throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Collections;
using System.Web;
using dal;
using BusinessLayer.RALVINEX.BO;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Reads and updates shared-file data through the RALVINEX stored procedures. Each method
    /// returns a ResponseMultiTypeFileBO carrying the procedure's Rcode and Rmessage, and on
    /// failure code "0" with the exception message.
    /// </summary>
    public partial class MultipleTypeFile
    {
        /// <summary>
        /// Lists file groups for a branch, optionally narrowed by class, section and category over
        /// a date range; ActionResult picks which filters apply. The action is lower-cased before
        /// each comparison, so "Section" and "SECTION" take the same branch. A null ActionResult
        /// throws on ToLower and comes back as code "0". Every branch adds the same six filter
        /// parameters, with unused ones set to DBNull, so the procedure always receives the same
        /// parameter set.
        /// </summary>
        public ResponseMultiTypeFileBO GetFileinGroup1(MultiTypeFileBO objMTF)
        {
            // The response is created before the try so the catch can fill this same object, and
            // it is returned on every path.
            ResponseMultiTypeFileBO objresBo = new ResponseMultiTypeFileBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hsOutput = new Hashtable();
                // The connection string is looked up on each call from the Hashtable stored under
                // Application["Setting"]. If HttpContext.Current, that entry or its
                // ConnectionString key is missing, the cast or lookup throws and the catch reports
                // code "0". Each call builds its own CommandExecutor.
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // ExecuteDataSet receives this single table name along with the dataset, but the
                // rows are later read by position through Tables[0], not by this name.
                string[] strTableNames = { "Student Master" };
                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                // @Action carries ActionResult in the caller's original case; only the C#
                // comparisons below lower-case it.
                oSpParam.Add("@Action", System.Data.DbType.String, objMTF.ActionResult, System.Data.ParameterDirection.Input);
                // betweendate filters by branch and date range alone, so class, section and
                // category all go as DBNull.
                if (objMTF.ActionResult.ToLower() == "betweendate")
                {
                    oSpParam.Add("@BranchId", System.Data.DbType.Int32, objMTF.BranchId, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@ClassId", System.Data.DbType.Int32, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@SectionId", System.Data.DbType.Int32, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@CategoryCode", System.Data.DbType.Int32, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    // Both dates must match dd-MM-yyyy exactly under the invariant culture. A
                    // different pattern or a null string throws here, before any query runs, and
                    // the call ends in the catch with code "0".
                    DateTime fromDt = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime toDt = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The parsed dates are sent back out as yyyy-MM-dd text with DbType.String,
                    // not as DateTime values, so the procedure receives year-first strings
                    // whatever order the caller used.
                    oSpParam.Add("@FromDate", System.Data.DbType.String, fromDt.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    oSpParam.Add("@ToDate", System.Data.DbType.String, toDt.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "branch")
                {
                    // branch adds CategoryCode to the betweendate filters; ClassId and SectionId
                    // stay DBNull.
                    oSpParam.Add("@BranchId", System.Data.DbType.Int32, objMTF.BranchId, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@ClassId", System.Data.DbType.Int32, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@SectionId", System.Data.DbType.Int32, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@CategoryCode", System.Data.DbType.Int32, objMTF.CategoryCode, System.Data.ParameterDirection.Input);
                    DateTime fromDt = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime toDt = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    oSpParam.Add("@FromDate", System.Data.DbType.String, fromDt.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    oSpParam.Add("@ToDate", System.Data.DbType.String, toDt.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "class")
                {
                    // class adds ClassId to the branch filters, leaving only SectionId as DBNull.
                    oSpParam.Add("@BranchId", System.Data.DbType.Int32, objMTF.BranchId, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@ClassId", System.Data.DbType.Int32, objMTF.ClassId, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@SectionId", System.Data.DbType.Int32, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@CategoryCode", System.Data.DbType.Int32, objMTF.CategoryCode, System.Data.ParameterDirection.Input);
                    DateTime fromDt = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime toDt = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    oSpParam.Add("@FromDate", System.Data.DbType.String, fromDt.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    oSpParam.Add("@ToDate", System.Data.DbType.String, toDt.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "section")
                {
                    // section is the narrowest case and passes all four ids together with the date
                    // range.
                    oSpParam.Add("@BranchId", System.Data.DbType.Int32, objMTF.BranchId, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@ClassId", System.Data.DbType.Int32, objMTF.ClassId, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@SectionId", System.Data.DbType.Int32, objMTF.SectionId, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@CategoryCode", System.Data.DbType.Int32, objMTF.CategoryCode, System.Data.ParameterDirection.Input);
                    DateTime fromDt = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime toDt = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    oSpParam.Add("@FromDate", System.Data.DbType.String, fromDt.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    oSpParam.Add("@ToDate", System.Data.DbType.String, toDt.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    // Any other action, including an empty string, sends only BranchId. FromDate
                    // and ToDate go as DBNull and are never parsed, so this path cannot fail on
                    // date format.
                    oSpParam.Add("@BranchId", System.Data.DbType.Int32, objMTF.BranchId, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@ClassId", System.Data.DbType.Int32, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@SectionId", System.Data.DbType.Int32, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@CategoryCode", System.Data.DbType.Int32, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    oSpParam.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                // @Rcode and @Rmessage are output parameters. Their values are read from oSpParam
                // only after ExecuteDataSet returns.
                oSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_GetUploadedFileDetails1", ds, strTableNames, oSpParam);
                // The Int16 output is converted to a string so it can be compared with "1". A
                // DBNull output becomes an empty string and is treated as not successful.
                string strRetCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string strMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));
                objresBo.responseCode = strRetCode;
                objresBo.responseMessage = strMessage;
                // Rows are mapped only when the procedure reports "1" and the first table has
                // rows. With any other code, the response keeps the procedure's code and message,
                // but responseObject and RecordCount are not set here. The Rcode test comes first,
                // so Tables[0] is not indexed when the code is not "1".
                if (strRetCode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // fileGrupList is a class member, not a local, so it outlives this call and is
                    // replaced on each successful read by any of the file-group methods.
                    fileGrupList = new List<FileGroupList>();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Each column is read with Convert.ToString, so a DBNull cell becomes an
                        // empty string. A column missing from the result throws, and the whole
                        // call falls to the catch. The source column uploadDate is lower-case
                        // while the target is UploadDate; totlaStudent keeps the same spelling on
                        // both sides.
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
                            SectionName = Convert.ToString(dr["SectionName"])
                        });
                    }
                    // The rows are wrapped in a single MultiTypeFileBO inside a one-element list,
                    // so callers reach them through responseObject[0].filegrouplist.
                    List<MultiTypeFileBO> filegrouplist = new List<MultiTypeFileBO>();
                    filegrouplist.Add(new MultiTypeFileBO
                    {
                        filegrouplist = fileGrupList,

                    });
                    // RecordCount is the number of result rows, not the size of responseObject.
                    // For 3 rows it is 3, while responseObject holds 1 element.
                    objresBo.RecordCount = ds.Tables[0].Rows.Count;
                    objresBo.responseObject = filegrouplist;
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the connection lookup through date parsing to row mapping,
                // replaces the procedure's code with "0". Because responseObject is assigned last
                // inside the try, it may be left unset.
                objresBo.responseCode = "0";
                objresBo.responseMessage = ex.Message;
                objresBo.RecordCount = 0;
            }
            return objresBo;
        }

        /// <summary>
        /// Lists the files of one group, identified by title, category code and upload date within
        /// a branch, through proc_GetAllGroupFileDetails. Unlike GetFileinGroup1 there is no action
        /// switch, and UploadDate is passed through as the caller's string with no parsing or
        /// reformatting.
        /// </summary>
        public ResponseMultiTypeFileBO GetFileinGroupDetails(MultiTypeFileBO objMTF)
        {
            ResponseMultiTypeFileBO objresBo = new ResponseMultiTypeFileBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hsOutput = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableNames = { "Student Master" };
                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                // All four inputs are added unconditionally, and none is swapped for DBNull here.
                // That differs from the FileId handling in GetAllGroupFileDetailsNew1.
                oSpParam.Add("@FileTitle", DbType.String, objMTF.FileTitle, ParameterDirection.Input);
                oSpParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                oSpParam.Add("@Uploaddate", DbType.String, objMTF.UploadDate, ParameterDirection.Input);
                oSpParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                oSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_GetAllGroupFileDetails", ds, strTableNames, oSpParam);
                string strRetCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string strMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));
                objresBo.responseCode = strRetCode;
                objresBo.responseMessage = strMessage;
                if (strRetCode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    fileGrupList = new List<FileGroupList>();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // These rows carry FileId, FileStatus and FileType instead of the file
                        // count and class and section names that GetFileinGroup1 reads. FileId
                        // goes through Convert.ToInt32, so a DBNull id throws InvalidCastException
                        // and the call returns code "0".
                        fileGrupList.Add(new FileGroupList
                        {
                            FileId = Convert.ToInt32(dr["FileId"]),
                            FileStatus = Convert.ToString(dr["FileStatus"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            totlaStudent = Convert.ToString(dr["totlaStudent"]),
                            fileCategoryCode = Convert.ToString(dr["fileCategoryCode"]),
                            FilePath = Convert.ToString(dr["FilePath"]),
                            FileTitle = Convert.ToString(dr["FileTitle"]),
                            FileDescription = Convert.ToString(dr["FileDescription"]),
                            UploadDate = Convert.ToString(dr["uploadDate"]),
                            FileType = Convert.ToString(dr["FileType"])
                        });
                    }
                    List<MultiTypeFileBO> filegrouplist = new List<MultiTypeFileBO>();
                    filegrouplist.Add(new MultiTypeFileBO
                    {
                        filegrouplist = fileGrupList,

                    });
                    // As in the other readers, RecordCount counts rows while responseObject stays
                    // a one-element wrapper list.
                    objresBo.RecordCount = ds.Tables[0].Rows.Count;
                    objresBo.responseObject = filegrouplist;
                }
            }
            catch (Exception ex)
            {
                objresBo.responseCode = "0";
                objresBo.responseMessage = ex.Message;
                objresBo.RecordCount = 0;
            }
            return objresBo;
        }

        /// <summary>
        /// Takes the same request as GetFileinGroupDetails plus an optional FileId, calls
        /// proc_GetAllGroupFileDetailsNew1, and additionally reads MagazinePath from each row.
        /// </summary>
        public ResponseMultiTypeFileBO GetAllGroupFileDetailsNew1(MultiTypeFileBO objMTF)
        {
            ResponseMultiTypeFileBO objresBo = new ResponseMultiTypeFileBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hsOutput = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableNames = { "Student Master" };
                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                oSpParam.Add("@FileTitle", DbType.String, objMTF.FileTitle, ParameterDirection.Input);
                oSpParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                oSpParam.Add("@Uploaddate", DbType.String, objMTF.UploadDate, ParameterDirection.Input);
                oSpParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                // FileId is nullable. When it has no value, the parameter is sent explicitly as
                // DBNull, so the procedure always receives @FileId whether or not the caller set
                // it.
                if (!objMTF.FileId.HasValue)
                {
                    oSpParam.Add("@FileId", System.Data.DbType.Int32, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else
                {
                    oSpParam.Add("@FileId", System.Data.DbType.Int32, objMTF.FileId, System.Data.ParameterDirection.Input);
                }
                oSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_GetAllGroupFileDetailsNew1", ds, strTableNames, oSpParam);
                string strRetCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string strMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));
                objresBo.responseCode = strRetCode;
                objresBo.responseMessage = strMessage;
                if (strRetCode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    fileGrupList = new List<FileGroupList>();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // MagazinePath is the only column read here beyond the
                        // GetFileinGroupDetails set. A DBNull value in it becomes an empty string
                        // rather than failing the call.
                        fileGrupList.Add(new FileGroupList
                        {
                            FileId = Convert.ToInt32(dr["FileId"]),
                            FileStatus = Convert.ToString(dr["FileStatus"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            totlaStudent = Convert.ToString(dr["totlaStudent"]),
                            fileCategoryCode = Convert.ToString(dr["fileCategoryCode"]),
                            FilePath = Convert.ToString(dr["FilePath"]),
                            FileTitle = Convert.ToString(dr["FileTitle"]),
                            FileDescription = Convert.ToString(dr["FileDescription"]),
                            UploadDate = Convert.ToString(dr["uploadDate"]),
                            FileType = Convert.ToString(dr["FileType"]),
                            MagazinePath = Convert.ToString(dr["MagazinePath"]),
                        });
                    }
                    List<MultiTypeFileBO> filegrouplist = new List<MultiTypeFileBO>();
                    filegrouplist.Add(new MultiTypeFileBO
                    {
                        filegrouplist = fileGrupList,

                    });
                    objresBo.RecordCount = ds.Tables[0].Rows.Count;
                    objresBo.responseObject = filegrouplist;
                }
            }
            catch (Exception ex)
            {
                objresBo.responseCode = "0";
                objresBo.responseMessage = ex.Message;
                objresBo.RecordCount = 0;
            }
            return objresBo;
        }

        /// <summary>
        /// Takes the same inputs as GetFileinGroupDetails, calls proc_GetAllGroupFileDetails1, and
        /// also reads the StartDate, StartTime, EndDate and EndTime columns of each row.
        /// </summary>
        public ResponseMultiTypeFileBO GetFileinGroupDetails1(MultiTypeFileBO objMTF)
        {
            ResponseMultiTypeFileBO objresBo = new ResponseMultiTypeFileBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hsOutput = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableNames = { "Student Master" };
                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                oSpParam.Add("@FileTitle", DbType.String, objMTF.FileTitle, ParameterDirection.Input);
                oSpParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                oSpParam.Add("@Uploaddate", DbType.String, objMTF.UploadDate, ParameterDirection.Input);
                oSpParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                oSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_GetAllGroupFileDetails1", ds, strTableNames, oSpParam);
                string strRetCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string strMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));
                objresBo.responseCode = strRetCode;
                objresBo.responseMessage = strMessage;
                if (strRetCode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    fileGrupList = new List<FileGroupList>();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The four schedule columns are copied as strings with no parsing, so
                        // their format is whatever the procedure returns, and DBNull yields an
                        // empty string.
                        fileGrupList.Add(new FileGroupList
                        {
                            FileId = Convert.ToInt32(dr["FileId"]),
                            FileStatus = Convert.ToString(dr["FileStatus"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            totlaStudent = Convert.ToString(dr["totlaStudent"]),
                            fileCategoryCode = Convert.ToString(dr["fileCategoryCode"]),
                            FilePath = Convert.ToString(dr["FilePath"]),
                            FileTitle = Convert.ToString(dr["FileTitle"]),
                            FileDescription = Convert.ToString(dr["FileDescription"]),
                            UploadDate = Convert.ToString(dr["uploadDate"]),
                            FileType = Convert.ToString(dr["FileType"]),
                            StartDate = Convert.ToString(dr["StartDate"]),
                            StartTime = Convert.ToString(dr["StartTime"]),
                            EndDate = Convert.ToString(dr["EndDate"]),
                            EndTime = Convert.ToString(dr["EndTime"]),
                        });
                    }
                    List<MultiTypeFileBO> filegrouplist = new List<MultiTypeFileBO>();
                    filegrouplist.Add(new MultiTypeFileBO
                    {
                        filegrouplist = fileGrupList,

                    });
                    objresBo.RecordCount = ds.Tables[0].Rows.Count;
                    objresBo.responseObject = filegrouplist;
                }
            }
            catch (Exception ex)
            {
                objresBo.responseCode = "0";
                objresBo.responseMessage = ex.Message;
                objresBo.RecordCount = 0;
            }
            return objresBo;
        }

        /// <summary>
        /// Sets the active status of the files named in FileIdList through
        /// RALVINEX.UpdateActiveStatusofFile, sending the ids as a table-valued parameter. Any rows
        /// the procedure returns come back in the same wrapper the readers use.
        /// </summary>
        public ResponseMultiTypeFileBO UpdateFileActiveStatus(MultiTypeFileBO objMTF)
        {
            ResponseMultiTypeFileBO objresBo = new ResponseMultiTypeFileBO();
            try
            {
                // This one-column table becomes the table-valued parameter. A column added by name
                // alone is string-typed, so each id is stored and sent as text.
                DataTable objIdList = new DataTable();
                objIdList.Columns.Add("FileId");
                // An empty FileIdList leaves the table with zero rows, and the procedure still
                // runs with an empty list. A null FileIdList is not equal to string.Empty, so
                // Split is called on null and the exception ends in the catch with code "0".
                if (objMTF.FileIdList != string.Empty)
                {
                    // Split keeps every piece exactly as written. "12,15,20" gives the three rows
                    // 12, 15 and 20; "12, 15" gives "12" and " 15" with its leading space; and
                    // "12,,15" puts an empty row between them.
                    string[] roles = objMTF.FileIdList.Split(',');
                    for (int i = 0; i < roles.Length; i++)
                    {
                        objIdList.Rows.Add(roles[i]);
                    }
                }
                DataSet ds = new DataSet();
                Hashtable hsOutput = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableNames = { "Student Master" };
                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                oSpParam.Add("@FileTitle", DbType.String, objMTF.FileTitle, ParameterDirection.Input);
                oSpParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                oSpParam.Add("@Uploaddate", DbType.String, objMTF.UploadDate, ParameterDirection.Input);
                // IsActive is sent with DbType.String alongside the title, category code and
                // upload date that also go to the read procedures.
                oSpParam.Add("@IsActive", DbType.String, objMTF.IsActive, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured sends the DataTable as a table-valued
                // parameter. SQL Server matches its columns to the procedure's table type by
                // position, so adding or reordering columns here changes what the procedure
                // receives.
                oSpParam.AddSQL("@FileIdList", SqlDbType.Structured, objIdList, ParameterDirection.Input);
                oSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateActiveStatusofFile", ds, strTableNames, oSpParam);
                string strRetCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string strMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));
                objresBo.responseCode = strRetCode;
                objresBo.responseMessage = strMessage;
                // An update that returns code "1" with no rows leaves responseObject unset, so
                // success shows only in responseCode and responseMessage.
                if (strRetCode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    fileGrupList = new List<FileGroupList>();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // These rows omit FileType. FileId still goes through Convert.ToInt32, so
                        // a DBNull id sends the call to the catch.
                        fileGrupList.Add(new FileGroupList
                        {
                            FileId = Convert.ToInt32(dr["FileId"]),
                            FileStatus = Convert.ToString(dr["FileStatus"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            totlaStudent = Convert.ToString(dr["totlaStudent"]),
                            fileCategoryCode = Convert.ToString(dr["fileCategoryCode"]),
                            FilePath = Convert.ToString(dr["FilePath"]),
                            FileTitle = Convert.ToString(dr["FileTitle"]),
                            FileDescription = Convert.ToString(dr["FileDescription"]),
                            UploadDate = Convert.ToString(dr["uploadDate"])
                        });
                    }
                    List<MultiTypeFileBO> filegrouplist = new List<MultiTypeFileBO>();
                    filegrouplist.Add(new MultiTypeFileBO
                    {
                        filegrouplist = fileGrupList,

                    });
                    objresBo.RecordCount = ds.Tables[0].Rows.Count;
                    objresBo.responseObject = filegrouplist;
                }
            }
            catch (Exception ex)
            {
                objresBo.responseCode = "0";
                objresBo.responseMessage = ex.Message;
                objresBo.RecordCount = 0;
            }
            return objresBo;
        }

        /// <summary>
        /// Lists per-student records for one file from proc_GetAllStudentFileDetailsByFIleId, as
        /// FileStudentList entries wrapped under studentList rather than filegrouplist.
        /// </summary>
        public ResponseMultiTypeFileBO GetFileStudentHistory(MultiTypeFileBO objMTF)
        {
            ResponseMultiTypeFileBO objresBo = new ResponseMultiTypeFileBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hsOutput = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableNames = { "Student Master" };
                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                // FileId is sent with DbType.String. Unlike GetAllGroupFileDetailsNew1, there is
                // no HasValue branch here, so the value goes in exactly as the request holds it.
                oSpParam.Add("@FileId", DbType.String, objMTF.FileId, ParameterDirection.Input);
                oSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_GetAllStudentFileDetailsByFIleId", ds, strTableNames, oSpParam);
                string strRetCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string strMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));
                objresBo.responseCode = strRetCode;
                objresBo.responseMessage = strMessage;
                if (strRetCode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // fileStudentList is a class member, like fileGrupList, and is replaced on
                    // each successful call to this method.
                    fileStudentList = new List<FileStudentList>();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // FileId, studentFileHistoryId and StudentId go through Convert.ToInt32,
                        // and RollNo through Convert.ToInt64. A DBNull or non-numeric cell in any
                        // of them throws, and the call returns code "0". The string columns turn
                        // DBNull into an empty string, and IsRead and ReadDate are kept as text
                        // rather than converted to bool or DateTime.
                        fileStudentList.Add(new FileStudentList
                        {
                            FileId = Convert.ToInt32(dr["FileId"]),
                            studentFileHistoryId = Convert.ToInt32(dr["studentFileHistoryId"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            RollNo = Convert.ToInt64(dr["RollNo"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FilePath = Convert.ToString(dr["FilePath"]),
                            FileType = Convert.ToString(dr["FileType"]),
                            FileTitle = Convert.ToString(dr["FileTitle"]),
                            FileDescription = Convert.ToString(dr["FileDescription"]),
                            uploadDate = Convert.ToString(dr["uploadDate"]),
                            NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                            StudentFileStatus = Convert.ToString(dr["StudentFileStatus"]),
                            IsRead = Convert.ToString(dr["IsRead"]),
                            ReadDate = Convert.ToString(dr["ReadDate"]),


                        });
                    }
                    // As with the file lists, the student rows sit inside one MultiTypeFileBO.
                    // responseObject[0].studentList holds them, and RecordCount gives how many
                    // there are.
                    List<MultiTypeFileBO> studentList = new List<MultiTypeFileBO>();
                    studentList.Add(new MultiTypeFileBO
                    {
                        studentList = fileStudentList,

                    });
                    objresBo.RecordCount = ds.Tables[0].Rows.Count;
                    objresBo.responseObject = studentList;
                }
            }
            catch (Exception ex)
            {
                objresBo.responseCode = "0";
                objresBo.responseMessage = ex.Message;
                objresBo.RecordCount = 0;
            }
            return objresBo;
        }
    }
}
