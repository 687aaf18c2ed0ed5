/*
 * Loads the students and subjects for a class and section, and saves test marks while sending SMS
 * or app notifications. Each public method builds parameters and calls a stored procedure through
 * dal.CommandExecutor, using the connection string held in the application's "Setting" hashtable.
 * It then copies the @Rcode and @Rmessage output values into a BO.ResponseTestMarksBO. Errors
 * never escape: each catch sets responseCode to "0" and puts the exception text in the message.
 * SaveTestMarks first runs the recipients through sendSMSandNotification and
 * returndbExecutableColumnOnly, then sends the marks table and the trimmed send-result table to
 * the database as structured parameters.
 */
using BusinessLayer.CommonClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
   public partial class TestMarks
    {
        /// <summary>
        /// ThreadStatic gives each thread its own slot, so each thread that reads _getInstance
        /// builds and then keeps reusing its own TestMarks. A pooled thread that serves later
        /// requests hands them the same object.
        /// </summary>
        [ThreadStatic]
        private static TestMarks testMarks;

        /// <summary>
        /// TestMarks class object.
        /// </summary>
        public static TestMarks _getInstance
        {
            get
            {
                // The first read on a thread finds null and creates the instance. Later reads on
                // that thread return it without locking, since no other thread can see this field.
                if (testMarks == null)
                {
                    testMarks = new TestMarks();
                }
                return testMarks;
            }
        }
        /// <summary>
        /// GetStudentWithSubject2 replaces this with a new list on every call rather than appending
        /// to it. GetStudentWithSubject uses its own local lists and leaves this untouched.
        /// </summary>
        public List<BO.TestMarksStudentList> objStudentList { get; set; }
        /// <summary>
        /// GetStudentWithSubject2 replaces this on every call with that call's subjects, and only
        /// SubjectName is set on its items.
        /// </summary>
        public List<BO.SubjectList> objSubjectList { get; set; }
        public BO.ResponseTestMarksBO GetStudentWithSubject(BO.TestMarksBO objTestMarksBO)
        {
            BO.ResponseTestMarksBO objResponseBO = new BO.ResponseTestMarksBO();
            try
            {
                Hashtable _htInfo = new Hashtable();
                // The connection string is read on each call from the "Setting" hashtable in
                // HttpContext application state, so this works only inside an ASP.NET request.
                // With no current context, the exception lands in the catch and yields code "0".
                dal.CommandExecutor _objDB = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                // The comma-separated names are split into an array that names the result tables,
                // and the lookups below use these same names.
                string tableNames = "Student Master,Subject Master";

                dal.SpParameters pSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                pSpParameters.Add("@ClassId", DbType.Int32, objTestMarksBO.ClassId, ParameterDirection.Input);
                pSpParameters.Add("@SectionId", DbType.Int32, objTestMarksBO.SectionId, ParameterDirection.Input);
                pSpParameters.Add("@BranchId", DbType.Int32, objTestMarksBO.BranchId, ParameterDirection.Input);
                // Output parameters are read back after execution, and the initial 0 and empty
                // string only seed them.
                pSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _objDB.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetStudentForSendTestMarks", ds, tableNames.Split(','),
                    pSpParameters);

                // Convert.ToString turns the Int16 output into text, so 1 becomes "1". A null or
                // DBNull value becomes an empty string.
                string commonretrunCode = Convert.ToString(pSpParameters.GetOutputParamValue("@Rcode"));
                string commonretrunMessage = Convert.ToString(pSpParameters.GetOutputParamValue("@Rmessage"));

                objResponseBO.responseMessage = commonretrunMessage;
                objResponseBO.responseCode = commonretrunCode;

                // These locals shadow the objStudentList and objSubjectList properties, so this
                // method never changes the shared instance's lists.
                var objStudentList = new List<BO.TestMarksStudentList>();
                var objSubjectList = new List<BO.SubjectList>();

                if (ds != null)
                {


                    // A table name that is not in the DataSet gives null here, and the Rows access
                    // then throws into the catch, reporting code "0".
                    if (ds.Tables["Subject Master"].Rows.Count > 0)
                    {
                        // Every subject row needs a non-null SubjectId, because Convert.ToInt32 on
                        // DBNull throws and fails the whole call.
                        foreach (DataRow dr in ds.Tables["Subject Master"].Rows)
                        {

                            objSubjectList.Add(new BO.SubjectList
                            {

                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                            });
                        }


                        if (ds.Tables["Student Master"].Rows.Count > 0)
                        {
                            // The Int32 columns StudentId, classId, SectionId and RollNo must be
                            // non-null in every row, while string columns turn DBNull into an
                            // empty string. The lookup "classId" also finds a column named
                            // ClassId, because DataRow name lookup falls back to a
                            // case-insensitive match.
                            foreach (System.Data.DataRow dr in ds.Tables["Student Master"].Rows)
                            {
                                objStudentList.Add(new BO.TestMarksStudentList
                                {
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    ClassId = Convert.ToInt32(dr["classId"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                    usedApp = Convert.ToString(dr["UsedApp"]),
                                    UsedSMS = Convert.ToString(dr["UsedSMS"]),
                                    RALVINEX = Convert.ToString(dr["RALVINEX"]),
                                    RollNo = Convert.ToInt32(dr["RollNo"]),
                                    EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                }); ;

                            }
                        }
                        else
                        {
                            objResponseBO.responseCode = "0";
                            objResponseBO.responseMessage = "Student record not exist in database";

                        }


                    }
                    else
                    {
                        // When no subjects are returned, the student table is skipped and only
                        // this message is reported, even if students exist.
                        objResponseBO.responseCode = "0";
                        objResponseBO.responseMessage = "Subject record not exist in database";

                    }

                }

                // The response always wraps a single TestMarksBO, even when both lists are empty.
                List<BO.TestMarksBO> responseObject = new List<BO.TestMarksBO>();
                responseObject.Add(new BO.TestMarksBO
                {
                    studentList = objStudentList,
                    subjectList = objSubjectList

                });

                // A "0" set by the empty-table branches above is kept here, while any other code
                // stays the procedure's @Rcode text.
                if (objResponseBO.responseCode != "0")
                    objResponseBO.responseCode = commonretrunCode;
                // RecordCount comes from the first DataSet table rather than from the built list.
                // It is therefore set even when the subject check left the student list empty.
                objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBO.responseObject = responseObject;
            }
            catch (Exception exp)
            {
                var stackTrace = new StackTrace();

                // Any exception, including a conversion failure on a single row, discards the
                // partial lists. responseObject is not assigned and the message is the exception
                // text.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = exp.Message;
            }
            return objResponseBO;

        }
        public BO.ResponseTestMarksBO GetStudentWithSubject2(BO.TestMarksBO objTestMarksBO)
        {
            BO.ResponseTestMarksBO objResponseBO = new BO.ResponseTestMarksBO();
            try
            {
                Hashtable _htInfo = new Hashtable();
                dal.CommandExecutor _objDB = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                string tableNames = "Student Master,Subject Master";

                dal.SpParameters pSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                pSpParameters.Add("@ClassId", DbType.Int32, objTestMarksBO.ClassId, ParameterDirection.Input);
                pSpParameters.Add("@SectionId", DbType.Int32, objTestMarksBO.SectionId, ParameterDirection.Input);
                pSpParameters.Add("@BranchId", DbType.Int32, objTestMarksBO.BranchId, ParameterDirection.Input);
                // OrderBy is passed as text, and the procedure decides how it is applied.
                pSpParameters.Add("@OrderBy", DbType.String, objTestMarksBO.OrderBy, ParameterDirection.Input);
                pSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _objDB.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetStudentForSendTestMarks2", ds, tableNames.Split(','),
                    pSpParameters);

                string commonretrunCode = Convert.ToString(pSpParameters.GetOutputParamValue("@Rcode"));
                string commonretrunMessage = Convert.ToString(pSpParameters.GetOutputParamValue("@Rmessage"));

                objResponseBO.responseMessage = commonretrunMessage;
                objResponseBO.responseCode = commonretrunCode;

                // Because these are the instance properties, the lists stay on the thread's shared
                // instance after the call and the next call replaces them. A call that throws part
                // way leaves the partly filled lists on the instance.
                objStudentList = new List<BO.TestMarksStudentList>();
                objSubjectList = new List<BO.SubjectList>();

                if (ds != null)
                {


                    if (ds.Tables["Subject Master"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["Subject Master"].Rows)
                        {

                            // SubjectId is not read here, so every subject in this response keeps
                            // SubjectId at its default value.
                            objSubjectList.Add(new BO.SubjectList
                            {

                                SubjectName = Convert.ToString(dr["SubjectName"])
                            });
                        }


                        if (ds.Tables["Student Master"].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow dr in ds.Tables["Student Master"].Rows)
                            {
                                objStudentList.Add(new BO.TestMarksStudentList
                                {
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    ClassId = Convert.ToInt32(dr["classId"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                    usedApp = Convert.ToString(dr["UsedApp"]),
                                    UsedSMS = Convert.ToString(dr["UsedSMS"]),
                                    RALVINEX = Convert.ToString(dr["RALVINEX"]),
                                    RollNo = Convert.ToInt32(dr["RollNo"]),
                                    EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                    AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                }); ;

                            }
                        }
                        else
                        {
                            objResponseBO.responseCode = "0";
                            objResponseBO.responseMessage = "Student record not exist in database";

                        }


                    }
                    else
                    {
                        objResponseBO.responseCode = "0";
                        objResponseBO.responseMessage = "Subject record not exist in database";

                    }

                }

                List<BO.TestMarksBO> responseObject = new List<BO.TestMarksBO>();
                responseObject.Add(new BO.TestMarksBO
                {
                    studentList = objStudentList,
                    subjectList = objSubjectList

                });

                if (objResponseBO.responseCode != "0")
                    objResponseBO.responseCode = commonretrunCode;
                objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBO.responseObject = responseObject;
            }
            catch (Exception exp)
            {
                var stackTrace = new StackTrace();

                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = exp.Message;
            }
            return objResponseBO;

        }
        /// <summary>
        /// Saves marks for many students and sends the results message. It builds the marks table
        /// from marksDetails and one send row per student, and calls sendSMSandNotification when
        /// there is at least one student. The first result table is reduced to seven columns, then
        /// RALVINEX.SaveTestMarks runs with both tables. Sending happens before the save, so a
        /// failed save still leaves messages sent, while a send failure throws into the catch and
        /// nothing is saved.
        /// </summary>
        public BO.ResponseTestMarksBO SaveTestMarks(BO.TestMarksBO objTestMarksBO)
        {
            BO.ResponseTestMarksBO objResponseBO = new BO.ResponseTestMarksBO();
            try
            {
                // Columns are untyped strings, and their order must match the @tpTestMarks table
                // type, because structured parameters map DataTable columns by position.
                DataTable dt = new DataTable();
                dt.Columns.Add("StudentId");
                dt.Columns.Add("TestType");
                dt.Columns.Add("Subject");
                dt.Columns.Add("Title");
                dt.Columns.Add("TestDate");
                dt.Columns.Add("MaxMarks");
                dt.Columns.Add("MarksObtain");
                dt.Columns.Add("remarks");


                // Holds one row per recipient for the send step. Its column names match what
                // returndbExecutableColumnOnly later reads from the table the send step returns.
                DataTable SMSDT = new DataTable();
                SMSDT.Columns.Add("StudentId");
                SMSDT.Columns.Add("SentMessageTemplate");
                SMSDT.Columns.Add("title");
                SMSDT.Columns.Add("MobileNo1");
                SMSDT.Columns.Add("MobileNo2");
                SMSDT.Columns.Add("usedApp");
                SMSDT.Columns.Add("UsedSMS");
                SMSDT.Columns.Add("RALVINEX");


                // These four status columns start as empty strings in every row. They are the
                // fields returndbExecutableColumnOnly copies from the send step's result.
                SMSDT.Columns.Add("SentSMS");
                SMSDT.Columns.Add("SMSResponse");
                SMSDT.Columns.Add("SentNotification");
                SMSDT.Columns.Add("NotificationResponse");

                foreach (var subjectMarksDetails in objTestMarksBO.marksDetails)
                {
                    // Each TestDate must be two-digit day, two-digit month and four-digit year
                    // joined by hyphens, and it is rewritten as year-month-day text. Any other
                    // shape throws FormatException before anything is sent or saved.
                    dt.Rows.Add(subjectMarksDetails.StudentId,
                        subjectMarksDetails.TestType,
                        subjectMarksDetails.Subject,
                        subjectMarksDetails.Title,
                        DateTime.ParseExact(subjectMarksDetails.TestDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"),
                        subjectMarksDetails.MaxMarks,
                        subjectMarksDetails.MarksObtains,
                        subjectMarksDetails.remarks
                        );
                }
                foreach (var student in objTestMarksBO.studentList)
                {
                    // Values are placed by position: the title is fixed to "Test Marks" and the
                    // four status fields begin empty.
                    SMSDT.Rows.Add(student.StudentId, student.SMSTemplate,
                            "Test Marks", student.MobileNo1,
                            student.MobileNo2,
                            student.usedApp, student.UsedSMS, student.RALVINEX,
                            "", "", "", ""
                            );
                }

                DataSet Studentdt = new DataSet();
                DataTable studentData = new DataTable();
                // With no students the send step is skipped, but studentData still gets the same
                // seven columns. @tpTestMarksSMS therefore receives an empty table of the expected
                // shape.
                if (SMSDT.Rows.Count > 0)
                {

                    // Only the first table of the returned DataSet is used. If the send step
                    // throws, the exception is rethrown and ends in the catch below with code "0".
                    Studentdt = sendSMSandNotification(SMSDT, objTestMarksBO.ComposeSMSOption, objTestMarksBO.PageName, objTestMarksBO.SentType, objTestMarksBO.BranchId);
                    studentData = returndbExecutableColumnOnly(Studentdt.Tables[0]);

                }
                else
                {
                    studentData.Columns.Add("studentId");
                    studentData.Columns.Add("SMSTemplate");
                    studentData.Columns.Add("sentSMS");
                    studentData.Columns.Add("smsResponse");
                    studentData.Columns.Add("sentNotification");
                    studentData.Columns.Add("NotificationResponse");
                    studentData.Columns.Add("MobileNo");

                }

                Hashtable _htInfo = new Hashtable();
                dal.CommandExecutor _objDB = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableNames = { "Student Master" };

                dal.SpParameters pSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                pSpParameters.Add("@BranchId", System.Data.DbType.Int32, objTestMarksBO.BranchId, System.Data.ParameterDirection.Input);
                pSpParameters.Add("@IsDisplayOnApp", System.Data.DbType.Int32, objTestMarksBO.IsDisplayOnApp, System.Data.ParameterDirection.Input);
                pSpParameters.Add("@CreatedBy", System.Data.DbType.Int32, objTestMarksBO.CreatedBy, System.Data.ParameterDirection.Input);
                pSpParameters.Add("@ipAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                // studentData carries the per-student send results and dt carries the marks, and
                // both reach the procedure as table-valued parameters in one call.
                pSpParameters.AddSQL("@tpTestMarksSMS", System.Data.SqlDbType.Structured, studentData, System.Data.ParameterDirection.Input);
                pSpParameters.AddSQL("@tpTestMarks", System.Data.SqlDbType.Structured, dt, System.Data.ParameterDirection.Input);
                pSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The returned "Student Master" table is not read, so only the output parameters
                // decide the response.
                _objDB.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.SaveTestMarks", ds, tableNames,
                    pSpParameters);

                string commonretrunCode = Convert.ToString(pSpParameters.GetOutputParamValue("@Rcode"));
                string commonretrunMessage = Convert.ToString(pSpParameters.GetOutputParamValue("@Rmessage"));

                objResponseBO.responseMessage = commonretrunMessage;
                objResponseBO.responseCode = commonretrunCode;
            }
            catch (Exception exp)
            {
                var stackTrace = new StackTrace();

                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = exp.Message;
            }
            return objResponseBO;

        }
        /// <summary>
        /// A variant of SaveTestMarks for app notifications only. Each recipient gets a
        /// notification row with PageName as the page URL and the SMS template as the message, and
        /// CommonSMSFunction.CheckNotificationDetails is called with that table.
        /// RALVINEX.ToolWiseSaveMarksAndNotification then saves the marks and the same notification
        /// table. No mobile numbers are sent, and the table is not reduced through
        /// returndbExecutableColumnOnly.
        /// </summary>
        public BO.ResponseTestMarksBO ToolWiseMarksNotification(BO.TestMarksBO objTestMarksBO)
        {
            BO.ResponseTestMarksBO objResponseBO = new BO.ResponseTestMarksBO();
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("StudentId");
                dt.Columns.Add("TestType");
                dt.Columns.Add("Subject");
                dt.Columns.Add("Title");
                dt.Columns.Add("TestDate");
                dt.Columns.Add("MaxMarks");
                dt.Columns.Add("MarksObtain");
                dt.Columns.Add("remarks");


                // The column order here must match the @tpTestMarksSMS table type expected by
                // RALVINEX.ToolWiseSaveMarksAndNotification, which differs from the layout used in
                // SaveTestMarks.
                DataTable SMSDT = new DataTable();
                SMSDT.Columns.Add("StudentId");
                SMSDT.Columns.Add("StudentName");
                SMSDT.Columns.Add("PageUrl");
                SMSDT.Columns.Add("SentNotification");
                SMSDT.Columns.Add("NotificationResponse");
                SMSDT.Columns.Add("message");
                SMSDT.Columns.Add("Title");
                SMSDT.Columns.Add("ParentId");

                foreach (var subjectMarksDetails in objTestMarksBO.marksDetails)
                {
                    dt.Rows.Add(subjectMarksDetails.StudentId,
                        subjectMarksDetails.TestType,
                        subjectMarksDetails.Subject,
                        subjectMarksDetails.Title,
                        DateTime.ParseExact(subjectMarksDetails.TestDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"),
                        subjectMarksDetails.MaxMarks,
                        subjectMarksDetails.MarksObtains,
                        subjectMarksDetails.remarks
                        );
                }
                foreach (var student in objTestMarksBO.studentList)
                {
                    // Each row starts as not sent: StudentName empty, SentNotification "0",
                    // NotificationResponse "Not Sent", Title "Test Marks" and ParentId "0".
                    SMSDT.Rows.Add(student.StudentId, "", objTestMarksBO.PageName, "0", "Not Sent", student.SMSTemplate, "Test Marks", "0");
                }
                
                DataSet ds = new DataSet();
                if (SMSDT.Rows.Count > 0)
                {
                    CommonSMSFunction obj = new CommonSMSFunction();
                    // The result of this call is not used. The same SMSDT instance is passed to
                    // the database afterwards, so whatever state its rows hold after the call is
                    // what gets saved.
                    obj.CheckNotificationDetails(SMSDT,objTestMarksBO.PageName,"ParentApp", objTestMarksBO.BranchId, objTestMarksBO.PageName);
                }

                Hashtable _htInfo = new Hashtable();
                dal.CommandExecutor _objDB = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                
                string[] tableNames = { "Student Master" };

                dal.SpParameters pSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                pSpParameters.Add("@BranchId", System.Data.DbType.Int32, objTestMarksBO.BranchId, System.Data.ParameterDirection.Input);
                pSpParameters.Add("@IsDisplayOnApp", System.Data.DbType.Int32, objTestMarksBO.IsDisplayOnApp, System.Data.ParameterDirection.Input);
                pSpParameters.Add("@CreatedBy", System.Data.DbType.Int32, objTestMarksBO.CreatedBy, System.Data.ParameterDirection.Input);
                pSpParameters.Add("@ipAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                pSpParameters.AddSQL("@tpTestMarksSMS", System.Data.SqlDbType.Structured, SMSDT, System.Data.ParameterDirection.Input);
                pSpParameters.AddSQL("@tpTestMarks", System.Data.SqlDbType.Structured, dt, System.Data.ParameterDirection.Input);
                pSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                
                _objDB.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.ToolWiseSaveMarksAndNotification", ds, tableNames,
                    pSpParameters);

                string commonretrunCode = Convert.ToString(pSpParameters.GetOutputParamValue("@Rcode"));
                string commonretrunMessage = Convert.ToString(pSpParameters.GetOutputParamValue("@Rmessage"));

                objResponseBO.responseMessage = commonretrunMessage;
                objResponseBO.responseCode = commonretrunCode;
            }
            catch (Exception exp)
            {
                var stackTrace = new StackTrace();

                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = exp.Message;
            }
            return objResponseBO;

        }
        public DataTable returndbExecutableColumnOnly(DataTable SMSDT)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("studentId");
            dt.Columns.Add("SMSTemplate");
            dt.Columns.Add("sentSMS");
            dt.Columns.Add("smsResponse");
            dt.Columns.Add("sentNotification");
            dt.Columns.Add("NotificationResponse");
            dt.Columns.Add("MobileNo");

            // An empty input yields an empty seven-column table, the same shape SaveTestMarks
            // builds when it has no students.
            if (SMSDT.Rows.Count > 0)
            {
                foreach (DataRow dr in SMSDT.Rows)
                {
                    // ToString on DBNull gives an empty string, so null cells become empty text
                    // instead of failing. A missing column throws ArgumentException.
                    dt.Rows.Add(dr["studentId"].ToString(),
                                dr["SentMessageTemplate"].ToString(),
                                dr["sentSMS"].ToString(),
                                dr["smsResponse"].ToString(),
                                dr["sentNotification"].ToString(),
                                dr["NotificationResponse"].ToString(),
                                dr["MobileNo1"].ToString()
                                );
                }
            }
            return dt;
        }
        /// <summary>
        /// Passes the recipient table to CommonSMSFunction.SendSMSAndNotification with "Marks" as
        /// both trailing arguments and returns its DataSet. The bare throw rethrows any exception
        /// with its original stack trace, and SaveTestMarks then reports it as code "0".
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {
            DataSet ds = new DataSet();
            DataTable studentSMSDT = new DataTable();
            DataTable allowSMS = studentRecord.Clone();

            try
            {
                CommonSMSFunction obj = new CommonSMSFunction();
                ds = obj.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "Marks", "Marks");

            }
            catch (Exception exp)
            {
                throw;
            }
            return ds;

        }

        public List<BO.TestMarksSMSList> objTestMarksSMSList { get; set; }

    }
}
