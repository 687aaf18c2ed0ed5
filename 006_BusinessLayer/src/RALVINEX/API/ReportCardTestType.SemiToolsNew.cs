/*
 * Runs the report-card stored procedures for exam tools and sub-tools on SQL Server and turns
 * their results into ResponseReportCardTestTypeBO objects. Every method reads the connection
 * string from the application-wide "Setting" table. It then builds an SpParameters set with a
 * lowercased Action plus Rcode and Rmessage outputs, and makes its call through a CommandExecutor.
 * The lookup methods copy the first result table into new ReportCardTestTypeList items, store that
 * list in the class member objReportCardTestTypeList, and return it wrapped in a one-item list of
 * ReportCardTestTypeBO. The write methods send table-valued parameters built from the input lists
 * and return the procedure's own code and message. Each method stands alone, and any exception
 * becomes response code "0" with the exception text and no data.
 */
using System;
using System.Configuration;
using System.Web;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Collections.Generic;
using dal;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.RALVINEX.API;
using System.Net.Http;


namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        /// <summary>
        /// Runs one of two flows chosen by Action, compared lowercased: "insert" creates an exam
        /// tool for each name in ExamToolNameListMulti, and "getmodelclasses" lists the classes
        /// returned for the chosen set. Any other Action matches neither branch, so the method
        /// returns null rather than a response object.
        /// </summary>
        public ResponseReportCardTestTypeBO AddExamToolNewSchl(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {

                // The settings table is reached through the current HTTP request's application
                // state, so this only works while a request is being served. Outside a request, or
                // without a "Setting" entry, the lookup throws and the catch returns code "0".
                Hashtable htSetting = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                // One executor serves every procedure call made in this method, including each
                // call of the insert loop. A missing "ConnectionString" key converts to an empty
                // string rather than failing at this point.
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tablesName = { "TestList" };
                SpParameters objSpParameters;
                // These are declared outside both branches so that the insert loop can carry the
                // last call's outputs past its end into the final response.
                string returnStatus = "0";
                string returnMessage = "";

                // A null Action makes ToLower throw. The catch below turns that into response code
                // "0" with the exception text.
                if (objReportCardTestTypeBO.Action.ToLower() == "insert")
                {
                    // A null ClassNameList or ClassIdList throws in the loops below and ends in
                    // the catch with code "0".
                    DataTable dtClass = new DataTable();
                    // Both tables are built once, before the loop, and every call in the loop
                    // sends the same two tables. Each tool-name call therefore carries the full
                    // set of class names and branch rows.
                    DataTable dtBranchClass = new DataTable();

                    // ClassList is a one-column table of class names. One row is added per
                    // ClassNameList entry, and duplicates are passed through as they are.
                    dtClass.Columns.Add("ClassName");

                    foreach (ClassNameList objex in objReportCardTestTypeBO.ClassNameList)
                    {
                        dtClass.Rows.Add(objex.ClassName);
                    }

                    // Columns added by name alone are string columns, so the numeric ids are
                    // stored as text. For example, a ClassId of 12 goes into the table as "12".
                    dtBranchClass.Columns.Add("ClassId");
                    dtBranchClass.Columns.Add("BranchId");
                    dtBranchClass.Columns.Add("SchoolId");
                    dtBranchClass.Columns.Add("RowNo");


                    // RowNo numbers the branch rows in input order starting at 1. For three
                    // ClassIdList entries the rows are 1, 2 and 3.
                    int i = 1;
                    foreach (ClassIdList obje in objReportCardTestTypeBO.ClassIdList)
                    {
                        // Values are added by position, so the argument order must match the
                        // column order added above: ClassId, BranchId, SchoolId, RowNo.
                        dtBranchClass.Rows.Add(obje.ClassId, obje.BranchId, obje.SchoolId, i);
                        i = i + 1;
                    }

                    // Each tool name is one separate procedure call that reuses the same two table
                    // parameters. The loop stops at the first call whose Rcode is not "1". Names
                    // handled before that failure have already been sent to the database.
                    foreach (var CheckBox in objReportCardTestTypeBO.ExamToolNameListMulti)
                    {
                        // A fresh parameter set is made for each name, so the outputs read after a
                        // call always belong to that call and never to an earlier one.
                        objSpParameters = new SpParameters(RdbmsType.SqlServer);
                        // The lowercased Action is sent, so the procedure always sees "insert"
                        // here, whatever casing the caller used.
                        objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                        objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                        // Only this value changes from one iteration to the next. Every other
                        // input is identical for all calls in the loop.
                        objSpParameters.Add("@ExamToolName", DbType.String, CheckBox, ParameterDirection.Input);
                        objSpParameters.AddSQL("@ClassList", SqlDbType.Structured, dtClass, ParameterDirection.Input);
                        // CreatedBy is sent as given. This branch and
                        // AssignSemiToolsSubjectWiseNew are the only places in this class where it
                        // carries a caller value; the lookup branch sends a database null.
                        objSpParameters.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                        objSpParameters.AddSQL("@BranchList", SqlDbType.Structured, dtBranchClass, ParameterDirection.Input);
                        // The values given for the two outputs are only initial values. The real
                        // ones are read back with GetOutputParamValue after the call returns.
                        objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                        // A new DataSet is made for each call. Any rows the procedure returns are
                        // never read in this branch.
                        ds = new DataSet();
                        string[] tablesName1 = { "TestList" };
                        // An exception here, such as a database error, skips the Rcode check and
                        // goes straight to the catch. The catch response does not name the tool
                        // that was being sent.
                        objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.AddExamToolNewSchl", ds, tablesName1, objSpParameters);
                        returnStatus = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                        returnMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                        // Only "1" counts as success. The Int16 output is compared as a string, so
                        // any other value, including a null output that converts to "", ends the
                        // loop.
                        if (returnStatus != "1")
                        {
                            // The early return skips the rest of ExamToolNameListMulti. For a list
                            // of three names where the second fails, the third is never sent and
                            // the message names the second.
                            objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                            objResponseReportCardTestTypeBO.responseCode = returnStatus;
                            // The failing tool name goes in front of the procedure message, so the
                            // caller can see which entry stopped the batch.
                            objResponseReportCardTestTypeBO.responseMessage = $"Failed for '{CheckBox}': {returnMessage}";
                            objResponseReportCardTestTypeBO.responseObject = null;
                            return objResponseReportCardTestTypeBO;
                        }
                    }
                    // On success the code and message are those of the last call only. If
                    // ExamToolNameListMulti is empty, no call is made and the response carries "0"
                    // with an empty message.
                    objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                    // Reaching this point means every name returned "1". responseObject stays null
                    // because the insert flow hands no rows back to the caller.
                    objResponseReportCardTestTypeBO.responseObject = null;
                    objResponseReportCardTestTypeBO.responseCode = returnStatus;
                    objResponseReportCardTestTypeBO.responseMessage = returnMessage;
                    // RecordCount stays 0 even when several names were inserted, so it does not
                    // count the tools that were created.
                    objResponseReportCardTestTypeBO.RecordCount = 0;
                }
                else if (objReportCardTestTypeBO.Action.ToLower() == "getmodelclasses")
                {
                    // This branch builds both tables exactly as the insert branch does. Any change
                    // to their columns or column order must be made in both places.
                    DataTable dtClass = new DataTable();
                    DataTable dtBranchClass = new DataTable();

                    dtClass.Columns.Add("ClassName");

                    // A null ClassNameList or ClassIdList throws in these loops too, before any
                    // procedure call, and the catch returns code "0".
                    foreach (ClassNameList objex in objReportCardTestTypeBO.ClassNameList)
                    {
                        dtClass.Rows.Add(objex.ClassName);
                    }

                    dtBranchClass.Columns.Add("ClassId");
                    dtBranchClass.Columns.Add("BranchId");
                    dtBranchClass.Columns.Add("SchoolId");
                    dtBranchClass.Columns.Add("RowNo");


                    int i = 1;
                    foreach (ClassIdList obje in objReportCardTestTypeBO.ClassIdList)
                    {
                        dtBranchClass.Rows.Add(obje.ClassId, obje.BranchId, obje.SchoolId, i);
                        i = i + 1;
                    }

                    objSpParameters = new SpParameters(RdbmsType.SqlServer);
                    // Only one procedure call is made for this action, unlike the per-name loop
                    // used for "insert".
                    objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                    objSpParameters.Add("@Session", DbType.String, objReportCardTestTypeBO.Session, ParameterDirection.Input);
                    // Parameters this action does not use are still sent as database nulls, so the
                    // procedure always receives the full parameter set.
                    objSpParameters.Add("@ExamToolName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.AddSQL("@ClassList", SqlDbType.Structured, dtClass, ParameterDirection.Input);
                    objSpParameters.AddSQL("@BranchList", SqlDbType.Structured, dtBranchClass, ParameterDirection.Input);
                    // CreatedBy is a database null here because this action creates nothing.
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                    // This lookup calls a different procedure from the insert branch, even though
                    // the parameter set is the same.
                    objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.AddExamToolTesting", ds, tablesName, objSpParameters);
                    returnStatus = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                    returnMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                    // The list is a member of the class, not a local, so it is replaced on every
                    // call to any of these methods.
                    objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                    // Tables[0] throws if the procedure returns no result set; that case also ends
                    // in the catch with code "0".
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row must carry non-null BranchId, ClassMasterId and SchoolId.
                        // Convert.ToInt32 throws on a database null, and the whole call then
                        // returns code "0" with no rows. The ClassMasterId column is read into the
                        // ClassId field.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objReportCardTestTypeList.Add(new ReportCardTestTypeList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"])
                            });
                        }
                    }
                    List<ReportCardTestTypeBO> objReportCardTestTypeBOList = new List<ReportCardTestTypeBO>();
                    // The rows are wrapped in a single ReportCardTestTypeBO inside a one-item
                    // list. Callers read them from responseObject[0].ReportCardTestTypeList.
                    objReportCardTestTypeBOList.Add(new ReportCardTestTypeBO { ReportCardTestTypeList = objReportCardTestTypeList });

                    objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                    objResponseReportCardTestTypeBO.responseObject = objReportCardTestTypeBOList;
                    // The response code comes from the row count, not from Rcode. Any rows give
                    // "1", and no rows give "0" with "Record not found".
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        // For three returned rows this sets "1", "Show Record" and a RecordCount
                        // of 3.
                        objResponseReportCardTestTypeBO.responseCode = "1";
                        objResponseReportCardTestTypeBO.responseMessage = "Show Record";
                        objResponseReportCardTestTypeBO.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // Even with zero rows, responseObject still holds the one-item list with
                        // an empty ReportCardTestTypeList, not null.
                        objResponseReportCardTestTypeBO.responseCode = "0";
                        objResponseReportCardTestTypeBO.responseMessage = "Record not found";
                        objResponseReportCardTestTypeBO.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // Every exception in either branch ends here with code "0", the exception message
                // and a null responseObject. That includes a null Action, a null input list, a
                // missing column and a database error.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Lists the sub-tools assigned for one exam, class, branch, school and subject. All five
        /// filter values are passed as given.
        /// </summary>
        public ResponseReportCardTestTypeBO GetAssignedSemiToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                // This is the same settings lookup as AddExamToolNewSchl. It throws outside an
                // HTTP request or without a "Setting" entry, and the catch turns that into code
                // "0".
                Hashtable htSetting = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tablesName = { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Action is only lowercased and passed on, never compared here. The procedure
                // receives whatever action the caller sent, and a null Action throws before any
                // call.
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                // The ids are sent with no check here, so whatever value each one holds reaches
                // the procedure unchanged.
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@SubjectId", DbType.Int32, objReportCardTestTypeBO.SubjectId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The first result set lands in ds.Tables[0], which the mapping below reads by
                // column name.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAssignedSemiToolsJalravo", ds, tablesName, objSpParameters);
                string returnStatus = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // A new list is made on each call, so a response returned earlier keeps its own
                // list even after this member is replaced.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Every int column read below must be non-null in each row: ExamId, SubjectId,
                    // ClassId and AssignExamToolId. Otherwise Convert.ToInt32 throws, the partly
                    // built list is dropped and the call returns code "0".
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // ToolsList is filled from the ExamSemiToolName column and ExamToolName
                        // from its own column, so each row carries both values side by side.
                        // GetCoScholasticAssignedToolsNew fills ToolsList from ExamToolName
                        // instead.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            ExamId = Convert.ToInt32(dr["ExamId"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            SubjectId = Convert.ToInt32(dr["SubjectId"]),
                            Session = Convert.ToString(dr["Session"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ToolsList = Convert.ToString(dr["ExamSemiToolName"]),
                            ExamToolName = Convert.ToString(dr["ExamToolName"]),
                            AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"])

                        });
                    }
                }
                List<ReportCardTestTypeBO> objReportCardTestTypeBOList = new List<ReportCardTestTypeBO>();
                objReportCardTestTypeBOList.Add(new ReportCardTestTypeBO { ReportCardTestTypeList = objReportCardTestTypeList });

                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = objReportCardTestTypeBOList;
                // The code follows the row count only. An empty result gives "0" with "Record not
                // found", even though the call itself succeeded.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = "Show Record";
                    objResponseReportCardTestTypeBO.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    // Zero rows still return the one-item wrapper list with an empty inner list in
                    // responseObject, so callers can read it without a null check.
                    objResponseReportCardTestTypeBO.responseCode = "0";
                    objResponseReportCardTestTypeBO.responseMessage = "Record not found";
                    objResponseReportCardTestTypeBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // A missing column, a null id or a database error all end here with code "0". The
                // list built so far is not returned.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Lists exams and subjects for a class. Only the "getsubjectwise" action also returns the
        /// tool name and id of each row.
        /// </summary>
        public ResponseReportCardTestTypeBO GetAssignedToolsforsemitoolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                Hashtable htSetting = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tablesName = { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The Action is lowercased once for the procedure and again for each comparison
                // below, so "GetSubjectWise" and "getsubjectwise" pick the same branch.
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                // SubjectId is sent only for "getsubjectwise" and "getsssignedsubjectwise". For
                // every other action it is a database null, so the procedure sees no subject
                // filter.
                if (objReportCardTestTypeBO.Action.ToLower() == "getsubjectwise")
                {
                    objSpParameters.Add("@SubjectId", DbType.Int32, objReportCardTestTypeBO.SubjectId, ParameterDirection.Input);
                }
                else if (objReportCardTestTypeBO.Action.ToLower() == "getsssignedsubjectwise")
                {
                    // Both subject actions send the same SubjectId value. They differ only in
                    // which mapping they get below, and "getsssignedsubjectwise" falls into the
                    // shorter one.
                    objSpParameters.Add("@SubjectId", DbType.Int32, objReportCardTestTypeBO.SubjectId, ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The procedure receives the full parameter set for every action. The columns it
                // returns must match the mapping chosen below for that action.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAssignedToolsForSemiToolsJalravo", ds, tablesName, objSpParameters);
                string returnStatus = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                // The row shape depends on Action. Only "getsubjectwise" reads ExamToolName and
                // ExamToolId, so other actions must not expect those fields to be filled.
                if (objReportCardTestTypeBO.Action.ToLower() == "getsubjectwise")
                {
                    // Under this action, a row without an ExamToolId column, or with a null in it,
                    // throws while being mapped, and the call returns code "0".
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objReportCardTestTypeList.Add(new ReportCardTestTypeList
                            {
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                Session = Convert.ToString(dr["Session"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"])
                            });
                        }
                    }
                }
                else
                {
                    // This branch reads only the exam, subject and class columns, so the result
                    // set needs nothing more for these actions.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {

                        // Extra columns in the result set are ignored here, so a result set that
                        // also carries tool columns still maps without error.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objReportCardTestTypeList.Add(new ReportCardTestTypeList
                            {
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                Session = Convert.ToString(dr["Session"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"])

                            });
                        }
                    }
                }
                List<ReportCardTestTypeBO> objReportCardTestTypeBOList = new List<ReportCardTestTypeBO>();
                objReportCardTestTypeBOList.Add(new ReportCardTestTypeBO { ReportCardTestTypeList = objReportCardTestTypeList });

                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = objReportCardTestTypeBOList;
                // For five returned rows this sets "1", "Show Record" and a RecordCount of 5. Zero
                // rows give "0" and an empty inner list.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = "Show Record";
                    objResponseReportCardTestTypeBO.RecordCount = ds.Tables[0].Rows.Count;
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
                // Any exception, including a missing column under either mapping, ends here with
                // code "0" and a null responseObject.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Sends all exam, subject, tool and sub-tool combinations to one procedure call as a table
        /// parameter. The outcome is taken from the output code and message alone.
        /// </summary>
        public ResponseReportCardTestTypeBO AssignSemiToolsSubjectWiseNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                // The same settings lookup as the other methods applies. Without an HTTP request
                // or a "Setting" entry, it throws before the table is built.
                Hashtable htSetting = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tablesName = { "TestList" };
                SpParameters objSpParameters;
                // Each row of this table is one combination of school, branch, class, exam,
                // subject, tool and sub-tool to assign.
                DataTable dtExamSubjectToolList = new DataTable();
                // Unlike the class tables above, RowNo is the first column here. Rows.Add fills
                // columns by position, so the argument order in the loop must follow this column
                // order.
                dtExamSubjectToolList.Columns.Add("RowNo");
                dtExamSubjectToolList.Columns.Add("SchoolId");
                dtExamSubjectToolList.Columns.Add("BranchId");
                dtExamSubjectToolList.Columns.Add("ClassId");
                dtExamSubjectToolList.Columns.Add("ExamId");
                dtExamSubjectToolList.Columns.Add("SubjectId");
                dtExamSubjectToolList.Columns.Add("ExamToolId");
                dtExamSubjectToolList.Columns.Add("ExamSemiToolId");

                // RowNo starts at 1 and follows the order of ExamSubjectToolList. An empty list
                // still sends a table with no rows.
                int i = 1;
                // A null ExamSubjectToolList throws here, before any database call, and the
                // response is code "0" with the exception text.
                foreach (ExamSubjectToolList objex in objReportCardTestTypeBO.ExamSubjectToolList)
                {
                    // For example, a first item with SchoolId 2 and BranchId 5 goes in as the row
                    // (1, 2, 5, ...). Its ids are stored as text because the columns carry no
                    // type.
                    dtExamSubjectToolList.Rows.Add(i, objex.SchoolId, objex.BranchId, objex.ClassId, objex.ExamId, objex.SubjectId, objex.ExamToolId, objex.ExamSemiToolId);
                    i = i + 1;
                }



                objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                // All combinations travel in this one table parameter, so the procedure gets the
                // whole batch in a single call. AddExamToolNewSchl instead makes one call per
                // name.
                objSpParameters.AddSQL("@ExamSubjectToolList", SqlDbType.Structured, dtExamSubjectToolList, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // This procedure returns no rows to read, so ExecuteDBQuery is used and the
                // response code is passed straight through from Rcode.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AssignExamSemiToolsSubjectwiseJalravo", objSpParameters);
                // Convert.ToString turns the Int16 output into text, so a code of 1 becomes "1". A
                // null or database-null output becomes an empty string.
                string returnStatus = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = returnStatus;
                objResponseReportCardTestTypeBO.responseMessage = returnMessage;
                // No rows are handed back to the caller, so responseObject is always null for this
                // method, whether it succeeds or fails.
                objResponseReportCardTestTypeBO.responseObject = null;
            }
            catch (Exception ex)
            {
                // A database error during the call also lands here. The response then carries code
                // "0" and the exception message instead of Rcode and Rmessage.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }

        /// <summary>
        /// Lists the sub-tools defined for an exam at a branch and school. The id, name and class
        /// filters are always sent as nulls, so only ExamId, BranchId and SchoolId narrow the
        /// result.
        /// </summary>
        public ResponseReportCardTestTypeBO GetExaminationSemiToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                // The same settings lookup as the other methods applies, with the same failure
                // path into the catch.
                Hashtable htSetting = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tablesName = { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@ExamSemiToolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                objSpParameters.Add("@ExamSemiToolName", DbType.String, DBNull.Value, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The first result set of this procedure must carry the six columns read below. A
                // missing one throws while mapping and the call returns code "0".
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowExaminationSemiToolsJalravo", ds, tablesName, objSpParameters);
                string returnStatus = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // The member list is replaced here too, so it holds only this call's sub-tools
                // afterwards.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Only ExamSemiToolId and BranchId are converted to int, so those two
                        // columns must be non-null. The string fields accept nulls, because
                        // Convert.ToString turns a database null into an empty string.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            ExamSemiToolId = Convert.ToInt32(dr["ExamSemiToolId"]),
                            ExamSemiToolName = Convert.ToString(dr["ExamSemiToolName"]),
                            ExamSemiToolStatus = Convert.ToString(dr["ExamSemiToolStatus"]),
                            Session = Convert.ToString(dr["Session"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            UserName = Convert.ToString(dr["UserName"])
                        });
                    }
                }
                List<ReportCardTestTypeBO> objReportCardTestTypeBOList = new List<ReportCardTestTypeBO>();
                objReportCardTestTypeBOList.Add(new ReportCardTestTypeBO { ReportCardTestTypeList = objReportCardTestTypeList });

                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = objReportCardTestTypeBOList;
                // Two returned sub-tools give "1", "Show Record" and a RecordCount of 2. An empty
                // result gives "0" with an empty inner list.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = "Show Record";
                    objResponseReportCardTestTypeBO.RecordCount = ds.Tables[0].Rows.Count;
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
                // Any exception, from the settings lookup through the row mapping, ends here with
                // code "0" and a null responseObject.
                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseCode = "0";
                objResponseReportCardTestTypeBO.responseMessage = ex.Message;
                objResponseReportCardTestTypeBO.responseObject = null;
                return objResponseReportCardTestTypeBO;
            }
            return objResponseReportCardTestTypeBO;
        }


        /// <summary>
        /// Lists the co-scholastic tools assigned for an exam, class, branch and school. No subject
        /// parameter is sent.
        /// </summary>
        public ResponseReportCardTestTypeBO GetCoScholasticAssignedToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestTypeBO = null;
            try
            {
                // The same settings lookup as the other methods applies, with the same failure
                // path into the catch.
                Hashtable htSetting = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tablesName = { "TestList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The first result set is read below by column name, so it must carry all seven
                // columns that the mapping uses.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetCoScholasticAssignedToolsJalravo", ds, tablesName, objSpParameters);
                string returnStatus = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // The member list is replaced here as in the other lookups, and the response holds
                // this new list.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // ToolsList is filled from the ExamToolName column here, and no
                        // ExamToolName or subject field is set. Rows from this method therefore
                        // differ in shape from those of GetAssignedSemiToolsNew. ExamId, ClassId
                        // and AssignExamToolId must be non-null, or Convert.ToInt32 throws.
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList
                        {
                            ExamId = Convert.ToInt32(dr["ExamId"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            Session = Convert.ToString(dr["Session"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ToolsList = Convert.ToString(dr["ExamToolName"]),
                            AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"])
                        });
                    }
                }
                List<ReportCardTestTypeBO> objReportCardTestTypeBOList = new List<ReportCardTestTypeBO>();
                objReportCardTestTypeBOList.Add(new ReportCardTestTypeBO { ReportCardTestTypeList = objReportCardTestTypeList });

                objResponseReportCardTestTypeBO = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestTypeBO.responseObject = objReportCardTestTypeBOList;
                // As in the other lookups, the code follows the row count rather than Rcode. Any
                // rows give "1" and no rows give "0" with "Record not found".
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objResponseReportCardTestTypeBO.responseCode = "1";
                    objResponseReportCardTestTypeBO.responseMessage = "Show Record";
                    objResponseReportCardTestTypeBO.RecordCount = ds.Tables[0].Rows.Count;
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
                // Any exception ends here with code "0", the exception message and a null
                // responseObject, so no partial list reaches the caller.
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
