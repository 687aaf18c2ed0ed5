/*
 * Fetches lists of uploaded multimedia files for a hierarchy of branch, class and section by
 * calling one stored procedure per method and flattening the first result table into FileGroupList
 * items. Both methods follow the same path: read the connection string from application settings,
 * pick a parameter set from objMTF.ActionResult, run the procedure, read the @Rcode and @Rmessage
 * output values, and copy rows only when @Rcode is "1". Each method writes its rows into the class
 * member fileGrupList rather than a local, so that member holds the list from whichever call ran
 * last. Any exception becomes a response with code "0" and the exception message instead of being
 * thrown.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public partial class MultipleTypeFile
    {
        public ResponseMultiTypeFileBO GetMultimediaFileInGroup(MultiTypeFileBO objMTF)
        {
            ResponseMultiTypeFileBO objRsp = new ResponseMultiTypeFileBO();
            try
            {
                DataSet obj = new DataSet();

                // Needs a live web request: HttpContext.Current and the "Setting" entry must
                // exist, otherwise the null dereference lands in the catch below and the caller
                // gets code "0".
                Hashtable ht = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string strConnectionString = (string)ht["ConnectionString"];
                CommandExecutor cmdEx = new CommandExecutor(strConnectionString, true);

                // objArray is handed to ExecuteDataSet together with the DataSet; the rows are
                // still read by position from Tables[0] below.
                string[] objArray = { "Student Master" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                // @Action is sent with the caller's own casing, while the branch choice below
                // compares a lower-cased copy, so "AdminGet" and "adminget" pick the same
                // parameters. A null ActionResult gets this far and then fails on ToLower, ending
                // in the catch with code "0".
                objParam.Add("@Action", DbType.String, objMTF.ActionResult, ParameterDirection.Input);

               
                // The four branches differ in two ways: date-wise actions send a parsed range
                // while get actions send DBNull for both dates, and teacher actions pass CreatedBy
                // while admin actions pass DBNull for @CreateBy. Any other ActionResult adds no
                // filter parameters at all, leaving only @Action and the two outputs.
                if (objMTF.ActionResult.ToLower() == "admindatewise")
                {
                    objParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objParam.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    objParam.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    objParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    // Dates arrive as day-month-year text and are re-emitted as year-month-day
                    // strings; text in another layout, or a null date, makes ParseExact throw,
                    // which the catch reports as code "0" before the procedure is ever called.
                    DateTime fromDate = System.DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime todate = System.DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@CreateBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);



                }
                else if (objMTF.ActionResult.ToLower() == "adminget")
                {
                    objParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objParam.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    objParam.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    objParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    // The admin listing sends no creator and no date window.
                    objParam.Add("@CreateBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@FromDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@ToDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "teacherdatewise")
                {
                    objParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objParam.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    objParam.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    objParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    DateTime fromDate = System.DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime todate = System.DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    // Teacher variants pass CreatedBy as @CreateBy, unlike the admin variants.
                    objParam.Add("@CreateBy", DbType.Int32, objMTF.CreatedBy, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "teacherget")
                {
                    objParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objParam.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    objParam.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    objParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    objParam.Add("@FromDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@ToDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CreateBy", DbType.Int32, objMTF.CreatedBy, ParameterDirection.Input);
                }


                // @Rcode and @Rmessage are registered as outputs and read back after execution;
                // only an @Rcode of "1" lets rows be copied.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills obj from the procedure; the output parameters are read only after this
                // call returns.
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "GetMultimediaFileInGroup", obj, objArray, objParam);

                // Convert.ToString turns the Int16 code into text, so a returned 1 becomes "1" for
                // the comparison below; a DBNull value would become an empty string and count as
                // failure.
                string strR = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string strRMsg = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                // The procedure's code and message are copied even when they signal failure, so
                // callers can show @Rmessage; RecordCount and responseObject are left untouched in
                // that case.
                objRsp.responseCode = strR;
                objRsp.responseMessage = strRMsg;

                if (strR == "1" && obj != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the catch
                    // replaces the code and message set above with "0" and the exception text. An
                    // empty first table keeps code "1" but leaves RecordCount and responseObject
                    // unset.
                    if (obj.Tables[0].Rows.Count > 0)
                    {
                        // A fresh list replaces whatever an earlier call left in the member, so
                        // rows never mix between calls on the same instance.
                        fileGrupList = new List<FileGroupList>();
                        foreach (DataRow dr in obj.Tables[0].Rows)
                        {
                            // Text columns go through Convert.ToString, so SQL NULL becomes an
                            // empty string, but fileId uses Convert.ToInt32, which throws on NULL
                            // and sends the whole call into the catch.
                            fileGrupList.Add(new FileGroupList()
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
                                StudentReply = Convert.ToString(dr["StudentReply"])
                            });

                        }
                        // All rows are wrapped in one MultiTypeFileBO: for example, 3 rows give
                        // RecordCount 3 and a responseObject with a single element whose
                        // filegrouplist has 3 entries.
                        List<MultiTypeFileBO> multiTypeFileBOs = new List<MultiTypeFileBO>();

                        multiTypeFileBOs.Add(new MultiTypeFileBO { filegrouplist = fileGrupList });

                        objRsp.RecordCount = obj.Tables[0].Rows.Count;
                        objRsp.responseObject = multiTypeFileBOs;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, whether in the settings lookup, date parsing, the database call
                // or row conversion, is reported the same way, so the message text is the only way
                // to tell them apart.
                objRsp.responseCode = "0";
                objRsp.responseMessage = ex.Message;
                objRsp.RecordCount = 0;
            }
            return objRsp;
        }



        /// <summary>
        /// Returns uploaded files filtered by subject and a date range, with ActionResult choosing
        /// how far down the branch, class and section hierarchy the filter reaches. It shares the
        /// settings lookup, status handling and result wrapping of GetMultimediaFileInGroup but
        /// calls a different procedure and reads a different row shape.
        /// </summary>
        public ResponseMultiTypeFileBO GetFileinGroupSubjectWise(MultiTypeFileBO objMTF)
        {
            ResponseMultiTypeFileBO objRsp = new ResponseMultiTypeFileBO();
            try
            {
                DataSet obj = new DataSet();

                Hashtable ht = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string strConnectionString = (string)ht["ConnectionString"];
                CommandExecutor cmdEx = new CommandExecutor(strConnectionString, true);

                string[] objArray = { "Student Master" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", DbType.String, objMTF.ActionResult, ParameterDirection.Input);


                // Unlike the first method, every branch here, including the final else, parses
                // FromDate and ToDate, so both must be valid day-month-year text for any action.
                if (objMTF.ActionResult.ToLower() == "betweendate")
                {
                    objParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    // Class and section are sent as DBNull and category as a literal 0 rather than
                    // the caller's CategoryCode, so only branch, subject and dates narrow this
                    // query.
                    objParam.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CategoryCode", DbType.Int32, 0, ParameterDirection.Input);
                    objParam.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                    DateTime fromDate = System.DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime todate = System.DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "branch")
                {
                    objParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    // Branch level: class and section are nulled but the caller's category still
                    // applies.
                    objParam.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    DateTime fromDate = System.DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime todate = System.DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "class")
                {
                    objParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objParam.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    // Class level: only the section is left open.
                    objParam.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    DateTime fromDate = System.DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime todate = System.DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "section")
                {
                    objParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objParam.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    // Section level passes every filter the caller supplied.
                    objParam.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    objParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    DateTime fromDate = System.DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime todate = System.DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "Subject")
                {
                    objParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objParam.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    objParam.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    objParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    DateTime fromDate = System.DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime todate = System.DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }
                else
                {
                    // Any action not matched above falls through to the full set of filters, the
                    // same parameters the section branch sends.
                    objParam.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    objParam.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    objParam.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    objParam.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    DateTime fromDate = System.DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime todate = System.DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@SubjectId", DbType.String, objMTF.SubjectId, ParameterDirection.Input);
                }


                // Same status contract as GetMultimediaFileInGroup: only an @Rcode that converts
                // to "1" lets rows through.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure name is schema-qualified here, unlike the call in
                // GetMultimediaFileInGroup.
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_GetUploadedFileDetailsbackup31may2023", obj, objArray, objParam);

                string strR = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string strRMsg = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                objRsp.responseCode = strR;
                objRsp.responseMessage = strRMsg;

                if (strR == "1" && obj != null)
                {
                    if (obj.Tables[0].Rows.Count > 0)
                    {
                        // Also replaces the shared member fileGrupList, so after this call it
                        // holds subject-wise rows rather than the grouped rows of the other
                        // method.
                        fileGrupList = new List<FileGroupList>();
                        foreach (DataRow dr in obj.Tables[0].Rows)
                        {
                            // This row shape differs from the first method: it reads FileId,
                            // SentBy and SubjectName, and section, sender and reply-count
                            // properties are not set on these items. Conversion rules match: NULL
                            // text becomes empty, a NULL FileId throws.
                            fileGrupList.Add(new FileGroupList()
                            {
                                FileCount = Convert.ToString(dr["FileCount"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                totlaStudent = Convert.ToString(dr["totlaStudent"]),
                                fileCategoryCode = Convert.ToString(dr["fileCategoryCode"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                FileTitle = Convert.ToString(dr["FileTitle"]),
                                FileDescription = Convert.ToString(dr["FileDescription"]),
                                UploadDate = Convert.ToString(dr["uploadDate"]),
                                FileId = Convert.ToInt32(dr["FileId"]),
                                SentBy = Convert.ToString(dr["SentBy"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"])
                            });

                        }
                        List<MultiTypeFileBO> multiTypeFileBOs = new List<MultiTypeFileBO>();

                        multiTypeFileBOs.Add(new MultiTypeFileBO { filegrouplist = fileGrupList });

                        // RecordCount equals the row count, while responseObject holds one wrapper
                        // object.
                        objRsp.RecordCount = obj.Tables[0].Rows.Count;
                        objRsp.responseObject = multiTypeFileBOs;
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the first method, the exception message replaces any message the procedure
                // had returned.
                objRsp.responseCode = "0";
                objRsp.responseMessage = ex.Message;
                objRsp.RecordCount = 0;
            }
            return objRsp;
        }
    }
}
