/*
 * Wraps the report-card stored procedures for co-scholastic, discipline and other-details exam
 * tools as methods of the partial ReportCardTestType class, and each method returns a
 * ResponseReportCardTestTypeBO. Every method reads the connection string from the
 * application-level "Setting" hashtable, builds SpParameters with @Rcode and @Rmessage outputs,
 * and runs one procedure. The read methods fill a DataSet and map its first table into
 * ReportCardTestTypeList rows held in the instance member objReportCardTestTypeList. That list is
 * wrapped in a one-element list of ReportCardTestTypeBO. The write methods pack the caller's items
 * into a DataTable sent as a structured parameter, then pass the procedure's own code and message
 * back. Any exception becomes a response with code "0" and the exception text instead of being
 * rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.RALVINEX.BO;
using dal;

namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        public ResponseReportCardTestTypeBO GetCoScholasticExaminationToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objresponse = null;
            try
            {
                Hashtable htSP = new Hashtable();
                // The connection string comes from the "Setting" Hashtable in application state.
                // If there is no current HTTP context, the dereference throws and the catch block
                // returns code "0" with that exception's message.
                CommandExecutor objCmdExecutor = new CommandExecutor(Convert.ToString((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet objDS = new DataSet();
                // This single name labels the first result set, which the mapping below reads as
                // Tables[0].
                string[] resultTables = { "TestList" };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                // Action is lower-cased before it is sent, so "LIST" and "list" reach the
                // procedure alike. A null Action throws here and ends in the catch block.
                objSpParameter.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameter.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameter.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                objSpParameter.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                objSpParameter.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameter.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameter.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills objDS with the procedure's result sets, naming the first one "TestList".
                // The output parameters are read back only after this call has run.
                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[ShowCoScholasticExaminationToolsSample]", objDS, resultTables, objSpParameter);
                string Rcode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                // Replaces the instance member objReportCardTestTypeList with a new empty list, so
                // a later call on the same instance discards the list an earlier call built.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (objDS != null && objDS.Tables[0].Rows.Count > 0)
                {
                    // Each row becomes one ReportCardTestTypeList. Convert.ToInt32 throws on a
                    // DBNull ExamToolId or BranchId, which sends the whole call to the catch
                    // block. Convert.ToString turns a DBNull text column into an empty string.
                    foreach (DataRow reader in objDS.Tables[0].Rows)
                    {
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                        {
                            ExamToolId=Convert.ToInt32(reader["ExamToolId"]),
                            ExamToolName = Convert.ToString(reader["ExamToolName"]),
                            ExamToolStatus = Convert.ToString(reader["ExamToolStatus"]),
                            Session = Convert.ToString(reader["Session"]),
                            BranchId=Convert.ToInt32(reader["BranchId"]),
                            UserName=Convert.ToString(reader["UserName"]),
                        });
                    }
                }
                // The rows are wrapped in a one-element list of ReportCardTestTypeBO, so callers
                // reach them through responseObject[0].ReportCardTestTypeList rather than
                // directly.
                List<ReportCardTestTypeBO> myobj = new List<ReportCardTestTypeBO>();
                myobj.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseObject = myobj;
                // Example: four rows give responseCode "1", "Show Record" and RecordCount 4. Zero
                // rows give "0", "Record not found" and RecordCount 0, and responseObject still
                // carries the empty wrapped list.
                if (objDS.Tables[0].Rows.Count > 0)
                {
                    objresponse.responseCode = "1";
                    objresponse.responseMessage = "Show Record";
                    objresponse.RecordCount = objDS.Tables[0].Rows.Count;
                }
                else
                {
                    objresponse.responseCode = "0";
                    objresponse.responseMessage = "Record not found";
                    objresponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one raised while mapping rows, yields code "0", the
                // exception message and a null responseObject. An empty result shares code "0" and
                // differs from a failure only by its message and its non-null responseObject.
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.responseObject = null;
                return objresponse;
            }
            return objresponse;
        }
        public ResponseReportCardTestTypeBO AssignCoScholasticToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objresponse = null;
            try
            {
                Hashtable htSP = new Hashtable();
                CommandExecutor objCmdExecutor = new CommandExecutor(Convert.ToString((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet objDS = new DataSet();
                // These columns are added without a type, so each defaults to string and the ids
                // are held as text. Rows are added by position, so this column order is the order
                // in which values reach @ExamSubjectToolList.
                DataTable List = new DataTable();
                List.Columns.Add("RowNo");
                List.Columns.Add("SchoolId");
                List.Columns.Add("BranchId");
                List.Columns.Add("ClassId");
                List.Columns.Add("ExamId");
                List.Columns.Add("ExamToolId");
                
                // RowNo is a 1-based running number: three items get RowNo 1, 2 and 3, in the
                // order the list enumerates them.
                int sno = 1;
                // A null ExamSubjectToolList throws here and is reported through the catch block.
                // An empty list sends a table with no rows.
                foreach (ExamSubjectToolList dr in objReportCardTestTypeBO.ExamSubjectToolList)
                {
                    // Each row carries only the five ids. CreatedBy is not part of the row and is
                    // sent once for the whole batch below.
                    List.Rows.Add(sno, dr.SchoolId, dr.BranchId, dr.ClassId, dr.ExamId, dr.ExamToolId);
                    sno++;
                }

                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                // The DataTable goes to the procedure as a structured (table-valued) parameter
                // through AddSQL, because it needs SqlDbType.Structured rather than a DbType.
                objSpParameter.AddSQL("@ExamSubjectToolList", SqlDbType.Structured, List, ParameterDirection.Input);
                objSpParameter.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No DataSet is passed to this call, so the outcome comes back only through the
                // two output parameters.
                objCmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[ReportCard].[AssignCoScholasticToolsSample]", objSpParameter);
                string Rcode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                objresponse = new ResponseReportCardTestTypeBO();
                // Rcode is the string form of the Int16 output, so an @Rcode of 1 becomes "1". If
                // the output comes back null or DBNull, Convert.ToString yields an empty string.
                objresponse.responseCode = Rcode;
                objresponse.responseMessage = Rmessage;
                objresponse.responseObject = null;

            }
            catch (Exception ex)
            {
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.responseObject = null;
                return objresponse;
            }
            return objresponse;
        }

        public ResponseReportCardTestTypeBO AddCoScholasticExamToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objresponse = null;
            try
            {
                CommandExecutor objCmdExecutor = new CommandExecutor(Convert.ToString((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                // These columns are typed int and string, unlike the untyped columns built by the
                // assign methods.
                DataTable ExamToolNameList = new DataTable();
                ExamToolNameList.Columns.Add("RowNo", typeof(int));
                ExamToolNameList.Columns.Add("ExamToolName", typeof(string));

                int sno = 1;
                foreach (string ExamToolName in objReportCardTestTypeBO.ExamToolNameListMulti)
                {
                    // sno++ stores the current number and then advances it, so the names "A" and
                    // "B" become rows (1, "A") and (2, "B"). A null ExamToolNameListMulti throws
                    // at the foreach and is caught below.
                    ExamToolNameList.Rows.Add(sno++, ExamToolName);
                }

                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                // Action is fixed to "insert" whatever the caller's Action holds, so this method
                // never reads objReportCardTestTypeBO.Action.
                objSpParameter.Add("@Action", DbType.String, "insert", ParameterDirection.Input);
                objSpParameter.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameter.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameter.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameter.AddSQL("@ExamToolList", SqlDbType.Structured, ExamToolNameList, ParameterDirection.Input);
                objSpParameter.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[ReportCard].[AddCoScholasticExamToolNew]", objSpParameter);

                string Rcode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                objresponse = new ResponseReportCardTestTypeBO()
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = null
                };
            }
            catch (Exception ex)
            {
                // This catch does not return early. Control falls through to the single return
                // below, with the same error-response shape as the other methods.
                objresponse = new ResponseReportCardTestTypeBO()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }

            return objresponse;
        }

        /// <summary>
        /// Lists discipline exam tools with the same parameters, column mapping and outcome rule as
        /// GetCoScholasticExaminationToolNew, but it runs
        /// [ReportCard].[ShowDisciplineExaminationToolsSample].
        /// </summary>
        public ResponseReportCardTestTypeBO GetDisciplineToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objresponse = null;
            try
            {
                Hashtable htSP = new Hashtable();
                CommandExecutor objCmdExecutor = new CommandExecutor(Convert.ToString((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet objDS = new DataSet();
                string[] resultTables = { "TestList" };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameter.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameter.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                objSpParameter.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                objSpParameter.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameter.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameter.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The tools come back in the first result set, named "TestList", and are mapped to
                // the same six fields as the co-scholastic listing.
                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[ShowDisciplineExaminationToolsSample]", objDS, resultTables, objSpParameter);
                string Rcode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                // As in the co-scholastic listing, every call overwrites the shared
                // objReportCardTestTypeList member.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (objDS != null && objDS.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow reader in objDS.Tables[0].Rows)
                    {
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                        {
                            ExamToolId = Convert.ToInt32(reader["ExamToolId"]),
                            ExamToolName = Convert.ToString(reader["ExamToolName"]),
                            ExamToolStatus = Convert.ToString(reader["ExamToolStatus"]),
                            Session = Convert.ToString(reader["Session"]),
                            BranchId = Convert.ToInt32(reader["BranchId"]),
                            UserName = Convert.ToString(reader["UserName"]),
                        });
                    }
                }
                List<ReportCardTestTypeBO> myobj = new List<ReportCardTestTypeBO>();
                myobj.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseObject = myobj;
                if (objDS.Tables[0].Rows.Count > 0)
                {
                    objresponse.responseCode = "1";
                    objresponse.responseMessage = "Show Record";
                    objresponse.RecordCount = objDS.Tables[0].Rows.Count;
                }
                else
                {
                    objresponse.responseCode = "0";
                    objresponse.responseMessage = "Record not found";
                    objresponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // After a failure the response carries no rows. objReportCardTestTypeList still
                // keeps whatever rows were added before the exception.
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.responseObject = null;
                return objresponse;
            }
            return objresponse;
        }
        public ResponseReportCardTestTypeBO AssignDisciplineToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objresponse = null;
            try
            {
                Hashtable htSP = new Hashtable();
                CommandExecutor objCmdExecutor = new CommandExecutor(Convert.ToString((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet objDS = new DataSet();
                DataTable List = new DataTable();
                List.Columns.Add("RowNo");
                List.Columns.Add("SchoolId");
                List.Columns.Add("BranchId");
                List.Columns.Add("ClassId");
                List.Columns.Add("ExamId");
                List.Columns.Add("ExamToolId");

                int sno = 1;
                // Each item's SchoolId, BranchId, ClassId, ExamId and ExamToolId fill one row. The
                // per-item ids let one batch span several classes or exams.
                foreach (ExamSubjectToolList dr in objReportCardTestTypeBO.ExamSubjectToolList)
                {
                    List.Rows.Add(sno, dr.SchoolId, dr.BranchId, dr.ClassId, dr.ExamId, dr.ExamToolId);
                    sno++;
                }

                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameter.AddSQL("@ExamSubjectToolList", SqlDbType.Structured, List, ParameterDirection.Input);
                objSpParameter.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the procedure name sets this call apart from the co-scholastic assignment.
                objCmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[ReportCard].[AssignDisciplineToolsSample]", objSpParameter);
                string Rcode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseCode = Rcode;
                objresponse.responseMessage = Rmessage;
                objresponse.responseObject = null;

            }
            catch (Exception ex)
            {
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.responseObject = null;
                return objresponse;
            }
            return objresponse;
        }

        /// <summary>
        /// Lists discipline tool assignments from ReportCard.[GetDisciplineAssignedToolsSample],
        /// filtered by exam, class, branch and school. Unlike the tool listings, it sends no tool
        /// id or name.
        /// </summary>
        public ResponseReportCardTestTypeBO GetDisciplineAssignedToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objresponse = null;
            try
            {
                Hashtable htSP = new Hashtable();
                CommandExecutor objCmdExecutor = new CommandExecutor(Convert.ToString((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet objDS = new DataSet();
                string[] resultTables = { "TestList" };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameter.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameter.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameter.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameter.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.[GetDisciplineAssignedToolsSample]", objDS, resultTables, objSpParameter);
                string Rcode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (objDS != null && objDS.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow reader in objDS.Tables[0].Rows)
                    {
                        // These rows describe assignments rather than tools. The ExamToolName
                        // column fills ToolsList, and AssignExamToolId, ExamId and ClassId go
                        // through Convert.ToInt32, so a DBNull in any of them fails the whole
                        // call.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()

                        {
                            ExamId = Convert.ToInt32(reader["ExamId"]),
                            ExamName = Convert.ToString(reader["ExamName"]),
                            Session = Convert.ToString(reader["Session"]),
                            ClassId=Convert.ToInt32(reader["ClassId"]),
                            ClassName = Convert.ToString(reader["ClassName"]),
                            ToolsList = Convert.ToString(reader["ExamToolName"]),
                            AssignExamToolId = Convert.ToInt32(reader["AssignExamToolId"])
                        });
                    }
                }
                List<ReportCardTestTypeBO> myobj = new List<ReportCardTestTypeBO>();
                myobj.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseObject = myobj;
                // The outcome rule matches the tool listings: the row count alone picks "1"/"Show
                // Record" or "0"/"Record not found".
                if (objDS.Tables[0].Rows.Count > 0)
                {
                    objresponse.responseCode = "1";
                    objresponse.responseMessage = "Show Record";
                    objresponse.RecordCount = objDS.Tables[0].Rows.Count;
                }
                else
                {
                    objresponse.responseCode = "0";
                    objresponse.responseMessage = "Record not found";
                    objresponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.responseObject = null;
                return objresponse;
            }
            return objresponse;
        }

        public ResponseReportCardTestTypeBO AssignOtherDetailsToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objresponse = null;
            try
            {
                Hashtable htSP = new Hashtable();
                CommandExecutor objCmdExecutor = new CommandExecutor(Convert.ToString((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet objDS = new DataSet();
                DataTable List = new DataTable();
                List.Columns.Add("RowNo");
                List.Columns.Add("SchoolId");
                List.Columns.Add("BranchId");
                List.Columns.Add("ClassId");
                List.Columns.Add("ExamId");
                List.Columns.Add("ExamToolId");

                int sno = 1;
                // Items are added in list order, and RowNo restarts at 1 on every call because sno
                // is a local variable.
                foreach (ExamSubjectToolList dr in objReportCardTestTypeBO.ExamSubjectToolList)
                {
                    List.Rows.Add(sno, dr.SchoolId, dr.BranchId, dr.ClassId, dr.ExamId, dr.ExamToolId);
                    sno++;
                }

                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameter.AddSQL("@ExamSubjectToolList", SqlDbType.Structured, List, ParameterDirection.Input);
                objSpParameter.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[ReportCard].[AssignOtherDetailsToolsSample]", objSpParameter);
                string Rcode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseCode = Rcode;
                objresponse.responseMessage = Rmessage;
                objresponse.responseObject = null;

            }
            catch (Exception ex)
            {
                // Code "0" here carries an exception message rather than one from @Rmessage.
                // responseObject is null in both the success and the failure case.
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.responseObject = null;
                return objresponse;
            }
            return objresponse;
        }

        /// <summary>
        /// Lists other-details tool assignments from
        /// ReportCard.[GetOtherDetailsAssignedToolsSample], with the same filters, row mapping and
        /// outcome rule as GetDisciplineAssignedToolsNew.
        /// </summary>
        public ResponseReportCardTestTypeBO GetOtherDetailsAssignedToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objresponse = null;
            try
            {
                Hashtable htSP = new Hashtable();
                CommandExecutor objCmdExecutor = new CommandExecutor(Convert.ToString((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet objDS = new DataSet();
                string[] resultTables = { "TestList" };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameter.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameter.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameter.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameter.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.[GetOtherDetailsAssignedToolsSample]", objDS, resultTables, objSpParameter);
                string Rcode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                // The new list again replaces the instance member, so an instance that served a
                // discipline lookup loses that list when this method runs.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (objDS != null && objDS.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow reader in objDS.Tables[0].Rows)
                    {
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()

                        {
                            ExamId = Convert.ToInt32(reader["ExamId"]),
                            ExamName = Convert.ToString(reader["ExamName"]),
                            Session = Convert.ToString(reader["Session"]),
                            ClassId = Convert.ToInt32(reader["ClassId"]),
                            ClassName = Convert.ToString(reader["ClassName"]),
                            ToolsList = Convert.ToString(reader["ExamToolName"]),
                            AssignExamToolId = Convert.ToInt32(reader["AssignExamToolId"])
                        });
                    }
                }
                List<ReportCardTestTypeBO> myobj = new List<ReportCardTestTypeBO>();
                myobj.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseObject = myobj;
                // An empty result still returns the wrapped empty list with RecordCount 0 and code
                // "0". An exception also returns code "0", but with a null responseObject.
                if (objDS.Tables[0].Rows.Count > 0)
                {
                    objresponse.responseCode = "1";
                    objresponse.responseMessage = "Show Record";
                    objresponse.RecordCount = objDS.Tables[0].Rows.Count;
                }
                else
                {
                    objresponse.responseCode = "0";
                    objresponse.responseMessage = "Record not found";
                    objresponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                objresponse = new ResponseReportCardTestTypeBO();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.responseObject = null;
                return objresponse;
            }
            return objresponse;
        }

    }
}
