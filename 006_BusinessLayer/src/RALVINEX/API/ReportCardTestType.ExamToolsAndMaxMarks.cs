/*
 * Moves exam, exam-tool and maximum-marks data between callers and SQL Server stored procedures in
 * the ReportCard schema, as part of the partial class ReportCardTestType. Each method builds its
 * own command executor from the connection string in the application's "Setting" hashtable. It
 * binds fields of the request object as named parameters, adds @Rcode and @Rmessage outputs, and
 * runs one procedure. Four of the read methods fill the class-level field
 * objReportCardTestTypeList from the first result table and set the response code from the row
 * count, while the writers return the procedure's own output code and message. Two writers send
 * their rows as table-valued parameters, and every method catches exceptions and reports them as
 * code "0" with the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;

namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        public ResponseReportCardTestTypeBO GetExaminationClasswise(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO Response = null;
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string is read from HttpContext.Current.Application on every
                // call, so this works only inside an ASP.NET request. Outside one,
                // HttpContext.Current is null and the exception is caught below.
                dal.CommandExecutor objCmd = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "TestList" };

                dal.SpParameters prms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is lowercased before it is sent, so callers may pass it in any case. A
                // null Action throws NullReferenceException here, and the method returns code "0"
                // with that message.
                prms.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                prms.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                prms.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                prms.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                prms.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                // Output parameters get placeholder values. They are read back only after the
                // procedure has finished running.
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The first result set is given the name "TestList", but the code below reads it
                // by position as Tables[0].
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowExaminationClassWise", ds, (string[])TableNames, prms);

                string Rcode = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));

                // This sets the shared class-level field, not a local, so each call replaces
                // whatever list an earlier call on the same instance left there.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Convert.ToString turns a database NULL into an empty string, but
                        // Convert.ToInt32 throws on one. A NULL ExamId or BranchId therefore fails
                        // the whole call through the catch block instead of skipping the row.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            ExamId = Convert.ToInt32(dr["ExamId"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ExamCode = Convert.ToString(dr["ExamCode"]),
                            ExamStatus = Convert.ToString(dr["ExamStatus"]),
                            Session = Convert.ToString(dr["Session"]),
                            ExamCategory = Convert.ToString(dr["ExamCategory"]),
                            ExamMonth = Convert.ToString(dr["ExamMonth"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                        });
                    }
                }

                // Callers get the rows one level down: responseObject is a one-element list, and
                // its single ReportCardTestTypeBO holds the rows in ReportCardTestTypeList.
                List<ReportCardTestTypeBO> lstObject = new List<ReportCardTestTypeBO>();
                lstObject.Add(new ReportCardTestTypeBO
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });

                Response = new ResponseReportCardTestTypeBO();
                Response.responseObject = lstObject;
                // Worked case: three rows give code "1", "Show Record" and RecordCount 3. Zero
                // rows give code "0" and "Record not found", and responseObject still holds the
                // empty wrapper.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Response.responseCode = "1";
                    Response.responseMessage = "Show Record";
                    Response.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    Response.responseCode = "0";
                    Response.responseMessage = "Record not found";
                    Response.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                // On failure responseObject is null, unlike the empty-result path, so callers must
                // check the code before reading the list.
                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }

        /// <summary>
        /// Lists exam ids and names for one student in a branch, for the mobile app, using
        /// ReportCard.ShowExaminationClassWiseMobileApp. Unlike the other readers, it returns the
        /// generic ResponseClass and builds its list locally, so the shared field is left alone.
        /// </summary>
        public ResponseClass<ExamListMobileApp> GetExaminationClasswiseMobileApp(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            try
            {
                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCmd = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "ExamList" };

                dal.SpParameters prms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Only Action, StudentId and BranchId are sent here; class, session and school are
                // not passed.
                prms.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                prms.Add("@StudentId", DbType.Int32, objReportCardTestTypeBO.StudentId, ParameterDirection.Input);
                prms.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowExaminationClassWiseMobileApp", ds, (string[])TableNames, prms);

                string Rcode = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));

                List<ExamListMobileApp> lstObject = new List<ExamListMobileApp>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only ExamId and ExamName are read from each row. A NULL ExamId
                            // throws and is reported through the catch block.
                            lstObject.Add(new ExamListMobileApp
                            {
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"])
                            });
                        }
                    }
                    // The code and message are the procedure's @Rcode and @Rmessage, converted to
                    // strings. The count is the number of mapped rows, so two exam rows give a
                    // count of 2 whatever @Rcode says.
                    return new ResponseClass<ExamListMobileApp>(Rmessage, Rcode, lstObject.Count, lstObject);
                }
                else
                {
                    return new ResponseClass<ExamListMobileApp>("record not found", "0", 0, null);

                }
            }
            catch (Exception ex)
            {
                // A failure returns code "0", a count of 0, a null list and the exception message.
                return new ResponseClass<ExamListMobileApp>(ex.Message, "0", 0, null);

            }

        }

        /// <summary>
        /// Creates an exam tool with the given name for a session, branch and school, recording
        /// CreatedBy, using ReportCard.AddExamTool. Only the output code and message are read back.
        /// </summary>
        public ResponseReportCardTestTypeBO AddExamTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO Response = null;
            try
            {
                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCmd = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                dal.SpParameters prms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                prms.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                prms.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                prms.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                prms.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                // This method sends ExamToolName without trimming or checking it.
                prms.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                prms.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading result sets, so only the
                // output parameters carry the outcome.
                objCmd.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AddExamTool", prms);

                string Rcode = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));

                // @Rcode is passed through as text, so the procedure alone decides success or
                // refusal. This method adds no checks of the name or ids.
                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = Rcode;
                Response.responseMessage = Rmessage;
                Response.responseObject = null;

            }
            catch (Exception ex)
            {
                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }

        /// <summary>
        /// Lists exam tools using ReportCard.ShowExaminationTools. It sends exam id, tool id, tool
        /// name, class, session, branch and school, and uses the same wrapper shape and row-count
        /// code rule as GetExaminationClasswise.
        /// </summary>
        public ResponseReportCardTestTypeBO GetExaminationTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO Response = null;
            try
            {
                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCmd = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "TestList" };

                dal.SpParameters prms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                prms.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                prms.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                prms.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                prms.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                prms.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                prms.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                prms.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                prms.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowExaminationTools", ds, (string[])TableNames, prms);

                string Rcode = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));

                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // ExamToolId and BranchId must be non-NULL in every row, because
                        // Convert.ToInt32 throws on NULL. The string columns, including UserName,
                        // become empty strings instead.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                            ExamToolName = Convert.ToString(dr["ExamToolName"]),
                            ExamToolStatus = Convert.ToString(dr["ExamToolStatus"]),
                            Session = Convert.ToString(dr["Session"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            UserName = Convert.ToString(dr["UserName"]),
                        });
                    }
                }

                List<ReportCardTestTypeBO> lstObject = new List<ReportCardTestTypeBO>();
                lstObject.Add(new ReportCardTestTypeBO
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });

                Response = new ResponseReportCardTestTypeBO();
                Response.responseObject = lstObject;
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Response.responseCode = "1";
                    Response.responseMessage = "Show Record";
                    Response.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    Response.responseCode = "0";
                    Response.responseMessage = "Record not found";
                    Response.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }

        /// <summary>
        /// Assigns exam tools to subjects in bulk. Each entry of ExamSubjectToolList becomes one
        /// row of a table-valued parameter, sent to ReportCard.AssignExamToolsSubjectwise together
        /// with Action and CreatedBy.
        /// </summary>
        public ResponseReportCardTestTypeBO AssignToolsSubjectWise(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO Response = null;
            try
            {
                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCmd = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                // The columns are added without a type, so the DataTable stores every value as a
                // string, and the server converts them to the table type's columns. Keep this
                // column order in step with the database table type, because structured parameters
                // built from a DataTable are matched by position.
                DataTable dt = new DataTable();
                dt.Columns.Add("RowNo");
                dt.Columns.Add("SchoolId");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("Session");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("ExamId");
                dt.Columns.Add("SubjectId");
                dt.Columns.Add("ExamToolId");
                // RowNo numbers entries from 1 in list order: three entries get 1, 2 and 3. Two
                // entries with the same ids still get different RowNo values.
                int i = 1;
                foreach (ExamSubjectToolList dr in objReportCardTestTypeBO.ExamSubjectToolList)
                {
                    // A null ExamSubjectToolList throws in the foreach and comes back as code "0".
                    // An empty list sends an empty table to the procedure.
                    dt.Rows.Add(i, dr.SchoolId, dr.BranchId, dr.Session, dr.ClassId, dr.ExamId, dr.SubjectId, dr.ExamToolId);
                    i++;
                }

                dal.SpParameters prms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                prms.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                // AddSQL takes a SqlDbType rather than a DbType, because DbType has no Structured
                // member for table-valued parameters.
                prms.AddSQL("@ExamSubjectToolList", SqlDbType.Structured, dt, ParameterDirection.Input);
                prms.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AssignExamToolsSubjectwise", prms);

                string Rcode = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));

                // As with the other writers, the result is the procedure's own code and message,
                // and responseObject stays null.
                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = Rcode;
                Response.responseMessage = Rmessage;
                Response.responseObject = null;
            }
            catch (Exception ex)
            {
                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }

        /// <summary>
        /// Lists subject-wise tool assignments for an exam and class in a session, branch and
        /// school, using ReportCard.GetAssignedTools. It uses the same wrapper shape and row-count
        /// code rule as the other list methods.
        /// </summary>
        public ResponseReportCardTestTypeBO GetAssignedTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO Response = null;
            try
            {
                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCmd = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "TestList" };

                dal.SpParameters prms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                prms.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                prms.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                prms.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                prms.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                prms.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                prms.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAssignedTools", ds, (string[])TableNames, prms);

                string Rcode = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));

                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // ToolsList is copied as one string per row and is not split or parsed
                        // here. ExamId, SubjectId and ClassId must be non-NULL, or Convert.ToInt32
                        // throws and the call fails.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            ExamId = Convert.ToInt32(dr["ExamId"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            SubjectId = Convert.ToInt32(dr["SubjectId"]),
                            Session = Convert.ToString(dr["Session"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ToolsList = Convert.ToString(dr["ToolsList"]),
                        });
                    }
                }

                List<ReportCardTestTypeBO> lstObject = new List<ReportCardTestTypeBO>();
                lstObject.Add(new ReportCardTestTypeBO
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });

                Response = new ResponseReportCardTestTypeBO();
                Response.responseObject = lstObject;
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Response.responseCode = "1";
                    Response.responseMessage = "Show Record";
                    Response.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    Response.responseCode = "0";
                    Response.responseMessage = "Record not found";
                    Response.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }

        /// <summary>
        /// Sends one exam, class and subject, scoped by school, branch and session, to
        /// ReportCard.UnAssginTool. No tool id is passed, and only the procedure's code and message
        /// are returned.
        /// </summary>
        public ResponseReportCardTestTypeBO UnAssignTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO Response = null;
            try
            {
                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCmd = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "TestList" };

                dal.SpParameters prms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                prms.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                prms.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                prms.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                prms.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                prms.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                prms.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                prms.Add("@SubjectId", DbType.Int32, objReportCardTestTypeBO.SubjectId, ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.UnAssginTool", prms);

                string Rcode = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));

                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = Rcode;
                Response.responseMessage = Rmessage;
                Response.responseObject = null;

            }
            catch (Exception ex)
            {
                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }

        /// <summary>
        /// Reads assigned tools with their maximum marks and conversion values for an exam and
        /// class, using ReportCard.GetAssignedToolsWithMaxMarks. It uses the same wrapper shape and
        /// row-count code rule as the other readers.
        /// </summary>
        public ResponseReportCardTestTypeBO GetAssignedToolsWithMaxMarks(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO Response = null;
            try
            {
                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCmd = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "TestList" };

                dal.SpParameters prms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                prms.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                prms.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                prms.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                prms.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                prms.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                prms.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAssignedToolsWithMaxMarks", ds, (string[])TableNames, prms);

                string Rcode = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));

                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Several columns are renamed as they are read: ExamToolId becomes ToolId,
                        // ExamToolName becomes ToolName, AssignExamToolId becomes
                        // AssignedExamToolId and AssignedMaxMarks becomes AssignedMaximumMarks. A
                        // missing column name throws only at run time. The marks and ConvertNoInto
                        // are read as strings, so NULL gives an empty string, but a NULL in any of
                        // the five integer columns fails the call.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            Session = Convert.ToString(dr["Session"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SubjectName= Convert.ToString(dr["SubjectName"]),
                            SubjectId= Convert.ToInt32(dr["SubjectId"]),
                            ExamId = Convert.ToInt32(dr["ExamId"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ToolId= Convert.ToInt32(dr["ExamToolId"]),
                            ToolName = Convert.ToString(dr["ExamToolName"]),
                            AssignedExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                            AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"]),
                            ConvertNoInto = Convert.ToString(dr["ConvertNoInto"]),
                            UserName = Convert.ToString(dr["UserName"])
                        });
                    }
                }

                List<ReportCardTestTypeBO> lstObject = new List<ReportCardTestTypeBO>();
                lstObject.Add(new ReportCardTestTypeBO
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });

                Response = new ResponseReportCardTestTypeBO();
                Response.responseObject = lstObject;
                // RecordCount here is the number of tool-assignment rows, e.g. two subjects with
                // three tools each, returned as six rows, give 6.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Response.responseCode = "1";
                    Response.responseMessage = "Show Record";
                    Response.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    Response.responseCode = "0";
                    Response.responseMessage = "Record not found";
                    Response.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }

        public ResponseReportCardTestTypeBO UpdateAssignedMaxMarks(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO Response = null;
            try
            {
                // The table is built before any executor is created, so a null MaxMarksList fails
                // in the foreach before any database work and comes back as code "0".
                DataTable dt = new DataTable();
                dt.Columns.Add("AssignExamToolId");
                dt.Columns.Add("AssignedMaximumMarks");
                dt.Columns.Add("ConvertNoInto");
                foreach (MaxMarksList dr in objReportCardTestTypeBO.MaxMarksList)
                {
                    // Each row is keyed by AssignExamToolId, the value that
                    // GetAssignedToolsWithMaxMarks exposes as AssignedExamToolId. The columns are
                    // untyped, so the marks are sent as strings, and the column order must match
                    // the database table type.
                    dt.Rows.Add(dr.AssignExamToolId, dr.AssignedMaximumMarks,dr.ConvertNoInto);
                }

                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCmd = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "TestList" };

                dal.SpParameters prms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                prms.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                // Because the rows go as one structured parameter, the whole list reaches the
                // procedure in a single call.
                prms.AddSQL("@MaxMarksList", SqlDbType.Structured, dt, ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.UpdateAssignedMaxMarks", prms);

                string Rcode = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));

                // Unlike the other writers, this method never assigns responseObject, so it keeps
                // the response type's initial value.
                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = Rcode;
                Response.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                // Any exception, whether from building the table or running the procedure, comes
                // back as code "0" with its message and a null responseObject.
                Response = new ResponseReportCardTestTypeBO();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }
    }

}
