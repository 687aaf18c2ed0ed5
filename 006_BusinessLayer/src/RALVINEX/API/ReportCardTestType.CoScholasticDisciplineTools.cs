/*
 * Wraps SQL Server stored procedures in the ReportCard schema that list, add, assign and unassign
 * co-scholastic and discipline examination tools, and turns their results into
 * ResponseReportCardTestTypeBO objects. Every method follows the same path: read the connection
 * string from the application-level Setting hashtable, build SpParameters from the incoming
 * ReportCardTestTypeBO with the lower-cased Action first, run the procedure through
 * CommandExecutor, and read back the @Rcode and @Rmessage outputs. Read methods map the first
 * result table into ReportCardTestTypeList items, store them in the instance member
 * objReportCardTestTypeList, and set the response code from the row count. Write methods pass the
 * procedure's output code and message straight through. Exceptions inside the try blocks are
 * turned into a response with code "0" and the exception text, so failures come back as data
 * rather than as thrown errors.
 */
using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Web;
using dal;
using System.Data;

namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        public ResponseReportCardTestTypeBO GetCoScholasticExaminationTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Starts null and is replaced on every path before returning, either inside the try
            // block or in the catch.
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                // Needs HttpContext.Current and an Application["Setting"] Hashtable holding a
                // "ConnectionString" string. Outside a web request HttpContext.Current is null, so
                // this line throws and the catch returns code "0" with the exception message.
                CommandExecutor executer = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dSet = new DataSet();
                // Name given to the first table that ExecuteDataSet fills. The mapping below reads
                // Tables[0] by index, so the name itself is never used for lookup here.
                string[] tableNames = { "TestList" };
                //Prepeare Parameter for Stored Procedure//
                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                // Action is lower-cased before it is sent, so the procedure sees the same value
                // whether the caller wrote "Show" or "SHOW". A null Action throws
                // NullReferenceException here, and the catch turns it into a code "0" response.
                paramList.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                paramList.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                paramList.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                paramList.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                paramList.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                paramList.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                paramList.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                paramList.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                // The output parameters are registered with placeholder values. The procedure
                // fills them, and GetOutputParamValue can read them only after the Execute call
                // below has run.
                paramList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executer.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "ReportCard.ShowCoScholasticExaminationTools", dSet, tableNames, paramList);
                #region
                // RetCode and RetMessage are read here, but the response below sets its own code
                // and message from the row count instead.
                String RetCode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                String RetMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));
                #endregion
                // Assigns the instance member, not a local, so each call replaces the list left by
                // any earlier Get call on the same ReportCardTestType object. The response keeps a
                // reference to this new list.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                // When no rows come back the list stays empty, but it is still wrapped and
                // returned inside responseObject.
                if (dSet != null && dSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dSet.Tables[0].Rows)
                    {
                        // Each row becomes one list item. Convert.ToString turns a DBNull text
                        // column into an empty string. Convert.ToInt32 on DBNull in ExamToolId or
                        // BranchId throws InvalidCastException, which abandons the whole list and
                        // returns the catch response instead. A column name missing from the
                        // result set throws ArgumentException with the same effect.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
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
                // Wraps the list in a one-element list of ReportCardTestTypeBO, so callers read
                // responseObject[0].ReportCardTestTypeList. The shape is the same whether zero or
                // many rows came back.
                List<ReportCardTestTypeBO> objReportDataBO = new List<ReportCardTestTypeBO>();
                objReportDataBO.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = objReportDataBO;
                // Example: five rows give responseCode "1", responseMessage "Show Record" and
                // RecordCount 5. Zero rows give "0", "Record not found" and RecordCount 0, with
                // responseObject still holding the empty wrapped list.
                if (dSet.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = "Show Record";
                    objResponseReportCardTestTypeBO.RecordCount = dSet.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseReportCardTestTypeBO.responseCode = "0";
                    objResponseReportCardTestTypeBO.responseMessage = "Record not found";
                    objResponseReportCardTestTypeBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the connection lookup, parameter building, execution or row
                // mapping lands here. In this case responseObject is null, unlike the empty
                // wrapped list of a successful call with no rows, and RecordCount is not set.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;

                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        public ResponseReportCardTestTypeBO AddCoScholasticExamTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor executer = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dSet = new DataSet();
                //Prepeare Parameter for Stored Procedure//
                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                // Same lower-casing rule as the read methods; a null Action fails here before any
                // database call is made.
                paramList.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                paramList.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                paramList.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                paramList.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                paramList.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                paramList.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                paramList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure without reading rows; the output parameters hold their values
                // once this returns.
                executer.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "ReportCard.AddCoScholasticExamTool", paramList);
                #region
                // @Rcode is declared Int16, so Convert.ToString gives its decimal text; a returned
                // 1 becomes "1". This string is what the caller receives as responseCode.
                string RetCode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                string RetMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));
                #endregion

                // responseObject is null on success as well as on failure, so callers judge the
                // outcome only by responseCode and responseMessage.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = RetCode;
                objResponseReportCardTestTypeBO.responseMessage = RetMessage;
                objResponseReportCardTestTypeBO.responseObject = null;

            }
            catch (Exception ex)
            {
                // An exception yields code "0" with the exception text as the message, in place of
                // anything the procedure would have reported.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;

                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Assigns tools to exam and class pairs in one call by sending the whole
        /// ExamSubjectToolList as a table-valued parameter to ReportCard.AssignCoScholasticTools.
        /// Each list item carries its own school, branch, session, class, exam and tool, so one
        /// request can cover several classes or exams. Only Action and CreatedBy come from the
        /// outer object.
        /// </summary>
        public ResponseReportCardTestTypeBO AssignCoScholasticTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor executer = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dSet = new DataSet();

                #region AddSetGroupTable Step 1 Create DataTable
                // Columns added without a type default to string, so every value travels as text
                // and must convert to the column types of the SQL table type when sent. SQL Server
                // matches DataTable columns to a table type by position, not by name, so this
                // column order must stay in step with the type behind @ExamSubjectToolList.
                DataTable dt = new DataTable();
                dt.Columns.Add("RowNo");
                dt.Columns.Add("SchoolId");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("Session");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("ExamId");
                dt.Columns.Add("ExamToolId");

                // RowNo numbers rows from 1 in list order; a list of three tools gets rows 1, 2
                // and 3. An empty list sends an empty table. A null ExamSubjectToolList throws on
                // the foreach, and the catch response is returned.
                int RowNO = 1;
                foreach (BusinessLayer.RALVINEX.BO.ExamSubjectToolList dr in objReportCardTestTypeBO.ExamSubjectToolList)
                {
                    // Values are positional and must follow the column order set up above.
                    dt.Rows.Add(RowNO, dr.SchoolId, dr.BranchId, dr.Session, dr.ClassId, dr.ExamId, dr.ExamToolId);
                    RowNO += 1;
                }
                #endregion

                //Prepeare Parameter for Stored Procedure//
                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                paramList.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                // AddSQL is used instead of Add because a table-valued parameter needs
                // SqlDbType.Structured, and DbType has no matching member.
                paramList.AddSQL("@ExamSubjectToolList", SqlDbType.Structured, dt, ParameterDirection.Input);
                paramList.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                paramList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // All rows reach the procedure in a single call, and the method reports one code
                // and message for the whole batch rather than one per row.
                executer.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "ReportCard.AssignCoScholasticTools", paramList);
                #region
                // The procedure's output code and message are passed to the caller unchanged, as
                // in the add methods.
                string RetCode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                string RetMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));
                #endregion

                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = RetCode;
                objResponseReportCardTestTypeBO.responseMessage = RetMessage;
                objResponseReportCardTestTypeBO.responseObject = null;

            }
            catch (Exception ex)
            {
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;

                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Lists co-scholastic tool assignments through ReportCard.GetCoScholasticAssignedTools,
        /// filtered by exam, class, session, branch and school. Each row describes one exam and
        /// class, with its tools held in the single text column ToolsList. That column is copied
        /// as-is and is not split here.
        /// </summary>
        public ResponseReportCardTestTypeBO GetCoScholasticAssignedTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor executer = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dSet = new DataSet();
                string[] tableNames = { "TestList" };
                //Prepeare Parameter for Stored Procedure//
                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                paramList.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                paramList.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                paramList.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                paramList.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                paramList.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                paramList.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                paramList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills dSet with the procedure's result; only the first table is mapped below.
                executer.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "ReportCard.GetCoScholasticAssignedTools", dSet, tableNames, paramList);
                #region
                String RetCode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                String RetMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));
                #endregion
                // Replaces the same instance member that the other Get methods use, so the last
                // Get call on this object decides what it holds.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (dSet != null && dSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dSet.Tables[0].Rows)
                    {
                        // ExamId and ClassId must be non-null in every row. A DBNull there throws
                        // and returns the catch response, while null text columns such as
                        // ToolsList become empty strings.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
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
                // Same single-element wrapper as the other read methods, so callers can share one
                // unpacking routine.
                List<ReportCardTestTypeBO> objReportDataBO = new List<ReportCardTestTypeBO>();
                objReportDataBO.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = objReportDataBO;
                // Example: two assignment rows give "1", "Show Record" and RecordCount 2. No rows
                // give "0" and "Record not found".
                if (dSet.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = "Show Record";
                    objResponseReportCardTestTypeBO.RecordCount = dSet.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseReportCardTestTypeBO.responseCode = "0";
                    objResponseReportCardTestTypeBO.responseMessage = "Record not found";
                    objResponseReportCardTestTypeBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // responseObject is null here, unlike the empty wrapped list on a no-row success.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;

                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Removes tool assignments for one exam and class within a school, branch and session by
        /// calling ReportCard.UnAssginCoScholasticTool. No tool id is sent, so those five values
        /// and the procedure alone decide which assignments are removed.
        /// </summary>
        public ResponseReportCardTestTypeBO UnAssignCoScholasticTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor executer = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dSet = new DataSet();
                string[] tableNames = { "TestList" };
                //Prepeare Parameter for Stored Procedure//
                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                paramList.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                paramList.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                paramList.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                paramList.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                paramList.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                paramList.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                paramList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs as a non-query; the result is reported only through the output parameters
                // read next.
                executer.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "ReportCard.UnAssginCoScholasticTool", paramList);
                #region
                String RetCode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                String RetMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));
                #endregion               
                // The response carries the procedure's code and message and no result object.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = RetCode;
                objResponseReportCardTestTypeBO.responseMessage = RetMessage;
                objResponseReportCardTestTypeBO.responseObject = null;

            }
            catch (Exception ex)
            {
                // A failure anywhere above, including a null Action, returns code "0" with the
                // exception text.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;

                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }


        /// <summary>
        /// Follows the same flow and parameters as GetCoScholasticExaminationTool but calls
        /// ReportCard.ShowDisciplineExaminationTools. Rows map to the same six
        /// ReportCardTestTypeList fields using the same column names, so a change to one mapping
        /// needs the same change in the other.
        /// </summary>
        public ResponseReportCardTestTypeBO GetDisciplineTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor executer = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dSet = new DataSet();
                string[] tableNames = { "TestList" };
                //Prepeare Parameter for Stored Procedure//
                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                // Lower-cased Action is sent first, as in every method here.
                paramList.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                paramList.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                paramList.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                paramList.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                paramList.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                paramList.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                paramList.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                paramList.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                paramList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the first returned table is read, through the index below.
                executer.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "ReportCard.ShowDisciplineExaminationTools", dSet, tableNames, paramList);
                #region
                String RetCode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                String RetMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));
                #endregion
                // Replaces the shared instance list, as in the other Get methods.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (dSet != null && dSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dSet.Tables[0].Rows)
                    {
                        // ExamToolId and BranchId must be non-null integers in each row, otherwise
                        // the conversion throws and the catch response is returned.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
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
                List<ReportCardTestTypeBO> objReportDataBO = new List<ReportCardTestTypeBO>();
                objReportDataBO.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = objReportDataBO;
                // The response code depends only on the row count; the procedure's @Rcode read
                // above does not affect it.
                if (dSet.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = "Show Record";
                    objResponseReportCardTestTypeBO.RecordCount = dSet.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseReportCardTestTypeBO.responseCode = "0";
                    objResponseReportCardTestTypeBO.responseMessage = "Record not found";
                    objResponseReportCardTestTypeBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // An exception gives code "0", the exception text and a null responseObject.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;

                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        public ResponseReportCardTestTypeBO AddDisciplineTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor executer = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dSet = new DataSet();
                //Prepeare Parameter for Stored Procedure//
                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                paramList.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                paramList.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                paramList.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                paramList.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                paramList.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                paramList.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                paramList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Non-query call; no rows are read, only the output parameters.
                executer.ExecuteDBQuery(System.Data.CommandType.StoredProcedure,"ReportCard.AddDisciplineTool", paramList);
                #region
                // The Int16 code is turned into text, so 1 reaches the caller as "1".
                string RetCode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                string RetMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));
                #endregion
                // No result object is returned for an add, even on success.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = RetCode;
                objResponseReportCardTestTypeBO.responseMessage = RetMessage;
                objResponseReportCardTestTypeBO.responseObject = null;

            }
            catch (Exception ex)
            {
                // Exceptions are turned into code "0" with the exception message as
                // responseMessage.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;

                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Lists discipline tool assignments through ReportCard.GetDisciplineAssignedTools with the
        /// exam, class, session, branch and school filters. Rows have the same shape as the
        /// co-scholastic assignment listing, with tools held as one ToolsList string per exam and
        /// class.
        /// </summary>
        public ResponseReportCardTestTypeBO GetDisciplineAssignedTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor executer = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dSet = new DataSet();
                string[] tableNames = { "TestList" };
                //Prepeare Parameter for Stored Procedure//
                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                paramList.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                paramList.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                paramList.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                paramList.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                paramList.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                paramList.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                paramList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills dSet, and the first table is mapped by index.
                executer.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "ReportCard.GetDisciplineAssignedTools", dSet, tableNames, paramList);
                #region
                String RetCode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                String RetMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));
                #endregion
                // Overwrites the instance list that the other Get methods also assign.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (dSet != null && dSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dSet.Tables[0].Rows)
                    {
                        // A DBNull ExamId or ClassId throws and turns the whole call into the
                        // catch response; null text columns become empty strings.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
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
                List<ReportCardTestTypeBO> objReportDataBO = new List<ReportCardTestTypeBO>();
                objReportDataBO.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList
                });
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = objReportDataBO;
                // Example: three rows give "1", "Show Record" and RecordCount 3. None give "0",
                // "Record not found" and RecordCount 0.
                if (dSet.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = "Show Record";
                    objResponseReportCardTestTypeBO.RecordCount = dSet.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseReportCardTestTypeBO.responseCode = "0";
                    objResponseReportCardTestTypeBO.responseMessage = "Record not found";
                    objResponseReportCardTestTypeBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // responseObject is null on exception but an empty wrapped list when no rows were
                // found.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;

                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Removes discipline tool assignments for one exam and class within a school, branch and
        /// session by calling ReportCard.UnAssginDisciplineTool. Like the co-scholastic version, no
        /// tool id is sent, so the whole selection for those keys is handed to the procedure.
        /// </summary>
        public ResponseReportCardTestTypeBO UnAssignDisciplineTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor executer = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dSet = new DataSet();
                string[] tableNames = { "TestList" };
                //Prepeare Parameter for Stored Procedure//
                SpParameters paramList = new SpParameters(RdbmsType.SqlServer);
                paramList.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                paramList.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                paramList.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                paramList.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                paramList.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                paramList.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                paramList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Non-query execution; the outcome arrives only through @Rcode and @Rmessage.
                executer.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "ReportCard.UnAssginDisciplineTool", paramList);
                #region
                // The output values are read after execution and converted to strings for the
                // response.
                String RetCode = Convert.ToString(paramList.GetOutputParamValue("@Rcode"));
                String RetMessage = Convert.ToString(paramList.GetOutputParamValue("@Rmessage"));
                #endregion               
                // The procedure's code and message are returned unchanged, with a null
                // responseObject.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = RetCode;
                objResponseReportCardTestTypeBO.responseMessage = RetMessage;
                objResponseReportCardTestTypeBO.responseObject = null;

            }
            catch (Exception ex)
            {
                // Exceptions become code "0" with the exception text, matching every other method
                // here.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;

                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }
    }
}
