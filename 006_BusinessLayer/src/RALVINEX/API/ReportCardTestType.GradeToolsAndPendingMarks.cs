/*
 * Wraps a set of ReportCard stored procedures for examination semi tools, discipline examination
 * tools, grade-subject tool assignment and a pending-marks report. Every method reads the
 * connection string from the "Setting" hashtable in the current HTTP application state. It builds
 * an SpParameters list that always ends with the @Rcode and @Rmessage output parameters, and runs
 * one procedure through CommandExecutor. The read methods copy the first result table into the
 * shared objReportCardTestTypeList member, wrap it in a single ReportCardTestTypeBO, and set
 * "1"/"Show Record" or "0"/"Record not found" from the row count. The write methods send their
 * items as a table-valued parameter and pass the procedure's own @Rcode and @Rmessage back. Any
 * exception is turned into a response with code "0" and the exception message instead of being
 * thrown.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public partial class ReportCardTestType
    {
        /// <summary>
        /// Lists examination semi tools through ReportCard.ShowExaminationSemiToolsNew. The Action
        /// is lowercased before it is sent and before it picks which parameters carry values, so a
        /// null Action throws inside the try and comes back as code "0" with the exception message.
        /// The rows land in objReportCardTestTypeList, which is replaced on each call, and the
        /// returned response holds one wrapper BO pointing at that list.
        /// </summary>
        public ResponseReportCardTestTypeBO ShowExaminationSemiToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseStudentSubject = null;

            try
            {
                // The application-state entry "Setting" must be a Hashtable holding a
                // "ConnectionString" key. HttpContext.Current is only set during a request, so
                // calling this outside one fails and is reported through the catch.
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // Names the first table filled by ExecuteDataSet; the mapping below reads it by
                // index 0, not by this name.
                string[] tableName1 = { "TestList" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                // Both branches add the same six parameters in the same order, so the procedure
                // always receives a full set and only the values differ.
                objParams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);

                // For "getexamtools" in any casing (for example "GetExamTools"), the tool id, tool
                // name and class id go as DBNull, so only exam, branch and school are given. Every
                // other action sends the BO's values for them.
                if (objReportCardTestTypeBO.Action.ToLower() == "getexamtools")
                {
                    objParams.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                    objParams.Add("@ExamSemiToolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@ExamSemiToolName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                }
                else
                {
                    objParams.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                    objParams.Add("@ExamSemiToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                    objParams.Add("@ExamSemiToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                    objParams.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                    objParams.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);

                }
                // @Rcode and @Rmessage are output parameters, read back after the call through
                // GetOutputParamValue.
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Fills ds with the procedure's result sets; the output codes come from objParams
                // afterwards, not from the dataset.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowExaminationSemiToolsNew", ds, tableName1, objParams);

                string responseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));

                // Assigns a new list to the class member rather than to a local, so a later call
                // on the same instance replaces what an earlier one built.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();


                // Each row becomes one ReportCardTestTypeList item. Convert.ToInt32 throws on a
                // DBNull ExamSemiToolId or BranchId, which aborts the whole mapping and reaches
                // the catch, while Convert.ToString turns a DBNull name, status, session or user
                // name into an empty string. If the procedure returns no table at all, Tables[0]
                // throws and the caller likewise gets code "0" with the exception message.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                        {
                            ExamToolId = Convert.ToInt32(dr["ExamSemiToolId"]),
                            ExamToolName = Convert.ToString(dr["ExamSemiToolName"]),
                            ExamToolStatus = Convert.ToString(dr["ExamSemiToolStatus"]),
                            Session = Convert.ToString(dr["Session"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            UserName = Convert.ToString(dr["UserName"]),

                        });

                    }
                }

                // The response always carries a one-element list whose single BO holds the rows,
                // even when that inner list is empty.
                List<ReportCardTestTypeBO> thelist = new List<ReportCardTestTypeBO>();
                thelist.Add(new ReportCardTestTypeBO() { ReportCardTestTypeList = objReportCardTestTypeList });
                objResponseStudentSubject = new ResponseReportCardTestTypeBO();

                objResponseStudentSubject.responseObject = thelist;
                // Status comes from the row count, not from @Rcode. For example, 3 rows give code
                // "1", "Show Record" and RecordCount 3. 0 rows give code "0", "Record not found"
                // and RecordCount 0, with an empty inner list still attached.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objResponseStudentSubject.responseCode = "1";
                    objResponseStudentSubject.responseMessage = "Show Record";
                    objResponseStudentSubject.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseStudentSubject.responseCode = "0";
                    objResponseStudentSubject.responseMessage = "Record not found";
                    objResponseStudentSubject.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {

                // On failure responseObject is null, unlike the empty-result case, so callers must
                // check for null before reading the list.
                objResponseStudentSubject = new ResponseReportCardTestTypeBO();
                objResponseStudentSubject.responseCode = "0";
                objResponseStudentSubject.responseMessage = ex.Message;
                objResponseStudentSubject.responseObject = null;


                return objResponseStudentSubject;
            }

            return objResponseStudentSubject;
        }

        public ResponseReportCardTestTypeBO AddExaminationSemiToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestType = null;

            try
            {

                CommandExecutor cmdExecutor = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"].ToString(), true);
                // Rows for the @ExamSemiToolList table-valued parameter. SQL Server matches such
                // columns by position, so RowNo must stay first and the name second to fit the
                // database table type.
                DataTable ExamToolList = new DataTable();
                ExamToolList.Columns.Add("RowNo", typeof(int));
                ExamToolList.Columns.Add("ExamSemiToolName", typeof(string));
                int Row = 1;
                // Numbers the names from 1 in list order, so ["Oral", "Written"] becomes rows (1,
                // "Oral") and (2, "Written"). An empty list sends an empty table; a null list
                // throws and is reported through the catch.
                foreach (string ExamToolName in objReportCardTestTypeBO.ExamToolNameListMulti)
                {
                    ExamToolList.Rows.Add(Row++, ExamToolName);
                }

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", System.Data.DbType.String, "insert", System.Data.ParameterDirection.Input);
                objParams.Add("@SchoolId", System.Data.DbType.Int32, objReportCardTestTypeBO.SchoolId, System.Data.ParameterDirection.Input);
                objParams.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                // AddSQL is used because a Structured table value needs a SqlDbType, and DbType
                // has no structured member.
                objParams.AddSQL("@ExamSemiToolList", SqlDbType.Structured, ExamToolList, ParameterDirection.Input);
                objParams.Add("@CreatedBy", System.Data.DbType.Int32, objReportCardTestTypeBO.CreatedBy, System.Data.ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No result set is read here; only the output parameters are used after the call.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AddExaminationSemiToolNew", objParams);

                objResponseReportCardTestType = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestType.responseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                objResponseReportCardTestType.responseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponseReportCardTestType.responseObject = null;

            }
            catch (Exception ex)
            {

                // Exceptions, such as a missing connection setting or a null name list, give code
                // "0" with the exception text and no data.
                objResponseReportCardTestType = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestType.responseCode = "0";
                objResponseReportCardTestType.responseMessage = ex.Message;
                objResponseReportCardTestType.responseObject = null;


            }

            return objResponseReportCardTestType;
        }


        public ResponseReportCardTestTypeBO ShowDisciplineToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseStudentSubject = null;

            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableName1 = { "TestList" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                objParams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                // As in the semi tool lookup, "getexamtools" sends DBNull for tool id, tool name
                // and class id, and other actions send the BO values.
                if (objReportCardTestTypeBO.Action.ToLower() == "getexamtools")
                {
                    objParams.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                    objParams.Add("@ExamToolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@ExamToolName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);

                }
                else
                {
                    objParams.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                    objParams.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                    objParams.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                    objParams.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                    objParams.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);

                }
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowDisciplineExaminationToolsNew", ds, tableName1, objParams);

                string responseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));

                // Replaces the shared class member list, so the result of any earlier call on this
                // instance is dropped.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();


                // A DBNull in ExamToolId or BranchId makes Convert.ToInt32 throw, and the whole
                // call returns code "0". DBNull text columns map to empty strings.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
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

                List<ReportCardTestTypeBO> thelist = new List<ReportCardTestTypeBO>();
                thelist.Add(new ReportCardTestTypeBO() { ReportCardTestTypeList = objReportCardTestTypeList });
                objResponseStudentSubject = new ResponseReportCardTestTypeBO();

                objResponseStudentSubject.responseObject = thelist;
                // Row count decides the status here too, regardless of what the procedure put in
                // @Rcode.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objResponseStudentSubject.responseCode = "1";
                    objResponseStudentSubject.responseMessage = "Show Record";
                    objResponseStudentSubject.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseStudentSubject.responseCode = "0";
                    objResponseStudentSubject.responseMessage = "Record not found";
                    objResponseStudentSubject.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {

                objResponseStudentSubject = new ResponseReportCardTestTypeBO();
                objResponseStudentSubject.responseCode = "0";
                objResponseStudentSubject.responseMessage = ex.Message;
                objResponseStudentSubject.responseObject = null;


                return objResponseStudentSubject;
            }

            return objResponseStudentSubject;
        }
        public ResponseReportCardTestTypeBO AddDisciplineExaminationToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseReportCardTestType = null;

            try
            {

                CommandExecutor cmdExecutor = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"].ToString(), true);
                // The second column is named ExamToolName here, not ExamSemiToolName. For a
                // table-valued parameter SQL Server matches columns by order, so RowNo first and
                // the name second is what must be kept.
                DataTable ExamToolList = new DataTable();
                ExamToolList.Columns.Add("RowNo", typeof(int));
                ExamToolList.Columns.Add("ExamToolName", typeof(string));
                int Row = 1;
                // Each name gets the next row number starting at 1, so three names become RowNo 1,
                // 2 and 3 in list order.
                foreach (string ExamToolName in objReportCardTestTypeBO.ExamToolNameListMulti)
                {
                    ExamToolList.Rows.Add(Row++, ExamToolName);
                }

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", System.Data.DbType.String, "insert", System.Data.ParameterDirection.Input);
                objParams.Add("@SchoolId", System.Data.DbType.Int32, objReportCardTestTypeBO.SchoolId, System.Data.ParameterDirection.Input);
                objParams.Add("@BranchId", System.Data.DbType.Int32, objReportCardTestTypeBO.BranchId, System.Data.ParameterDirection.Input);
                objParams.AddSQL("@ExamToolList", SqlDbType.Structured, ExamToolList, ParameterDirection.Input);
                objParams.Add("@CreatedBy", System.Data.DbType.Int32, objReportCardTestTypeBO.CreatedBy, System.Data.ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AddDisciplineExaminationToolNew", objParams);

                objResponseReportCardTestType = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestType.responseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                objResponseReportCardTestType.responseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponseReportCardTestType.responseObject = null;

            }
            catch (Exception ex)
            {

                objResponseReportCardTestType = new ResponseReportCardTestTypeBO();
                objResponseReportCardTestType.responseCode = "0";
                objResponseReportCardTestType.responseMessage = ex.Message;
                objResponseReportCardTestType.responseObject = null;


            }

            return objResponseReportCardTestType;
        }

        /// <summary>
        /// Builds the pending-marks report from ReportCard.PendingMarksReport for one branch,
        /// class, section, exam and subject. Unlike the other read methods, Action is sent exactly
        /// as given, not lowercased, so the procedure sees the caller's casing.
        /// </summary>
        public ResponseReportCardTestTypeBO PendingMarksReport(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseStudentSubject = null;

            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableName1 = { "TestList" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                objParams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action, ParameterDirection.Input);
                // There is no branch on Action here, so every action receives the same parameter
                // set with all five ids taken from the BO.
                objParams.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objParams.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);

                objParams.Add("@SectionId", DbType.Int32, objReportCardTestTypeBO.SectionId, ParameterDirection.Input);
                objParams.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objParams.Add("@SubjectId", DbType.Int32, objReportCardTestTypeBO.SubjectId, ParameterDirection.Input);

                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.PendingMarksReport", ds, tableName1, objParams);

                string responseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));

                objReportCardTestTypeList = new List<ReportCardTestTypeList>();


                // Several result columns differ from the properties they fill: "Section" goes to
                // SectionName, "AssignExamToolId" to AssignedExamToolId and "ToolName" to
                // ExamToolName. Six columns go through Convert.ToInt32, so a DBNull in any of
                // them, such as a missing count, throws and the whole report comes back as code
                // "0".
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                        {
                            SubjectId = Convert.ToInt32(dr["SubjectId"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["Section"]),
                            TotalStudents = Convert.ToInt32(dr["TotalStudents"]),
                            NotFilled = Convert.ToInt32(dr["NotFilled"]),
                            Filled = Convert.ToInt32(dr["Filled"]),
                            AssignedExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                            ExamToolId = Convert.ToInt32(dr["ExamToolId"]),

                            ExamToolName = Convert.ToString(dr["ToolName"])

                        });

                    }
                }

                List<ReportCardTestTypeBO> thelist = new List<ReportCardTestTypeBO>();
                thelist.Add(new ReportCardTestTypeBO() { ReportCardTestTypeList = objReportCardTestTypeList });
                objResponseStudentSubject = new ResponseReportCardTestTypeBO();

                objResponseStudentSubject.responseObject = thelist;
                // An empty report gives code "0", "Record not found" and RecordCount 0, whatever
                // the procedure set in @Rcode.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objResponseStudentSubject.responseCode = "1";
                    objResponseStudentSubject.responseMessage = "Show Record";
                    objResponseStudentSubject.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseStudentSubject.responseCode = "0";
                    objResponseStudentSubject.responseMessage = "Record not found";
                    objResponseStudentSubject.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {

                objResponseStudentSubject = new ResponseReportCardTestTypeBO();
                objResponseStudentSubject.responseCode = "0";
                objResponseStudentSubject.responseMessage = ex.Message;
                objResponseStudentSubject.responseObject = null;


                return objResponseStudentSubject;
            }

            return objResponseStudentSubject;
        }

        /// <summary>
        /// Reads grade-subject tools through ReportCard.ShowGradeSubjectToolsCustom. Unlike the two
        /// show methods above, there is no "getexamtools" branch: tool id, tool name and class id
        /// are always sent from the BO, along with exam, branch and school.
        /// </summary>
        public ResponseReportCardTestTypeBO GetGradeSubjectToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseStudentSubject = null;

            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableName1 = { "TestList" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                // Action is lowercased, so a null Action throws here and is returned as code "0".
                objParams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objParams.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objParams.Add("@ExamToolId", DbType.Int32, objReportCardTestTypeBO.ExamToolId, ParameterDirection.Input);
                objParams.Add("@ExamToolName", DbType.String, objReportCardTestTypeBO.ExamToolName, ParameterDirection.Input);
                objParams.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objParams.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ShowGradeSubjectToolsCustom", ds, tableName1, objParams);

                string responseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));

                // Replaces the shared class member list; the rows map to the same tool fields as
                // the discipline lookup.
                objReportCardTestTypeList = new List<ReportCardTestTypeList>();


                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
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

                List<ReportCardTestTypeBO> thelist = new List<ReportCardTestTypeBO>();
                thelist.Add(new ReportCardTestTypeBO() { ReportCardTestTypeList = objReportCardTestTypeList });
                objResponseStudentSubject = new ResponseReportCardTestTypeBO();

                objResponseStudentSubject.responseObject = thelist;
                // Gives code "1" with RecordCount equal to the row count when rows exist,
                // otherwise code "0" and "Record not found".
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objResponseStudentSubject.responseCode = "1";
                    objResponseStudentSubject.responseMessage = "Show Record";
                    objResponseStudentSubject.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseStudentSubject.responseCode = "0";
                    objResponseStudentSubject.responseMessage = "Record not found";
                    objResponseStudentSubject.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {

                objResponseStudentSubject = new ResponseReportCardTestTypeBO();
                objResponseStudentSubject.responseCode = "0";
                objResponseStudentSubject.responseMessage = ex.Message;
                objResponseStudentSubject.responseObject = null;


                return objResponseStudentSubject;
            }

            return objResponseStudentSubject;
        }
        public ResponseReportCardTestTypeBO AssignGradeSubjectToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseStudentSubject = null;

            try
            {

                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();

                // These columns are added without a type, so DataTable gives them the string type
                // and the ids are held as text. The database table type receives them by position,
                // so the order RowNo, SchoolId, BranchId, ClassId, ExamId, ExamToolId must match
                // it.
                DataTable ExamSubjectToolList = new DataTable();

                ExamSubjectToolList.Columns.Add("RowNo");
                ExamSubjectToolList.Columns.Add("SchoolId");
                ExamSubjectToolList.Columns.Add("BranchId");
                ExamSubjectToolList.Columns.Add("ClassId");
                ExamSubjectToolList.Columns.Add("ExamId");
                ExamSubjectToolList.Columns.Add("ExamToolId");

                int Rwno = 1;
                // Row numbers start at 1 and follow list order, so two entries for exam 7 with
                // tools 3 and 4 become rows (1, …, 7, 3) and (2, …, 7, 4). Each entry carries its
                // own SchoolId, BranchId and ClassId, so one call can cover several classes. A
                // null list throws and is reported through the catch, while an empty list sends an
                // empty table.
                foreach (ExamSubjectToolList dr in objReportCardTestTypeBO.ExamSubjectToolList)
                {
                    ExamSubjectToolList.Rows.Add(Rwno, dr.SchoolId,
                        dr.BranchId, dr.ClassId, dr.ExamId, dr.ExamToolId);

                    Rwno++;
                }


                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                // Action is lowercased before sending; unlike the two add methods, it is taken
                // from the BO rather than fixed.
                objParams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);

                objParams.AddSQL("@ExamSubjectToolList", SqlDbType.Structured, ExamSubjectToolList, ParameterDirection.Input);
                objParams.Add("@CreatedBy", DbType.Int32, objReportCardTestTypeBO.CreatedBy, ParameterDirection.Input);

                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.AssignGradeSubjectToolsCustom", objParams);

                // The procedure's own output decides success here, so code and message are passed
                // through unchanged.
                string responseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));

              

                objResponseStudentSubject = new ResponseReportCardTestTypeBO();
                objResponseStudentSubject.responseCode = responseCode;
                objResponseStudentSubject.responseMessage = responseMessage;
                objResponseStudentSubject.responseObject = null;
            }
            catch (Exception ex)
            {

                objResponseStudentSubject = new ResponseReportCardTestTypeBO();
                objResponseStudentSubject.responseCode = "0";
                objResponseStudentSubject.responseMessage = ex.Message;
                objResponseStudentSubject.responseObject = null;


                return objResponseStudentSubject;
            }

            return objResponseStudentSubject;
        }

        /// <summary>
        /// Lists which tools are assigned for an exam and class through
        /// ReportCard.GetGradeSubjectAssignedToolsCustom, narrowed by branch and school and sent
        /// with the lowercased Action.
        /// </summary>
        public ResponseReportCardTestTypeBO GetGradeSubjectAssignedToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            ResponseReportCardTestTypeBO objResponseStudentSubject = null;

            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableName1 = { "TestList" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                objParams.Add("@Action", DbType.String, objReportCardTestTypeBO.Action.ToLower(), ParameterDirection.Input);
                objParams.Add("@ExamId", DbType.Int32, objReportCardTestTypeBO.ExamId, ParameterDirection.Input);
                objParams.Add("@ClassId", DbType.Int32, objReportCardTestTypeBO.ClassId, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objReportCardTestTypeBO.BranchId, ParameterDirection.Input);
                objParams.Add("@SchoolId", DbType.Int32, objReportCardTestTypeBO.SchoolId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetGradeSubjectAssignedToolsCustom", ds, tableName1, objParams);

                string responseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));

                objReportCardTestTypeList = new List<ReportCardTestTypeList>();


                // The ExamToolName column fills ToolsList, not ExamToolName, and AssignExamToolId
                // is kept for each row. ExamId, ClassId and AssignExamToolId go through
                // Convert.ToInt32, so a DBNull in any of them turns the whole call into code "0".
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objReportCardTestTypeList.Add(new ReportCardTestTypeList()
                        {
                            ExamId = Convert.ToInt32(dr["ExamId"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            Session = Convert.ToString(dr["Session"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ToolsList = Convert.ToString(dr["ExamToolName"]),
                            AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),

                        });

                    }
                }

                List<ReportCardTestTypeBO> thelist = new List<ReportCardTestTypeBO>();
                thelist.Add(new ReportCardTestTypeBO() { ReportCardTestTypeList = objReportCardTestTypeList });
                objResponseStudentSubject = new ResponseReportCardTestTypeBO();

                objResponseStudentSubject.responseObject = thelist;
                // Same status rule as the other reads: code "1" with the row count, or code "0"
                // with an empty inner list.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objResponseStudentSubject.responseCode = "1";
                    objResponseStudentSubject.responseMessage = "Show Record";
                    objResponseStudentSubject.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseStudentSubject.responseCode = "0";
                    objResponseStudentSubject.responseMessage = "Record not found";
                    objResponseStudentSubject.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {

                // Errors return a null responseObject rather than the one-element wrapper list.
                objResponseStudentSubject = new ResponseReportCardTestTypeBO();
                objResponseStudentSubject.responseCode = "0";
                objResponseStudentSubject.responseMessage = ex.Message;
                objResponseStudentSubject.responseObject = null;


                return objResponseStudentSubject;
            }

            return objResponseStudentSubject;
        }
    }
}
