/*
 * Wraps ReportCard stored procedures for grades, exam semi-tools and their subject-wise
 * assignment, and turns each call into a ResponseReportCardTestTypeBO. Every method builds its own
 * command executor from the connection string held in the application-wide Setting table, fills a
 * parameter collection, runs one procedure and converts the outcome. Read methods map rows of the
 * first result table into the class member objReportCardTestTypeList, wrap that list in a single
 * ReportCardTestTypeBO and set the code from the row count. Write methods pass the procedure's
 * @Rcode and @Rmessage outputs straight through. No call order is needed between methods, and any
 * exception becomes responseCode "0" carrying the exception message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BusinessLayer.RALVINEX.BO;
using System.Configuration;
using System.Collections;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        public ResponseReportCardTestTypeBO GetGradeSubjectAssignedTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // response is replaced on both the success path and the exception path, so the method
            // never returns null.
            ResponseReportCardTestTypeBO response = null;
            try
            {

                Hashtable addresses = new Hashtable();
                // The Setting entry must be a Hashtable whose ConnectionString entry is a string.
                // A missing entry, a wrong type, or a call made outside a web request
                // (HttpContext.Current null) throws here and ends in the catch block with code
                // "0".
                dal.CommandExecutor cmdExecutive = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsGradeList = new DataSet();
                // The name is handed to ExecuteDataSet for the result table, but rows are read
                // below by position through Tables[0], so the first returned table is the one
                // mapped.
                string[] TableNames = new string[] { "TestList" };

                // Action is lower-cased before it is sent, so "GetList" and "getlist" reach the
                // procedure alike; a null Action throws NullReferenceException, which the catch
                // turns into code "0".
                dal.SpParameters objSpParameterCollection = new dal.SpParameters(dal.RdbmsType.SqlServer);
                //Action,ExamId,ClassId,Session,BranchId,SchoolId
                objSpParameterCollection.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameterCollection.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameterCollection.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameterCollection.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameterCollection.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameterCollection.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                // @Rcode and @Rmessage are declared as outputs that start at 0 and an empty
                // string; their values are read back through GetOutputParamValue after execution.
                objSpParameterCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameterCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutive.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetGradeSubjectAssignedTools", dsGradeList, TableNames, objSpParameterCollection);

                string responcode = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rcode"));
                string responcemessage = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rmessage"));

                // A new list is assigned to the class member rather than the old one being
                // cleared, so a response returned by an earlier call on the same instance keeps
                // its own rows.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (dsGradeList != null)
                {
                    // If the dataset holds no table, indexing Tables[0] throws
                    // IndexOutOfRangeException, and the catch returns code "0" with that message.
                    if(dsGradeList.Tables[0].Rows.Count>0)
                    {
                        foreach (DataRow dr in dsGradeList.Tables[0].Rows)
                        {
                            // Each row must carry ExamId, ExamName, Session, ClassId, ClassName
                            // and ToolsList columns, or the indexer throws. Convert.ToString turns
                            // a DBNull value into an empty string, but Convert.ToInt32 on a DBNull
                            // ExamId or ClassId throws InvalidCastException, so one null id drops
                            // the whole list and yields code "0".
                            objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                            {
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                Session=Convert.ToString(dr["Session"]),
                                ClassId=Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ToolsList =Convert.ToString(dr["ToolsList"]),
                            });
                        }
                    }
                }

                // Callers reach the rows through a one-element list:
                // responseObject[0].ReportCardTestTypeList holds every mapped row, and no other
                // field of that wrapper is set here.
                List<ReportCardTestTypeBO> objReportCardTestType = new List<ReportCardTestTypeBO>();
                objReportCardTestType.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList,
                });

                response = new ResponseReportCardTestTypeBO();
                response.responseObject = objReportCardTestType;

                // Rows.Count is read from the same table that was mapped, so on success
                // RecordCount equals the number of items in the list.
                if (dsGradeList.Tables[0].Rows.Count > 0)
                {
                    response.responseCode = "1";
                    response.responseMessage = "Show Record";
                    response.RecordCount = dsGradeList.Tables[0].Rows.Count;
                }
                else
                {
                    response.responseCode = "0";
                    response.responseMessage = "Record not found";
                    response.RecordCount = 0;
                }
            }
            catch (Exception Ex)
            {
                // Any exception replaces whatever response was being built. responseObject is null
                // on this path, so callers must check responseCode before indexing into it, and
                // RecordCount is not assigned here.
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = Ex.Message.ToString();
                response.responseObject = null;

                return response;
            }
            return response;
        }

        /// <summary>
        /// Removes the grade-subject tool assignment for one exam and class in a given school,
        /// branch and session through ReportCard.UnAssginGradeSubjectTool. Only the output
        /// parameters are read back, so the result is whatever code and message the procedure
        /// writes.
        /// </summary>
        public ResponseReportCardTestTypeBO UnAssignGradeSubjectTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {

                Hashtable addresses = new Hashtable();
                // A new executor is built on each call from the same application setting, so
                // methods share no executor instance.
                dal.CommandExecutor cmdExecutive = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsGradeList = new DataSet();
                string[] TableNames = new string[] { "TestList" };
                // Action,SchoolId,BranchId,Session,ExamId,ClassId

                dal.SpParameters objSpParameterCollection = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is lower-cased as in the read methods; a null Action throws and is
                // reported as code "0" with the exception message.
                objSpParameterCollection.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameterCollection.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameterCollection.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameterCollection.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameterCollection.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameterCollection.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameterCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameterCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutive.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.UnAssginGradeSubjectTool", objSpParameterCollection);

                string responcode = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rcode"));
                string responcemessage = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rmessage"));

                // The procedure's outputs become the response as strings, for example an @Rcode of
                // 1 is returned as "1". responseObject stays null because this call returns no
                // rows.
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = responcode;
                response.responseMessage = responcemessage;
                response.responseObject = null;
            }
            catch (Exception Ex)
            {
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = Ex.Message.ToString();
                response.responseObject = null;

                return response;
            }
            return response;
        }
        public ResponseReportCardTestTypeBO AddExamSemiTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {

                Hashtable addresses = new Hashtable();
                dal.CommandExecutor cmdExecutive = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsGradeList = new DataSet();

                dal.SpParameters objSpParameterCollection = new dal.SpParameters(dal.RdbmsType.SqlServer);
                //Action,Session,BranchId,SchoolId,ExamSemiToolName,CreatedBy
                objSpParameterCollection.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameterCollection.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameterCollection.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameterCollection.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameterCollection.Add("@ExamSemiToolName", DbType.String, objReportCardTestTypeBO.ExamSemiToolName, ParameterDirection.Input);
                // CreatedBy is sent as Int32 from the request; it is the only audit value passed
                // with the new tool.
                objSpParameterCollection.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameterCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameterCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutive.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AddExamSemiTool", objSpParameterCollection);

                string responcode = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rcode"));
                string responcemessage = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rmessage"));

                response = new ResponseReportCardTestTypeBO();
                // The code and message are passed through unchanged, so their meanings are defined
                // by the procedure, not by this method.
                response.responseCode = responcode;
                response.responseMessage = responcemessage;
                response.responseObject = null;
            }
            catch (Exception Ex)
            {
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = Ex.Message.ToString();
                response.responseObject = null;

                return response;
            }
            return response;
        }
        /// <summary>
        /// Lists semi-tools through ReportCard.ShowExaminationSemiTools, with one of two parameter
        /// shapes chosen by Action. Mapped rows carry the semi-tool id, name, status, session,
        /// branch and user name, and the response code is again derived from the row count.
        /// </summary>
        public ResponseReportCardTestTypeBO GetExaminationSemiTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {

                Hashtable addresses = new Hashtable();
                dal.CommandExecutor cmdExecutive = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsGradeList = new DataSet();
                string[] TableNames = new string[] { "TestList" };
                //Action,ExamId,ExamSemiToolId,ExamSemiToolName,ClassId,Session,BranchId,SchoolId

                dal.SpParameters objSpParameterCollection = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameterCollection.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                // The test runs on the lower-cased Action, so "GetExamTools" also matches. In this
                // branch ExamSemiToolId, ExamSemiToolName and ClassId are sent as DBNull whatever
                // the request holds, while ExamId, Session, BranchId and SchoolId come from it;
                // any other Action sends all seven values from the request.
                if (objReportCardTestTypeBO.Action.ToLower() == "getexamtools")
                {
                    objSpParameterCollection.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                    objSpParameterCollection.Add("@ExamSemiToolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameterCollection.Add("@ExamSemiToolName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameterCollection.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameterCollection.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                    objSpParameterCollection.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                    objSpParameterCollection.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                }
                else
                {
                    objSpParameterCollection.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                    objSpParameterCollection.Add("@ExamSemiToolId", DbType.Int32, objReportCardTestTypeBO.ExamSemiToolId, ParameterDirection.Input);
                    objSpParameterCollection.Add("@ExamSemiToolName", DbType.String, objReportCardTestTypeBO.ExamSemiToolName, ParameterDirection.Input);
                    objSpParameterCollection.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                    objSpParameterCollection.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                    objSpParameterCollection.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                    objSpParameterCollection.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                }
               
                // The outputs are added after the branch, so both parameter shapes end with the
                // same two output parameters.
                objSpParameterCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameterCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutive.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowExaminationSemiTools", dsGradeList, TableNames, objSpParameterCollection);

                string responcode = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rcode"));
                string responcemessage = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rmessage"));

                // The class member is replaced with a fresh list here too, so this call's response
                // never shares rows with an earlier call's response.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (dsGradeList != null)
                {
                    if (dsGradeList.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsGradeList.Tables[0].Rows)
                        {
                            // ExamSemiToolId and BranchId must be non-null integers in every row.
                            // A DBNull in either throws InvalidCastException, and the whole call
                            // returns code "0" with no rows.
                            objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                            {
                                ExamSemiToolId = Convert.ToInt32(dr["ExamSemiToolId"]),
                                ExamSemiToolName = Convert.ToString(dr["ExamSemiToolName"]),
                                ExamSemiToolStatus= Convert.ToString(dr["ExamSemiToolStatus"]),
                                Session = Convert.ToString(dr["Session"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                UserName = Convert.ToString(dr["UserName"]),
                            });
                        }
                    }
                }

                List<ReportCardTestTypeBO> objReportCardTestType = new List<ReportCardTestTypeBO>();
                objReportCardTestType.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList,
                });

                response = new ResponseReportCardTestTypeBO();
                response.responseObject = objReportCardTestType;

                // As above, 0 rows give "0" and "Record not found", but responseObject still holds
                // the wrapper with an empty list.
                if (dsGradeList.Tables[0].Rows.Count > 0)
                {
                    response.responseCode = "1";
                    response.responseMessage = "Show Record";
                    response.RecordCount = dsGradeList.Tables[0].Rows.Count;
                }
                else
                {
                    response.responseCode = "0";
                    response.responseMessage = "Record not found";
                    response.RecordCount = 0;
                }
            }
            catch (Exception Ex)
            {
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = Ex.Message.ToString();
                response.responseObject = null;

                return response;
            }
            return response;
        }

        /// <summary>
        /// Lists the semi-tools assigned per subject for one exam, class and subject through
        /// ReportCard.GetAssignedToolsTesting. GetAssignedToolsforsemitool calls the same procedure
        /// with the same parameter names. Here SubjectId is always sent from the request, and the
        /// tool list is read from the SemiToolsList column.
        /// </summary>
        public ResponseReportCardTestTypeBO GetAssignedSemiTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {

                Hashtable addresses = new Hashtable();
                dal.CommandExecutor cmdExecutive = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsGradeList = new DataSet();
                string[] TableNames = new string[] { "TestList" };
                //Action,ExamId,ClassId,Session,BranchId,SchoolId,SubjectId

                dal.SpParameters objSpParameterCollection = new dal.SpParameters(dal.RdbmsType.SqlServer);
                //Action,ExamId,ClassId,Session,BranchId,SchoolId,SubjectId
                objSpParameterCollection.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameterCollection.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameterCollection.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameterCollection.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameterCollection.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameterCollection.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameterCollection.Add("@SubjectId", DbType.Int32, objReportCardTestTypeBO.SubjectId, ParameterDirection.Input);
                objSpParameterCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameterCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Whatever Action is passed, the mapping below expects SemiToolsList and
                // ExamToolName columns in the first result table.
                cmdExecutive.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAssignedToolsTesting", dsGradeList, TableNames, objSpParameterCollection);

                string responcode = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rcode"));
                string responcemessage = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rmessage"));

                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (dsGradeList != null)
                {
                    if (dsGradeList.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsGradeList.Tables[0].Rows)
                        {
                            // ToolsList is filled from the SemiToolsList column, while
                            // GetAssignedToolsforsemitool reads a column named ToolsList. A result
                            // set without SemiToolsList makes the indexer throw, and the call
                            // returns code "0".
                            objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                            {
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                SubjectName= Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                Session = Convert.ToString(dr["Session"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ToolsList = Convert.ToString(dr["SemiToolsList"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                            });
                        }
                    }
                }

                List<ReportCardTestTypeBO> objReportCardTestType = new List<ReportCardTestTypeBO>();
                objReportCardTestType.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList,
                });

                response = new ResponseReportCardTestTypeBO();
                response.responseObject = objReportCardTestType;

                // Rows.Count is taken from the mapped table, so a result of 5 rows gives code "1",
                // "Show Record" and RecordCount 5.
                if (dsGradeList.Tables[0].Rows.Count > 0)
                {
                    response.responseCode = "1";
                    response.responseMessage = "Show Record";
                    response.RecordCount = dsGradeList.Tables[0].Rows.Count;
                }
                else
                {
                    response.responseCode = "0";
                    response.responseMessage = "Record not found";
                    response.RecordCount = 0;
                }
            }
            catch (Exception Ex)
            {
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = Ex.Message.ToString();
                response.responseObject = null;

                return response;
            }
            return response;
        }
        /// <summary>
        /// Saves a batch of subject-wise semi-tool assignments in one procedure call by sending the
        /// request's ExamSubjectToolList as a table-valued parameter to
        /// ReportCard.AssignExamSemiToolsSubjectwise.
        /// </summary>
        public ResponseReportCardTestTypeBO AssignSemiToolsSubjectWise(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {

                Hashtable addresses = new Hashtable();
                dal.CommandExecutor cmdExecutive = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsGradeList = new DataSet();


                // Columns are added without types, so each column holds strings and every value is
                // stored in its string form. SQL Server maps a DataTable passed as a structured
                // parameter by column position, so this column order must match the server's table
                // type.
                DataTable dtExamToolMapping = new DataTable();

                dtExamToolMapping.Columns.Add("RowNo");
                dtExamToolMapping.Columns.Add("SchoolId");
                dtExamToolMapping.Columns.Add("BranchId");
                dtExamToolMapping.Columns.Add("Session");
                dtExamToolMapping.Columns.Add("ClassId");
                dtExamToolMapping.Columns.Add("ExamId");
                dtExamToolMapping.Columns.Add("SubjectId");
                dtExamToolMapping.Columns.Add("ExamToolId");
                dtExamToolMapping.Columns.Add("ExamSemiToolId");


                // RowNo numbers the items from 1 in list order, so three items get 1, 2 and 3. A
                // null ExamSubjectToolList throws at the foreach and returns code "0"; an empty
                // list sends a table with no rows.
                int srno = 1;
                foreach (ExamSubjectToolList dr in objReportCardTestTypeBO.ExamSubjectToolList)
                {
                    // Values are added by position and must follow the column order declared
                    // above. SchoolId, BranchId and Session are taken from each list entry, not
                    // from the outer request.
                    dtExamToolMapping.Rows.Add(srno, dr.SchoolId, dr.BranchId, dr.Session, dr.ClassId, dr.ExamId, dr.SubjectId, dr.ExamToolId,dr.ExamSemiToolId);
                    srno += 1;
                }
                dal.SpParameters objSpParameterCollection = new dal.SpParameters(dal.RdbmsType.SqlServer);
               
                objSpParameterCollection.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured is used because DbType has no table-valued
                // type. The outer request supplies only Action and CreatedBy besides the table.
                objSpParameterCollection.AddSQL("@ExamSubjectToolList", SqlDbType.Structured, dtExamToolMapping, ParameterDirection.Input);
                objSpParameterCollection.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameterCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameterCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutive.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AssignExamSemiToolsSubjectwise", objSpParameterCollection);

                string responcode = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rcode"));
                string responcemessage = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rmessage"));

                response = new ResponseReportCardTestTypeBO();
                // Outputs pass through as strings, the same as in the other write methods;
                // responseObject stays null.
                response.responseCode = responcode;
                response.responseMessage = responcemessage;
                response.responseObject = null;
            }
            catch (Exception Ex)
            {
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = Ex.Message.ToString();
                response.responseObject = null;

                return response;
            }
            return response;
        }

        /// <summary>
        /// Queries ReportCard.GetAssignedToolsTesting for the tools assigned to an exam and class.
        /// Action decides both whether SubjectId is sent and which columns are mapped. Only
        /// "getsubjectwise" reads ExamToolName and ExamToolId; every other Action, including
        /// "getsssignedsubjectwise", maps the base columns only.
        /// </summary>
        public ResponseReportCardTestTypeBO GetAssignedToolsforsemitool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;
            try
            {

                Hashtable addresses = new Hashtable();
                dal.CommandExecutor cmdExecutive = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsGradeList = new DataSet();
                string[] TableNames = new string[] { "TestList" };

                dal.SpParameters objSpParameterCollection = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameterCollection.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameterCollection.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameterCollection.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameterCollection.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameterCollection.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameterCollection.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                // Both "getsubjectwise" and "getsssignedsubjectwise" send the request's SubjectId,
                // and any other Action sends DBNull, so @SubjectId is always present. For example,
                // Action "GetSubjectWise" lower-cases to a match, so its SubjectId is sent.
                if (objReportCardTestTypeBO.Action.ToLower() == "getsubjectwise")
                {
                    objSpParameterCollection.Add("@SubjectId", DbType.Int32, objReportCardTestTypeBO.SubjectId, ParameterDirection.Input);
                }
                else if (objReportCardTestTypeBO.Action.ToLower() == "getsssignedsubjectwise")
                {
                    objSpParameterCollection.Add("@SubjectId", DbType.Int32, objReportCardTestTypeBO.SubjectId, ParameterDirection.Input);
                }
                else
                {
                    objSpParameterCollection.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                    objSpParameterCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameterCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutive.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAssignedToolsTesting", dsGradeList, TableNames, objSpParameterCollection);

                string responcode = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rcode"));
                string responcemessage = Convert.ToString(objSpParameterCollection.GetOutputParamValue("@Rmessage"));

                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                // Action is tested again for the mapping. Only this value reads ExamToolId, which
                // must be a non-null integer in every row, or Convert.ToInt32 throws and the call
                // returns code "0".
                if (objReportCardTestTypeBO.Action.ToLower() == "getsubjectwise")
                {
                    if (dsGradeList != null)
                    {
                        if (dsGradeList.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsGradeList.Tables[0].Rows)
                            {
                                objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                                {
                                    ExamId = Convert.ToInt32(dr["ExamId"]),
                                    ExamName = Convert.ToString(dr["ExamName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                    Session = Convert.ToString(dr["Session"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    ToolsList = Convert.ToString(dr["ToolsList"]),
                                    ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                    ExamToolId = Convert.ToInt32(dr["ExamToolId"])
                                });
                            }
                        }
                    }
                }
                else
                {
                    // This branch serves every Action other than "getsubjectwise", so ExamToolName
                    // and ExamToolId are left unset on the mapped items.
                    if (dsGradeList != null)
                    {
                        if (dsGradeList.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsGradeList.Tables[0].Rows)
                            {
                                objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                                {
                                    ExamId = Convert.ToInt32(dr["ExamId"]),
                                    ExamName = Convert.ToString(dr["ExamName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                    Session = Convert.ToString(dr["Session"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    ToolsList = Convert.ToString(dr["ToolsList"])
                                });
                            }
                        }
                    }
                }

                List<ReportCardTestTypeBO> objReportCardTestType = new List<ReportCardTestTypeBO>();
                objReportCardTestType.Add(new ReportCardTestTypeBO()
                {
                    ReportCardTestTypeList = objReportCardTestTypeList,
                });

                response = new ResponseReportCardTestTypeBO();
                response.responseObject = objReportCardTestType;

                // RecordCount counts the rows of the first table whichever mapping branch ran: 2
                // rows give "1", "Show Record" and RecordCount 2.
                if (dsGradeList.Tables[0].Rows.Count > 0)
                {
                    response.responseCode = "1";
                    response.responseMessage = "Show Record";
                    response.RecordCount = dsGradeList.Tables[0].Rows.Count;
                }
                else
                {
                    response.responseCode = "0";
                    response.responseMessage = "Record not found";
                    response.RecordCount = 0;
                }
            }
            catch (Exception Ex)
            {
                // Failures in the parameter branch, the execution or either mapping branch all end
                // here with code "0", the exception message and a null responseObject.
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = Ex.Message.ToString();
                response.responseObject = null;

                return response;
            }
            return response;
        }
    }
}
