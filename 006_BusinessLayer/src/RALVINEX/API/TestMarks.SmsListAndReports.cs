/*
 * Reads test-mark records from SQL Server stored procedures and wraps each result in a
 * ResponseTestMarksSMSBO for the API layer. Every public method follows the same path: it builds a
 * CommandExecutor from the connection string in the application-level "Setting" hashtable, adds
 * input parameters plus the @Rmessage and @Rcode output parameters, runs one procedure into a
 * DataSet, then reads the output values and shapes the rows. GetTestMarksSMSList and
 * GetTestMarksReportTestTypeWise map rows into typed lists, while the date-wise and test-wise
 * report methods return the first result table as a JSON string. Each method replaces a list
 * member of this TestMarks instance, so an instance keeps the list from its most recent call. Any
 * exception is caught and returned as response code "0" with the exception message.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public partial class TestMarks
    {
        /// <summary>
        /// Picks a procedure and a column mapping from objTestMarksSMSBO.Action. The match ignores
        /// case, so "PageLoad" and "pageload" are handled the same way. "pageload" and "datewise"
        /// read the SMS list. Every other value, including "studentpageload" and "studentdatewise",
        /// reads the student list.
        /// </summary>
        public ResponseTestMarksSMSBO GetTestMarksSMSList(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO responseAPIBO = new ResponseTestMarksSMSBO();
            // A null Action throws at the first ToLower call inside this try block, so the catch
            // returns code "0" with the NullReferenceException message.
            try
            {

                System.Data.DataSet dataSet = new System.Data.DataSet();
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                // HttpContext.Current is only set while an ASP.NET request is running, so a call
                // from outside a request fails here and ends in the catch block.
                CommandExecutor dbWrapperExecutionContext = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // This single name is passed to ExecuteDataSet together with the DataSet; the code
                // that follows reads only Tables[0].
                String[] strArray = new string[] { "Test Marks" };
                // Parameters are added in order across the branches below, and the two output
                // parameters are added last, after the branch-specific ones.
                SpParameters param = new SpParameters(RdbmsType.SqlServer);

                // The whole Action is lowercased and compared again in each else-if, so the chain
                // is tried in order and the first match wins.
                if (objTestMarksSMSBO.Action.ToLower() == "pageload")
                {
                    // The Action is sent exactly as the caller gave it, not the lowercased copy
                    // used in the comparison, so the procedure sees the caller's original casing.
                    param.Add("@Action", System.Data.DbType.String, objTestMarksSMSBO.Action, System.Data.ParameterDirection.Input);
                    param.Add("@BranchId", System.Data.DbType.String, objTestMarksSMSBO.BranchId, System.Data.ParameterDirection.Input);
                    param.Add("@ClassId", System.Data.DbType.String, objTestMarksSMSBO.ClassId, System.Data.ParameterDirection.Input);
                    param.Add("@SectionId", System.Data.DbType.String, objTestMarksSMSBO.SectionId, System.Data.ParameterDirection.Input);
                    // On page load the date range is always sent as an explicit DBNull, so no date
                    // filter comes from the caller.
                    param.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    param.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else if (objTestMarksSMSBO.Action.ToLower() == "datewise")
                {
                    param.Add("@Action", System.Data.DbType.String, objTestMarksSMSBO.Action, System.Data.ParameterDirection.Input);
                    param.Add("@BranchId", System.Data.DbType.String, objTestMarksSMSBO.BranchId, System.Data.ParameterDirection.Input);
                    param.Add("@ClassId", System.Data.DbType.String, objTestMarksSMSBO.ClassId, System.Data.ParameterDirection.Input);
                    param.Add("@SectionId", System.Data.DbType.String, objTestMarksSMSBO.SectionId, System.Data.ParameterDirection.Input);
                    // If a date is null or empty, the @FromDate parameter is left out entirely
                    // instead of being sent as DBNull as in the pageload branch.
                    if (!string.IsNullOrEmpty(objTestMarksSMSBO.FromDate))
                    {
                        // ParseExact accepts only day-month-year with dashes and two-digit day and
                        // month; any other layout throws a FormatException, which the catch
                        // reports. The value is then re-sent as a year-month-day string, not as a
                        // DbType.Date value.
                        DateTime FromDate = DateTime.ParseExact(objTestMarksSMSBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        param.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objTestMarksSMSBO.ToDate))
                    {
                        DateTime ToDate = DateTime.ParseExact(objTestMarksSMSBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        param.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }
                }
                else if (objTestMarksSMSBO.Action.ToLower() == "studentpageload")
                {
                    // Same parameter set as the pageload branch: the Action, the three ids and a
                    // DBNull date range.
                    param.Add("@Action", System.Data.DbType.String, objTestMarksSMSBO.Action, System.Data.ParameterDirection.Input);
                    param.Add("@BranchId", System.Data.DbType.String, objTestMarksSMSBO.BranchId, System.Data.ParameterDirection.Input);
                    param.Add("@ClassId", System.Data.DbType.String, objTestMarksSMSBO.ClassId, System.Data.ParameterDirection.Input);
                    param.Add("@SectionId", System.Data.DbType.String, objTestMarksSMSBO.SectionId, System.Data.ParameterDirection.Input);
                    param.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    param.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else if (objTestMarksSMSBO.Action.ToLower() == "studentdatewise")
                {
                    // Same date handling as the "datewise" branch: each date is parsed from
                    // day-month-year, and an empty date adds no parameter at all.
                    param.Add("@Action", System.Data.DbType.String, objTestMarksSMSBO.Action, System.Data.ParameterDirection.Input);
                    param.Add("@BranchId", System.Data.DbType.String, objTestMarksSMSBO.BranchId, System.Data.ParameterDirection.Input);
                    param.Add("@ClassId", System.Data.DbType.String, objTestMarksSMSBO.ClassId, System.Data.ParameterDirection.Input);
                    param.Add("@SectionId", System.Data.DbType.String, objTestMarksSMSBO.SectionId, System.Data.ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objTestMarksSMSBO.FromDate))
                    {
                        DateTime FromDate = DateTime.ParseExact(objTestMarksSMSBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        param.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objTestMarksSMSBO.ToDate))
                    {
                        DateTime ToDate = DateTime.ParseExact(objTestMarksSMSBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        param.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    }
                }
                
                // These output parameters are added on every path, including an Action that
                // matched no branch; in that case they are the only parameters sent.
                param.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                param.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // Repeats the lowercase test so that only "pageload" and "datewise" reach
                // GetTestMarksSMSList; every other Action falls to the student-list procedure in
                // the else branch.
                if (objTestMarksSMSBO.Action.ToLower() == "pageload" || objTestMarksSMSBO.Action.ToLower() == "datewise")
                {
                    // The procedure's rows fill dataSet, and only after this call do the output
                    // parameters carry values the procedure set, which is why Rcode and Rmsg are
                    // read afterwards.
                    dbWrapperExecutionContext.ExecuteDataSet(System.Data.CommandType.StoredProcedure, @"RALVINEX.GetTestMarksSMSList", dataSet, strArray, param);
                    // Replaces the instance's list on every call, so entries from an earlier call
                    // never mix into this result.
                    objTestMarksSMSList = new List<TestMarksSMSList>();
                    // @Rcode is declared as Int16 and turned into a string here, so a returned 1
                    // reaches the response as "1".
                    string Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                    string Rmsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                    if (dataSet != null)
                    {
                        // Reading Tables[0] throws if the procedure returned no result set; that
                        // exception ends in the catch block with code "0".
                        if (dataSet.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in dataSet.Tables[0].Rows)
                            {
                                // Convert.ToString turns a DBNull column into an empty string, but
                                // Convert.ToInt32 throws on DBNull, so a null Studentid or RollNo
                                // in any row aborts the whole call. The SMSTemplate column is
                                // stored as SentMessageTemplate.
                                objTestMarksSMSList.Add(new TestMarksSMSList
                                {
                                    StudentId = Convert.ToInt32(row["Studentid"]),
                                    StudentName = Convert.ToString(row["StudentName"]),
                                    FatherName = Convert.ToString(row["FatherName"]),
                                    RollNo = Convert.ToInt32(row["RollNo"]),
                                    EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                    ClassName = Convert.ToString(row["ClassName"]),
                                    MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                    ImagePath = Convert.ToString(row["ImagePath"]),
                                    SectionName = Convert.ToString(row["SectionName"]),
                                    UploadDate = Convert.ToString(row["UploadDate"]),
                                    SentSMS = Convert.ToString(row["SentSMS"]),
                                    SentNotification = Convert.ToString(row["SentNotification"]),
                                    SMSResponse = Convert.ToString(row["SMSResponse"]),
                                    NotificationResponse = Convert.ToString(row["NotificationResponse"]),
                                    SentMessageTemplate = Convert.ToString(row["SMSTemplate"]),
                                });
                            }
                            // The response carries a one-element list of TestMarksSMSBO whose
                            // testMarksSmsList holds all the mapped rows, not one BO per row.
                            List<TestMarksSMSBO> testMarksSMSBO = new List<TestMarksSMSBO>();
                            testMarksSMSBO.Add(new TestMarksSMSBO
                            {
                                testMarksSmsList = objTestMarksSMSList
                            });
                            responseAPIBO.responseCode = Rcode;
                            // RecordCount is the number of rows in the first table; with 25 rows
                            // the client gets RecordCount 25 and one wrapper object holding 25
                            // entries.
                            responseAPIBO.RecordCount = dataSet.Tables[0].Rows.Count;
                            responseAPIBO.responseObject = testMarksSMSBO;
                            responseAPIBO.responseMessage = Rmsg;
                        }
                        else
                        {
                            // With zero rows the procedure's own code and message are dropped, and
                            // responseObject is never assigned.
                            responseAPIBO.responseMessage = "No Record exist";
                            responseAPIBO.RecordCount = 0;
                            responseAPIBO.responseCode = "0";
                        }
                    }
                }
                else
                {
                    // The student list procedure receives the same parameter set, but its rows
                    // have more columns than the SMS list and are mapped in a different way.
                    dbWrapperExecutionContext.ExecuteDataSet(System.Data.CommandType.StoredProcedure, @"RALVINEX.GetTestMarksStudentList", dataSet, strArray, param);
                    objTestMarksSMSList = new List<TestMarksSMSList>();
                    string Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                    string Rmsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                    if (dataSet != null)
                    {
                        if (dataSet.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in dataSet.Tables[0].Rows)
                            {
                                // Besides the shared columns, this mapping reads AdmissionNumber,
                                // the test details, MaxMarks as an integer, and the MarksObtain
                                // column into MarksObtains. A DBNull in MaxMarks throws in the
                                // same way as RollNo does.
                                objTestMarksSMSList.Add(new TestMarksSMSList
                                {
                                    StudentId = Convert.ToInt32(row["Studentid"]),
                                    StudentName = Convert.ToString(row["StudentName"]),
                                    FatherName = Convert.ToString(row["FatherName"]),
                                    RollNo = Convert.ToInt32(row["RollNo"]),
                                    EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                    AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                    ClassName = Convert.ToString(row["ClassName"]),
                                    MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                    ImagePath = Convert.ToString(row["ImagePath"]),
                                    SectionName = Convert.ToString(row["SectionName"]),
                                    UploadDate = Convert.ToString(row["UploadDate"]),
                                    TestType = Convert.ToString(row["TestType"]),
                                    Subject = Convert.ToString(row["Subject"]),
                                    Title = Convert.ToString(row["Title"]),
                                    TestDate = Convert.ToString(row["TestDate"]),
                                    MaxMarks = Convert.ToInt32(row["MaxMarks"]),
                                    MarksObtains = Convert.ToString(row["MarksObtain"]),
                                    remarks = Convert.ToString(row["remarks"]),
                                    IsDisplayOnApp = Convert.ToString(row["IsDisplayOnApp"]),
                                });
                            }
                            // Wraps the student rows in one TestMarksSMSBO, the same way the SMS
                            // branch does, so clients read testMarksSmsList in both cases.
                            List<TestMarksSMSBO> testMarksSMSBO = new List<TestMarksSMSBO>();
                            testMarksSMSBO.Add(new TestMarksSMSBO
                            {
                                testMarksSmsList = objTestMarksSMSList
                            });
                            responseAPIBO.responseCode = Rcode;
                            responseAPIBO.RecordCount = dataSet.Tables[0].Rows.Count;
                            responseAPIBO.responseObject = testMarksSMSBO;
                            responseAPIBO.responseMessage = Rmsg;
                        }
                        else
                        {
                            // Same empty result as the SMS branch: a fixed message, count 0 and
                            // code "0".
                            responseAPIBO.responseMessage = "No Record exist";
                            responseAPIBO.RecordCount = 0;
                            responseAPIBO.responseCode = "0";
                        }
                    }
                }

               
            }
            catch (Exception ex)
            {
                // A caught exception always gives code "0", which is the same code an empty result
                // gets, so clients can only tell the two apart by the message.
                responseAPIBO.responseCode = "0";
                responseAPIBO.RecordCount = 0;
                responseAPIBO.responseMessage = ex.Message;
            }
            // The response is returned on every path and the method never throws, because any
            // exception has already been turned into its fields.
            return responseAPIBO;
        }

        /// <summary>
        /// Runs RALVINEX.GetTestMarksDateWise with the branch, class, section and an optional date
        /// range. It returns the first result table as a JSON string instead of typed rows.
        /// </summary>
        public ResponseTestMarksSMSBO GetTestMarksDateWise(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO responseAPIBO = new ResponseTestMarksSMSBO();
            // This stays empty unless rows come back, so an empty result sends an empty string in
            // dtasstring rather than "[]".
            string data = string.Empty;
            try
            {

                System.Data.DataSet dataSet = new System.Data.DataSet();
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                CommandExecutor dbWrapperExecutionContext = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] strArray = new string[] { "Test Marks" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);

                
                // Unlike GetTestMarksSMSList, no @Action parameter is sent; the ids are still
                // passed with DbType.String.
                param.Add("@BranchId", System.Data.DbType.String, objTestMarksSMSBO.BranchId, System.Data.ParameterDirection.Input);
                param.Add("@ClassId", System.Data.DbType.String, objTestMarksSMSBO.ClassId, System.Data.ParameterDirection.Input);
                param.Add("@SectionId", System.Data.DbType.String, objTestMarksSMSBO.SectionId, System.Data.ParameterDirection.Input);
                // Each date is optional: an empty or null value adds no parameter, and a value
                // that is present must be in day-month-year form or ParseExact throws.
                if (!string.IsNullOrEmpty(objTestMarksSMSBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objTestMarksSMSBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    param.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objTestMarksSMSBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objTestMarksSMSBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    param.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                param.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                param.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // Output parameters are read only after this call returns, because that is when
                // the procedure has set them.
                dbWrapperExecutionContext.ExecuteDataSet(System.Data.CommandType.StoredProcedure, @"RALVINEX.GetTestMarksDateWise", dataSet, strArray, param);
                // The instance's SMS list is reset here even though this method fills nothing into
                // it, so after this call the list is empty.
                objTestMarksSMSList = new List<TestMarksSMSList>();
                string Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string Rmsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    // Only a non-empty table is serialized; with zero rows the wrapper still gets
                    // built, with an empty dtasstring.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array with one object per row, keyed
                        // by column name, so the column names the procedure returns become the
                        // JSON property names.
                        data = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    // The response always holds exactly one wrapper object when no exception
                    // occurs, even for zero rows, unlike the list method's "No Record exist" path.
                    var listData = new List<TestMarksSMSBO>();
                    listData.Add(new TestMarksSMSBO
                    {
                        dtasstring = data
                    });
                    responseAPIBO.responseCode = Rcode;
                    // For zero rows RecordCount is 0, but responseCode and responseMessage still
                    // come from the procedure's outputs.
                    responseAPIBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    responseAPIBO.responseObject = listData;
                    responseAPIBO.responseMessage = Rmsg;
                }

               
            }
            catch (Exception ex)
            {
                // Same failure shape as the other methods: code "0", count 0 and the exception
                // text, with responseObject left unset.
                responseAPIBO.responseCode = "0";
                responseAPIBO.RecordCount = 0;
                responseAPIBO.responseMessage = ex.Message;
            }
            return responseAPIBO;
        }

        /// <summary>
        /// Same flow as GetTestMarksDateWise, but the procedure is
        /// RALVINEX.GetTestMarksDateWiseReport, and the subject and test type are added to the
        /// filter.
        /// </summary>
        public ResponseTestMarksSMSBO GetTestMarksDateWiseReport(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO responseAPIBO = new ResponseTestMarksSMSBO();
            string data = string.Empty;
            try
            {

                System.Data.DataSet dataSet = new System.Data.DataSet();
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                CommandExecutor dbWrapperExecutionContext = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] strArray = new string[] { "Test Marks" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);


                param.Add("@BranchId", System.Data.DbType.String, objTestMarksSMSBO.BranchId, System.Data.ParameterDirection.Input);
                param.Add("@ClassId", System.Data.DbType.String, objTestMarksSMSBO.ClassId, System.Data.ParameterDirection.Input);
                param.Add("@SectionId", System.Data.DbType.String, objTestMarksSMSBO.SectionId, System.Data.ParameterDirection.Input);
                // Subject and TestType are passed exactly as they are in the BO; no check or
                // conversion is done here.
                param.Add("@Subject", System.Data.DbType.String, objTestMarksSMSBO.Subject, System.Data.ParameterDirection.Input);
                param.Add("@TestType", System.Data.DbType.String, objTestMarksSMSBO.TestType, System.Data.ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objTestMarksSMSBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objTestMarksSMSBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    param.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objTestMarksSMSBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objTestMarksSMSBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    param.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                param.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                param.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // The name array is passed as in the other methods, and the code again reads only
                // the first returned table.
                dbWrapperExecutionContext.ExecuteDataSet(System.Data.CommandType.StoredProcedure, @"RALVINEX.GetTestMarksDateWiseReport", dataSet, strArray, param);
                objTestMarksSMSList = new List<TestMarksSMSList>();
                string Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string Rmsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // The serialized table goes into dtasstring unchanged, so the client must
                        // parse the JSON string itself.
                        data = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    var listData = new List<TestMarksSMSBO>();
                    listData.Add(new TestMarksSMSBO
                    {
                        dtasstring = data
                    });
                    // Zero rows gives RecordCount 0 and an empty dtasstring, but keeps the
                    // procedure's own code and message.
                    responseAPIBO.responseCode = Rcode;
                    responseAPIBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    responseAPIBO.responseObject = listData;
                    responseAPIBO.responseMessage = Rmsg;
                }


            }
            catch (Exception ex)
            {
                // Parse errors in the dates and database errors both end up here with the
                // exception message.
                responseAPIBO.responseCode = "0";
                responseAPIBO.RecordCount = 0;
                responseAPIBO.responseMessage = ex.Message;
            }
            return responseAPIBO;
        }


        /// <summary>
        /// Filled by GetTestMarksReportTestTypeWise from the first result table. It is the same
        /// list instance that is placed in the response.
        /// </summary>
        public List<TestMarksTestTypeListBO> objTestMarksTestTypeList { get; set; }
        /// <summary>
        /// Filled from the second result table of the same call, and also passed by reference into
        /// the response.
        /// </summary>
        public List<TestSujectTypeListBO> objTestSujectTypeList { get; set; }

        /// <summary>
        /// Reads two result tables from RALVINEX.sp_GetTestMarksReportTestTypeWise: per-student
        /// marks rows and test-type and subject pairs. Both are returned as typed lists inside one
        /// TestMarksSMSBO.
        /// </summary>
        public ResponseTestMarksSMSBO GetTestMarksReportTestTypeWise(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO responseAPIBO = new ResponseTestMarksSMSBO();
            try
            {

                System.Data.DataSet dataSet = new System.Data.DataSet();
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                CommandExecutor dbWrapperExecutionContext = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Two names are passed here, and the code reads Tables[0] and Tables[1]. If the
                // procedure returns only one table, the Tables[1] lookup throws and the catch
                // reports it.
                String[] strArray = new string[] { "Test Marks", "Subject Details" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // Here the ids are typed Int32, while the other methods send them as
                // DbType.String.
                param.Add("@BranchId", System.Data.DbType.Int32, objTestMarksSMSBO.BranchId, System.Data.ParameterDirection.Input);
                param.Add("@ClassId", System.Data.DbType.Int32, objTestMarksSMSBO.ClassId, System.Data.ParameterDirection.Input);
                param.Add("@SectionId", System.Data.DbType.Int32, objTestMarksSMSBO.SectionId, System.Data.ParameterDirection.Input);
                param.Add("@TestType", System.Data.DbType.String, objTestMarksSMSBO.TestType, System.Data.ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objTestMarksSMSBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objTestMarksSMSBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    param.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objTestMarksSMSBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objTestMarksSMSBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    param.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                param.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                param.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // This procedure name carries the sp_ prefix, unlike the one
                // GetTestWiseMarksReport calls.
                dbWrapperExecutionContext.ExecuteDataSet(System.Data.CommandType.StoredProcedure, @"RALVINEX.sp_GetTestMarksReportTestTypeWise", dataSet, strArray, param);
                string Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string Rmsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // Both lists are replaced before the tables are read, so this call's result never
                // includes rows from an earlier call.
                objTestMarksTestTypeList = new List<TestMarksTestTypeListBO>();
                objTestSujectTypeList = new List<TestSujectTypeListBO>();

                if (dataSet != null)
                {
                    // An empty first table leaves the marks list empty but still goes on to read
                    // the second table.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow row in dataSet.Tables[0].Rows)
                        {
                            // Every column except StudentId is read as a string, so a DBNull
                            // RollNo or MaxMarks becomes an empty string instead of throwing. A
                            // DBNull StudentId still throws.
                            objTestMarksTestTypeList.Add(new TestMarksTestTypeListBO
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToString(row["RollNo"]),
                                TestType = Convert.ToString(row["TestType"]),
                                Subject = Convert.ToString(row["Subject"]),
                                Title = Convert.ToString(row["Title"]),
                                TestDate = Convert.ToString(row["TestDate"]),
                                MaxMarks = Convert.ToString(row["MaxMarks"]),
                                MarksObtain = Convert.ToString(row["MarksObtain"]),
                            });
                        }
                    }
                    // The second table is read even when the first had no rows, so the subject
                    // pairs can be returned with an empty marks list.
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                       
                        foreach (System.Data.DataRow row in dataSet.Tables[1].Rows)
                        {
                            // Each row of the second table becomes one test-type and subject pair,
                            // in the order the procedure returned them.
                            objTestSujectTypeList.Add(new TestSujectTypeListBO
                            {
                                TestType = Convert.ToString(row["TestType"]),
                                Subject = Convert.ToString(row["Subject"])
                            });
                        }

                    }
                    // Both lists go into one wrapper object, so responseObject has a single
                    // element whose two lists hold the rows.
                    var listData = new List<TestMarksSMSBO>();
                    listData.Add(new TestMarksSMSBO
                    {
                        TestMarksTestTypeList = objTestMarksTestTypeList,
                        TestSujectTypeList = objTestSujectTypeList
                    });
                    responseAPIBO.responseCode = Rcode;
                    // RecordCount counts only the marks rows; with 40 marks rows and 6 subject
                    // pairs it is 40.
                    responseAPIBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    responseAPIBO.responseObject = listData;
                    responseAPIBO.responseMessage = Rmsg;
                    
                }
                else
                {
                    // Same empty-result shape as GetTestMarksSMSList, with a fixed message and
                    // code "0".
                    responseAPIBO.responseMessage = "No Record exist";
                    responseAPIBO.RecordCount = 0;
                    responseAPIBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Errors from either table or from the date parsing end up here with code "0" and
                // the exception message.
                responseAPIBO.responseCode = "0";
                responseAPIBO.RecordCount = 0;
                responseAPIBO.responseMessage = ex.Message;
            }
            return responseAPIBO;
        }

        /// <summary>
        /// Returns the marks filtered by test type and optional dates as a JSON string. It uses the
        /// same packaging as GetTestMarksDateWise.
        /// </summary>
        public ResponseTestMarksSMSBO GetTestWiseMarksReport(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO responseAPIBO = new ResponseTestMarksSMSBO();
            string data = string.Empty;
            try
            {

                System.Data.DataSet dataSet = new System.Data.DataSet();
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                CommandExecutor dbWrapperExecutionContext = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] strArray = new string[] { "Test Marks" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);


                param.Add("@BranchId", System.Data.DbType.String, objTestMarksSMSBO.BranchId, System.Data.ParameterDirection.Input);
                param.Add("@ClassId", System.Data.DbType.String, objTestMarksSMSBO.ClassId, System.Data.ParameterDirection.Input);
                param.Add("@SectionId", System.Data.DbType.String, objTestMarksSMSBO.SectionId, System.Data.ParameterDirection.Input);
                // The ids go as DbType.String and TestType is passed through unchanged; the same
                // inputs are sent as Int32 ids in GetTestMarksReportTestTypeWise.
                param.Add("@TestType", System.Data.DbType.String, objTestMarksSMSBO.TestType, System.Data.ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objTestMarksSMSBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objTestMarksSMSBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    param.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objTestMarksSMSBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objTestMarksSMSBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    param.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                param.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                param.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // This calls RALVINEX.GetTestMarksReportTestTypeWise without the sp_ prefix, which
                // is a different procedure name from the one used in
                // GetTestMarksReportTestTypeWise.
                dbWrapperExecutionContext.ExecuteDataSet(System.Data.CommandType.StoredProcedure, @"RALVINEX.GetTestMarksReportTestTypeWise", dataSet, strArray, param);
                objTestMarksSMSList = new List<TestMarksSMSList>();
                string Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string Rmsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Only the first table is serialized; any further tables the procedure
                        // returns are not read.
                        data = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    var listData = new List<TestMarksSMSBO>();
                    listData.Add(new TestMarksSMSBO
                    {
                        dtasstring = data
                    });
                    responseAPIBO.responseCode = Rcode;
                    // With zero rows dtasstring stays empty and RecordCount is 0, while the
                    // procedure's code and message are kept.
                    responseAPIBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    responseAPIBO.responseObject = listData;
                    responseAPIBO.responseMessage = Rmsg;
                }


            }
            catch (Exception ex)
            {
                // The exception message goes to the client, and the output parameters are not read
                // in this case.
                responseAPIBO.responseCode = "0";
                responseAPIBO.RecordCount = 0;
                responseAPIBO.responseMessage = ex.Message;
            }
            // Always returns the response object it built, whether it was filled from the results
            // or from the catch block.
            return responseAPIBO;
        }
    }

}
