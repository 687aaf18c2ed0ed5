/*
 * Wraps a group of report-card stored procedures for exam tools, examinations, remarks and results
 * behind methods that each take a ReportCardTestTypeBO and return a ResponseReportCardTestTypeBO.
 * Every method follows the same path: read the connection string from application state, build an
 * SpParameters list from the request object, run one procedure through CommandExecutor, then read
 * @Rcode and @Rmessage back. Write methods pass those two outputs straight into the response. List
 * methods turn the first returned table into ReportCardTestTypeList items, or into a JSON string,
 * and set the code from the row count. The list methods share the objReportCardTestTypeList field
 * and assign it a new list on every call, and any exception raised inside a try comes back as code
 * "0" with the exception message.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;

namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        public ResponseReportCardTestTypeBO AddExamToolTesting(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Stays null until a branch or the catch assigns it, and every path through the method
            // assigns it before returning.
            ResponseReportCardTestTypeBO response = null;

            try
            {
                // The connection string is read from the "Setting" Hashtable held in application
                // state on each call. This needs a live HttpContext, so calling it outside a web
                // request throws, and the catch reports that as code "0".
                Hashtable App_Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                // If application state has no "Setting" entry, or the Hashtable has no
                // "ConnectionString" key, the lookup yields null and the indexer or ToString
                // throws a NullReferenceException, which the catch turns into code "0".
                CommandExecutor cmdExecutor = new CommandExecutor(App_Setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // The single name in tableNames is handed to ExecuteDataSet together with ds, but
                // the code below reads the result only by index, as ds.Tables[0], and never by
                // this name.
                string[] tableNames = { "TestList" };

                // Both tables are created for every action but get columns and rows only in the
                // two branches below. For any other Action they are never added to the parameter
                // list.
                DataTable table = new DataTable();
                DataTable tbl1 = new DataTable();
                // The SQL Server setting matches the SqlDbType.Structured parameters that the
                // branches add through AddSQL.
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Action is dereferenced before any branch, so a null Action throws here and is
                // returned as code "0" with the exception text.
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);

                // Action is lower-cased both here and when it is passed to the procedure, so
                // "Insert" and "INSERT" take this branch and the procedure only ever sees
                // lower-case action names. Any other action sends only @Action plus the output
                // parameters, with no table-valued parameters at all.
                if (objReportCardTestTypeBO.Action.ToLower() == "insert")
                {
                    // The class-name table has one untyped column, so each row holds only the
                    // ClassName value of one ClassNameList entry, in list order.
                    table.Columns.Add("ClassName");

                    // A null ClassNameList throws here and ends in the catch, while an empty one
                    // sends a table-valued parameter with no rows.
                    foreach (ClassNameList objDay in objReportCardTestTypeBO.ClassNameList)
                    {
                        table.Rows.Add(objDay.ClassName);
                    }

                    tbl1.Columns.Add("ClassId");
                    tbl1.Columns.Add("BranchId");
                    tbl1.Columns.Add("SchoolId");
                    // RowNo numbers the rows from 1 in list order, so for three classes the
                    // procedure receives 1, 2 and 3. The class list is sent by position, and the
                    // procedure can walk or pair rows by this number.
                    tbl1.Columns.Add(@"RowNo");

                    // rowindex is local to this branch and restarts at 1 on every call, so RowNo
                    // never carries over between requests.
                    int rowindex = 1;

                    // ClassIdList is walked separately from ClassNameList, so the two tables can
                    // hold different row counts; nothing in this method pairs a class name with an
                    // id.
                    foreach (ClassIdList objDay1 in objReportCardTestTypeBO.ClassIdList)
                    {
                        tbl1.Rows.Add(objDay1.ClassId, objDay1.BranchId, objDay1.SchoolId, rowindex);
                        rowindex++;
                    }
                    // Session is passed to Add exactly as received, with no trimming or null
                    // check.
                    objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                    objSpParameters.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                    // The column names and their order in both DataTables form the table-valued
                    // parameter's shape and must match the table types the procedure declares.
                    // Adding, renaming or reordering a column breaks the call.
                    objSpParameters.AddSQL("@ClassList", SqlDbType.Structured, table, ParameterDirection.Input);
                    // CreatedBy is sent only on the insert path; the getmodelclasses branch sends
                    // DBNull in its place.
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.AddSQL("@BranchList", SqlDbType.Structured, tbl1, ParameterDirection.Input);
                }
                else if (objReportCardTestTypeBO.Action.ToLower() == "getmodelclasses")
                {
                    // The getmodelclasses branch builds the same two tables, with the same columns
                    // and the same RowNo numbering, as the insert branch. A change to either
                    // table's shape has to be made in both places.
                    table.Columns.Add("ClassName");

                    foreach (ClassNameList objDay in objReportCardTestTypeBO.ClassNameList)
                    {
                        table.Rows.Add(objDay.ClassName);
                    }
                    tbl1.Columns.Add("ClassId");
                    tbl1.Columns.Add("BranchId");
                    tbl1.Columns.Add("SchoolId");
                    tbl1.Columns.Add(@"RowNo");

                    int rowindex = 1;

                    foreach (ClassIdList objDay1 in objReportCardTestTypeBO.ClassIdList)
                    {
                        tbl1.Rows.Add(objDay1.ClassId, objDay1.BranchId, objDay1.SchoolId, rowindex);
                        rowindex++;
                    }
                    objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                    // The model-classes lookup sends no tool name and no creator, passing DBNull
                    // explicitly, so the procedure still receives every parameter it declares.
                    objSpParameters.Add("@ExamToolName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Here @ClassList and @BranchList are added before @CreatedBy, while the
                    // insert branch adds @CreatedBy between them. The same input names are sent on
                    // both paths.
                    objSpParameters.AddSQL("@ClassList", SqlDbType.Structured, table, ParameterDirection.Input);
                    objSpParameters.AddSQL("@BranchList", SqlDbType.Structured, tbl1, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // The output parameters are added after the branches, so every action, including
                // unrecognised ones, gets @Rcode and @Rmessage. The values 0 and "" are only their
                // starting values.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The code below reads ds.Tables[0] after this call, so it depends on
                // ExecuteDataSet placing the procedure's result set into the ds passed in.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.AddExamToolTesting", ds, tableNames, objSpParameters);

                // The outputs are read only after the call. In this method they reach the response
                // only on the non-getmodelclasses path, because the list path sets its own code
                // and message.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // objReportCardTestTypeList is a field of this partial class, not a local, so
                // every call replaces it; two requests running at once on the same instance would
                // share and overwrite it.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                // Only the model-classes action reads rows back. An insert reports only the
                // procedure's own @Rcode and @Rmessage and leaves responseObject null.
                if (objReportCardTestTypeBO.Action.ToLower() == "getmodelclasses")
                {
                    if (ds != null)
                    {
                        // If the procedure returns no result set, ds.Tables[0] throws; the catch
                        // below turns that into code "0" with the exception text as the message.
                        // The ds != null test can never be false, because ds is created above.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // The procedure's ClassMasterId column is stored as ClassId,
                                // matching the name used in the request's ClassIdList. BranchId,
                                // ClassMasterId and SchoolId must each hold a value
                                // Convert.ToInt32 accepts, or the row fails and the catch answers.
                                objReportCardTestTypeList.Add(new ReportCardTestTypeList
                                {
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                    SchoolId = Convert.ToInt32(dr["SchoolId"])
                                });
                            }
                        }
                    }

                    // Even with no rows, responseObject holds a one-element list whose inner
                    // ReportCardTestTypeList is empty, not null. Only the exception path sets
                    // responseObject to null.
                    var val = new List<ReportCardTestTypeBO>
                    {
                        new ReportCardTestTypeBO
                        {
                            // The response holds a reference to the list just built in the field.
                            // A later call assigns the field a new list rather than clearing this
                            // one, so this response keeps its rows.
                            ReportCardTestTypeList = objReportCardTestTypeList
                        }
                    };

                    response = new ResponseReportCardTestTypeBO();

                    response.responseObject = val;

                    // For the list methods, the response code comes from the row count, not from
                    // @Rcode. A procedure that sets an error code but still returns rows reports
                    // "1", and an empty but successful result reports "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // responseCode is a string: "1" means rows were found and "0" means none
                        // were found or an exception occurred. Callers have to read
                        // responseMessage to tell those two cases apart.
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        // With three rows returned, RecordCount becomes 3, matching the three
                        // items in the inner list.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;
                    }
                }
                else
                {
                    // For insert and every action other than getmodelclasses, the code and message
                    // come straight from the procedure. For example, @Rcode 1 gives responseCode
                    // "1", and a null output gives "". RecordCount is always 0 on this path.
                    response = new ResponseReportCardTestTypeBO();
                    response.responseObject = null;
                    response.responseCode = Rcode;
                    response.responseMessage = Rmessage;
                    response.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including database errors, is returned as a response rather than
                // thrown, so callers must check responseCode. RecordCount is left at its default
                // on this path.
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        public ResponseReportCardTestTypeBO CreateExaminationTesting(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;

            try
            {
                // The setting is looked up again on every call, as in the other methods; nothing
                // is cached on the instance between calls.
                Hashtable App_Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(App_Setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // This table is sent below as @ClassList with four columns: ClassId, BranchId,
                // SchoolId and RowNo. ReportCard.AddExamToolTesting receives a single-column
                // @ClassList, so the two procedures expect different table types under the same
                // parameter name.
                DataTable tbl1 = new DataTable();

                tbl1.Columns.Add("ClassId");
                tbl1.Columns.Add("BranchId");
                tbl1.Columns.Add("SchoolId");
                tbl1.Columns.Add(@"RowNo");

                int rowindex = 1;

                // A null ClassIdList throws here. An empty list sends an empty table-valued
                // parameter, and the procedure decides what that means.
                foreach (ClassIdList objDay1 in objReportCardTestTypeBO.ClassIdList)
                {
                    // For example, ClassIdList entries for classes 4 and 7 become rows (4, branch,
                    // school, 1) and (7, branch, school, 2). RowNo follows list position, not
                    // ClassId.
                    tbl1.Rows.Add(objDay1.ClassId, objDay1.BranchId, objDay1.SchoolId, rowindex);
                    rowindex++;
                }

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Action is lower-cased and sent but is not inspected in this method; the
                // procedure alone decides what each action does. A null Action throws here, before
                // any later parameter is added.
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                // The exam name, code, category, month and status are passed as strings exactly as
                // received; this method does not validate them.
                objSpParameters.Add("@ExamName", DbType.String, objReportCardTestTypeBO.ExamName, ParameterDirection.Input);
                objSpParameters.Add("@ExamCode", DbType.String, objReportCardTestTypeBO.ExamCode, ParameterDirection.Input);
                objSpParameters.Add("@ExamCategory", DbType.String, objReportCardTestTypeBO.ExamCategory, ParameterDirection.Input);
                objSpParameters.Add("@ExamMonth", DbType.String, objReportCardTestTypeBO.ExamMonth, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ExamStatus", DbType.String, objReportCardTestTypeBO.ExamStatus, ParameterDirection.Input);
                objSpParameters.AddSQL("@ClassList", SqlDbType.Structured, tbl1, ParameterDirection.Input);
                // CreatedBy is sent as Int32 on every call, whatever the action.
                objSpParameters.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery returns no result set, so any rows the procedure selects are
                // discarded and only @Rcode and @Rmessage come back.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.CreateExaminationTesting", objSpParameters);

                // @Rcode is declared Int16, and its value is converted to a string so it matches
                // the "1" and "0" codes used elsewhere. A null output value becomes an empty
                // string.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // On this path the code is never derived from rows. It is whatever the procedure
                // set in @Rcode, converted to a string.
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = Rcode;
                response.responseMessage = Rmessage;
                response.responseObject = null;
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

        public ResponseReportCardTestTypeBO GetRemarksExaminationTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;

            try
            {
                Hashtable App_Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(App_Setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableNames = { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Every filter value is sent for every Action, including ExamToolId and
                // ExamToolName. The procedure decides which of them apply.
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                objSpParameters.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the first returned table is read, and every column named below must exist
                // in it. A missing column throws, and a DBNull in an integer column fails in
                // Convert.ToInt32; both end up in the catch.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowRemarksList", ds, tableNames, objSpParameters);

                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // The field is replaced before mapping, so the response never carries rows from an
                // earlier call on this instance.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (ds != null)
                {
                    // Rows are mapped only when the first table has at least one. With none, the
                    // empty list from the reset above goes out unchanged.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only six columns are copied, and any other columns the procedure
                            // returns are ignored. A DBNull in one of the string columns becomes
                            // an empty string through Convert.ToString.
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

                // The rows are wrapped in a one-element list whose single ReportCardTestTypeBO
                // carries them in ReportCardTestTypeList. Callers read them from
                // responseObject[0].ReportCardTestTypeList.
                var val = new List<ReportCardTestTypeBO>
                {
                    new ReportCardTestTypeBO
                    {
                        ReportCardTestTypeList = objReportCardTestTypeList
                    }
                };

                response = new ResponseReportCardTestTypeBO();

                response.responseObject = val;

                // With zero rows, the response still carries the empty wrapper, together with code
                // "0" and "Record not found".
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

        public ResponseReportCardTestTypeBO AddRemarks(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;

            try
            {
                Hashtable App_Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(App_Setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Each call sends a single ExamToolName for one BranchId and SchoolId, with no
                // table-valued parameter.
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // AddRemarks and AddResult send the same parameter set, and only the procedure
                // name differs. Keep the two in step if either procedure's signature changes.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AddRemarks", objSpParameters);
                // The outputs are read only after ExecuteDBQuery returns. If the call throws, the
                // catch answers with code "0" instead.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = Rcode;
                response.responseMessage = Rmessage;
                response.responseObject = null;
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

        /// <summary>
        /// Runs ReportCard.GetRemarksAssigned for one exam, class, branch, school and session and
        /// returns one ReportCardTestTypeList item per returned row, with the row count deciding
        /// the code.
        /// </summary>
        public ResponseReportCardTestTypeBO GetRemarksAssignedTools(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;

            try
            {
                Hashtable App_Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(App_Setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableNames = { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Unlike GetRemarksExaminationTool, this method sends no ExamToolId or
                // ExamToolName, so the filter is exam, class, session, branch and school only.
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This procedure name is bracket-quoted while the others are not. Both forms
                // resolve to the same schema-qualified name.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[GetRemarksAssigned]", ds, tableNames, objSpParameters);

                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // Replacing the field here means a response from an earlier list call on this
                // instance keeps its own list, and this call starts from an empty one.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // ToolsList is copied as one string per row and is not split or parsed
                            // here, so its format is whatever the procedure returns. ExamId and
                            // ClassId must hold values Convert.ToInt32 accepts.
                            objReportCardTestTypeList.Add(new ReportCardTestTypeList
                            {
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                Session = Convert.ToString(dr["Session"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ToolsList = Convert.ToString(dr["ToolsList"]),
                            });
                        }
                    }
                }

                var val = new List<ReportCardTestTypeBO>
                {
                    new ReportCardTestTypeBO
                    {
                        ReportCardTestTypeList = objReportCardTestTypeList
                    }
                };

                response = new ResponseReportCardTestTypeBO();

                response.responseObject = val;

                // As in the other list methods, three rows give "1", "Show Record" and RecordCount
                // 3, and an empty table gives "0" and RecordCount 0.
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

        public ResponseReportCardTestTypeBO AddResult(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;

            try
            {
                Hashtable App_Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(App_Setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery receives no DataSet, so no rows the procedure selects reach this
                // method; only the two outputs do.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AddResult", objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                response = new ResponseReportCardTestTypeBO();
                response.responseCode = Rcode;
                response.responseMessage = Rmessage;
                response.responseObject = null;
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

        /// <summary>
        /// Runs ReportCard.ShowResultList with the same filter parameters as
        /// GetRemarksExaminationTool. It maps the same six columns, so the procedure's result must
        /// include ExamToolId, ExamToolName, ExamToolStatus, Session, BranchId and UserName.
        /// </summary>
        public ResponseReportCardTestTypeBO GetResultExaminationTool(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;

            try
            {
                Hashtable App_Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(App_Setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableNames = { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                objSpParameters.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The list methods call ExecuteDataSet and the write methods call ExecuteDBQuery;
                // only ExecuteDataSet is given a DataSet from which rows are read.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowResultList", ds, tableNames, objSpParameters);

                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // This mapping is identical to the one in GetRemarksExaminationTool.
                            // Renaming a column or a ReportCardTestTypeList property means
                            // changing both methods.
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

                var val = new List<ReportCardTestTypeBO>
                {
                    new ReportCardTestTypeBO
                    {
                        ReportCardTestTypeList = objReportCardTestTypeList
                    }
                };

                response = new ResponseReportCardTestTypeBO();

                response.responseObject = val;

                // The code and message come from the row count; the @Rcode and @Rmessage read
                // above do not reach this response.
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

        /// <summary>
        /// Runs ReportCard.GetExaminationSemiToolGD for one semi tool, branch and school and
        /// returns the first table as a JSON string in dtasstring instead of typed list items.
        /// Columns therefore pass through without a fixed mapping, and a column added to the
        /// procedure appears in the JSON with no change here.
        /// </summary>
        public ResponseReportCardTestTypeBO GetExaminationSemiToolGD(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO response = null;

            try
            {
                // Declared inside the try, so the catch path never returns a partial JSON string.
                string jsonTest = string.Empty;
                Hashtable App_Setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(App_Setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // The table name differs from the "TestList" used by the other list methods, but
                // the result is still read as ds.Tables[0].
                string[] tableNames = { "semiToolList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Unlike every other method here, no @Action parameter is sent and Action is never
                // read, so a null Action does not cause a failure in this method.
                objSpParameters.Add("@SemiToolId", DbType.Int32, objReportCardTestTypeBO.SemiToolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetExaminationSemiToolGD", ds, tableNames, objSpParameters);

                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // The field is reset to an empty list here even though this method does not fill
                // it, so any list left over from a previous call on this instance is cleared.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Rows are serialised as a JSON array of objects keyed by the column
                        // names, so renaming a column in the procedure changes the JSON field
                        // names that clients see. With no rows, dtasstring stays an empty string
                        // rather than "[]".
                        jsonTest = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                }

                var val = new List<ReportCardTestTypeBO>
                {
                    new ReportCardTestTypeBO
                    {
                        dtasstring = jsonTest
                    }
                };

                // responseObject wraps a single ReportCardTestTypeBO whose only property set here
                // is dtasstring; its ReportCardTestTypeList is left at whatever default the BO
                // has.
                response = new ResponseReportCardTestTypeBO();

                response.responseObject = val;

                // For example, a two-row result gives "1", "Show Record", RecordCount 2, and a
                // JSON array of two objects in dtasstring.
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
    }
}
