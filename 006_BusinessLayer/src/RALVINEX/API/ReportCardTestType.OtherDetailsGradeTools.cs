/*
 * Wraps stored procedures in the ReportCard schema that list, add, assign and unassign exam tools
 * in three groups: discipline, other-details and grade-subject tools. Each method follows the same
 * path. It reads the connection string from the application-level "Setting" Hashtable, builds an
 * SpParameters set, runs one procedure through CommandExecutor, and packs the outcome into a new
 * ResponseReportCardTestTypeBO. Add, assign and unassign methods pass the procedure's @Rcode and
 * @Rmessage outputs straight back. List methods shape the first result table into a one-element
 * list of ReportCardTestTypeBO, set the code from the row count, and overwrite the class member
 * objReportCardTestTypeList on each call. Exceptions raised inside the try blocks are caught and
 * turned into code "0" with the exception message.
 */
#region Namespace
using dal;
using System;
using System.Collections;
using System.Web;
using System.Data;
using BusinessLayer.RALVINEX.BO;
using System.Collections.Generic;
#endregion Namespace

namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        #region Discipline Tools

        /// <summary>
        /// Sends a batch of exam and tool pairings to ReportCard.AssignDisciplineTools as one
        /// table-valued parameter, and returns the procedure's own result code and message. The
        /// rows come from the input's ExamSubjectToolList. A null list makes the foreach throw,
        /// which ends in the catch with code "0". An empty list sends a table with no rows, and the
        /// procedure decides what that does.
        /// </summary>
        public ResponseReportCardTestTypeBO AssignDisciplineTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO responseBO = null;
            try
            {
                // The settings Hashtable is read from ASP.NET application state, so this needs a
                // live request. Outside one, HttpContext.Current is null. If "Setting" is absent,
                // dbSetting is null and the indexer throws. In either case the
                // NullReferenceException is caught below and reported as code "0".
                Hashtable dbSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strCon = (string)dbSetting["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(strCon, true);

                // Columns are added by name only, so each one is a string column. SQL Server
                // matches a structured parameter's columns by position, so this order (RowNo,
                // SchoolId, BranchId, Session, ClassId, ExamId, ExamToolId) has to match the table
                // type the procedure declares.
                DataTable Gradetab = new DataTable();
                Gradetab.Columns.Add("RowNo");
                Gradetab.Columns.Add("SchoolId");
                Gradetab.Columns.Add("BranchId");
                Gradetab.Columns.Add("Session");
                Gradetab.Columns.Add("ClassId");

                Gradetab.Columns.Add("ExamId");
                Gradetab.Columns.Add("ExamToolId");

                // RowNo is numbered from 1 in list order and is not taken from the input objects.
                // For example, three entries get RowNo 1, 2 and 3.
                int i = 1;
                foreach (ExamSubjectToolList dr in objReportCardTestTypeBO.ExamSubjectToolList)
                {
                    // Rows.Add fills cells by position, so the argument order here must follow the
                    // column order above. Adding a column means changing both places together.
                    Gradetab.Rows.Add(i, dr.SchoolId, dr.BranchId, dr.Session, dr.ClassId, dr.ExamId, dr.ExamToolId);

                    i++;
                }
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                // ToLower means callers may send the action in any casing. A null Action throws
                // here and ends in the catch with code "0".
                objParam.Add("@Action", System.Data.DbType.String, objReportCardTestTypeBO.Action.ToLower(), System.Data.ParameterDirection.Input);
                // AddSQL is used instead of Add because a table-valued parameter needs
                // SqlDbType.Structured, and DbType has no member that corresponds to it.
                objParam.AddSQL("@ExamSubjectToolList", System.Data.SqlDbType.Structured, Gradetab, System.Data.ParameterDirection.Input);
                objParam.Add("@CreatedBy", System.Data.DbType.Int32, objReportCardTestTypeBO.CreatedBy, System.Data.ParameterDirection.Input);
                // @Rcode and @Rmessage are declared as outputs. Their values are read back with
                // GetOutputParamValue once the procedure has run.
                objParam.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objParam.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // ExecuteDBQuery is used because no result set is read from this procedure; only
                // the two output parameters feed the response.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AssignDisciplineTools", objParam);

                // Convert.ToString turns a null object into an empty string, so an unset output
                // becomes "" rather than an exception. @Rcode is an Int16, so a code of 1 comes
                // back as the string "1".
                string code = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));   
                responseBO = new ResponseReportCardTestTypeBO();

                // The code and message are passed on exactly as the procedure set them, so the
                // meaning of each code is defined by the procedure, not by this method.
                responseBO.responseCode = code;
                responseBO.responseMessage = message;
                responseBO.responseObject = null;
            }
            catch (Exception ex)
            {
                // Any failure in the try block is reported as code "0" with the exception's
                // message and a null responseObject. This covers configuration, parameter
                // building, the database call and reading outputs. RecordCount is not set here.
                responseBO = new ResponseReportCardTestTypeBO();
                responseBO.responseCode = "0";
                responseBO.responseMessage = ex.Message;
                responseBO.responseObject = null;
                return responseBO;
            }
            return responseBO;
        }

        
        /// <summary>
        /// Lists other-details tools for one exam, tool, class, session, branch and school by
        /// calling ReportCard.ShowOtherDetailsTools and mapping its first result table into
        /// ReportCardTestTypeList items. Those items go out as a one-element list of
        /// ReportCardTestTypeBO in responseObject. The code is "1" with the row count when rows
        /// exist.
        /// </summary>
        public ResponseReportCardTestTypeBO GetOtherDetailsTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO responseBO = null;
            try
            {
                Hashtable dbSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strCon = (string)dbSetting["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(strCon, true);
                DataSet ds = new DataSet();
                // The result-table name passed to ExecuteDataSet. Only one name is given, and only
                // Tables[0] is read below.
                string[] dsNames = { "TestList" };

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", System.Data.DbType.String, objReportCardTestTypeBO.Action.ToLower(), System.Data.ParameterDirection.Input);
                objParam.Add("@ExamId", System.Data.DbType.Int32, objReportCardTestTypeBO.ExamId, System.Data.ParameterDirection.Input);
                objParam.Add("@ExamToolId", System.Data.DbType.Int32, objReportCardTestTypeBO.ExamToolId, System.Data.ParameterDirection.Input);
                objParam.Add("@ExamToolName", System.Data.DbType.String, objReportCardTestTypeBO.ExamToolName, System.Data.ParameterDirection.Input);
                objParam.Add("@ClassId", System.Data.DbType.Int32, objReportCardTestTypeBO.ClassId, System.Data.ParameterDirection.Input);
                objParam.Add("@Session", System.Data.DbType.String, objReportCardTestTypeBO.Session, System.Data.ParameterDirection.Input);
                objParam.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objParam.Add("@SchoolId", System.Data.DbType.Int32, objReportCardTestTypeBO.SchoolId, System.Data.ParameterDirection.Input);
                objParam.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objParam.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // ExecuteDataSet fills ds with the procedure's result sets. If ds ends up holding
                // no table, ds.Tables[0] below throws and the catch returns code "0".
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowOtherDetailsTools", ds, dsNames, objParam);

                string code = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                 // objReportCardTestTypeList is a class member, not a local, so each call replaces
                 // it and it keeps the latest list after the method returns.
                 objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        
                        // Each row becomes one item. Convert.ToInt32 on a DBNull ExamToolId or
                        // BranchId throws InvalidCastException, which sends the whole call to the
                        // catch. A DBNull in a string column just becomes "".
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
                // The rows are nested inside a single ReportCardTestTypeBO. Callers read them from
                // responseObject as element 0 and then its ReportCardTestTypeList.
                List<ReportCardTestTypeBO> Others = new List<ReportCardTestTypeBO>();

                Others.Add(new ReportCardTestTypeBO
                {
                    ReportCardTestTypeList = objReportCardTestTypeList,

                });


                // A fresh response object is built on every successful path, so nothing carries
                // over between calls through the response.
                responseBO = new ResponseReportCardTestTypeBO();

                responseBO.responseObject = Others;

               

                // The code follows the row count. Four rows give code "1", "Show Record" and
                // RecordCount 4. No rows give code "0", "Record not found" and RecordCount 0,
                // while responseObject still holds the one element with an empty list.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    responseBO.responseCode = "1";
                    responseBO.responseMessage = "Show Record";
                    responseBO.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    responseBO.responseCode = "0";
                    responseBO.responseMessage = "Record not found";
                    responseBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // A failure also uses code "0", but it leaves responseObject null. That is how a
                // caller can tell it apart from the empty-result "0" above.
                responseBO = new ResponseReportCardTestTypeBO();
                responseBO.responseCode = "0";
                responseBO.responseMessage = ex.Message;
                responseBO.responseObject = null;
                return responseBO;
            }
            return responseBO;
        }

        public ResponseReportCardTestTypeBO AddOtherDetailsTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO responseBO = null;
            try
            {
                Hashtable dbSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strCon = (string)dbSetting["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(strCon, true);


                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", System.Data.DbType.String, objReportCardTestTypeBO.Action.ToLower(), System.Data.ParameterDirection.Input);
                objParam.Add("@Session", System.Data.DbType.String, objReportCardTestTypeBO.Session, System.Data.ParameterDirection.Input);
                objParam.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objParam.Add("@SchoolId", System.Data.DbType.Int32, objReportCardTestTypeBO.SchoolId, System.Data.ParameterDirection.Input);
                objParam.Add("@ExamToolName", System.Data.DbType.String, objReportCardTestTypeBO.ExamToolName, System.Data.ParameterDirection.Input);
                objParam.Add("@CreatedBy", System.Data.DbType.Int32, objReportCardTestTypeBO.CreatedBy, System.Data.ParameterDirection.Input);
                objParam.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objParam.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // No check for an empty or repeated tool name is made before this call. The
                // outcome is whatever @Rcode and @Rmessage report.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AddOtherDetailsTool", objParam);

                string code = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                

                responseBO = new ResponseReportCardTestTypeBO();

                // The id of any new tool is not read back, so a caller that needs it has to call
                // GetOtherDetailsTool afterwards.
                responseBO.responseCode = code;
                responseBO.responseMessage = message;
                responseBO.responseObject = null;
            }
            catch (Exception ex)
            {
                responseBO = new ResponseReportCardTestTypeBO();
                responseBO.responseCode = "0";
                responseBO.responseMessage = ex.Message;
                responseBO.responseObject = null;
                return responseBO;
            }
            return responseBO;
        }
        /// <summary>
        /// Same flow and the same seven-column table as AssignDisciplineTools, but sent to
        /// ReportCard.AssignOtherDetailsTools. If these procedures share one table type, any layout
        /// change has to be made in all three assign methods.
        /// </summary>
        public ResponseReportCardTestTypeBO AssignOtherDetailsTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO responseBO = null;
            try
            {
                Hashtable dbSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strCon = (string)dbSetting["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(strCon, true);


                // Column order here is matched by position against the procedure's table type,
                // exactly as in the discipline variant.
                DataTable Gradetab = new DataTable();
                Gradetab.Columns.Add("RowNo");
                Gradetab.Columns.Add("SchoolId");
                Gradetab.Columns.Add("BranchId");
                Gradetab.Columns.Add("Session");
                Gradetab.Columns.Add("ClassId");

                Gradetab.Columns.Add("ExamId");
                Gradetab.Columns.Add("ExamToolId");

                // RowNo again starts at 1 for every call and counts entries in list order.
                int i = 1;
                foreach (ExamSubjectToolList dr in objReportCardTestTypeBO.ExamSubjectToolList)
                {
                    Gradetab.Rows.Add(i, dr.SchoolId, dr.BranchId, dr.Session, dr.ClassId, dr.ExamId, dr.ExamToolId);

                    i++;
                }
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", System.Data.DbType.String, objReportCardTestTypeBO.Action.ToLower(), System.Data.ParameterDirection.Input);
                // The DataTable is sent as one structured parameter, so the whole batch reaches
                // the procedure in a single call.
                objParam.AddSQL("@ExamSubjectToolList", System.Data.SqlDbType.Structured, Gradetab, System.Data.ParameterDirection.Input);
                objParam.Add("@CreatedBy", System.Data.DbType.Int32, objReportCardTestTypeBO.CreatedBy, System.Data.ParameterDirection.Input);
                objParam.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objParam.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // Only the output parameters are used. Whether partly valid batches are accepted
                // or rejected is reported only through @Rcode and @Rmessage.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AssignOtherDetailsTools", objParam);

                string code = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                responseBO = new ResponseReportCardTestTypeBO();

                responseBO.responseCode = code;
                responseBO.responseMessage = message;
                responseBO.responseObject = null;
            }
            catch (Exception ex)
            {
                responseBO = new ResponseReportCardTestTypeBO();
                responseBO.responseCode = "0";
                responseBO.responseMessage = ex.Message;
                responseBO.responseObject = null;
                return responseBO;
            }
            return responseBO;
        }

        /// <summary>
        /// Lists other-details tool assignments for one exam, class, session, branch and school
        /// through ReportCard.GetOtherDetailsAssignedTools. Unlike GetOtherDetailsTool, it maps
        /// exam, class and a ToolsList string rather than per-tool fields.
        /// </summary>
        public ResponseReportCardTestTypeBO GetOtherDetailsAssignedTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO responseBO = null;
            try
            {
                Hashtable dbSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strCon = (string)dbSetting["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(strCon, true);
                DataSet ds = new DataSet();
                string[] dsNames = { "TestList" };

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", System.Data.DbType.String, objReportCardTestTypeBO.Action.ToLower(), System.Data.ParameterDirection.Input);
                objParam.Add("@ExamId", System.Data.DbType.Int32, objReportCardTestTypeBO.ExamId, System.Data.ParameterDirection.Input);
                objParam.Add("@ClassId", System.Data.DbType.Int32, objReportCardTestTypeBO.ClassId, System.Data.ParameterDirection.Input);
                objParam.Add("@Session", System.Data.DbType.String, objReportCardTestTypeBO.Session, System.Data.ParameterDirection.Input);
                objParam.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objParam.Add("@SchoolId", System.Data.DbType.Int32, objReportCardTestTypeBO.SchoolId, System.Data.ParameterDirection.Input);
                objParam.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objParam.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // As in the other list methods, only the first table in ds is read. A data set
                // holding no table makes Tables[0] throw into the catch.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetOtherDetailsAssignedTools", ds, dsNames, objParam);

                string code = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                // Overwrites the same class member that GetOtherDetailsTool and
                // GetGradeSubjectTool also assign, so it holds whichever list was built last.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        // ToolsList is copied as one string and is not split or parsed here. A
                        // DBNull ExamId or ClassId makes Convert.ToInt32 throw and turns the whole
                        // call into code "0".
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            ExamId = Convert.ToInt32(dr["ExamId"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            Session = Convert.ToString(dr["Session"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ToolsList = Convert.ToString(dr["ToolsList"])
                        });
                    }
                }
                // Same wrapping as the other list methods: one ReportCardTestTypeBO whose
                // ReportCardTestTypeList holds every mapped row.
                List<ReportCardTestTypeBO> Others = new List<ReportCardTestTypeBO>();

                Others.Add(new ReportCardTestTypeBO
                {
                    ReportCardTestTypeList = objReportCardTestTypeList,

                });


                responseBO = new ResponseReportCardTestTypeBO();



                responseBO.responseObject = Others;

                // For example, two assigned exam and class rows give code "1", "Show Record" and
                // RecordCount 2. An empty table gives "0" with an empty inner list.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    responseBO.responseCode = "1";
                    responseBO.responseMessage = "Show Record";
                    responseBO.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    responseBO.responseCode = "0";
                    responseBO.responseMessage = "Record not found";
                    responseBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                responseBO = new ResponseReportCardTestTypeBO();
                responseBO.responseCode = "0";
                responseBO.responseMessage = ex.Message;
                responseBO.responseObject = null;
                return responseBO;
            }
            return responseBO;
        }

        /// <summary>
        /// Calls ReportCard.UnAssginOtherDetailsTool with a single school, branch, session, exam
        /// and class rather than a table of rows. It returns the procedure's code and message
        /// unchanged.
        /// </summary>
        public ResponseReportCardTestTypeBO UnAssignOtherDetailsTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO responseBO = null;
            try
            {
                Hashtable dbSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strCon = (string)dbSetting["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(strCon, true);

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", System.Data.DbType.String, objReportCardTestTypeBO.Action.ToLower(), System.Data.ParameterDirection.Input);
                objParam.Add("@SchoolId", System.Data.DbType.Int32, objReportCardTestTypeBO.SchoolId, System.Data.ParameterDirection.Input);
                objParam.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objParam.Add("@Session", System.Data.DbType.String, objReportCardTestTypeBO.Session, System.Data.ParameterDirection.Input);
                objParam.Add("@ExamId", System.Data.DbType.Int32, objReportCardTestTypeBO.ExamId, System.Data.ParameterDirection.Input);
                objParam.Add("@ClassId", System.Data.DbType.Int32, objReportCardTestTypeBO.ClassId, System.Data.ParameterDirection.Input);
                objParam.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objParam.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // No result set is read. The response depends only on the two output parameters
                // set by this procedure.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.UnAssginOtherDetailsTool", objParam);

                string code = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                responseBO = new ResponseReportCardTestTypeBO();

                responseBO.responseCode = code;
                responseBO.responseMessage = message;
                responseBO.responseObject = null;
            }
            catch (Exception ex)
            {
                responseBO = new ResponseReportCardTestTypeBO();
                responseBO.responseCode = "0";
                responseBO.responseMessage = ex.Message;
                responseBO.responseObject = null;
                return responseBO;
            }
            return responseBO;
        }

        #endregion 


        #region Grade Subject Tools

        /// <summary>
        /// Lists grade-subject tools through ReportCard.ShowGradeSubjectTools. It sends the same
        /// parameters and maps the same columns as GetOtherDetailsTool; only the procedure differs,
        /// so a column change in one list may need the same change in the other.
        /// </summary>
        public ResponseReportCardTestTypeBO GetGradeSubjectTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO responseBO = null;
            try
            {
                Hashtable dbSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strCon = (string)dbSetting["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(strCon, true);
                DataSet ds = new DataSet();
                string[] dsNames = { "TestList" };

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", System.Data.DbType.String, objReportCardTestTypeBO.Action.ToLower(), System.Data.ParameterDirection.Input);
                objParam.Add("@ExamId", System.Data.DbType.Int32, objReportCardTestTypeBO.ExamId, System.Data.ParameterDirection.Input);
                objParam.Add("@ExamToolId", System.Data.DbType.Int32, objReportCardTestTypeBO.ExamToolId, System.Data.ParameterDirection.Input);
                objParam.Add("@ExamToolName", System.Data.DbType.String, objReportCardTestTypeBO.ExamToolName, System.Data.ParameterDirection.Input);
                objParam.Add("@ClassId", System.Data.DbType.Int32, objReportCardTestTypeBO.ClassId, System.Data.ParameterDirection.Input);
                objParam.Add("@Session", System.Data.DbType.String, objReportCardTestTypeBO.Session, System.Data.ParameterDirection.Input);
                objParam.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objParam.Add("@SchoolId", System.Data.DbType.Int32, objReportCardTestTypeBO.SchoolId, System.Data.ParameterDirection.Input);
                objParam.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objParam.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // The result-table name "TestList" is reused here. Only Tables[0] is read, and a
                // data set with no table throws into the catch.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowGradeSubjectTools", ds, dsNames, objParam);

                string code = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        // Same column mapping as the other-details tool list. DBNull in ExamToolId
                        // or BranchId throws, while DBNull in a string column becomes "".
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
                // The rows are wrapped in a one-element list so callers read grade-subject and
                // other-details tool lists the same way.
                List<ReportCardTestTypeBO> GradeTools = new List<ReportCardTestTypeBO>();

                GradeTools.Add(new ReportCardTestTypeBO
                {
                    ReportCardTestTypeList = objReportCardTestTypeList,

                });


                responseBO = new ResponseReportCardTestTypeBO();

                responseBO.responseObject = GradeTools;

                // Three rows give code "1" and RecordCount 3. None give "0" with "Record not
                // found", and responseObject still holds the empty list.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    responseBO.responseCode = "1";
                    responseBO.responseMessage = "Show Record";
                    responseBO.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    responseBO.responseCode = "0";
                    responseBO.responseMessage = "Record not found";
                    responseBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                responseBO = new ResponseReportCardTestTypeBO();
                responseBO.responseCode = "0";
                responseBO.responseMessage = ex.Message;
                responseBO.responseObject = null;
                return responseBO;
            }
            return responseBO;
        }

        /// <summary>
        /// Creates one grade-subject tool named ExamToolName for the given session, branch and
        /// school through ReportCard.AddGradeSubjectTool, passing CreatedBy. It sends the same
        /// parameters as AddOtherDetailsTool and returns the procedure's code and message as they
        /// are.
        /// </summary>
        public ResponseReportCardTestTypeBO AddGradeSubjectTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO responseBO = null;
            try
            {
                Hashtable dbSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strCon = (string)dbSetting["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(strCon, true);


                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", System.Data.DbType.String, objReportCardTestTypeBO.Action.ToLower(), System.Data.ParameterDirection.Input);
                objParam.Add("@Session", System.Data.DbType.String, objReportCardTestTypeBO.Session, System.Data.ParameterDirection.Input);
                objParam.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objParam.Add("@SchoolId", System.Data.DbType.Int32, objReportCardTestTypeBO.SchoolId, System.Data.ParameterDirection.Input);
                objParam.Add("@ExamToolName", System.Data.DbType.String, objReportCardTestTypeBO.ExamToolName, System.Data.ParameterDirection.Input);
                objParam.Add("@CreatedBy", System.Data.DbType.Int32, objReportCardTestTypeBO.CreatedBy, System.Data.ParameterDirection.Input);
                objParam.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objParam.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // Nothing is validated before the call. An empty name or repeated tool is reported
                // only through @Rcode and @Rmessage.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AddGradeSubjectTool", objParam);

                string code = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                responseBO = new ResponseReportCardTestTypeBO();

                responseBO.responseCode = code;
                responseBO.responseMessage = message;
                responseBO.responseObject = null;
            }
            catch (Exception ex)
            {
                responseBO = new ResponseReportCardTestTypeBO();
                responseBO.responseCode = "0";
                responseBO.responseMessage = ex.Message;
                responseBO.responseObject = null;
                return responseBO;
            }
            return responseBO;
        }

        /// <summary>
        /// Sends a batch of grade-subject tool assignments to ReportCard.AssignGradeSubjectTools as
        /// a table-valued parameter. Only the procedure name differs from the other two assign
        /// methods. A null ExamSubjectToolList or null Action throws into the catch and yields code
        /// "0".
        /// </summary>
        public ResponseReportCardTestTypeBO AssignGradeSubjectTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO responseBO = null;
            try
            {
                Hashtable dbSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strCon = (string)dbSetting["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(strCon, true);


                // Seven string columns in the fixed order the procedure's table type expects by
                // position. Rows.Add below fills them in the same order.
                DataTable Gradetab = new DataTable();
                Gradetab.Columns.Add("RowNo");
                Gradetab.Columns.Add("SchoolId");
                Gradetab.Columns.Add("BranchId");
                Gradetab.Columns.Add("Session");
                Gradetab.Columns.Add("ClassId");

                Gradetab.Columns.Add("ExamId");
                Gradetab.Columns.Add("ExamToolId");

                int i = 1;
                // Each entry becomes one row. RowNo runs 1, 2, 3 and so on in list order, whatever
                // ids the entries carry.
                foreach (ExamSubjectToolList dr in objReportCardTestTypeBO.ExamSubjectToolList)
                {
                    Gradetab.Rows.Add(i, dr.SchoolId, dr.BranchId, dr.Session, dr.ClassId, dr.ExamId, dr.ExamToolId);

                    i++;
                }
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", System.Data.DbType.String, objReportCardTestTypeBO.Action.ToLower(), System.Data.ParameterDirection.Input);
                // Structured type again, added through AddSQL because DbType cannot express a
                // table-valued parameter.
                objParam.AddSQL("@ExamSubjectToolList", System.Data.SqlDbType.Structured, Gradetab, System.Data.ParameterDirection.Input);
                objParam.Add("@CreatedBy", System.Data.DbType.Int32, objReportCardTestTypeBO.CreatedBy, System.Data.ParameterDirection.Input);
                objParam.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objParam.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // Runs the procedure for the whole batch in one call. Only @Rcode and @Rmessage
                // are used to build the response.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AssignGradeSubjectTools", objParam);

                string code = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                responseBO = new ResponseReportCardTestTypeBO();

                responseBO.responseCode = code;
                responseBO.responseMessage = message;
                responseBO.responseObject = null;
            }
            catch (Exception ex)
            {
                // Any exception becomes code "0" with its message and a null responseObject,
                // matching every other method here.
                responseBO = new ResponseReportCardTestTypeBO();
                responseBO.responseCode = "0";
                responseBO.responseMessage = ex.Message;
                responseBO.responseObject = null;
                return responseBO;
            }
            return responseBO;
        }
        #endregion 


    }
}
