/*
 * Runs SQL Server stored procedures for report-card lock and unlock records, exam lists,
 * mark-sheet data and student enrollment, and shapes each result into a response object. Each
 * method builds its own CommandExecutor from the connection string in the application's "Setting"
 * hashtable, binds input parameters plus the @Rcode and @Rmessage outputs, runs one procedure and
 * reads the outputs back afterwards. The ResponseClass methods return result sets as JSON strings
 * in the dtasstring fields, while SaveGetLockUnLockRecordUNI and ShowStudentAcademicResult map
 * rows into typed lists. Methods share no fields; each catches exceptions and answers with code
 * "0" and the exception's message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using dal;
using System.Data.SqlClient;
using BusinessLayer.Reportcard.BO;
using Newtonsoft.Json;
using BusinessLayer.CommonClass;
using System.Web;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        public ResponsescholasticMasterBO SaveGetLockUnLockRecordUNI(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponse = null;
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string is read through HttpContext.Current, so this works only
                // inside a web request; outside one the lookup throws and the catch block turns
                // that into a code "0" response.
                CommandExecutor obj_CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = {"SchoolMaster" };
                // Columns added without a type hold strings, and SQL Server matches a structured
                // parameter's columns to its table type by position, so this order must stay the
                // same as the order of values in each Rows.Add call below.
                DataTable dtLockUnLockList = new DataTable();
                dtLockUnLockList.Columns.Add("RowNo");
                dtLockUnLockList.Columns.Add("BranchId");
                dtLockUnLockList.Columns.Add("Session");
                dtLockUnLockList.Columns.Add("ClassId");
                dtLockUnLockList.Columns.Add("SectionId");
                dtLockUnLockList.Columns.Add("ExamId");
                dtLockUnLockList.Columns.Add("CreatedBy");
                dtLockUnLockList.Columns.Add("IsLocked");
                dtLockUnLockList.Columns.Add("SubjectId");
                dtLockUnLockList.Columns.Add("ExamToolId");
                // RowNo numbers the rows from 1 in list order, so three elements go in as rows 1,
                // 2 and 3. An empty LockUnLockList still sends a table with these columns and no
                // rows, while a null list makes the foreach throw and lands in the catch block.
                int RowNo = 1;
                foreach (var element in objscholasticMasterBO.LockUnLockList)
                {
                    dtLockUnLockList.Rows.Add(RowNo, element.BranchId, element.Session, element.ClassId, element.SectionId, element.ExamId, element.CreatedBy, element.IsLocked, element.SubjectId, element.ExamToolId);
                    RowNo += 1;
                }
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // These scalar parameters travel next to the row table; for a save the rows carry
                // each record's own ids, and the scalars carry the filter the procedure works
                // with.
                objSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                // ClassId, SectionId, ExamId, SubjectId and ExamToolId are bound as strings here,
                // while the other methods in this class bind their ids as Int32 or Int64.
                objSpParameters.Add("@ClassId", DbType.String, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.String, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.String, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@SubjectId", DbType.String, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                objSpParameters.Add("@ExamToolId", DbType.String, objscholasticMasterBO.ExamToolId, ParameterDirection.Input);
                // AddSQL takes a SqlDbType rather than a DbType, which is what a Structured
                // (table-valued) parameter needs.
                objSpParameters.AddSQL("@LockUnLockStatusList", SqlDbType.Structured, dtLockUnLockList, ParameterDirection.Input);

                // The 0 and empty string are only starting values; the procedure sets the real
                // code and message, which are read back only after the call below has run.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                obj_CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.SaveGetLockUnLockRecordUNI", ds, tables, objSpParameters);
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode and responseMessage are never null here.
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // These are locals, so a second call on the same instance never touches the lists
                // of the first.
                List<LockUnLockList> objLockUnLockList = new List<LockUnLockList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
             
                if (ds != null)
                {
                    // Only the first result set, named by the tables array, is read. When it has
                    // rows, each one becomes a LockUnLockList; a DBNull in an integer or boolean
                    // column makes Convert throw, and the whole call then returns the catch
                    // response instead of a partial list.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objLockUnLockList.Add(new LockUnLockList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Session = Convert.ToString(dr["Session"]),
                                ClassId = Convert.ToString(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                IsLocked = Convert.ToBoolean(dr["IsLocked"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                SubjectID = Convert.ToInt32(dr["SubjectID"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"])
                            });
                        }
                    }
                    // The mapped rows are wrapped in a single scholasticMasterBO inside a one-item
                    // list, which is the shape responseObject carries; with no rows the caller
                    // gets one item whose LockUnLockList is empty.
                    List<scholasticMasterBO> objschlMaster = new List<scholasticMasterBO>();
                    objschlMaster.Add(new scholasticMasterBO
                    {
                        LockUnLockList = objLockUnLockList,
                    });
                    objResponse = new ResponsescholasticMasterBO();
                    objResponse.responseObject = objschlMaster;
                    if (ds.Tables.Count > 0)
                    {
                        // A null Action throws here and is reported through the catch block.
                        // Example: Action "Save" lowers to "save" and the procedure's own code and
                        // message are returned; Action "Get" returns "1" and "Show Record"
                        // whatever the procedure put in its outputs.
                        if (objscholasticMasterBO.Action.ToLower() == "save")
                        {
                            objResponse.responseCode = responseCode;
                            objResponse.responseMessage = responseMessage;
                        }
                        else
                        {
                            objResponse.responseCode = "1";
                            objResponse.responseMessage = "Show Record";
                        }
                        // RecordCount is the number of rows in the first result set, which matches
                        // the length of the LockUnLockList built above.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponsescholasticMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // Every exception in the method, including a missing HTTP context, a null list or
                // a bad column value, ends here with code "0", the exception message and no
                // response object.
                objResponse = new ResponsescholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /*new api for lock unlock starts here*/
        public ResponseClass<scholasticMasterBO> GetLockUnLockExamList(scholasticMasterBO objscholasticMasterBO)
        {
            // Passes session, branch, class, section and school to
            // ReportCard.GetLockUnLockExamList and returns its first result set as one JSON
            // string. Stays empty when nothing is returned, so the response list then has no
            // items.
            string dataasstring = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor obj_CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "ListData" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                // ClassId and SectionId are bound as Int32 here, so the values in the business
                // object must convert to whole numbers or the call fails and the catch block
                // answers.
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // SchoolId is bound as Int64, while GetStudentEnrollmentList binds the same field
                // as Int32.
                objSpParameters.Add("@SchoolId", DbType.Int64, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                obj_CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[GetLockUnLockExamList]", ds, tables, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<scholasticMasterBO> objSchoolMasterList = new List<scholasticMasterBO>();

                // When the first result set has rows, JsonConvert writes the DataTable as a JSON
                // array with one object per row, keyed by column name; for two rows that is
                // "[{...},{...}]" stored in dtasstring.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    dataasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    objSchoolMasterList.Add(new scholasticMasterBO
                    {
                        dtasstring = dataasstring,
                    });
                }
                // The procedure's code and message are passed through unchanged in both cases,
                // whether or not a JSON item was added.
                return new ResponseClass<scholasticMasterBO>(responseMessage, responseCode, 0, objSchoolMasterList);
            }
            catch (Exception e)
            {
                // The object initializer runs after the constructor, so the code "0", exception
                // message and null object set here are the values the caller sees.
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null) { responseCode = "0", responseMessage = e.Message, responseObject = null };
            }
        }
        /*new api for lock unlock ends here*/


        /*for calmelia starts here*/
        public ResponseClass<scholasticMasterBO> GetCalmeliaDMCRecord(scholasticMasterBO objscholasticMasterBO)
        {
            // Each of these four strings holds one JSON-serialized result set from
            // ReportCard.GetCalmeliaDMCRecord, in the order of the tables array below.
            string dataasstring = string.Empty;
            string dataasstring1 = string.Empty;
            string dataasstring2 = string.Empty;
            string dataasstring3 = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor obj_CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Four result sets are expected back, named in this order; the code reads them by
                // index 0 to 3, so the procedure's output order must match.
                string[] tables = { "ListData", "Students", "Subjects", "Tools" };
                DataTable dtstudentIdList = new DataTable();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                // A single StudentId is bound as Int64 here, unlike GetTRSheetInstBA, which sends
                // a list of student ids as a table.
                objSpParameters.Add("@studentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                obj_CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetCalmeliaDMCRecord", ds, tables, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<scholasticMasterBO> objSchoolMasterList = new List<scholasticMasterBO>();

                // Only the first result set is tested for rows; when it has any, all four tables
                // are serialized, so the procedure must then return at least four result sets or
                // the indexing throws and the catch block answers.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    dataasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    dataasstring1 = JsonConvert.SerializeObject(ds.Tables[1]);
                    dataasstring2 = JsonConvert.SerializeObject(ds.Tables[2]);
                    dataasstring3 = JsonConvert.SerializeObject(ds.Tables[3]);
                    // All four JSON strings go into one scholasticMasterBO, so the caller reads
                    // ListData, Students, Subjects and Tools from dtasstring through dtasstring3
                    // of the first list item.
                    objSchoolMasterList.Add(new scholasticMasterBO
                    {
                        dtasstring = dataasstring,
                        dtasstring1 = dataasstring1,
                        dtasstring2 = dataasstring2,
                        dtasstring3 = dataasstring3,
                    });
                }
                // With an empty first result set the list stays empty and only the procedure's
                // code and message reach the caller.
                return new ResponseClass<scholasticMasterBO>(responseMessage, responseCode, 0, objSchoolMasterList);
            }
            catch (Exception e)
            {
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null) { responseCode = "0", responseMessage = e.Message, responseObject = null };
            }
        }
        /*for calmelia ends here*/

        /*for tr sheet institute based starts here*/
        public ResponseClass<scholasticMasterBO> GetTRSheetInstBA(scholasticMasterBO objscholasticMasterBO)
        {
            // Holds the five JSON strings, one per result set, returned by
            // ReportCard.GetTRReportBA.
            string dataasstring = string.Empty;
            string dataasstring1 = string.Empty;
            string dataasstring2 = string.Empty;
            string dataasstring3 = string.Empty;
            string dataasstring4 = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor obj_CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Five result sets are read by index 0 to 4 in this order, so the procedure's
                // output order has to match these names.
                string[] tables = { "ListData", "Students", "Subjects", "Tools", "AssignSubject" };
                DataTable dtstudentIdList = new DataTable();
                // The one untyped column makes this a string column; each entry of StudentIdList
                // becomes one row, and it is sent as the table-valued @studentId parameter. An
                // empty StudentIdList sends a table with no rows; a null list makes the foreach
                // throw and the catch block answer.
                dtstudentIdList.Columns.Add("studentId");
                foreach (var element in objscholasticMasterBO.StudentIdList)
                {
                    dtstudentIdList.Rows.Add(element.studentId);
                }

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                // The parameter keeps the name @studentId though it now carries a whole table of
                // ids rather than one value.
                objSpParameters.AddSQL("@studentId", SqlDbType.Structured, dtstudentIdList, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                obj_CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetTRReportBA", ds, tables, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<scholasticMasterBO> objSchoolMasterList = new List<scholasticMasterBO>();

                // As in GetCalmeliaDMCRecord, only the first result set decides whether the others
                // are read; when it has rows, all five tables must be present or the indexing
                // throws.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    dataasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    dataasstring1 = JsonConvert.SerializeObject(ds.Tables[1]);
                    dataasstring2 = JsonConvert.SerializeObject(ds.Tables[2]);
                    dataasstring3 = JsonConvert.SerializeObject(ds.Tables[3]);
                    dataasstring4 = JsonConvert.SerializeObject(ds.Tables[4]);
                    // dtasstring through dtasstring4 map in order to ListData, Students, Subjects,
                    // Tools and AssignSubject.
                    objSchoolMasterList.Add(new scholasticMasterBO
                    {
                        dtasstring = dataasstring,
                        dtasstring1 = dataasstring1,
                        dtasstring2 = dataasstring2,
                        dtasstring3 = dataasstring3,
                        dtasstring4 = dataasstring4,
                    });
                }
                return new ResponseClass<scholasticMasterBO>(responseMessage, responseCode, 0, objSchoolMasterList);
            }
            catch (Exception e)
            {
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null) { responseCode = "0", responseMessage = e.Message, responseObject = null };
            }
        }
        /*for tr sheet institute based ends here*/

        /*new api for assigned subject starts here*/
        public ResponseClass<scholasticMasterBO> GetPArticularAssignSubjectList(scholasticMasterBO objscholasticMasterBO)
        {
            // Receives the first result set of dbo.GetPArticularAssignSubjectList as one JSON
            // string.
            string dataasstring = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor obj_CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "ListData" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Only branch, class and student narrow this lookup; session and section are not
                // sent.
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                // StudentId is bound as Int32 here, while GetCalmeliaDMCRecord binds it as Int64.
                objSpParameters.Add("@StudentId", DbType.Int32, objscholasticMasterBO.StudentId, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                obj_CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetPArticularAssignSubjectList]", ds, tables, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<scholasticMasterBO> objSchoolMasterList = new List<scholasticMasterBO>();

                // The JSON string is built only when rows come back; otherwise the response
                // carries an empty list with the procedure's code and message.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    dataasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    objSchoolMasterList.Add(new scholasticMasterBO
                    {
                        dtasstring = dataasstring,
                    });
                }
                return new ResponseClass<scholasticMasterBO>(responseMessage, responseCode, 0, objSchoolMasterList);
            }
            catch (Exception e)
            {
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null) { responseCode = "0", responseMessage = e.Message, responseObject = null };
            }
        }
        /*new api for assigned subject ends here*/
        /*new api for save student enrollment starts here*/
        public ResponsescholasticMasterBO SaveStudentEnrollment(scholasticMasterBO objscholasticMasterBO)
        {
            // Sends one student's enrollment to dbo.SaveStudentEnrollment and returns only the
            // procedure's code and message; no rows are read back.
            ResponsescholasticMasterBO objResponse = null;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor obj_CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                // StudentId, SectionId, ExamId, ReApperExam and CreatedBy are all bound as Int32,
                // so each must convert to a whole number in that range or the call fails.
                objSpParameters.Add("@StudentId", DbType.Int32, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@ReApperExam", DbType.Int32, objscholasticMasterBO.ReApperExam, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objscholasticMasterBO.CreatedBy, ParameterDirection.Input);
                // SubjectList goes in as one plain string, not as a table-valued parameter, so the
                // procedure receives it exactly as the caller built it.
                objSpParameters.Add("@SubjectList", DbType.String, objscholasticMasterBO.SubjectList, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without filling a DataSet; the outputs below
                // are read only after it returns.
                obj_CommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SaveStudentEnrollment]", objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // responseObject is always null on this path, so callers must judge the outcome by
                // responseCode and responseMessage alone.
                objResponse = new ResponsescholasticMasterBO();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objResponse = new ResponsescholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /*new api for save student enrollment ends here*/
        /*new api for showstudentenrollmentlist starts here*/
        public ResponseClass<scholasticMasterBO> GetStudentEnrollmentList(scholasticMasterBO objscholasticMasterBO)
        {
            // Receives the first result set of dbo.GetStudentEnrollmentList as one JSON string.
            string dataasstring = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor obj_CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "ListData" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                // SchoolId is bound as Int32 here, while GetLockUnLockExamList binds it as Int64.
                objSpParameters.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                obj_CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentEnrollmentList]", ds, tables, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<scholasticMasterBO> objSchoolMasterList = new List<scholasticMasterBO>();

                // When the first result set has rows, the whole table is serialized to one JSON
                // array and returned as a single item; with no rows the list is empty.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    dataasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    objSchoolMasterList.Add(new scholasticMasterBO
                    {
                        dtasstring = dataasstring,
                    });
                }
                return new ResponseClass<scholasticMasterBO>(responseMessage, responseCode, 0, objSchoolMasterList);
            }
            catch (Exception e)
            {
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null) { responseCode = "0", responseMessage = e.Message, responseObject = null };
            }
        }
        /*new api for showstudentenrollmentlist ends here*/
        public ResponseGetRankBO ShowStudentAcademicResult(GetRankBO obj)
        {
            // The response object is created before the try block so the catch block below can
            // fill and return the same instance.
            ResponseGetRankBO objResponse = new ResponseGetRankBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor obj_CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Two result set names are given, but only the first is turned into objects here.
                string[] tables = { "StudentList", "AssignedToolsList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, obj.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, obj.SectionId, ParameterDirection.Input);
                // Term is sent as a string, and each returned row carries its own Term value,
                // which is copied into ClassRankBO as text.
                objSpParameters.Add("@Term", DbType.String, obj.Term, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                obj_CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.ShowStudentAcademicResult", ds, tables, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<ClassRankBO> objClassRankBO = new List<ClassRankBO>();
                if (ds != null)
                {
                    // Each row of the first result set becomes one ClassRankBO; the "Marks" column
                    // feeds MarksObtain, and a DBNull in any integer column such as RollNo makes
                    // Convert throw and sends the call to the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objClassRankBO.Add(new ClassRankBO()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Term = Convert.ToString(dr["Term"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                MarksObtain = Convert.ToString(dr["Marks"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Percentage = Convert.ToString(dr["Percentage"])
                            });
                        }
                    }
                    // The ranked rows are wrapped in one GetRankBO inside a one-item list; with no
                    // rows it still holds one item with an empty StudentRankLists.
                    List<GetRankBO> objRanklist = new List<GetRankBO>();
                    objRanklist.Add(new GetRankBO()
                    {

                        StudentRankLists = objClassRankBO
                    });

                    objResponse.responseObject = objRanklist;
                    // Unlike SaveGetLockUnLockRecordUNI, this method always passes the procedure's
                    // code and message through, with no fixed values.
                    objResponse.responseCode = responseCode;
                    objResponse.responseMessage = responseMessage;
                    // RecordCount counts rows of the first result set only, which equals the
                    // number of students in StudentRankLists.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    objResponse.responseCode = responseCode;
                    objResponse.responseMessage = responseMessage;
                    objResponse.responseObject = null;
                }
            }
            catch (Exception e)
            {
                // The catch overwrites code, message and object on the shared instance, so any
                // RecordCount set before the exception stays on it.
                objResponse.responseCode = "0";
                objResponse.responseMessage = e.Message;
                objResponse.responseObject = null;
            }
            // A single return serves both the normal path and the catch path, since both fill the
            // same objResponse.
            return objResponse;
        }
    }
}
