/*
 * Loads report-card marks data for a branch, class and section through three SQL Server stored
 * procedures and wraps each result in a ResponsescholasticMasterBO. Each method reads the
 * connection string from the application-wide Setting hashtable, builds typed parameters with
 * SpParameters, fills a fresh DataSet through CommandExecutor, and then reads the result sets by
 * position. GetTestRecordDatewise and GetAttributesMarksEntry return the rows as JSON strings,
 * while AllCompileRecord maps them into AllCompileList and AllCompileToollist objects. The methods
 * share no state and need no call order, and any exception, including database and parsing
 * failures, becomes a response with code "0" and the exception message.
 */
using BusinessLayer.Reportcard.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI.WebControls;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// These four lists are instance state. AllCompileRecord and GetAttributesMarksEntry
        /// build local lists of the same names and do not fill them.
        /// </summary>
        public List<ScholasticStudentsMarksList> objScholasticStudentsMarksList { get; set; }
        public List<ScholasticAssignedToolsList> objScholasticAssignedToolsList { get; set; }
        public List<AllCompileList> objAllCompilelist { get; set; }
        public List<AllCompileToollist> objAllCompileToollist { get; set; }

        /// <summary>
        /// Fetches the test records of one section for one date and test type, and returns the
        /// first result set as a single JSON string inside a one-item list. The response code
        /// depends only on whether that result set has rows.
        /// </summary>
        public ResponsescholasticMasterBO GetTestRecordDatewise(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO response = null;
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string comes from the Setting hashtable kept in application
                // state. HttpContext.Current is null outside an ASP.NET request, so a call from a
                // background thread throws here and ends up as a code "0" response.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataset = new DataSet();
                string[] tables = { "StudentList" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // This procedure receives BranchId and ClassId as strings, while the other two
                // methods send them as Int32, so this procedure's parameters must accept text.
                sp.Add("@BranchId", DbType.String, Convert.ToString(objscholasticMasterBO.BranchId), ParameterDirection.Input);
                sp.Add("@ClassId", DbType.String, Convert.ToString(objscholasticMasterBO.ClassId), ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                sp.Add("@TestType", DbType.String, objscholasticMasterBO.TestType, ParameterDirection.Input);
                // Date must be exactly a two-digit day, a two-digit month and a four-digit year,
                // separated by hyphens. Any other shape throws FormatException, which the catch
                // turns into code "0". The value is then rewritten year-first, so the procedure
                // gets the same string whatever the server culture.
                DateTime date = DateTime.ParseExact(objscholasticMasterBO.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@Testdate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The reads of Tables[0] below need the procedure to return at least one result
                // set. If it returns none, the index throws and the catch reports the message.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[TestRecordDatewise]", dataset, tables, sp);
                string status = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                string scholasticMarksList = "";
                if (dataset != null)
                {


                    if (dataset.Tables[0].Rows.Count > 0)
                    {
                        // With no rows the string stays empty rather than holding an empty JSON
                        // array, so callers must treat "" as no data.
                        scholasticMarksList = JsonConvert.SerializeObject(dataset.Tables[0]);
                    }


                    // The bare braces only group statements. The response is created inside them
                    // so the status block below can set its code on either branch, and the list
                    // always holds exactly one item.
                    List<scholasticMasterBO> listscholasticMasterBO = new List<scholasticMasterBO>();
                    {
                        listscholasticMasterBO.Add(new scholasticMasterBO
                        {
                            DTScholasticMarksList = scholasticMarksList
                        });

                        response = new ResponsescholasticMasterBO();
                        response.responseObject = listscholasticMasterBO;
                    }
                    if (dataset.Tables[0].Rows.Count > 0)
                    {
                        // RecordCount counts result rows, not characters of the JSON; for example,
                        // 28 rows give code "1" and RecordCount 28.
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = dataset.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // The one-item list with an empty string stays attached, so an empty
                        // result still has a non-null responseObject.
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;
                    }
                }
                else
                {
                    response = new ResponsescholasticMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // The catch builds a fresh response and drops any partly filled one. Only this
                // path and the missing-dataset path return a null responseObject.
                response = new ResponsescholasticMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Compiles marks for one exam across a section into AllCompileList rows. For any Action
        /// except "eval6" it also returns the exam's tools as AllCompileToollist rows. Action is
        /// sent to the procedure and also decides which result sets are read here.
        /// </summary>
        public ResponsescholasticMasterBO AllCompileRecord(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO response = null;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataset = new DataSet();
                string[] tables = { "objAllCompilelist", "objAllCompileToollist" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // ExamId is sent as Int64 while the other ids are Int32, so the procedure's ExamId
                // parameter must take a 64-bit value.
                sp.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.AllCompileRecord", dataset, tables, sp);
                string status = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // The lists are locals, so results from another call on this instance never
                // leak into this response.
                List<AllCompileList> objAllCompilelist = new List<AllCompileList>();
                List<AllCompileToollist> objAllCompileToollist = new List<AllCompileToollist>();

                // The comparison is ordinal and case-sensitive, so only the exact text "eval6"
                // takes the shorter branch that reads students only.
                if (objscholasticMasterBO.Action != "eval6")
                {

                    // An empty first result set ends the call with code "0" even when the tool
                    // table has rows, because the tool loop sits inside this check.
                    if (dataset.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dataset.Tables[0].Rows)
                        {
                            // Each column is read by name, so a result set missing any of them
                            // throws ArgumentException and the whole call returns code "0". DBNull
                            // values become empty strings through Convert.ToString.
                            objAllCompilelist.Add(new AllCompileList
                            {
                                BranchId = Convert.ToString(row["BranchId"]),
                                StudentId = Convert.ToString(row["StudentMasterId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                RollNo = Convert.ToString(row["RollNo"]),
                                ClassId = Convert.ToString(row["ClassId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                SectionId = Convert.ToString(row["SectionId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                ExamId = Convert.ToString(row["ExamId"]),
                                ExamName = Convert.ToString(row["ExamName"]),
                                ExamCategory = Convert.ToString(row["ExamCategory"]),
                                ExamToolId = Convert.ToString(row["ExamToolId"]),
                                ExamToolName = Convert.ToString(row["ExamToolName"]),
                                MarksObtain = Convert.ToString(row["Marks"]),
                                AssignExamToolId = objscholasticMasterBO.Action == "eval6" ? "" : Convert.ToString(row["AssignExamToolId"])
                            });

                        }

                        // The tool table is optional here. If it has no rows, AllCompileToollist
                        // is still attached, just empty.
                        if (dataset.Tables[1].Rows.Count > 0)
                        {

                            foreach (DataRow row in dataset.Tables[1].Rows)
                            {
                                objAllCompileToollist.Add(new AllCompileToollist
                                {
                                    ClassId = Convert.ToString(row["ClassId"]),
                                    ExamName = Convert.ToString(row["ExamName"]),
                                    ExamId = Convert.ToString(row["ExamId"]),
                                    ExamToolName = Convert.ToString(row["ExamToolName"]),
                                    ExamToolId = Convert.ToString(row["ExamToolId"]),
                                });
                            }

                        }

                        List<scholasticMasterBO> listscholasticMasterBO = new List<scholasticMasterBO>();
                        {
                            listscholasticMasterBO.Add(new scholasticMasterBO
                            {
                                AllCompileList = objAllCompilelist,
                                AllCompileToollist = objAllCompileToollist
                            });

                            response = new ResponsescholasticMasterBO();
                            response.responseObject = listscholasticMasterBO;
                        }
                        if (dataset.Tables.Count > 0)
                        {
                            response.responseCode = "1";
                            response.responseMessage = "Show Record";
                            // RecordCount adds both result sets; for example, 30 mark rows and 4
                            // tool rows give 34.
                            response.RecordCount = dataset.Tables[0].Rows.Count + dataset.Tables[1].Rows.Count;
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
                        // Reached when the first result set has no rows. It uses the same fixed
                        // message as the missing-dataset path in the other methods.
                        response = new ResponsescholasticMasterBO();
                        response.responseCode = "0";
                        response.responseMessage = "Returning value is null";
                        response.responseObject = null;
                        return response;
                    }

                }
                else
                {
                    if (dataset.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dataset.Tables[0].Rows)
                        {
                            // On this branch Action is always "eval6", so the ternary yields ""
                            // and the AssignExamToolId column is never read. The procedure may
                            // leave that column out for this action.
                            objAllCompilelist.Add(new AllCompileList
                            {
                                BranchId = Convert.ToString(row["BranchId"]),
                                StudentId = Convert.ToString(row["StudentMasterId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                RollNo = Convert.ToString(row["RollNo"]),
                                ClassId = Convert.ToString(row["ClassId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                SectionId = Convert.ToString(row["SectionId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                ExamId = Convert.ToString(row["ExamId"]),
                                ExamName = Convert.ToString(row["ExamName"]),
                                ExamCategory = Convert.ToString(row["ExamCategory"]),
                                ExamToolId = Convert.ToString(row["ExamToolId"]),
                                ExamToolName = Convert.ToString(row["ExamToolName"]),
                                MarksObtain = Convert.ToString(row["Marks"]),
                                AssignExamToolId = objscholasticMasterBO.Action == "eval6" ? "" : Convert.ToString(row["AssignExamToolId"])
                            });

                        }


                        List<scholasticMasterBO> listscholasticMasterBO = new List<scholasticMasterBO>();
                        {
                            // Only AllCompileList is set on this path. AllCompileToollist is not
                            // assigned, and the local tool list is never used.
                            listscholasticMasterBO.Add(new scholasticMasterBO
                            {
                                AllCompileList = objAllCompilelist,
                            });

                            response = new ResponsescholasticMasterBO();
                            response.responseObject = listscholasticMasterBO;
                        }
                        if (dataset.Tables.Count > 0)
                        {
                            response.responseCode = "1";
                            response.responseMessage = "Show Record";
                            // The sum still reads Tables[1], so for "eval6" the procedure must
                            // also return a second result set. Without one, the index throws and
                            // the catch reports code "0".
                            response.RecordCount = dataset.Tables[0].Rows.Count + dataset.Tables[1].Rows.Count;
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
                        response = new ResponsescholasticMasterBO();
                        response.responseCode = "0";
                        response.responseMessage = "Returning value is null";
                        response.responseObject = null;
                        return response;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures anywhere, whether the connection lookup, the procedure call or the
                // column mapping, land here with their message as responseMessage.
                response = new ResponsescholasticMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Returns the students and the assigned tools for one exam as two JSON strings, dtasstring
        /// and dtasstring1, so callers get raw column sets rather than typed rows. Unlike the other
        /// methods, it also sends SchoolId and calls a procedure in the ReportCard schema.
        /// </summary>
        public ResponsescholasticMasterBO GetAttributesMarksEntry(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO response = null;

            try
            {
                string scholasticMarksList = string.Empty;
                string scholasticAssignedList = string.Empty;
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataset = new DataSet();
                string[] tables = { "StudentList", "AssignedToolsList" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                sp.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAttributesMarksEntry", dataset, tables, sp);
                string status = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // These local lists are built on every call but never filled here, so they are
                // always empty.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (dataset != null)
                {
                    // Each table is serialized on its own, and an empty table leaves its string
                    // empty rather than "[]".
                    if (dataset.Tables[0].Rows.Count > 0)
                    {
                        scholasticMarksList = JsonConvert.SerializeObject(dataset.Tables[0]);
                    }
                    // The second result set must exist even when it is empty. If the procedure
                    // returns only one result set, reading Tables[1] throws and the call returns
                    // code "0".
                    if (dataset.Tables[1].Rows.Count > 0)
                    {
                        scholasticAssignedList = JsonConvert.SerializeObject(dataset.Tables[1]);
                    }

                    List<scholasticMasterBO> listscholasticMasterBO = new List<scholasticMasterBO>();
                    {
                        listscholasticMasterBO.Add(new scholasticMasterBO
                        {
                            dtasstring = scholasticMarksList,
                            dtasstring1 = scholasticAssignedList
                        });

                        response = new ResponsescholasticMasterBO();
                        response.responseObject = listscholasticMasterBO;
                    }
                    // The status depends on the student table alone. For example, 0 student rows
                    // and 5 tool rows give code "0" and RecordCount 0, yet dtasstring1 still holds
                    // the five tools.
                    if (dataset.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        // When students are present, RecordCount adds both tables; for example, 25
                        // students and 3 tools give 28.
                        response.RecordCount = dataset.Tables[0].Rows.Count + dataset.Tables[1].Rows.Count;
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
                    response = new ResponsescholasticMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // The raw exception text reaches the caller as responseMessage, and responseObject
                // is null.
                response = new ResponsescholasticMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
    }
}
