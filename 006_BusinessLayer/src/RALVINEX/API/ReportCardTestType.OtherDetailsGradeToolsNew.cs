/*
 * Five methods on the ReportCardTestType class run ReportCard stored procedures for exam tools.
 * Two read tool lists for a school and branch, two insert batches of tool names, and one loads
 * tool id and name pairs for a subject dropdown. Every method builds a CommandExecutor from the
 * connection string in the ASP.NET Application "Setting" Hashtable and fills an SpParameters set
 * with inputs plus the @Rcode and @Rmessage outputs. It then executes the procedure and wraps the
 * outcome in a response object. The two list readers replace the instance member
 * objReportCardTestTypeList on each call. Every method catches all exceptions and returns
 * responseCode "0" with the exception message instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        public ResponseReportCardTestTypeBO GetOtherDetailsToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponse = null;
            try
            {
                Hashtable htCommandParameters = new Hashtable();
                // Settings come from ASP.NET Application state, so HttpContext.Current must be
                // non-null and the call only works inside a web request. If the "Setting" or
                // "ConnectionString" entry is absent, a NullReferenceException is thrown here and
                // ends in the catch response.
                Hashtable httblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor clsCommandExecutor = new CommandExecutor(httblSetting["ConnectionString"].ToString(), true);

                DataSet ds = new DataSet();
                string[] strTable = { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The action is lowercased before it is sent. A null Action throws at this point
                // and surfaces as responseCode "0" with the exception message.
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);

                // The comparison is case-insensitive through ToLower, so "GetExamTools" becomes
                // "getexamtools" and lands here. In this branch the tool id, tool name and class
                // are sent as DBNull, and only exam, branch and school carry values.
                if (objReportCardTestTypeBO.Action.ToLower() == "getexamtools")
                {
                    objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                    objSpParameters.Add("@ExamToolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ExamToolName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);

                }
                else
                {
                    
                    // For every other action, each filter value from the request object is passed
                    // through unchanged, including ExamToolName, which may be null.
                    objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                    objSpParameters.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                    objSpParameters.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                }
                

                // Both output parameters are declared before execution so that GetOutputParamValue
                // can read them afterwards. Convert.ToString turns a DBNull output into an empty
                // string.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The filled table is named "TestList", but the code below reads it by index as
                // ds.Tables[0]. If the procedure returns no result set, that index throws and the
                // catch response is returned.
                clsCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowOtherDetailsToolsNew", ds, strTable, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // A fresh list is assigned to the instance member on each call, so results from an
                // earlier call on the same instance are dropped, not appended to.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row must supply all six columns, or indexing by name throws. A
                            // DBNull in ExamToolId or BranchId makes Convert.ToInt32 throw
                            // InvalidCastException, which fails the whole call. A DBNull in a
                            // string column becomes an empty string.
                            objReportCardTestTypeList.Add(new ReportCardTestTypeList
                            {
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolStatus = Convert.ToString(dr["ExamToolStatus"]),
                                Session = Convert.ToString(dr["Session"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                UserName = Convert.ToString(dr["UserName"])

                            });
                        }
                    }
                }
                // The tool list is wrapped in a one-element list. On success responseObject
                // therefore always holds exactly one ReportCardTestTypeBO, even when no rows came
                // back.
                List<ReportCardTestTypeBO> objReportCardTestTypeBOList = new List<ReportCardTestTypeBO>();
                objReportCardTestTypeBOList.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });
                objResponse = new ResponseReportCardTestTypeBO();
                objResponse.responseObject = objReportCardTestTypeBOList;
                // The outcome comes from the row count. With 3 rows the result is code "1", "Show
                // Record" and RecordCount 3. With 0 rows it is code "0", "Record not found" and
                // RecordCount 0, while responseObject still holds the empty wrapper.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objResponse.responseCode = "1";
                    objResponse.responseMessage = "Show Record";
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;

                }
                else
                {
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Record not found";
                    objResponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // On any exception responseObject is null and RecordCount is not assigned here, so
                // callers must check responseCode before reading the list.
                objResponse = new ResponseReportCardTestTypeBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Inserts every name in ExamToolNameListMulti through ReportCard.AddOtherDetailsToolNew in
        /// one call. The names are passed as a table-valued parameter together with school, branch
        /// and creator ids.
        /// </summary>
        public ResponseReportCardTestTypeBO AddOtherDetailsToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponse = null;
            try
            {

                Hashtable httblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor clsCommandExecutor = new CommandExecutor(httblSetting["ConnectionString"].ToString(), true);
                // The DataTable shape must match the SQL table type the procedure expects, an int
                // RowNo followed by a string ExamToolName. SQL Server maps table-valued parameter
                // columns by position, so reordering these columns would misassign values.
                DataTable dt = new DataTable();
                dt.Columns.Add("RowNo", typeof(int));
                dt.Columns.Add("ExamToolName", typeof(string));



                // RowNo numbers the names from 1 in list order. For example, ["Oral", "Project"]
                // becomes the rows (1, "Oral") and (2, "Project").
                int counter = 1;

                // A null ExamToolNameListMulti throws here and ends in the catch response. An
                // empty list sends an empty table. Duplicate names are sent as separate rows with
                // different RowNo values.
                foreach (var tool in objReportCardTestTypeBO.ExamToolNameListMulti)
                {
                    dt.Rows.Add(counter++, tool);

                }


                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // The action is always "insert", whatever Action the request object carries.
                objSpParameters.Add("@Action", DbType.String, "insert", ParameterDirection.Input);

                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                // SqlDbType.Structured with a DataTable value sends the table as a table-valued
                // parameter, which is why AddSQL is used here instead of the DbType-based Add.
                objSpParameters.AddSQL("@ExamToolList", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);


                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery reads no result set, so the outcome of the insert is known only
                // through the two output parameters.
                clsCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AddOtherDetailsToolNew", objSpParameters);


                // Unlike the read methods, the code and message here are taken directly from the
                // procedure's @Rcode and @Rmessage. The caller relies on the procedure to report
                // success or failure.
                objResponse = new ResponseReportCardTestTypeBO
                {
                    responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode")),
                    responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage")),
                    responseObject = null
                };

            }
            catch (Exception ex)
            {
                objResponse = new ResponseReportCardTestTypeBO
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }

            return objResponse;
        }
        /// <summary>
        /// Mirrors GetOtherDetailsToolNew step for step but calls
        /// ReportCard.ShowGradeSubjectToolsNew. The procedure's rows must therefore carry the same
        /// six columns, and the response follows the same row-count rules.
        /// </summary>
        public ResponseReportCardTestTypeBO ShowGradeSubjectToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponse = null;
            try
            {
                Hashtable htCommandParameters = new Hashtable();
                Hashtable httblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor clsCommandExecutor = new CommandExecutor(httblSetting["ConnectionString"].ToString(), true);

                DataSet ds = new DataSet();
                string[] strTable = { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);

                // Same rule as the other reader: "getexamtools" in any letter case sends DBNull
                // for tool id, tool name and class.
                if (objReportCardTestTypeBO.Action.ToLower() == "getexamtools")
                {
                    objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                    objSpParameters.Add("@ExamToolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ExamToolName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);

                }
                else
                {
                    
                    objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                    objSpParameters.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                    objSpParameters.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                }
                
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The result table is named "TestList" and read by index, so the first result set
                // from this procedure is the one mapped below.
                clsCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowGradeSubjectToolsNew", ds, strTable, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // This assignment overwrites the same instance member that GetOtherDetailsToolNew
                // fills, so the last reader called on an instance determines its contents.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objReportCardTestTypeList.Add(new ReportCardTestTypeList
                            {
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolStatus = Convert.ToString(dr["ExamToolStatus"]),
                                Session = Convert.ToString(dr["Session"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                UserName = Convert.ToString(dr["UserName"])

                            });
                        }
                    }
                }
                List<ReportCardTestTypeBO> objReportCardTestTypeBOList = new List<ReportCardTestTypeBO>();
                objReportCardTestTypeBOList.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });
                objResponse = new ResponseReportCardTestTypeBO();
                objResponse.responseObject = objReportCardTestTypeBOList;
                // A non-empty first table gives "1" and its row count. An empty one gives "0" and
                // "Record not found", whatever the procedure put in @Rcode.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objResponse.responseCode = "1";
                    objResponse.responseMessage = "Show Record";
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;

                }
                else
                {
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Record not found";
                    objResponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseReportCardTestTypeBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Mirrors AddOtherDetailsToolNew but calls ReportCard.AddGradeSubjectToolNew. The same
        /// two-column table-valued parameter, the fixed "insert" action and the output-driven
        /// response apply.
        /// </summary>
        public ResponseReportCardTestTypeBO AddGradeSubjectToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponse = null;
            try
            {

                Hashtable httblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor clsCommandExecutor = new CommandExecutor(httblSetting["ConnectionString"].ToString(), true);
                DataTable dt = new DataTable();
                dt.Columns.Add("RowNo", typeof(int));
                dt.Columns.Add("ExamToolName", typeof(string));


                int counter = 1;

                // RowNo again starts at 1 for each call. A null list fails the call, and an empty
                // list sends an empty table.
                foreach (var tool in objReportCardTestTypeBO.ExamToolNameListMulti)
                {
                    dt.Rows.Add(counter++, tool);

                }


                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@Action", DbType.String, "insert", ParameterDirection.Input);

                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.AddSQL("@ExamToolList", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No rows are read back. The response below relies only on the procedure's output
                // parameters.
                clsCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AddGradeSubjectToolNew", objSpParameters);


                objResponse = new ResponseReportCardTestTypeBO
                {
                    responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode")),
                    responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage")),
                    responseObject = null
                };

            }
            catch (Exception ex)
            {
                objResponse = new ResponseReportCardTestTypeBO
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }

            return objResponse;
        }

        /// <summary>
        /// Loads tool id and name pairs filtered by branch, class, exam and subject for a dropdown
        /// and returns them in a ResponseClass. The message and code come from the procedure's
        /// outputs, while the count comes from the first table's row count.
        /// </summary>
        public ResponseClass<ExamToolList> GetToolNameForDropDownSubjectWise(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            try
            {
                string responsemessage = string.Empty;
                Hashtable htCommandParameters = new Hashtable();

                Hashtable httblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor clsCommandExecutor = new CommandExecutor(httblSetting["ConnectionString"].ToString(), true);


                DataSet ds = new DataSet();

                string[] strTable = { "semiToolList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Unlike the other read methods, the action is sent exactly as given, without
                // lowercasing.
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@SubjectId", DbType.Int32, objReportCardTestTypeBO.SubjectId, ParameterDirection.Input);

              

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The table filled is named "semiToolList" but is read below by index as
                // ds.Tables[0].
                clsCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "reportcard.gettoolnameFordropdownsubjectwise", ds, strTable, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));


                List<ExamToolList> list = new List<ExamToolList>();

                // Only ExamToolId and ExamToolName are read from each row. A DBNull ExamToolId
                // throws InvalidCastException and fails the whole call.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        list.Add(new ExamToolList
                        {
                            ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                            ExamToolName = Convert.ToString(dr["ExamToolName"])
                            


                        });
                    }
                }
                // The count argument is the first table's row count. With 5 rows the result
                // carries count 5 with the procedure's @Rmessage and @Rcode text. With 0 rows the
                // list is empty but not null.
                return new ResponseClass<ExamToolList>(responseMessage, responseCode, ds.Tables[0].Rows.Count, list);
            }
            catch (Exception ex)
            {
                // On failure the list argument is null, the count is 0 and the code is "0", so
                // callers must check the code before using the list.
                return new ResponseClass<ExamToolList>(ex.Message, "0", 0, null);
            }
        }

    }
}
