/*
 * Data-access methods for report-card examinations, exam tools and the assignment of tools to
 * subjects, each running one stored procedure. Every method follows the same path: it reads the
 * connection string from the application-wide "Setting" hashtable, builds an SpParameters set that
 * always ends with the @Rcode and @Rmessage output parameters, runs the procedure through a
 * CommandExecutor, and wraps the outcome in a ResponseReportCardTestTypeBO. The read methods map
 * the first result table into the class-level objReportCardTestTypeList and nest it in a
 * one-element list. The write methods first copy a caller-supplied collection into a DataTable
 * that is sent as a table-valued parameter. Every exception is caught and returned as code "0"
 * with the exception message.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        public ResponseReportCardTestTypeBO GetExaminationNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {
                // HttpContext.Current is null outside an ASP.NET request, and a missing "Setting"
                // entry also leaves nothing to index. Either case raises an exception here, which
                // the catch block turns into a code "0" response.
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)appSettings["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(connectionString, true);
                {
                    DataSet ds = new DataSet();
                    string[] tables = { "TestList" };
                    SpParameters sPparams = new SpParameters(RdbmsType.SqlServer);
                    {
                        // Action is lower-cased before it is sent, so "List" and "list" reach the
                        // procedure as the same value. A null Action throws here, which the catch
                        // reports as a failed call.
                        sPparams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                        sPparams.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                        sPparams.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                        sPparams.Add("@ExamName", DbType.String, objReportCardTestTypeBO.ExamName, ParameterDirection.Input);
                        sPparams.Add("@ExamCategory", DbType.String, objReportCardTestTypeBO.ExamCategory, ParameterDirection.Input);
                        sPparams.Add("@ExamMonth", DbType.String, objReportCardTestTypeBO.ExamMonth, ParameterDirection.Input);
                        sPparams.Add("@ExamCode", DbType.String, objReportCardTestTypeBO.ExamCode, ParameterDirection.Input);
                        sPparams.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                        sPparams.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                        sPparams.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                        sPparams.Add("@DisplayExamName", DbType.String, objReportCardTestTypeBO.DisplayExamName, ParameterDirection.Input);
                        // The business object's property names differ from the procedure's
                        // parameter names here: ResultDeclaration feeds @ResultDecDate, and
                        // ReAppearStart and ReAppearEnd feed the @ReAppearForm pair. All three are
                        // passed as strings, not dates.
                        sPparams.Add("@ResultDecDate", DbType.String, objReportCardTestTypeBO.ResultDeclaration, ParameterDirection.Input);
                        sPparams.Add("@ReAppearFormStart", DbType.String, objReportCardTestTypeBO.ReAppearStart, ParameterDirection.Input);
                        sPparams.Add("@ReAppearFormEnd", DbType.String, objReportCardTestTypeBO.ReAppearEnd, ParameterDirection.Input);
                        // The output parameters must be registered before execution so their
                        // values can be read back through GetOutputParamValue once the procedure
                        // has run.
                        sPparams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        sPparams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    };
                    // The returned result set is loaded into ds under the table name "TestList".
                    // Only ds.Tables[0] is read afterwards, so any further result sets the
                    // procedure returns are ignored.
                    ce.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowExaminationUNI", ds, tables, sPparams);


                    string Rcode = Convert.ToString(sPparams.GetOutputParamValue("@Rcode"));
                    string Rmessage = Convert.ToString(sPparams.GetOutputParamValue("@Rmessage"));
                    // objReportCardTestTypeList is replaced on every call. The response holds a
                    // reference to this instance, so a later call on the same object starts a new
                    // list and does not change an earlier response.
                    objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                    // If the procedure produced no result table at all, Tables[0] throws. The
                    // catch block then reports the call as failed instead of returning "Record not
                    // found".
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Columns read with a bare Convert.ToInt32, such as ExamId, ClassId or
                            // CreatedBy, must never be NULL, because Convert.ToInt32(DBNull.Value)
                            // throws. One such row aborts the whole call with code "0". Bare
                            // Convert.ToString calls turn NULL into an empty string. The guarded
                            // columns fall back to "" or 0, and the dates are formatted as
                            // dd/MM/yyyy text, so a NULL ResultDeclareDate becomes "" rather than
                            // an error.
                            objReportCardTestTypeList.Add(new ReportCardTestTypeList
                            {
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                DisplayExamName = Convert.ToString(dr["DisplayExamName"]),
                                ExamCode = Convert.ToString(dr["ExamCode"]),
                                Session = Convert.ToString(dr["Session"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ExamStatus = Convert.ToString(dr["ExamStatus"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamMonth = Convert.ToString(dr["ExamMonth"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                SectionName = dr["SectionName"] != DBNull.Value ? Convert.ToString(dr["SectionName"]) : "",
                                ReappearFormStart = dr["ReappearFormStart"] != DBNull.Value ? Convert.ToDateTime(dr["ReappearFormStart"]).ToString("dd/MM/yyyy") : "",
                                ReappearFormEnd = dr["ReappearFormEnd"] != DBNull.Value ? Convert.ToDateTime(dr["ReappearFormEnd"]).ToString("dd/MM/yyyy") : "",
                                ResultDeclareDate = dr["ResultDeclareDate"] != DBNull.Value ? Convert.ToDateTime(dr["ResultDeclareDate"]).ToString("dd/MM/yyyy") : "",
                                ExamType = dr["ExamType"] != DBNull.Value ? Convert.ToString(dr["ExamType"]) : "",
                                IsResultLock = dr["IsResultLock"] != DBNull.Value ? Convert.ToInt32(dr["IsResultLock"]) : 0,
                                Status = dr["Status"] != DBNull.Value ? Convert.ToInt32(dr["Status"]) : 0,
                                AcademicClassId = dr["AcademicClassId"] != DBNull.Value ? Convert.ToInt32(dr["AcademicClassId"]) : 0,
                                AcademicSectionId = dr["AcademicSectionId"] != DBNull.Value ? Convert.ToInt32(dr["AcademicSectionId"]) : 0,
                                AcademicSemesterNo = dr["AcademicSemesterNo"] != DBNull.Value ? Convert.ToInt32(dr["AcademicSemesterNo"]) : 0,
                                AcademicSession = dr["AcademicSession"] != DBNull.Value ? Convert.ToInt32(dr["AcademicSession"]) : 0
                            });
                        }
                    }


                    // The rows are nested inside a single ReportCardTestTypeBO, so a successful
                    // response always carries exactly one element, even when the inner list is
                    // empty.
                    List<ReportCardTestTypeBO> listobj = new List<ReportCardTestTypeBO>();
                    listobj.Add(new ReportCardTestTypeBO
                    {
                        ReportCardTestTypeList = objReportCardTestTypeList,
                    });

                    response = new ResponseReportCardTestTypeBO();

                    response.responseObject = listobj;

                    // RecordCount is the raw row count of the first table. For example, 12
                    // returned rows give code "1" and RecordCount 12. Zero rows give code "0"
                    // while responseObject still holds the empty wrapper.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = Rmessage;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;
                    }


                }

            }
            catch (Exception ex)
            {
                // On failure, responseObject is null and RecordCount is never assigned, so callers
                // should check responseCode before using either.
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        public ResponseReportCardTestTypeBO GetExaminationToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)appSettings["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(connectionString, true);
                {
                    DataSet ds = new DataSet();
                    string[] tables = { "TestList" };
                    SpParameters sPparams = new SpParameters(RdbmsType.SqlServer);
                    {
                        sPparams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                        sPparams.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                        sPparams.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                        sPparams.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                        sPparams.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                        sPparams.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                        sPparams.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                        sPparams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        sPparams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    };
                    // The procedure's result set is read only from the first table. The @Rcode
                    // value is read back below but does not decide the response code; the row
                    // count does.
                    ce.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowExaminationToolsDev", ds, tables, sPparams);


                    string Rcode = Convert.ToString(sPparams.GetOutputParamValue("@Rcode"));
                    string Rmessage = Convert.ToString(sPparams.GetOutputParamValue("@Rmessage"));
                    // This reuses the same class-level list as the other read methods, replacing
                    // it with a fresh instance for this call.
                    objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only six properties are filled for a tool row. ExamToolId and
                            // BranchId must be non-NULL, or Convert.ToInt32 throws and the whole
                            // call fails with code "0". The other fields of ReportCardTestTypeList
                            // keep their defaults.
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


                    List<ReportCardTestTypeBO> listobj = new List<ReportCardTestTypeBO>();
                    listobj.Add(new ReportCardTestTypeBO
                    {
                        ReportCardTestTypeList = objReportCardTestTypeList,
                    });

                    response = new ResponseReportCardTestTypeBO();

                    response.responseObject = listobj;

                    // With rows present the code is "1" and the message is "Show Record". With
                    // none the code is "0" and the message is "Record not found".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;
                    }


                }
            }
            catch (Exception ex)
            {

                // Any failure, including a missing table or a NULL integer column, ends here with
                // code "0" and the exception's message.
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;

        }
        public ResponseReportCardTestTypeBO AssignToolsSubjectWiseNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)appSettings["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(connectionString, true);
                {
                    DataSet ds = new DataSet();
                    // This DataTable is sent as a table-valued parameter. SQL Server matches its
                    // columns to the table type by position, so their order must match the type's
                    // column order. Columns added by name alone are string columns, so the numeric
                    // values are stored as text and converted by the server.
                    DataTable StList = new DataTable();
                    StList.Columns.Add("RowNo");
                    StList.Columns.Add("SchoolId");
                    StList.Columns.Add("BranchId");
                    StList.Columns.Add("ClassId");
                    StList.Columns.Add("ExamId");
                    StList.Columns.Add("SubjectId");
                    StList.Columns.Add("ExamToolId");
                    // RowNo numbers the entries from 1 in list order. For example, three entries
                    // give RowNo 1, 2 and 3.
                    int i = 1;
                    // A null ExamSubjectToolList throws here and is reported as code "0". An empty
                    // list sends an empty table to the procedure.
                    foreach (ExamSubjectToolList subj in objReportCardTestTypeBO.ExamSubjectToolList)
                    {
                        StList.Rows.Add(
                            i,
                            subj.SchoolId,
                            subj.BranchId,
                            subj.ClassId,
                            subj.ExamId,
                            subj.SubjectId,
                            subj.ExamToolId);
                        i++;
                    }

                    SpParameters sPparams = new SpParameters(RdbmsType.SqlServer);
                    {
                        sPparams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                        // AddSQL with SqlDbType.Structured is used because a DataTable cannot be
                        // expressed as one of the DbType values that Add takes.
                        sPparams.AddSQL("@ExamSubjectToolList", SqlDbType.Structured, StList, ParameterDirection.Input);
                        sPparams.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                        sPparams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        sPparams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    };
                    // ExecuteDBQuery is used because this procedure's result rows are not read.
                    // Only the output parameters matter, and ds is not filled.
                    ce.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AssignExamToolsSubjectwiseDev", sPparams);


                    string Rcode = Convert.ToString(sPparams.GetOutputParamValue("@Rcode"));
                    string Rmessage = Convert.ToString(sPparams.GetOutputParamValue("@Rmessage"));

                    response = new ResponseReportCardTestTypeBO();

                    // The response code is whatever the procedure set, as text. For example, an
                    // @Rcode of 1 becomes "1". No rows are returned, so responseObject stays null
                    // even on success.
                    response.responseCode = Rcode;
                    response.responseMessage = Rmessage;
                    response.responseObject = null;



                }

            }
            catch (Exception ex)
            {
                // A failed call reports code "0" with the exception's message, in the same shape
                // as the procedure's own outputs.
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Reads existing tool assignments for an exam, class, branch and school through
        /// ReportCard.GetAssignedToolsDev. The rows carry AssignExamToolId, the key that
        /// UnAssignToolsNew sends back to remove an assignment.
        /// </summary>
        public ResponseReportCardTestTypeBO GetAssignedToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)appSettings["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(connectionString, true);
                {
                    DataSet ds = new DataSet();
                    string[] tables = { "TestList" };
                    SpParameters sPparams = new SpParameters(RdbmsType.SqlServer);
                    {
                        sPparams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                        sPparams.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                        sPparams.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                        sPparams.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                        sPparams.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                        sPparams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        sPparams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    };
                    // The first table holds one row per assignment. Other result sets are not
                    // read.
                    ce.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAssignedToolsDev", ds, tables, sPparams);



                    string Rcode = Convert.ToString(sPparams.GetOutputParamValue("@Rcode"));
                    string Rmessage = Convert.ToString(sPparams.GetOutputParamValue("@Rmessage"));
                    objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // ToolsList is read as plain text. AssignExamToolId, SubjectId, ExamId
                            // and ClassId must be non-NULL, or the whole call fails with code "0".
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
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                            });
                        }
                    }


                    List<ReportCardTestTypeBO> listobj = new List<ReportCardTestTypeBO>();
                    listobj.Add(new ReportCardTestTypeBO
                    {
                        ReportCardTestTypeList = objReportCardTestTypeList,
                    });

                    response = new ResponseReportCardTestTypeBO();

                    response.responseObject = listobj;

                    // The status depends only on the row count. "Show Record" is returned
                    // regardless of what the procedure placed in @Rmessage.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;
                    }


                }

            }
            catch (Exception ex)
            {
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        public ResponseReportCardTestTypeBO UnAssignToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)appSettings["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(connectionString, true);
                {

                    // The column order here must match the table type behind @DeleteToolsList.
                    // Unlike the assignment table, this one has no RowNo column and does include
                    // Session.
                    DataTable StList = new DataTable();
                    StList.Columns.Add("SchoolId");
                    StList.Columns.Add("BranchId");
                    StList.Columns.Add("Session");
                    StList.Columns.Add("ClassId");
                    StList.Columns.Add("ExamId");
                    StList.Columns.Add("SubjectId");
                    StList.Columns.Add("AssignExamToolId");

                    // Rows are copied in list order with no numbering. A null DeleteToolsList
                    // throws and is reported as code "0"; an empty one sends an empty table.
                    foreach (UnassignTools SchoolList in objReportCardTestTypeBO.DeleteToolsList)
                    {
                        StList.Rows.Add(
                            SchoolList.SchoolId,
                            SchoolList.BranchId,
                            SchoolList.Session,
                            SchoolList.ClassId,
                            SchoolList.ExamId,
                            SchoolList.SubjectId,
                            SchoolList.AssignExamToolId);
                    }

                    SpParameters sPparams = new SpParameters(RdbmsType.SqlServer);
                    {
                        sPparams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                        // The DataTable is passed as a structured parameter so the whole batch
                        // reaches the procedure in a single call.
                        sPparams.AddSQL("@DeleteToolsList", SqlDbType.Structured, StList, ParameterDirection.Input);
                        sPparams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        sPparams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    };
                    // Only the output parameters are read after this call, so no DataSet is
                    // needed.
                    ce.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.UnAssginToolDev", sPparams);


                    string Rcode = Convert.ToString(sPparams.GetOutputParamValue("@Rcode"));
                    string Rmessage = Convert.ToString(sPparams.GetOutputParamValue("@Rmessage"));

                    response = new ResponseReportCardTestTypeBO();

                    // Success or failure is decided entirely by the procedure's output values,
                    // which are passed through unchanged.
                    response.responseCode = Rcode;
                    response.responseMessage = Rmessage;
                    response.responseObject = null;



                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a failure inside the procedure call, become code "0" with
                // the exception's message.
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;

        }
        /// <summary>
        /// Creates an examination for several classes at once through
        /// ReportCard.CreateExaminationNew. The exam fields are passed as scalar parameters, and
        /// the target classes go in a numbered table-valued parameter.
        /// </summary>
        public ResponseReportCardTestTypeBO CreateExaminationNewSchl(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)appSettings["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(connectionString, true);
                {
                    DataSet ds = new DataSet();
                    // The table carries only RowNo and ClassId, in that order, to match the table
                    // type behind @ClassList.
                    DataTable ClassList = new DataTable();
                    ClassList.Columns.Add("RowNo");
                    ClassList.Columns.Add("ClassId");
                    int i = 1;
                    // Each class gets the next RowNo starting at 1. For example, ClassIdList [7,
                    // 9] becomes rows (1, 7) and (2, 9). A null ClassIdList throws and is reported
                    // as code "0".
                    foreach (ClassIdList AddClass in objReportCardTestTypeBO.ClassIdList)
                    {
                        ClassList.Rows.Add(
                            i,
                            AddClass.ClassId);
                        i++;
                    }

                    SpParameters sPparams = new SpParameters(RdbmsType.SqlServer);
                    {
                        sPparams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                        sPparams.Add("@ExamName", DbType.String, objReportCardTestTypeBO.ExamName, ParameterDirection.Input);
                        sPparams.Add("@ExamCode", DbType.String, objReportCardTestTypeBO.ExamCode, ParameterDirection.Input);
                        sPparams.Add("@ExamCategory", DbType.String, objReportCardTestTypeBO.ExamCategory, ParameterDirection.Input);
                        sPparams.Add("@ExamMonth", DbType.String, objReportCardTestTypeBO.ExamMonth, ParameterDirection.Input);
                        sPparams.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                        sPparams.Add("@ExamStatus", DbType.String, objReportCardTestTypeBO.ExamStatus, ParameterDirection.Input);
                        sPparams.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                        sPparams.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                        // The class table is added with AddSQL as a structured parameter,
                        // alongside the scalar exam fields added with Add.
                        sPparams.AddSQL("@ClassList", SqlDbType.Structured, ClassList, ParameterDirection.Input);
                        sPparams.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                        sPparams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        sPparams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    };
                    // No result set is read, so ds stays empty. The outcome comes only from the
                    // @Rcode and @Rmessage output values.
                    ce.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.CreateExaminationNew", sPparams);


                    string Rcode = Convert.ToString(sPparams.GetOutputParamValue("@Rcode"));
                    string Rmessage = Convert.ToString(sPparams.GetOutputParamValue("@Rmessage"));

                    response = new ResponseReportCardTestTypeBO();

                    // The procedure's own code and message are returned as they are, and
                    // responseObject stays null in every case.
                    response.responseCode = Rcode;
                    response.responseMessage = Rmessage;
                    response.responseObject = null;




                }
            }
            catch (Exception ex)
            {

                // A failure anywhere in this method, including building the class table, is
                // reported as code "0" with the exception's message.
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
    }
}
