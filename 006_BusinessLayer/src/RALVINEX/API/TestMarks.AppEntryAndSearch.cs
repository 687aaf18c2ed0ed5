/*
 * Saves, updates and searches students' test marks for the app through SQL Server stored
 * procedures in the RALVINEX schema, and returns each procedure's @Rcode/@Rmessage output pair as
 * the response code and message. Each method reads the connection string from the web
 * application's "Setting" table, builds an SpParameters list and runs one procedure through
 * CommandExecutor. Batches of marks go in as table-valued parameters built from DataTables. The
 * three read methods load rows into the class member objTestMarksSMSList and wrap it in a
 * one-element response list. Every method catches all exceptions and reports them as response code
 * "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public partial class TestMarks
    {
        /// <summary>
        /// Saves a batch of marks and, when IsDisplayOnApp is 1, also sends SMS or app
        /// notifications to each listed student before the save. The send results go to the
        /// procedure with the marks, so both are stored in one call. Any failure along the way,
        /// including a bad date, is caught and returned as code "0".
        /// </summary>
        public ResponseTestMarksBO SaveTestMarksByAPP(TestMarksBO objTestMarksBO)
        {
            ResponseTestMarksBO objResponse = new ResponseTestMarksBO();

            try
            {
                // One row per entry in marksDetails, sent as @tpTestMarks; the column order must
                // match the table type the procedure expects, because SQL Server matches
                // table-valued parameter columns by position, not by name.
                DataTable dtStudentMarks = new DataTable();
                dtStudentMarks.Columns.Add("StudentId");
                dtStudentMarks.Columns.Add("TestType");
                dtStudentMarks.Columns.Add("Subject");
                dtStudentMarks.Columns.Add("Title");
                // Only TestDate is typed; the other columns keep the DataTable default of string,
                // so numeric values such as MaxMarks are stored as their text form.
                dtStudentMarks.Columns.Add("TestDate", typeof(DateTime));
                dtStudentMarks.Columns.Add("MaxMarks");
                dtStudentMarks.Columns.Add("MarksObtain");
                dtStudentMarks.Columns.Add("remarks");
                foreach (MarksDetails mark in objTestMarksBO.marksDetails)
                {
                    // TestDate must be day, month and four-digit year joined by hyphens; any other
                    // form, such as slashes or month first, makes ParseExact throw, and the whole
                    // save is abandoned with code "0" before anything reaches the database.
                    dtStudentMarks.Rows.Add(mark.StudentId, mark.TestType, mark.Subject, mark.Title, DateTime.ParseExact(mark.TestDate, "dd-MM-yyyy", CultureInfo.InvariantCulture), mark.MaxMarks, mark.MarksObtain, mark.remarks);
                }

                // Input table for sendSMSandNotification: one row per recipient, with the four
                // sent/response columns left empty for that step to fill.
                DataTable dt = new DataTable();
                dt.Columns.Add("StudentId");
                dt.Columns.Add("SentMessageTemplate");
                dt.Columns.Add("title");
                dt.Columns.Add("MobileNo1");
                dt.Columns.Add("MobileNo2");
                dt.Columns.Add("usedApp");
                dt.Columns.Add("UsedSMS");
                dt.Columns.Add("RALVINEX");
                dt.Columns.Add("SentSMS");
                dt.Columns.Add("SMSResponse");
                dt.Columns.Add("SentNotification");
                dt.Columns.Add("NotificationResponse");

                // Recipients are added only when the marks are to be shown on the app; for any
                // other value dt stays empty and no message is sent.
                if (objTestMarksBO.IsDisplayOnApp == 1)
                {
                    foreach (TestMarksStudentList test in objTestMarksBO.studentList)
                    {
                        // Every row carries the fixed title "Test Marks" and empty strings for
                        // SentSMS, SMSResponse, SentNotification and NotificationResponse, keeping
                        // the twelve values in the same order as the columns above.
                        dt.Rows.Add(test.StudentId, test.SMSTemplate, "Test Marks", test.MobileNo1, test.MobileNo2, test.usedApp, test.UsedSMS, test.RALVINEX, "", "", "", "");
                    }
                }

                //SMS

                DataSet dsSentMessageResponseDetail =new DataSet();
                DataTable dtSentMessageResponseDetail = new DataTable();

                // With recipients, the first table returned by sendSMSandNotification is passed
                // through returndbExecutableColumnOnly and becomes @tpTestMarksSMS. Without
                // recipients, an empty table with seven columns is built instead, so the
                // structured parameter always gets a table, just with no rows.
                if (dt.Rows.Count > 0)
                {
                    dsSentMessageResponseDetail = sendSMSandNotification(dt, objTestMarksBO.ComposeSMSOption, objTestMarksBO.PageName, objTestMarksBO.SentType, objTestMarksBO.BranchId);
                    dtSentMessageResponseDetail = returndbExecutableColumnOnly(dsSentMessageResponseDetail.Tables[0]);
                }
                else
                {
                    dtSentMessageResponseDetail.Columns.Add("studentId");
                    dtSentMessageResponseDetail.Columns.Add("SMSTemplate");
                    dtSentMessageResponseDetail.Columns.Add("sentSMS");
                    dtSentMessageResponseDetail.Columns.Add("smsResponse");
                    dtSentMessageResponseDetail.Columns.Add("sentNotification");
                    dtSentMessageResponseDetail.Columns.Add("NotificationResponse");
                    dtSentMessageResponseDetail.Columns.Add("MobileNo");
                }

                Hashtable objHashtable = new Hashtable();

                // The connection string comes from the "Setting" hashtable in
                // HttpContext.Current.Application, so this only works during a web request;
                // outside one, HttpContext.Current is null and the call ends in the catch block.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsResult = new DataSet();

                string[] strTableNames = new string[] { "Student Master" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objTestMarksBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objTestMarksBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@IsDisplayOnApp", DbType.Int32, objTestMarksBO.IsDisplayOnApp, ParameterDirection.Input);
                objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Send results and marks go to the same procedure call, so the procedure can store
                // both together.
                objSpParameters.AddSQL("@tpTestMarksSMS", SqlDbType.Structured, dtSentMessageResponseDetail, ParameterDirection.Input);

                objSpParameters.AddSQL("@tpTestMarks", SqlDbType.Structured, dtStudentMarks, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters set by the procedure; their input
                // values here are just placeholders.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // "Student Master" is only the name given to the first returned table in dsResult;
                // this method never reads dsResult afterwards.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.SaveTestMarksByAPP", dsResult, strTableNames, objSpParameters);
                // Both outputs are turned into strings, so the caller sees the procedure's numeric
                // code as text, for example 1 becomes "1".
                var Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = Rmessage;
                objResponse.responseCode = Rcode;

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                // Every exception gets the same code "0", and the exception message is returned to
                // the caller as the response text.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Lists individual student marks. On page load it filters only by branch and creator.
        /// Otherwise it filters by branch, class, section, test type, subject and an optional date
        /// range. Returns the rows wrapped in one TestMarksSMSBO.
        /// </summary>
        public ResponseTestMarksSMSBO GetTestMarksOnApp(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO objResponse = new ResponseTestMarksSMSBO();


            try
            {
                DataSet dsResult = new DataSet();
                Hashtable objHashtable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableNames = new string[] { "Test Marks" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objTestMarksSMSBO.Action, ParameterDirection.Input);
                // The match is case-insensitive, so "PageLoad" and "pageload" take the same
                // branch; a null Action throws here and ends in the catch block.
                if (objTestMarksSMSBO.Action.ToLower() == "pageload")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                    // On page load, every filter except branch and creator is sent explicitly as
                    // DBNull.
                    objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, objTestMarksSMSBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@TestType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objTestMarksSMSBO.ClassId, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, objTestMarksSMSBO.SectionId, ParameterDirection.Input);
                    // Outside page load the creator filter is dropped and the class/section/test
                    // filters are used instead.
                    objSpParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@TestType", DbType.String, objTestMarksSMSBO.TestType, ParameterDirection.Input);
                    objSpParameters.Add("@Subject", DbType.String, objTestMarksSMSBO.Subject, ParameterDirection.Input);
                    // An empty or null FromDate means no @FromDate parameter is added at all,
                    // unlike the page-load branch, which sends it as DBNull; the same holds for
                    // ToDate below.
                    if (!string.IsNullOrEmpty(objTestMarksSMSBO.FromDate))
                    {
                        DateTime startDate = DateTime.ParseExact(objTestMarksSMSBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        // The date is re-sent as a yyyy-MM-dd string rather than a DateTime, so
                        // the database receives an unambiguous year-month-day text.
                        objSpParameters.Add("@FromDate", DbType.String, startDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objTestMarksSMSBO.ToDate))
                    {
                        DateTime toDAte = DateTime.ParseExact(objTestMarksSMSBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        objSpParameters.Add("@ToDate", DbType.String, toDAte.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                }
               
                // Output parameters are declared after the filters; here @Rmessage is listed
                // before @Rcode.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetTestMarksOnApp", dsResult, strTableNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // objTestMarksSMSList is a class member, not a local, and is replaced with a new
                // empty list before each fill.
                objTestMarksSMSList = new List<TestMarksSMSList>();
                if (dsResult != null)
                {
                    // Tables[0] must exist; if the procedure returns no result set, indexing it
                    // throws and the catch reports code "0".
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Convert.ToString turns DBNull into an empty string, but
                            // Convert.ToInt32 throws on DBNull, so a null Id, RollNo, MaxMarks or
                            // MarksObtain makes the whole call fail with code "0". TestDate is
                            // passed on in whatever text form the database value converts to.
                            objTestMarksSMSList.Add(new TestMarksSMSList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                IsDisplayOnApp = Convert.ToString(dr["IsdisplayonApp"]),
                                TestType = Convert.ToString(dr["TestType"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                Title = Convert.ToString(dr["Title"]),
                                TestDate = Convert.ToString(dr["TestDate"]),
                                MaxMarks = Convert.ToInt32(dr["MaxMarks"]),
                                MarksObtain = Convert.ToInt32(dr["MarksObtain"]),
                                remarks = Convert.ToString(dr["remarks"])
                            });
                        }

                        // The response always carries a single TestMarksSMSBO whose
                        // testMarksSmsList holds every row; RecordCount is the row count, for
                        // example 12 rows give one wrapper object and RecordCount 12.
                        List<TestMarksSMSBO> commentClassType = new List<TestMarksSMSBO>();
                        commentClassType.Add(new TestMarksSMSBO { testMarksSmsList = objTestMarksSMSList });
                        objResponse.responseCode = Rcode;
                        objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                        objResponse.responseObject = commentClassType;
                        objResponse.responseMessage = Rmessage;
                    }
                    else
                    {
                        // An empty result is reported with code "0", the same code used for
                        // exceptions, but with the fixed message "No Record exist" and no response
                        // object.
                        objResponse.responseMessage = "No Record exist";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // RecordCount is reset to 0 here because the failure may come after some rows were
                // read.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Changes the obtained marks of existing rows picked by Id. The test-wide MaxMarks,
        /// Subject and TestType are sent once for the whole batch.
        /// </summary>
        public ResponseTestMarksBO UpdateTestMarksByAPP(TestMarksBO objTestMarksBO)
        {
            ResponseTestMarksBO objResponse = new ResponseTestMarksBO();

            try
            {
                // Only Id and MarksObtain go into @tpMarksUpdateDetail, in that order, so the
                // table type must list them by that position; a null marksDetails throws and ends
                // in the catch.
                DataTable dtStudentMarks = new DataTable();
                dtStudentMarks.Columns.Add("Id");
                dtStudentMarks.Columns.Add("MarksObtain");
                foreach (MarksDetails mark in objTestMarksBO.marksDetails)
                {
                    dtStudentMarks.Rows.Add(mark.Id, mark.MarksObtain);
                }
                Hashtable objHashtable = new Hashtable();

                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsResult = new DataSet();

                string[] strTableNames = new string[] { "Student Master" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The caller's CreatedBy value is recorded as the updater.
                objSpParameters.Add("@UpdatedBy", DbType.Int32, objTestMarksBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@MaxMarks", DbType.Int32, objTestMarksBO.MaxMarks, ParameterDirection.Input);
                objSpParameters.Add("@Subject", DbType.String, objTestMarksBO.Subject, ParameterDirection.Input);
                objSpParameters.Add("@TestType", DbType.String, objTestMarksBO.TestType, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // Per-row changes travel as the table; the scalar parameters above apply to every
                // row in it.
                objSpParameters.AddSQL("@tpMarksUpdateDetail", SqlDbType.Structured, dtStudentMarks, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is RALVINEX.UpdateTestMarks, not a procedure named after this
                // method; dsResult is filled but never read.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateTestMarks", dsResult, strTableNames, objSpParameters);
                var Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = Rmessage;
                objResponse.responseCode = Rcode;

            }
            catch (Exception ex)

            {

                StackTrace st = new StackTrace();

                // Failures return code "0" and the exception message, the same as the other
                // methods.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Sets the IsDisplayOnApp flag for one test, which is identified by max marks, subject,
        /// test type, class name, section and, when given, test date. Runs the procedure without
        /// reading any result rows.
        /// </summary>
        public ResponseTestMarksBO UpdateIsDisplayOnAppTestMarks(TestMarksBO objTestMarksBO)
        {
            ResponseTestMarksBO objResponse = new ResponseTestMarksBO();

            try
            {
                Hashtable objHashtable = new Hashtable();

                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@MaxMarks", DbType.Int32, objTestMarksBO.MaxMarks, ParameterDirection.Input);
                objSpParameters.Add("@IsDisplayOnApp", DbType.Int32, objTestMarksBO.IsDisplayOnApp, ParameterDirection.Input);
                objSpParameters.Add("@Subject", DbType.String, objTestMarksBO.Subject, ParameterDirection.Input);
                objSpParameters.Add("@TestType", DbType.String, objTestMarksBO.TestType, ParameterDirection.Input);
                objSpParameters.Add("@ClassName", DbType.String, objTestMarksBO.ClassName, ParameterDirection.Input);
                objSpParameters.Add("@Section", DbType.String, objTestMarksBO.Section, ParameterDirection.Input);
                // When TestDate is empty, @TestDate is left out, so the test is matched on the
                // other fields only; a non-empty value in any form other than dd-MM-yyyy throws.
                if (!string.IsNullOrEmpty(objTestMarksBO.TestDate))
                {
                    DateTime testDates = DateTime.ParseExact(objTestMarksBO.TestDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    objSpParameters.Add("@TestDate", DbType.String, testDates.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used instead of ExecuteDataSet because only the output
                // parameters are needed.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.UpdateTestMarksIsDisplayOnApp", objSpParameters);
                var Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = Rmessage;
                objResponse.responseCode = Rcode;

            }
            catch (Exception ex)

            {

                StackTrace st = new StackTrace();

                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Lists tests grouped by test, one row per test with class, section, creator, counts and
        /// the display flag, rather than one row per student. On page load, only branch and creator
        /// filter it.
        /// </summary>
        public ResponseTestMarksSMSBO GetTestInGroup(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO objResponse = new ResponseTestMarksSMSBO();


            try
            {
                DataSet dsResult = new DataSet();
                Hashtable objHashtable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableNames = new string[] { "Test Marks" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                if (objTestMarksSMSBO.Action.ToLower() == "pageload")
                {
                    objSpParameters.Add("@Action", DbType.String, objTestMarksSMSBO.Action, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                    // Unlike GetTestMarksOnApp, the creator filter is sent in both branches, and
                    // as an Int32 rather than a string.
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objTestMarksSMSBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@ClassName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@SectionName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@TestType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Title", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@TestDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@TestDateTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else {

                    objSpParameters.Add("@Action", DbType.String, objTestMarksSMSBO.Action, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objTestMarksSMSBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@ClassName", DbType.String, objTestMarksSMSBO.ClassName, ParameterDirection.Input);
                    objSpParameters.Add("@SectionName", DbType.String, objTestMarksSMSBO.SectionName, ParameterDirection.Input);
                    objSpParameters.Add("@TestType", DbType.String, objTestMarksSMSBO.TestType, ParameterDirection.Input);
                    objSpParameters.Add("@Title", DbType.String, objTestMarksSMSBO.Title, ParameterDirection.Input);
                    objSpParameters.Add("@Subject", DbType.String, objTestMarksSMSBO.Subject, ParameterDirection.Input);
                    // TestDate and TestDateTo form an optional range. Each bound is converted from
                    // dd-MM-yyyy to yyyy-MM-dd and is left out when empty, so either end can be
                    // open.
                    if (!string.IsNullOrEmpty(objTestMarksSMSBO.TestDate))
                    {
                        DateTime testDates = DateTime.ParseExact(objTestMarksSMSBO.TestDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        objSpParameters.Add("@TestDate", DbType.String, testDates.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        testDates.ToString("yyyy-MM-dd");
                    }
                    if (!string.IsNullOrEmpty(objTestMarksSMSBO.TestDateTo))
                    {
                        DateTime testDateTo = DateTime.ParseExact(objTestMarksSMSBO.TestDateTo, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        objSpParameters.Add("@TestDateTo", DbType.String, testDateTo.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        testDateTo.ToString("yyyy-MM-dd");
                    }
                }
               
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetTestInGroup", dsResult, strTableNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objTestMarksSMSList = new List<TestMarksSMSList>();
                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // This mapping tolerates nulls: a DBNull TestDate gives null, and a
                            // DBNull MaxMarks, Id, CreatedBy or BranchId gives 0. TestDate is
                            // reformatted to dd-MM-yyyy, the same form the filters accept, so a
                            // value shown in the app can be sent back as a filter. The lowercase
                            // "title" and "uploaddate" lookups still work because DataRow column
                            // names are matched case-insensitively. ClassName is read from the
                            // ClassMasterName column.
                            objTestMarksSMSList.Add(new TestMarksSMSList
                            {
                                TestType = Convert.ToString(dr["TestType"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                Title = Convert.ToString(dr["title"]),
                                TestDate = dr["TestDate"] == DBNull.Value || dr["TestDate"] == null ? (string)null : Convert.ToDateTime(dr["TestDate"]).ToString("dd-MM-yyyy"),
                                MaxMarks = dr["MaxMarks"] == DBNull.Value || dr["MaxMarks"] == null ? 0 : Convert.ToInt32(dr["MaxMarks"].ToString()),
                                remarks = Convert.ToString(dr["remarks"]),
                                Id = dr["Id"] == DBNull.Value || dr["Id"] == null ? 0 : Convert.ToInt32(dr["Id"].ToString()),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                CreateBy = Convert.ToString(dr["CreateBy"]),
                                CreatedBy = dr["CreatedBy"] == DBNull.Value || dr["CreatedBy"] == null ? 0 : Convert.ToInt32(dr["CreatedBy"].ToString()),
                                UploadDate = Convert.ToString(dr["uploaddate"]),
                                MarkStudents = Convert.ToString(dr["MarkStudents"]),
                                BranchId = dr["BranchId"] == DBNull.Value || dr["BranchId"] == null ? 0 : Convert.ToInt32(dr["BranchId"].ToString()),
                                TotalStudent = Convert.ToString(dr["TotalStudent"]),
                                IsDisplayOnApp = Convert.ToString(dr["IsDisplayOnApp"])
                            });
                        }

                        // The grouped rows are wrapped the same way as in GetTestMarksOnApp, so
                        // callers read both through testMarksSmsList.
                        List<TestMarksSMSBO> commentClassType = new List<TestMarksSMSBO>();
                        commentClassType.Add(new TestMarksSMSBO { testMarksSmsList = objTestMarksSMSList });
                        objResponse.responseCode = Rcode;
                        objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                        objResponse.responseObject = commentClassType;
                        objResponse.responseMessage = Rmessage;
                    }
                    else
                    {
                        objResponse.responseMessage = "No Record exist";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Searches individual student marks for one test using a single filter set, with no Action
        /// switch: branch, class, section, test type, title, subject and an optional exact test
        /// date.
        /// </summary>
        public ResponseTestMarksSMSBO GetTestMarksSearching(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO objResponse = new ResponseTestMarksSMSBO();


            try
            {
                DataSet dsResult = new DataSet();
                Hashtable objHashtable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableNames = new string[] { "Test Marks" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The filter values go through as given, including null or empty strings; only
                // TestDate is checked and reformatted.
                objSpParameters.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassName", DbType.String, objTestMarksSMSBO.ClassName, ParameterDirection.Input);
                objSpParameters.Add("@SectionName", DbType.String, objTestMarksSMSBO.SectionName, ParameterDirection.Input);
                objSpParameters.Add("@TestType", DbType.String, objTestMarksSMSBO.TestType, ParameterDirection.Input);
                objSpParameters.Add("@Title", DbType.String, objTestMarksSMSBO.Title, ParameterDirection.Input);
                objSpParameters.Add("@Subject", DbType.String, objTestMarksSMSBO.Subject, ParameterDirection.Input);
                // One date rather than a range: a non-empty dd-MM-yyyy value is sent as
                // yyyy-MM-dd, and an empty one leaves @TestDate out.
                if (!string.IsNullOrEmpty(objTestMarksSMSBO.TestDate))
                {
                    DateTime testDates = DateTime.ParseExact(objTestMarksSMSBO.TestDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    objSpParameters.Add("@TestDate", DbType.String, testDates.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetTestMarksSearching", dsResult, strTableNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objTestMarksSMSList = new List<TestMarksSMSList>();
                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Same mapping as GetTestMarksOnApp, except that the MarksObtain
                            // column fills both MarksObtains as text and MarksObtain as an
                            // integer. A DBNull in it still throws in the integer conversion.
                            objTestMarksSMSList.Add(new TestMarksSMSList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                IsDisplayOnApp = Convert.ToString(dr["IsdisplayonApp"]),
                                TestType = Convert.ToString(dr["TestType"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                Title = Convert.ToString(dr["Title"]),
                                TestDate = Convert.ToString(dr["TestDate"]),
                                MaxMarks = Convert.ToInt32(dr["MaxMarks"]),
                                MarksObtains = Convert.ToString(dr["MarksObtain"]),
                                MarksObtain = Convert.ToInt32(dr["MarksObtain"]),
                                remarks = Convert.ToString(dr["remarks"])
                            });
                        }

                        // A single wrapper object holds every matched row, and RecordCount gives
                        // their number.
                        List<TestMarksSMSBO> commentClassType = new List<TestMarksSMSBO>();
                        commentClassType.Add(new TestMarksSMSBO { testMarksSmsList = objTestMarksSMSList });
                        objResponse.responseCode = Rcode;
                        objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                        objResponse.responseObject = commentClassType;
                        objResponse.responseMessage = Rmessage;
                    }
                    else
                    {
                        // No matching rows gives code "0" with the fixed message "No Record
                        // exist".
                        objResponse.responseMessage = "No Record exist";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a badly formatted date or a null integer column, return
                // code "0" with the exception message and a zero count.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
