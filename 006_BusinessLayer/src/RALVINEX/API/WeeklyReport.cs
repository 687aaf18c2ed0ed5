/*
 * Wraps a set of SQL Server stored procedures for weekly report questions and answers behind
 * methods that each take a WeeklyReportBO and return a ResponseWeeklyReportBO. Every method reads
 * the connection string from the Hashtable kept in ASP.NET application state under "Setting",
 * fills an SpParameters set and runs one procedure through a new CommandExecutor. The read methods
 * map the rows of the first result table into a typed list and wrap it in a one-element
 * List<WeeklyReportBO> as responseObject, with responseCode "1" and the row count when rows came
 * back and "0" when none did. Any exception raised inside a method's try block becomes
 * responseCode "0" with the exception message and a null responseObject. Callers reach the class
 * through a lazily created shared instance, whose list properties hold the lists built by the
 * latest matching calls.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;

using dal;
using BusinessLayer.RALVINEX.BO;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Keeps no connection between calls; the only state on the instance is the list properties
    /// that the methods replace with the lists they build.
    /// </summary>
    public class WeeklyReport
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static WeeklyReport objectWeeklyReport;
        public static WeeklyReport _getInstance
        {
            get
            {
                // Creates the instance on first access and returns the same object afterwards, so
                // every caller using this property shares the list properties below.
                if (objectWeeklyReport == null)
                {
                    objectWeeklyReport = new WeeklyReport();
                }
                return objectWeeklyReport;
            }
        }

        /// <summary>
        /// Replaced by GetQuestionMasterByBranchId with the list it builds, and reset to an empty
        /// list by GetStudentWeeklyReportQuestionAnswerofTopDate.
        /// </summary>
        public List<QuestionList> objQuestionList { get; set; }
        /// <summary>
        /// Runs GetQuestionMasterByBranchId with branch, student and report date, and maps each
        /// returned row to a QuestionList holding the question and its answer columns.
        /// </summary>
        public ResponseWeeklyReportBO GetQuestionMasterByBranchId(WeeklyReportBO objWeeklyReportBO)
        {
            ResponseWeeklyReportBO objResponse = null;
            try
            {
                Hashtable htSetting;
                // HttpContext.Current is only set while an ASP.NET request is being served;
                // outside one, or when "Setting" or its "ConnectionString" key is absent, the
                // exception is caught below and reported as responseCode "0".
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                // A new CommandExecutor is built on every call from the configured connection
                // string.
                CommandExecutor objDbCommand = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet dsAddress = new DataSet();
                // Names the table the procedure fills; the rows are still read by position from
                // Tables[0].
                string[] strTableName = { "QuestionList" };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@BranchId", System.Data.DbType.Int32, objWeeklyReportBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@StudentId", System.Data.DbType.Int32, objWeeklyReportBO.StudentId, System.Data.ParameterDirection.Input);
                // The request date must be a two-digit day, two-digit month and four-digit year
                // joined by dashes; ParseExact rejects any other form with a FormatException,
                // which ends in the catch block, and the invariant culture keeps parsing
                // independent of the server locale.
                DateTime date = DateTime.ParseExact(objWeeklyReportBO.ReportUploadDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // The parsed date is re-sent as text in year-month-day order, so the day and month
                // swap places relative to the request value.
                objSpParameter.Add("@ReportUploadDate", System.Data.DbType.String, date.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                // Output parameters give the procedure a slot for a status code and message.
                objSpParameter.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objDbCommand.ExecuteDataSet(CommandType.StoredProcedure, "GetQuestionMasterByBranchId", dsAddress, strTableName, objSpParameter);
                Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                List<QuestionList> questionList = new List<QuestionList>();
                // The property and the local name the same list object, so rows added below are
                // also visible through objQuestionList and inside the response.
                objQuestionList = questionList;
                if (dsAddress != null)
                {
                    // Tables[0] needs at least one result set; if the procedure returns none, the
                    // indexer throws and the catch block answers.
                    if (dsAddress.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsAddress.Tables[0].Rows)
                        {
                            // Id must be non-null, since Convert.ToInt32 throws on DBNull; a NULL
                            // AnswerId arrives as DBNull and becomes 0, and Convert.ToString turns
                            // a NULL Answer into an empty string.
                            questionList.Add(
                                new QuestionList()
                                {
                                    QuestionId = Convert.ToInt32(dr["Id"]),
                                    Question = Convert.ToString(dr["Question"]),
                                    AnswerId = (dr["AnswerId"] == DBNull.Value || dr["AnswerId"] == null) ? 0 : Convert.ToInt32(dr["AnswerId"].ToString()),
                                    Answer = Convert.ToString(dr["Answer"]),
                                }
                                );
                        }
                    }
                }
                // responseObject carries WeeklyReportBO items, so the list is placed in a single
                // element on which only QuestionList is set.
                List<WeeklyReportBO> objWeeklyReportBO1 = new List<WeeklyReportBO>();
                objWeeklyReportBO1.Add(new WeeklyReportBO()
                {
                    QuestionList = questionList
                });
                objResponse = new ResponseWeeklyReportBO();
                objResponse.responseObject = objWeeklyReportBO1;
                // An empty result still returns the wrapper with an empty list, plus responseCode
                // "0", "Record not found" and RecordCount 0; three rows give responseCode "1",
                // "Show Record" and RecordCount 3.
                if (dsAddress.Tables[0].Rows.Count > 0)
                {
                    objResponse.responseCode = "1";
                    objResponse.responseMessage = "Show Record";
                    objResponse.RecordCount = dsAddress.Tables[0].Rows.Count;
                }
                else
                {
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Record not found";
                    objResponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // A missing setting, a badly formed date or a database error all end here with
                // responseCode "0", the exception message and no responseObject.
                objResponse = new ResponseWeeklyReportBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Saves a student's answers for one report date in a single procedure call, sending the
        /// answers as a table-valued parameter and returning the procedure's own status code and
        /// message.
        /// </summary>
        public ResponseWeeklyReportBO SaveStudentWeeklyReports(WeeklyReportBO objWeeklyReportBO)
        {
            ResponseWeeklyReportBO objResponse = null;
            try
            {
                Hashtable htSetting;
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDbCommand = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet dsAddress = new DataSet();
                // The columns are added without a type, so they hold strings; a DataTable sent as
                // a structured parameter is matched to the table type by column position, so the
                // order RowNo, QuestionId, Answer matters.
                DataTable dtDetail = new DataTable();
                dtDetail.Columns.Add("RowNo");
                dtDetail.Columns.Add("QuestionId");
                dtDetail.Columns.Add("Answer");
                // RowNo numbers the answers from 1 in list order, so three entries give rows 1, 2
                // and 3. An empty list sends an empty table, and a null AnswerList throws in the
                // foreach and is reported through the catch block.
                int introwno = 1;
                foreach (AnswerList objOption in objWeeklyReportBO.AnswerList)
                {
                    dtDetail.Rows.Add(introwno, objOption.QuestionId, objOption.Answer);
                    introwno++;
                }
                // SpParameters is created for SQL Server, the provider that accepts the structured
                // parameter added below.
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@BranchId", System.Data.DbType.Int32, objWeeklyReportBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@ClassId", System.Data.DbType.Int32, objWeeklyReportBO.ClassId, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@SectionId", System.Data.DbType.Int32, objWeeklyReportBO.SectionId, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@StudentId", System.Data.DbType.Int32, objWeeklyReportBO.StudentId, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@CreatedBy", System.Data.DbType.Int32, objWeeklyReportBO.CreatedBy, System.Data.ParameterDirection.Input);
                // AddSQL takes a SqlDbType because Structured has no DbType counterpart.
                objSpParameter.AddSQL("@WeeklyReportAnswerList", System.Data.SqlDbType.Structured, dtDetail, System.Data.ParameterDirection.Input);
                DateTime date = DateTime.ParseExact(objWeeklyReportBO.ReportUploadDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                objSpParameter.Add("@ReportUploadDate", System.Data.DbType.String, date.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                // The address returned by CommonMethods.GetIPAddress is sent to the procedure
                // together with the answers.
                string ipadd = CommonClass.CommonMethods.GetIPAddress();
                objSpParameter.Add("@IpAddress", System.Data.DbType.String, ipadd, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                // No result set is read for the save; its outcome comes only from the output
                // parameters.
                objDbCommand.ExecuteDBQuery(CommandType.StoredProcedure, "SaveWeeklyReportAnswerMaster", objSpParameter);
                // Rcode and Rmessage are passed through unchanged, so for a save the procedure
                // decides what responseCode means; responseObject stays null even on success.
                string Rcode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                objResponse = new ResponseWeeklyReportBO();
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // When the table building, the date parsing or the procedure call fails, the
                // procedure's own status is not available, and the response carries responseCode
                // "0" with the exception message instead.
                objResponse = new ResponseWeeklyReportBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Replaced on every GetWeeklyReportAnswerCount call by the list that call builds.
        /// </summary>
        public List<AnswerCountList> objAnswerCountList { get; set; }
        /// <summary>
        /// Runs GetWeeklyReportAnswerCount for a branch, class, section and report date, and turns
        /// each returned row into an AnswerCountList with its IDs, names and counts.
        /// </summary>
        public ResponseWeeklyReportBO GetWeeklyReportAnswerCount(WeeklyReportBO objWeeklyReportBO)
        {
            ResponseWeeklyReportBO objResponse = null;
            try
            {
                Hashtable htSetting;
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDbCommand = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet dsAddress = new DataSet();
                // The table name is reused from the question lookup; the rows are read by position
                // as before.
                string[] strTableName = { "QuestionList" };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@BranchId", System.Data.DbType.Int32, objWeeklyReportBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@ClassId", System.Data.DbType.Int32, objWeeklyReportBO.ClassId, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@SectionId", System.Data.DbType.Int32, objWeeklyReportBO.SectionId, System.Data.ParameterDirection.Input);
                // Same dd-MM-yyyy rule as the other methods: any other form throws and is reported
                // by the catch block.
                DateTime date = DateTime.ParseExact(objWeeklyReportBO.ReportUploadDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                objSpParameter.Add("@ReportUploadDate", System.Data.DbType.String, date.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                objSpParameter.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objDbCommand.ExecuteDataSet(CommandType.StoredProcedure, "GetWeeklyReportAnswerCount", dsAddress, strTableName, objSpParameter);
                Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                List<AnswerCountList> answerCountList = new List<AnswerCountList>();
                objAnswerCountList = answerCountList;
                if (dsAddress != null)
                {
                    if (dsAddress.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsAddress.Tables[0].Rows)
                        {
                            // The ID columns must be non-null or Convert.ToInt32 throws; the
                            // counts are kept as text. The date column is rendered twice:
                            // ReportUploadDate as day, abbreviated month name and year, using the
                            // current culture because none is passed, and ForGetDataDate as
                            // dd-MM-yyyy, the exact form the other methods parse from
                            // ReportUploadDate, so it can be sent back as input.
                            answerCountList.Add(
                                new AnswerCountList()
                                {
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    TotalStudent = Convert.ToString(dr["TotalStudent"]),
                                    NotMarkAnswer = Convert.ToString(dr["NotMarkAnswer"]),
                                    MarkAnswer = Convert.ToString(dr["MarkAnswer"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    Section = Convert.ToString(dr["Section"]),
                                    ReportUploadDate = Convert.ToDateTime(dr["ReportUploadDate"]).ToString("dd-MMM-yyyy"),
                                    ForGetDataDate = Convert.ToDateTime(dr["ReportUploadDate"]).ToString("dd-MM-yyyy"),
                                }
                                );
                        }
                    }
                }
                // Same one-element wrapper as the question lookup, with only AnswerCountList set.
                List<WeeklyReportBO> objWeeklyReportBO1 = new List<WeeklyReportBO>();
                objWeeklyReportBO1.Add(new WeeklyReportBO()
                {
                    AnswerCountList = answerCountList
                });
                objResponse = new ResponseWeeklyReportBO();
                objResponse.responseObject = objWeeklyReportBO1;
                // Code and message follow the question lookup: "1" with the row count when rows
                // came back, otherwise "0", "Record not found" and 0.
                if (dsAddress.Tables[0].Rows.Count > 0)
                {
                    objResponse.responseCode = "1";
                    objResponse.responseMessage = "Show Record";
                    objResponse.RecordCount = dsAddress.Tables[0].Rows.Count;
                }
                else
                {
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Record not found";
                    objResponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure gives responseCode "0", the exception message and a null
                // responseObject.
                objResponse = new ResponseWeeklyReportBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Set by GetStudentListMarkAndNotMarkAnswer to the list that call builds.
        /// </summary>
        public List<MarkAndNotMarkAnswerStudentList> objMarkAndNotMarkAnswerStudentList { get; set; }
        /// <summary>
        /// Lists students for a branch, class, section and report date, passing Action to the
        /// procedure as text; which students a given Action value returns is decided by the
        /// procedure.
        /// </summary>
        public ResponseWeeklyReportBO GetStudentListMarkAndNotMarkAnswer(WeeklyReportBO objWeeklyReportBO)
        {
            ResponseWeeklyReportBO objResponse = null;
            try
            {
                Hashtable htSetting;
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDbCommand = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet dsAddress = new DataSet();
                string[] strTableName = { "QuestionList" };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@BranchId", System.Data.DbType.Int32, objWeeklyReportBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@ClassId", System.Data.DbType.Int32, objWeeklyReportBO.ClassId, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@SectionId", System.Data.DbType.Int32, objWeeklyReportBO.SectionId, System.Data.ParameterDirection.Input);
                DateTime date = DateTime.ParseExact(objWeeklyReportBO.ReportUploadDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                objSpParameter.Add("@ReportUploadDate", System.Data.DbType.String, date.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                // Action is sent without any check here, so an empty or unknown value is left to
                // the procedure.
                objSpParameter.Add("@Action", System.Data.DbType.String, objWeeklyReportBO.Action, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objDbCommand.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentListMarkAndNotMarkAnswer", dsAddress, strTableName, objSpParameter);
                Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                // This local hides the property of the same name inside the method, so the
                // property has to be reached through this.
                List<MarkAndNotMarkAnswerStudentList> objMarkAndNotMarkAnswerStudentList = new List<MarkAndNotMarkAnswerStudentList>();
                this.objMarkAndNotMarkAnswerStudentList = objMarkAndNotMarkAnswerStudentList;
                if (dsAddress != null)
                {
                    if (dsAddress.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsAddress.Tables[0].Rows)
                        {
                            // Only StudentId must be non-null; every other column goes through
                            // Convert.ToString, which gives an empty string for DBNull.
                            objMarkAndNotMarkAnswerStudentList.Add(
                                new MarkAndNotMarkAnswerStudentList()
                                {
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    RollNo = Convert.ToString(dr["RollNo"]),
                                    AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                }
                                );
                        }
                    }
                }
                List<WeeklyReportBO> objWeeklyReportBO1 = new List<WeeklyReportBO>();
                objWeeklyReportBO1.Add(new WeeklyReportBO()
                {
                    MarkAndNotMarkAnswerStudentList = objMarkAndNotMarkAnswerStudentList
                });
                objResponse = new ResponseWeeklyReportBO();
                objResponse.responseObject = objWeeklyReportBO1;
                // Same status rule as the other lookups; an empty result still carries the empty
                // list in responseObject.
                if (dsAddress.Tables[0].Rows.Count > 0)
                {
                    objResponse.responseCode = "1";
                    objResponse.responseMessage = "Show Record";
                    objResponse.RecordCount = dsAddress.Tables[0].Rows.Count;
                }
                else
                {
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Record not found";
                    objResponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Failures are reported with responseCode "0" and the exception message, with no
                // responseObject.
                objResponse = new ResponseWeeklyReportBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Set by GetStudentWeeklyReportQuestionAnswerofTopDate to the list that call builds.
        /// </summary>
        public List<StudentQuestionAnswerList> objStudentQuestionAnswerList { get; set; }
        /// <summary>
        /// Returns a student's questions and answers for a report date, sending NULL as the date
        /// when the request's date is empty and leaving the choice of rows to the procedure.
        /// </summary>
        public ResponseWeeklyReportBO GetStudentWeeklyReportQuestionAnswerofTopDate(WeeklyReportBO objWeeklyReportBO)
        {
            ResponseWeeklyReportBO objResponse = null;
            try
            {
                Hashtable htSetting;
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDbCommand = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet dsAddress = new DataSet();
                string[] strTableName = { "QuestionList" };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@StudentId", System.Data.DbType.Int32, objWeeklyReportBO.StudentId, System.Data.ParameterDirection.Input);
                // An empty ReportUploadDate sends DBNull instead of being parsed. Any other value,
                // null included, takes the parsing branch, where a value that is not in dd-MM-yyyy
                // form, or null, throws and the catch block answers.
                if (objWeeklyReportBO.ReportUploadDate != "" || objWeeklyReportBO.ReportUploadDate != string.Empty)
                {
                    DateTime date = DateTime.ParseExact(objWeeklyReportBO.ReportUploadDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameter.Add("@ReportUploadDate", System.Data.DbType.String, date.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    objSpParameter.Add("@ReportUploadDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                objSpParameter.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objDbCommand.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentWeeklyReportQuestionAnswerofTopDate", dsAddress, strTableName, objSpParameter);
                // Unlike the earlier lookups, the status code and message are kept in locals for
                // use when building the response.
                string Rcode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                // Also replaces the question list property used by GetQuestionMasterByBranchId
                // with a new empty list; this method adds nothing to it.
                objQuestionList = new List<QuestionList>();
                List<StudentQuestionAnswerList> objStudentQuestionAnswerList = new List<StudentQuestionAnswerList>();
                this.objStudentQuestionAnswerList = objStudentQuestionAnswerList;
                if (dsAddress != null)
                {
                    if (dsAddress.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsAddress.Tables[0].Rows)
                        {
                            // A NULL AnswerId becomes 0. ReportUploadDate and UploadDate are
                            // copied with Convert.ToString and no format, so their text depends on
                            // the column type and the current culture, unlike the fixed formats in
                            // the answer-count method.
                            objStudentQuestionAnswerList.Add(
                                new StudentQuestionAnswerList()
                                {
                                    QuestionId = Convert.ToInt32(dr["QuestionId"]),
                                    Question = Convert.ToString(dr["Question"]),
                                    AnswerId = (dr["AnswerId"] == DBNull.Value || dr["AnswerId"] == null) ? 0 : Convert.ToInt32(dr["AnswerId"].ToString()),
                                    Answer = Convert.ToString(dr["Answer"]),
                                    ReportUploadDate = Convert.ToString(dr["ReportUploadDate"]),
                                    UploadDate = Convert.ToString(dr["UploadDate"]),
                                }
                                );
                        }
                    }
                    List<WeeklyReportBO> objWeeklyReportBO1 = new List<WeeklyReportBO>();
                    objWeeklyReportBO1.Add(new WeeklyReportBO()
                    {
                        StudentQuestionAnswerList = objStudentQuestionAnswerList
                    });
                    // Here responseObject is set inside each branch, and both set the same
                    // wrapper, so an empty result still returns an empty list alongside
                    // responseCode "0".
                    objResponse = new ResponseWeeklyReportBO();
                    if (dsAddress.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = dsAddress.Tables[0].Rows.Count;
                        objResponse.responseObject = objWeeklyReportBO1;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                        objResponse.responseObject = objWeeklyReportBO1;
                    }
                }
                else
                {
                    objResponse.responseCode = Rcode;
                    objResponse.responseMessage = Rmessage;
                    objResponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Failures are reported with responseCode "0" and the exception message, with no
                // responseObject.
                objResponse = new ResponseWeeklyReportBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Set by GetStudentWeeklyReportDate to the list that call builds.
        /// </summary>
        public List<ReportUploadDateList> objReportUploadDateList { get; set; }
        /// <summary>
        /// Runs GetStudentWeeklyReportDate for one student and maps each row to a
        /// ReportUploadDateList holding the two date columns as text.
        /// </summary>
        public ResponseWeeklyReportBO GetStudentWeeklyReportDate(WeeklyReportBO objWeeklyReportBO)
        {
            ResponseWeeklyReportBO objResponse = null;
            try
            {
                Hashtable htSetting;
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objDbCommand = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet dsAddress = new DataSet();
                string[] strTableName = { "QuestionList" };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                // Only the student ID is sent and no date is parsed, so a malformed date cannot
                // make this call fail.
                objSpParameter.Add("@StudentId", System.Data.DbType.Int32, objWeeklyReportBO.StudentId, System.Data.ParameterDirection.Input);
                objSpParameter.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objDbCommand.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentWeeklyReportDate", dsAddress, strTableName, objSpParameter);
                string Rcode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                List<ReportUploadDateList> objReportUploadDateList = new List<ReportUploadDateList>();
                this.objReportUploadDateList = objReportUploadDateList;
                if (dsAddress != null)
                {
                    if (dsAddress.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsAddress.Tables[0].Rows)
                        {
                            // Both columns are copied as text exactly as returned, so NULL values
                            // become empty strings rather than raising exceptions.
                            objReportUploadDateList.Add(
                                new ReportUploadDateList()
                                {
                                    ReportUploadDate = Convert.ToString(dr["ReportUploadDate"]),
                                    ReportUploadDateNew = Convert.ToString(dr["ReportUploadDateNew"]),
                                }
                                );
                        }
                    }
                    List<WeeklyReportBO> objWeeklyReportBO1 = new List<WeeklyReportBO>();
                    objWeeklyReportBO1.Add(new WeeklyReportBO()
                    {
                        ReportUploadDateList = objReportUploadDateList
                    });
                    objResponse = new ResponseWeeklyReportBO();
                    // With rows, the response gets "1", "Show Record", the row count and the
                    // wrapper.
                    if (dsAddress.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = dsAddress.Tables[0].Rows.Count;
                        objResponse.responseObject = objWeeklyReportBO1;
                    }
                    else
                    {
                        // An empty result gives responseCode "0" with an empty message, unlike the
                        // other lookups, which use "Record not found".
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "";
                        objResponse.RecordCount = 0;
                        objResponse.responseObject = objWeeklyReportBO1;
                    }
                }
                else
                {
                    objResponse.responseCode = Rcode;
                    objResponse.responseMessage = Rmessage;
                    objResponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception gives responseCode "0", the exception message and a null
                // responseObject.
                objResponse = new ResponseWeeklyReportBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
    }
}
