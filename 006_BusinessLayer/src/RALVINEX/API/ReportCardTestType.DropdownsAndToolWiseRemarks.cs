/*
 * Each public method follows one pattern: it reads the connection string from the "Setting"
 * hashtable in the web application state, binds fields of a ReportCardTestTypeBO to stored
 * procedure parameters, runs the procedure, and wraps the outcome in a response object. The read
 * methods fill one named result table and turn each row into a typed list item. The write methods
 * only read back the @Rcode and @Rmessage output parameters. Most read methods also assign the
 * class-level objReportCardTestTypeList, so that member holds whichever list was built most
 * recently on the instance. Every method catches any exception and returns it as a response with
 * code "0", so callers never see a thrown error.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        public ResponseClass<ExamToolList> GetToolNameForDropDown(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            try
            {
                Hashtable htConnectionString = new Hashtable();
                // Reads the application-wide "Setting" hashtable. Outside an HTTP request
                // HttpContext.Current is null, and the catch below turns the resulting
                // NullReferenceException into a code "0" response.
                htConnectionString = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDal = new CommandExecutor((string)htConnectionString["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                // This name is given to the first table the procedure returns. The mapping below
                // still reads that table by index 0, not by name.
                string[] objTableNames = new string[] { "semiToolList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters, and the initial values 0 and "" only
                // fix their types. The stored procedure writes the real values, which are read
                // back after execution.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objDal.ExecuteDataSet(CommandType.StoredProcedure, "reportcard.gettoolnameFordropdown", objDataSet, objTableNames, objSpParameters);
                // Output values are read only after ExecuteDataSet has returned. Convert.ToString
                // turns the Int16 code into text, so a procedure result of 1 reaches the caller as
                // "1".
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<ExamToolList> objList = new List<ExamToolList>();
                // Every column is read by name, so a procedure that drops or renames ExamToolId or
                // ExamToolName throws here. A NULL ExamToolId also makes Convert.ToInt32 throw,
                // and in both cases the catch returns code "0".
                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        objList.Add(new ExamToolList()
                        {
                            ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                            ExamToolName = Convert.ToString(dr["ExamToolName"]),
                        });
                    }
                }
                // The record count comes straight from the first table, so an empty result gives a
                // count of 0 with an empty list, not a null one. The code and message still come
                // from the procedure.
                return new ResponseClass<ExamToolList>(Rmessage, Rcode, objDataSet.Tables[0].Rows.Count, objList);
            }
            catch (Exception ex)
            {
                // Any failure, from a missing setting through a database error to a bad column,
                // comes back as code "0" with the exception text and a null list. Callers must
                // check for null before using the list.
                return new ResponseClass<ExamToolList>(ex.Message, "0", 0, null);
            }
        }
        public ResponseReportCardTestTypeBO GetExaminationToolSubjectWise(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objUserDetailBO = null;
            try
            {
                Hashtable htConnectionString = new Hashtable();
                htConnectionString = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDal = new CommandExecutor((string)htConnectionString["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                string[] objTableNames = new string[] { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@SubjectId", DbType.Int32, objReportCardTestTypeBO.SubjectId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objDal.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetExaminationToolSubjectWise", objDataSet, objTableNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // Assigns the class-level list rather than a local one, so the list object
                // returned to the caller is also left on the instance after the call.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                        {
                            ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                            ExamToolName = Convert.ToString(dr["ExamToolName"]),
                        });
                    }
                }

                // The rows are wrapped as a single ReportCardTestTypeBO inside a one-element list.
                // Callers read responseObject[0].ReportCardTestTypeList, and that wrapper exists
                // even when there are no rows.
                List<ReportCardTestTypeBO> objUserDetailList = new List<ReportCardTestTypeBO>();
                objUserDetailList.Add(new ReportCardTestTypeBO
                {
                    ReportCardTestTypeList = objReportCardTestTypeList,
                });
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseObject = objUserDetailList;
                // Code "1" with "Show Record" means at least one row was returned. Code "0" with
                // "Record not found" means none. The catch also uses code "0", so an empty result
                // and a failure can only be told apart by the message or by responseObject being
                // null.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objUserDetailBO.responseCode = "1";
                    objUserDetailBO.responseMessage = "Show Record";
                    objUserDetailBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                }
                else
                {
                    objUserDetailBO.responseCode = "0";
                    objUserDetailBO.responseMessage = "Record not found";
                    objUserDetailBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // On failure a fresh response replaces any partly built one. It carries the
                // exception text and a null responseObject, and RecordCount is left unset here.
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseCode = "0";
                objUserDetailBO.responseMessage = ex.Message;
                objUserDetailBO.responseObject = null;
                return objUserDetailBO;
            }
            return objUserDetailBO;
        }
        /// <summary>
        /// Writes a tool-wise remark row through ReportCard.AddRemarksToolwise and returns only the
        /// procedure's code and message. The caller gets no data back, so success or failure must
        /// be judged from responseCode.
        /// </summary>
        public ResponseReportCardTestTypeBO AddRemarksToolwise(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objUserDetailBO = null;
            try
            {
                Hashtable htConnectionString = new Hashtable();
                htConnectionString = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDal = new CommandExecutor((string)htConnectionString["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action is lowercased before it is sent, so "ADD" and "add" reach the procedure
                // the same way. A null Action throws here, and the catch then reports it as code
                // "0".
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                objSpParameters.Add("@ParentToolId", DbType.Int32, objReportCardTestTypeBO.ParentToolId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used because this procedure is not read for a result set. The
                // output parameters are the only result this method uses.
                objDal.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AddRemarksToolwise", objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // Unlike the read methods, the code and message come straight from the procedure's
                // outputs, so their meaning depends on what ReportCard.AddRemarksToolwise writes
                // into @Rcode.
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseCode = Rcode;
                objUserDetailBO.responseMessage = Rmessage;
                objUserDetailBO.responseObject = null;
            }
            catch (Exception ex)
            {
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseCode = "0";
                objUserDetailBO.responseMessage = ex.Message;
                objUserDetailBO.responseObject = null;
                return objUserDetailBO;
            }
            return objUserDetailBO;
        }
        /// <summary>
        /// Fetches the stored tool-wise remark entries for one exam, tool, class, parent tool,
        /// session, branch and school, using the lowercased Action. Each row becomes a full
        /// ReportCardTestTypeList item with tool, exam, class, parent tool, session, branch and
        /// user fields.
        /// </summary>
        public ResponseReportCardTestTypeBO GetRemarksExaminationTool_ToolWise(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objUserDetailBO = null;
            try
            {
                Hashtable htConnectionString = new Hashtable();
                htConnectionString = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDal = new CommandExecutor((string)htConnectionString["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                string[] objTableNames = new string[] { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                objSpParameters.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@ParentToolId", DbType.Int32, objReportCardTestTypeBO.ParentToolId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name differs from this method's name. The first result table is
                // labelled "TestList" and read by index 0 below.
                objDal.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowRemarksListToolWise", objDataSet, objTableNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        // Twelve columns are read by name. ExamToolId, ExamId, ClassId,
                        // ParentToolId and BranchId go through Convert.ToInt32, so a NULL in any
                        // of them, for example a top-level tool with no parent stored as NULL,
                        // throws. The whole call then returns code "0".
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                        {
                            ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                            ExamToolName = Convert.ToString(dr["ExamToolName"]),
                            ExamToolStatus = Convert.ToString(dr["ExamToolStatus"]),
                            ExamId = Convert.ToInt32(dr["ExamId"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ParentToolId = Convert.ToInt32(dr["ParentToolId"]),
                            ParentToolName = Convert.ToString(dr["ParentToolName"]),
                            Session = Convert.ToString(dr["Session"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            UserName = Convert.ToString(dr["UserName"])
                        });
                    }
                }

                // The response has the same one-element wrapper shape as
                // GetExaminationToolSubjectWise, so client code can read every list-returning
                // method here the same way.
                List<ReportCardTestTypeBO> objUserDetailList = new List<ReportCardTestTypeBO>();
                objUserDetailList.Add(new ReportCardTestTypeBO
                {
                    ReportCardTestTypeList = objReportCardTestTypeList,
                });
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseObject = objUserDetailList;
                // As in the other read methods, the procedure's @Rcode and @Rmessage are ignored.
                // A result of three rows, for example, gives code "1", "Show Record" and
                // RecordCount 3.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objUserDetailBO.responseCode = "1";
                    objUserDetailBO.responseMessage = "Show Record";
                    objUserDetailBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                }
                else
                {
                    objUserDetailBO.responseCode = "0";
                    objUserDetailBO.responseMessage = "Record not found";
                    objUserDetailBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseCode = "0";
                objUserDetailBO.responseMessage = ex.Message;
                objUserDetailBO.responseObject = null;
                return objUserDetailBO;
            }
            return objUserDetailBO;
        }
        /// <summary>
        /// Lists the exams available for comparison for one student. StudentId is the only input,
        /// and each row maps to the exam fields id, name, code, status, session, category, month
        /// and branch.
        /// </summary>
        public ResponseReportCardTestTypeBO ComparisonExamDropdownlist(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objUserDetailBO = null;
            try
            {
                Hashtable htConnectionString = new Hashtable();
                htConnectionString = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDal = new CommandExecutor((string)htConnectionString["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                string[] objTableNames = new string[] { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@StudentId", DbType.Int32, objReportCardTestTypeBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objDal.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ComparisonExamDropdownlist", objDataSet, objTableNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // Replaces the class-level list with a new one for this result, leaving the
                // previous list on the instance only until this line runs.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        // ExamMonth and ExamCategory are carried as strings just as the row holds
                        // them. Only ExamId and BranchId are converted to integers, and they throw
                        // on NULL.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                        {
                            ExamId = Convert.ToInt32(dr["ExamId"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ExamCode = Convert.ToString(dr["ExamCode"]),
                            ExamStatus = Convert.ToString(dr["ExamStatus"]),
                            Session = Convert.ToString(dr["Session"]),
                            ExamCategory = Convert.ToString(dr["ExamCategory"]),
                            ExamMonth = Convert.ToString(dr["ExamMonth"]),
                            BranchId = Convert.ToInt32(dr["BranchId"])
                        });

                    }
                }

                List<ReportCardTestTypeBO> objUserDetailList = new List<ReportCardTestTypeBO>();
                objUserDetailList.Add(new ReportCardTestTypeBO
                {
                    ReportCardTestTypeList = objReportCardTestTypeList,
                });
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseObject = objUserDetailList;
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objUserDetailBO.responseCode = "1";
                    objUserDetailBO.responseMessage = "Show Record";
                    objUserDetailBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                }
                else
                {
                    objUserDetailBO.responseCode = "0";
                    objUserDetailBO.responseMessage = "Record not found";
                    objUserDetailBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseCode = "0";
                objUserDetailBO.responseMessage = ex.Message;
                objUserDetailBO.responseObject = null;
                return objUserDetailBO;
            }
            return objUserDetailBO;
        }
        /// <summary>
        /// Same shape and mapping as GetExaminationToolSubjectWise, but the procedure is keyed by
        /// subject, branch and exam with no class. Only ExamToolId and ExamToolName are taken from
        /// each row.
        /// </summary>
        public ResponseReportCardTestTypeBO GetExaminationToolExamWise(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objUserDetailBO = null;
            try
            {
                Hashtable htConnectionString = new Hashtable();
                htConnectionString = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDal = new CommandExecutor((string)htConnectionString["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                string[] objTableNames = new string[] { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Three inputs plus the two outputs; any other BO fields are ignored by this call.
                objSpParameters.Add("@SubjectId", DbType.Int32, objReportCardTestTypeBO.SubjectId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objDal.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetExaminationToolExamWise", objDataSet, objTableNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                        {
                            ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                            ExamToolName = Convert.ToString(dr["ExamToolName"]),
                        });
                    }
                }

                List<ReportCardTestTypeBO> objUserDetailList = new List<ReportCardTestTypeBO>();
                objUserDetailList.Add(new ReportCardTestTypeBO
                {
                    ReportCardTestTypeList = objReportCardTestTypeList,
                });
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseObject = objUserDetailList;
                // The code and message are chosen from the row count alone: more than zero rows
                // gives "1", zero rows gives "0" with "Record not found".
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objUserDetailBO.responseCode = "1";
                    objUserDetailBO.responseMessage = "Show Record";
                    objUserDetailBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                }
                else
                {
                    objUserDetailBO.responseCode = "0";
                    objUserDetailBO.responseMessage = "Record not found";
                    objUserDetailBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseCode = "0";
                objUserDetailBO.responseMessage = ex.Message;
                objUserDetailBO.responseObject = null;
                return objUserDetailBO;
            }
            return objUserDetailBO;
        }
        /// <summary>
        /// Creates an examination for a set of class and section pairs in one call. The pairs
        /// travel as a table-valued parameter alongside the scalar exam fields, and the caller gets
        /// back only the procedure's code and message.
        /// </summary>
        public ResponseReportCardTestTypeBO CreateExaminationNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objUserDetailBO = null;
            try
            {
                Hashtable htConnectionString = new Hashtable();
                htConnectionString = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDal = new CommandExecutor((string)htConnectionString["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                // The three columns are added by name only, so they are string-typed DataColumns.
                // SqlClient maps a structured parameter's columns by position, so the order RowNo,
                // ClassId, SectionId has to match the table type the procedure expects.
                DataTable dtClassList = new DataTable();
                dtClassList.Columns.Add("RowNo");
                dtClassList.Columns.Add("ClassId");
                dtClassList.Columns.Add("SectionId");
                // RowNo numbers the pairs from 1 in list order. Input {5,2} then {5,3} gives rows
                // (1,5,2) and (2,5,3), and an empty ClassIdList sends an empty table. A null
                // ClassIdList throws at the foreach, and the catch reports it as code "0".
                int p = 1;
                foreach (ClassIdList iSlot in objReportCardTestTypeBO.ClassIdList)
                {
                    dtClassList.Rows.Add(p, iSlot.ClassId, iSlot.SectionId);
                    p++;
                }
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The re-appear dates and the result declaration are sent as strings exactly as
                // supplied, so any date format has to be one the procedure accepts.
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameters.Add("@ExamName", DbType.String, objReportCardTestTypeBO.ExamName, ParameterDirection.Input);
                objSpParameters.Add("@DisplayExamName", DbType.String, objReportCardTestTypeBO.DisplayExamName, ParameterDirection.Input);
                objSpParameters.Add("@ExamCode", DbType.String, objReportCardTestTypeBO.ExamCode, ParameterDirection.Input);
                objSpParameters.Add("@ExamCategory", DbType.String, objReportCardTestTypeBO.ExamCategory, ParameterDirection.Input);
                objSpParameters.Add("@ExamMonth", DbType.String, objReportCardTestTypeBO.ExamMonth, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ExamType", DbType.String, objReportCardTestTypeBO.ExamType, ParameterDirection.Input);
                objSpParameters.Add("@ReAppearStart", DbType.String, objReportCardTestTypeBO.ReAppearStart, ParameterDirection.Input);
                objSpParameters.Add("@ReAppearEnd", DbType.String, objReportCardTestTypeBO.ReAppearEnd, ParameterDirection.Input);
                objSpParameters.Add("@ResultDeclaration", DbType.String, objReportCardTestTypeBO.ResultDeclaration, ParameterDirection.Input);
                objSpParameters.Add("@ExamStatus", DbType.String, objReportCardTestTypeBO.ExamStatus, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                // AddSQL is used here instead of Add because a SqlDbType.Structured value has no
                // DbType equivalent. The DataTable itself is passed as the parameter value.
                objSpParameters.AddSQL("@ClassList", SqlDbType.Structured, dtClassList, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This is the only point where the database is touched; no rows are read back. The
                // procedure's name differs from the method's name.
                objDal.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.CreateExaminationForCalmelia", objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // Success and duplicate or validation outcomes are reported only through the
                // procedure's @Rcode and @Rmessage, which are copied into the response unchanged.
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseCode = Rcode;
                objUserDetailBO.responseMessage = Rmessage;
                objUserDetailBO.responseObject = null;

            }
            catch (Exception ex)
            {
                // Errors raised before or during the call, such as a null Action, a null
                // ClassIdList or a database exception, all return code "0" with the exception
                // message and a null responseObject.
                objUserDetailBO = new ResponseReportCardTestTypeBO();
                objUserDetailBO.responseCode = "0";
                objUserDetailBO.responseMessage = ex.Message;
                objUserDetailBO.responseObject = null;
                return objUserDetailBO;
            }
            return objUserDetailBO;
        }
    }
}
