/*
 * Serves the app's test-marks operations: searching marks with read status, setting a student's
 * read flag, deleting a test's marks, saving marks entered in the app, recording SMS and
 * notification results, and fetching a per-student marks summary with school and attendance data.
 * Each method reads the connection string from the application-level "Setting" hashtable, builds a
 * SpParameters list for one SQL Server stored procedure, runs it through CommandExecutor and
 * copies the @Rcode and @Rmessage outputs into a response object. List inputs travel as structured
 * (table-valued) parameters built as DataTables, and result sets are mapped row by row into lists
 * wrapped in a one-element response list. Exceptions thrown inside the try blocks come back as
 * response code "0" with the exception message instead of propagating. Several methods replace
 * class-level list properties on each call, so those properties hold only the latest call's rows.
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
        /// Looks up test marks for one branch, class, section, test type, title and subject,
        /// optionally narrowed to a test date, and returns each student's row with its read flag.
        /// The rows land both in objTestMarksSMSList and in a single TestMarksSMSBO inside
        /// responseObject, and RecordCount is the number of rows the procedure returned.
        /// </summary>
        public ResponseTestMarksSMSBO GetTestMarksSearchingForReadStatus(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO responseTestMarksSMSBO = new ResponseTestMarksSMSBO();
            try
            {
                DataSet dataSet = new DataSet();
                // The cast expects Application["Setting"] to hold a Hashtable with a
                // ConnectionString entry; if either is absent, or HttpContext.Current is null
                // outside a request, the exception ends in the catch with code 0.
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(setting["ConnectionString"].ToString(), true);
                string[] tableNames = new string[1] { "Test Marks" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassName", DbType.String, objTestMarksSMSBO.ClassName, ParameterDirection.Input);
                parameters.Add("@SectionName", DbType.String, objTestMarksSMSBO.SectionName, ParameterDirection.Input);
                parameters.Add("@TestType", DbType.String, objTestMarksSMSBO.TestType, ParameterDirection.Input);
                parameters.Add("@Title", DbType.String, objTestMarksSMSBO.Title, ParameterDirection.Input);
                parameters.Add("@Subject", DbType.String, objTestMarksSMSBO.Subject, ParameterDirection.Input);
                // An empty or null TestDate leaves @TestDate out of the call entirely rather than
                // sending an empty value. A supplied date must be day-month-year with dashes and a
                // four-digit year and is rewritten as year-month-day, so a day of 07 and month of
                // 11 come out as yyyy-11-07. Any other shape, such as slashes, makes ParseExact
                // throw FormatException and the call returns code 0.
                if (!string.IsNullOrEmpty(objTestMarksSMSBO.TestDate))
                {
                    DateTime testDate = DateTime.ParseExact(objTestMarksSMSBO.TestDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    parameters.Add("@TestDate", DbType.String, testDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                // The output parameters are read back by name after execution; Convert.ToString
                // turns @Rcode into text so it can go straight into responseCode.
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetTestMarksSearchingNew", dataSet, tableNames, parameters);
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // Replaces the class-level list on every call, so rows from an earlier search on
                // the same instance are dropped.
                objTestMarksSMSList = new List<TestMarksSMSList>();
                if (dataSet != null)
                {
                    // Tables[0] is the procedure's first result set; if it returns none, this
                    // index throws and the catch reports the error.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow data in dataSet.Tables[0].Rows)
                        {
                            // Convert.ToString turns a database NULL into an empty string, but
                            // Convert.ToInt32 throws on NULL, so a NULL in Id, RollNo, MaxMarks,
                            // MarksObtain or IsRead aborts the whole mapping and no partial list
                            // is returned. MarksObtain is read twice, as text into MarksObtains
                            // and as a number into MarksObtain, so a non-numeric value there also
                            // aborts. DataRow lookup by name falls back to a case-insensitive
                            // match, so a differently cased name such as IsdisplayonApp still
                            // finds its column.
                            objTestMarksSMSList.Add(new TestMarksSMSList()
                            {
                                Id = Convert.ToInt32(data["Id"]),
                                StudentName = Convert.ToString(data["StudentName"]),
                                FatherName = Convert.ToString(data["FatherName"]),
                                RollNo = Convert.ToInt32(data["RollNo"]),
                                AdmissionNumber = Convert.ToString(data["AdmissionNumber"]),
                                IsDisplayOnApp = Convert.ToString(data["IsdisplayonApp"]),
                                TestType = Convert.ToString(data["TestType"]),
                                Subject = Convert.ToString(data["Subject"]),
                                Title = Convert.ToString(data["Title"]),
                                TestDate = Convert.ToString(data["TestDate"]),
                                MaxMarks = Convert.ToInt32(data["MaxMarks"]),
                                MarksObtains = Convert.ToString(data["MarksObtain"]),
                                MarksObtain = Convert.ToInt32(data["MarksObtain"]),
                                remarks = Convert.ToString(data["remarks"]),
                                IsRead = Convert.ToInt32(data["IsRead"]),
                            });
                        }

                        // The rows are reached through the first and only element's
                        // testMarksSmsList.
                        List<TestMarksSMSBO> SchoolMasterList1 = new List<TestMarksSMSBO>();
                        SchoolMasterList1.Add(new TestMarksSMSBO
                        {
                            testMarksSmsList = objTestMarksSMSList
                        });

                        responseTestMarksSMSBO.responseCode = rcode;
                        responseTestMarksSMSBO.RecordCount = dataSet.Tables[0].Rows.Count;
                        responseTestMarksSMSBO.responseObject = SchoolMasterList1;
                        responseTestMarksSMSBO.responseMessage = rmsg;
                    }
                    else
                    {
                        // With no rows, the procedure's own @Rcode and @Rmessage are discarded and
                        // a fixed code "0" with "No Record exist" is returned; responseObject
                        // stays unset.
                        responseTestMarksSMSBO.responseMessage = "No Record exist";
                        responseTestMarksSMSBO.RecordCount = 0;
                        responseTestMarksSMSBO.responseCode = "0";
                    }

                }
            }
            catch (Exception exception)
            {
                // Errors reuse code 0, the same code as an empty search, so only responseMessage
                // tells the two apart.
                responseTestMarksSMSBO.responseCode = "0";
                responseTestMarksSMSBO.RecordCount = 0;
                responseTestMarksSMSBO.responseMessage = exception.Message;
            }

            return responseTestMarksSMSBO;
        }
        /// <summary>
        /// Sets one student's read flag in one branch to the given IsRead value. No result set is
        /// read, so on success the response carries only the procedure's code and message;
        /// RecordCount and responseObject are not set.
        /// </summary>
        public ResponseTestMarksSMSBO UpdateTestMarksReadStatus(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO responseTestMarksSMSBO = new ResponseTestMarksSMSBO();
            try
            {

                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(setting["ConnectionString"].ToString(), true);
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // Only student, branch and flag are sent; the id comes from the business object's
                // Studentid property.
                parameters.Add("@StudentId", DbType.Int32, objTestMarksSMSBO.Studentid, ParameterDirection.Input);
                parameters.Add("@IsRead", DbType.Int32, objTestMarksSMSBO.IsRead, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[RALVINEX].[UpdateStudentTestMarksReadStatus]", parameters);
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                responseTestMarksSMSBO.responseCode = rcode;
                responseTestMarksSMSBO.responseMessage = rmsg;

            }
            catch (Exception exception)
            {
                // The catch replaces the response object, so the error reply carries only code 0
                // and the exception message, with responseObject explicitly null.
                responseTestMarksSMSBO = new ResponseTestMarksSMSBO();
                responseTestMarksSMSBO.responseCode = "0";
                responseTestMarksSMSBO.responseMessage = exception.Message;
                responseTestMarksSMSBO.responseObject = null;
                return responseTestMarksSMSBO;
            }
            return responseTestMarksSMSBO;
        }
        public ResponseTestMarksSMSBO DeleteTestMarks(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO responseTestMarksSMSBO = new ResponseTestMarksSMSBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(setting["ConnectionString"].ToString(), true);
                string[] tableNames = new string[1] { "Test Marks" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassName", DbType.String, objTestMarksSMSBO.ClassName, ParameterDirection.Input);
                parameters.Add("@SectionName", DbType.String, objTestMarksSMSBO.SectionName, ParameterDirection.Input);
                parameters.Add("@MaxMarks", DbType.Int32, objTestMarksSMSBO.MaxMarks, ParameterDirection.Input);
                parameters.Add("@TestType", DbType.String, objTestMarksSMSBO.TestType, ParameterDirection.Input);
                parameters.Add("@Title", DbType.String, objTestMarksSMSBO.Title, ParameterDirection.Input);
                parameters.Add("@Subject", DbType.String, objTestMarksSMSBO.Subject, ParameterDirection.Input);
                // Same date handling as the search: omitted when empty, otherwise day-month-year
                // rewritten as year-month-day, and any other format ends in code 0 before the
                // procedure runs.
                if (!string.IsNullOrEmpty(objTestMarksSMSBO.TestDate))
                {
                    DateTime testDate = DateTime.ParseExact(objTestMarksSMSBO.TestDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    parameters.Add("@TestDate", DbType.String, testDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.DeleteTestMarks", dataSet, tableNames, parameters);
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // Clears the class-level list after a delete, so a later read of
                // objTestMarksSMSList on this instance sees no rows until another search refills
                // it.
                objTestMarksSMSList = new List<TestMarksSMSList>();

                responseTestMarksSMSBO.responseCode = rcode;
                responseTestMarksSMSBO.responseMessage = rmsg;

            }
            catch (Exception exception)
            {
                responseTestMarksSMSBO.responseCode = "0";
                responseTestMarksSMSBO.RecordCount = 0;
                responseTestMarksSMSBO.responseMessage = exception.Message;
            }

            return responseTestMarksSMSBO;
        }
        public ResponseTestMarksBO SaveTestMarksByAppNew(TestMarksBO objTestMarksBO)
        {
            ResponseTestMarksBO responseTestMarksbo = new ResponseTestMarksBO();
            try
            {
                // Columns are added in the order the table-valued parameter receives them, since
                // SQL Server matches structured-parameter columns by position, not by name;
                // reordering these lines would shift values into the wrong columns. Only TestDate
                // is typed as DateTime; the rest are string columns.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("StudentId");
                dataTable.Columns.Add("TestType");
                dataTable.Columns.Add("Subject");
                dataTable.Columns.Add("Title");
                dataTable.Columns.Add("TestDate", typeof(DateTime));
                dataTable.Columns.Add("MaxMarks");
                dataTable.Columns.Add("MarksObtain");
                dataTable.Columns.Add("remarks");

                // Every date is parsed before any database work, so one entry whose date is not
                // dd-MM-yyyy fails the whole batch and nothing is sent. A null marksDetails throws
                // here and comes back as code 0; an empty list sends a table with no rows.
                foreach (MarksDetails copy in objTestMarksBO.marksDetails)
                {
                    dataTable.Rows.Add(copy.StudentId, copy.TestType, copy.Subject, copy.Title, DateTime.ParseExact(copy.TestDate, "dd-MM-yyyy", CultureInfo.InvariantCulture), copy.MaxMarks, copy.MarksObtain, copy.remarks);
                }
                DataSet dataset = new DataSet();
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(setting["ConnectionString"].ToString(), true);
                // Rows the procedure returns go into this data set and are not read; only the
                // output parameters are used afterwards.
                DataSet schema = new DataSet();
                string[] schemaArray = { "Student Master" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@CreatedBy", DbType.Int32, objTestMarksBO.CreatedBy, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objTestMarksBO.BranchId, ParameterDirection.Input);
                parameters.Add("@IsDisplayOnApp", DbType.Int32, objTestMarksBO.IsDisplayOnApp, ParameterDirection.Input);
                parameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.AddSQL("@tpTestMarks", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.SaveTestMarksByApp1", schema, schemaArray, parameters);
                string LoginRcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string LoginRmsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                responseTestMarksbo.responseMessage = LoginRmsg;
                responseTestMarksbo.responseCode = LoginRcode;
            }
            catch (Exception exception)
            {
                new StackTrace();
                // A bad date, a missing setting or a procedure error all produce code 0 with the
                // exception text, which does not say which row caused it.
                responseTestMarksbo.responseCode = "0";
                responseTestMarksbo.responseMessage = exception.Message;
            }
            return responseTestMarksbo;
        }

        /// <summary>
        /// Records the outcome of sending test-marks SMS and app notifications to a list of
        /// students. It builds one row per student, hands the rows to sendSMSandNotification when
        /// there are any, trims the first returned table with returndbExecutableColumnOnly, and
        /// saves that table through SaveTestMarksSMSandNotificationResponse.
        /// </summary>
        public ResponseTestMarksBO SaveTestMarksNotificationandSMSByApp(TestMarksBO objTestMarksBO)
        {
            ResponseTestMarksBO responseTestMarksbo = new ResponseTestMarksBO();
            try
            {
                // Twelve string columns: the first eight are filled from each student and the
                // fixed title, and the last four start empty. These names and positions are what
                // sendSMSandNotification receives, so changing them changes what that method sees.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("StudentId");
                dataTable.Columns.Add("SentMessageTemplate");
                dataTable.Columns.Add("title");
                dataTable.Columns.Add("MobileNo1");
                dataTable.Columns.Add("MobileNo2");
                dataTable.Columns.Add("usedApp");
                dataTable.Columns.Add("UsedSMS");
                dataTable.Columns.Add("RALVINEX");

                dataTable.Columns.Add("SentSMS");
                dataTable.Columns.Add("SMSResponse");
                dataTable.Columns.Add("SentNotification");
                dataTable.Columns.Add("NotificationResponse");

                foreach (TestMarksStudentList copy in objTestMarksBO.studentList)
                {
                    // The title is always "Test Marks" whatever the input, and the student's
                    // SMSTemplate goes into the SentMessageTemplate column.
                    dataTable.Rows.Add(copy.StudentId, copy.SMSTemplate, "Test Marks", copy.MobileNo1, copy.MobileNo2, copy.usedApp, copy.UsedSMS, copy.RALVINEX,
                        "", "", "", "");
                }


                DataSet dataSet1 = new DataSet();
                DataTable tableOnly;
                // sendSMSandNotification is called only when there is at least one student. It
                // runs before the save, so if the stored procedure later throws, the send has
                // already happened and its results are not recorded.
                if (dataTable.Rows.Count > 0)
                {
                    dataSet1 = sendSMSandNotification(dataTable, objTestMarksBO.ComposeSMSOption, objTestMarksBO.PageName, objTestMarksBO.SentType, objTestMarksBO.BranchId);
                    tableOnly = returndbExecutableColumnOnly(dataSet1.Tables[0]);
                }
                else
                {
                    // With no students, an empty seven-column table takes the place of the trimmed
                    // result, so @tpTestMarksSMS still gets a column list and the procedure runs
                    // with zero rows.
                    tableOnly = new DataTable();
                    tableOnly.Columns.Add("studentId");
                    tableOnly.Columns.Add("SMSTemplate");
                    tableOnly.Columns.Add("sentSMS");
                    tableOnly.Columns.Add("smsResponse");
                    tableOnly.Columns.Add("sentNotification");
                    tableOnly.Columns.Add("NotificationResponse");
                    tableOnly.Columns.Add("MobileNo");
                }


                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(setting["ConnectionString"].ToString(), true);
                DataSet schema = new DataSet();
                string[] schemaArray = { "Student Master" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@CreatedBy", DbType.Int32, objTestMarksBO.CreatedBy, ParameterDirection.Input);
                parameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Only the creator and IP address accompany the table; BranchId goes to
                // sendSMSandNotification but is not passed to this procedure.
                parameters.AddSQL("@tpTestMarksSMS", SqlDbType.Structured, tableOnly, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.SaveTestMarksSMSandNotificationResponse", schema, schemaArray, parameters);
                string LoginRcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string LoginRmsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                responseTestMarksbo.responseMessage = LoginRmsg;
                responseTestMarksbo.responseCode = LoginRcode;
            }
            catch (Exception exception)
            {
                new StackTrace();
                responseTestMarksbo.responseCode = "0";
                responseTestMarksbo.responseMessage = exception.Message;
            }
            return responseTestMarksbo;
        }


        /// <summary>
        /// Attendance rows from the latest GetTestMarksSMSList3 call, replaced each time that
        /// method runs.
        /// </summary>
        public List<AttendanceList> objAttendanceList { get; set; }
        /// <summary>
        /// Branch detail rows from the latest GetTestMarksSMSList3 call, replaced each time that
        /// method runs.
        /// </summary>
        public List<SchoolMasterList> objSchoolMasterList { get; set; }
        /// <summary>
        /// Builds a per-student report for a branch, class and section, limited to the students
        /// listed in StudentIdList2. The procedure returns three result sets read by position:
        /// marks summary rows with test count, average marks and month (Tables[0]), branch details
        /// (Tables[1]) and monthly attendance (Tables[2]). The three lists are stored on the
        /// instance and also placed in one TestMarksSMSBO in responseObject.
        /// </summary>
        public ResponseTestMarksSMSBO GetTestMarksSMSList3(TestMarksSMSBO objTestMarksSMSBO)
        {

            DataSet dataSet = new DataSet();
            // One-column table that becomes the @studentId structured parameter, one row per entry
            // of StudentIdList2; an empty list sends zero rows.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("studentId");

            ResponseTestMarksSMSBO responseTestMarksSMSBO = new ResponseTestMarksSMSBO();
            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(setting["ConnectionString"].ToString(), true);
                string[] tableNames = new string[3] { "Test Marks", "SchoolMasterList", "Attendancelist" };
                // A null StudentIdList2 throws here and comes back as code 0.
                foreach (StudentIdList2 copy in objTestMarksSMSBO.StudentIdList2)
                {
                    dataTable.Rows.Add(copy.studentId);
                }

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // BranchId, ClassId and SectionId are sent as strings whatever their type on the
                // business object.
                parameters.Add("@BranchId", DbType.String, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.String, objTestMarksSMSBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.String, objTestMarksSMSBO.SectionId, ParameterDirection.Input);
                parameters.AddSQL("@studentId", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetTestMarksStudentList3", dataSet, tableNames, parameters);
                // All three instance lists are replaced before mapping, so an empty result leaves
                // them empty rather than holding data from the previous call.
                objTestMarksSMSList = new List<TestMarksSMSList>();
                objSchoolMasterList = new List<SchoolMasterList>();
                objAttendanceList = new List<AttendanceList>();
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    // Branch and attendance tables are read only when Tables[0] has rows; with no
                    // marks rows they are ignored and the fixed "No Record exist" reply is
                    // returned. If the procedure returns fewer than three result sets, indexing
                    // Tables[1] or Tables[2] throws and the catch reports it.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow data in dataSet.Tables[0].Rows)
                        {
                            // If AvgMarks arrives as a decimal or double, Convert.ToInt32 rounds
                            // it to the nearest whole number with halves going to the even
                            // neighbour, so 72.5 gives 72 and 73.5 gives 74. A NULL in any integer
                            // column throws and discards the whole result. Month is an integer
                            // here but a string in the attendance rows.
                            objTestMarksSMSList.Add(new TestMarksSMSList()
                            {
                                StudentId = Convert.ToInt32(data["Studentid"]),
                                StudentName = Convert.ToString(data["StudentName"]),
                                FatherName = Convert.ToString(data["FatherName"]),
                                ImagePath = Convert.ToString(data["ImagePath"]),
                                RollNo = Convert.ToInt32(data["RollNo"]),
                                EnrollmentNo = Convert.ToString(data["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(data["AdmissionNumber"]),
                                ClassName = Convert.ToString(data["ClassName"]),
                                MobileNo1 = Convert.ToString(data["MobileNo1"]),
                                SectionName = Convert.ToString(data["SectionName"]),
                                Subject = Convert.ToString(data["Subject"]),
                                Title = Convert.ToString(data["Title"]),
                                TestCount = Convert.ToInt32(data["TestCount"]),
                                AvgMarks = Convert.ToInt32(data["AvgMarks"]),
                                remarks = Convert.ToString(data["remarks"]),
                                Month = Convert.ToInt32(data["Month"]),
                                MonthName = Convert.ToString(data["MonthName"])
                            });
                        }
                        if (dataSet.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow data in dataSet.Tables[1].Rows)
                            {
                                // Every branch field is read as a string, so NULLs become empty
                                // strings and cannot break this mapping; a column name the result
                                // lacks still throws ArgumentException.
                                objSchoolMasterList.Add(new SchoolMasterList()
                                {
                                    BranchId = Convert.ToString(data["BranchId"]),
                                    DisplayBranchName = Convert.ToString(data["DisplayBranchName"]),
                                    BranchCode = Convert.ToString(data["BranchCode"]),
                                    MobileNo1 = Convert.ToString(data["MobileNo1"]),
                                    MobileNo2 = Convert.ToString(data["MobileNo2"]),
                                    AddressLine1 = Convert.ToString(data["AddressLine1"]),
                                    AddressLine2 = Convert.ToString(data["AddressLine2"]),
                                    SocityName = Convert.ToString(data["SocityName"]),
                                    AffilatedBy = Convert.ToString(data["AffilatedBy"]),
                                    AffiliationNo = Convert.ToString(data["AffiliationNo"]),
                                    SchoolCode = Convert.ToString(data["SchoolCode"]),
                                    EmailId = Convert.ToString(data["EmailId"]),
                                    WebsiteUrl = Convert.ToString(data["WebsiteUrl"]),
                                    BranchLogo = Convert.ToString(data["BranchLogo"]),
                                    Palace = Convert.ToString(data["Palace"]),
                                    Releasingdate = Convert.ToString(data["Releasingdate"]),
                                    TeacherSignaturePath = Convert.ToString(data["TeacherSignaturePath"])

                                });
                            }
                        }

                        if (dataSet.Tables[2].Rows.Count > 0)
                        {
                            foreach (DataRow data in dataSet.Tables[2].Rows)
                            {
                                // StudentId is the only integer field in an attendance row, so it
                                // is the only one a NULL can break.
                                objAttendanceList.Add(new AttendanceList()
                                {
                                    StudentId = Convert.ToInt32(data["Studentid"]),
                                    Month = Convert.ToString(data["Month"]),
                                    Absent = Convert.ToString(data["Absent"]),
                                    Present = Convert.ToString(data["Present"]),
                                    leave = Convert.ToString(data["leave"]),
                                    holiday = Convert.ToString(data["holiday"])
                                });
                            }
                        }
                        // The response holds the same list instances as the three properties, so
                        // later changes to those lists also show in the response.
                        List<TestMarksSMSBO> SchoolMasterList1 = new List<TestMarksSMSBO>();
                        SchoolMasterList1.Add(new TestMarksSMSBO
                        {
                            testMarksSmsList = objTestMarksSMSList,
                            SchoolMasterList = objSchoolMasterList,
                            AttendanceList = objAttendanceList
                        });

                        responseTestMarksSMSBO.responseCode = rcode;
                        // RecordCount counts only marks rows, not branch or attendance rows.
                        responseTestMarksSMSBO.RecordCount = dataSet.Tables[0].Rows.Count;
                        responseTestMarksSMSBO.responseObject = SchoolMasterList1;
                        responseTestMarksSMSBO.responseMessage = rmsg;
                    }
                    else
                    {
                        responseTestMarksSMSBO.responseMessage = "No Record exist";
                        responseTestMarksSMSBO.RecordCount = 0;
                        responseTestMarksSMSBO.responseCode = "0";
                    }

                }
            }
            catch (Exception exception)
            {
                responseTestMarksSMSBO.responseCode = "0";
                responseTestMarksSMSBO.RecordCount = 0;
                responseTestMarksSMSBO.responseMessage = exception.Message;
            }

            return responseTestMarksSMSBO;
        }
        public List<TestMarksRecordList> objTestMarksRecordList { get; set; }
        public List<TestMarksRecordList2> objTestMarksRecordList2 { get; set; }


    }
}
