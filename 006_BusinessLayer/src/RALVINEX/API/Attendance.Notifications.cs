/*
 * Sends attendance messages by SMS or app notification to students' contacts and writes the send
 * results back to the database. Each public Send method first gets a table of per-student
 * attendance rows, either built from the AttendanceBo lists or read from a stored procedure. It
 * passes that table through sendSMSandNotification, which hands it to
 * CommonSMSFunction.SendSMSAndNotification. It then reduces the returned table with one of the
 * returndbExecutableColumnOnly methods to the column set of the structured
 * @tpMarkAttendanceHistory parameter and runs an update procedure. The procedure's @Rcode and
 * @Rmessage become the ResponseAttendance result, and any exception becomes responseCode "0"
 * carrying the exception text.
 */
using System;
using System.Collections;
using System.Linq;
using global::BusinessLayer.RALVINEX.BO;
using System.Data;

namespace BusinessLayer.RALVINEX.API
{
    public partial class Attendance
    {
        /// <summary>
        /// Builds the student table from objAttendanceBo.StudentAttendanceList, sends it unless the
        /// branch is in a fixed exclusion list, and stores the outcome through
        /// UpdateAttendanceSMSandNotificationSetting. The result carries the procedure's code and
        /// message, or "0" and the exception text if any step throws.
        /// </summary>
        public ResponseAttendance SendAttendanceNotification(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance ObjRTAMarkAttendance = new ResponseAttendance();
            try
            {
                DataTable sectionDt = new DataTable();
                sectionDt.Columns.Add("RowNo");
                sectionDt.Columns.Add("SectionId");
                int rowNo = 1;
                foreach (var itemSection in objAttendanceBo.SectionList)
                {
                    sectionDt.Rows.Add(rowNo, itemSection.SectionId);
                    rowNo++;
                }

                // The DataTable columns are untyped, so every value is kept as text. The Rows.Add
                // calls below fill them by position, not by name, so the argument order must match
                // this column order exactly. For example, RollNo goes into the column named
                // "RoleNo".
                DataTable AttendanceRecordDt = new DataTable(); //for Atrendance update
                AttendanceRecordDt.Columns.Add("studentId");
                AttendanceRecordDt.Columns.Add("StudentName");
                AttendanceRecordDt.Columns.Add("FatherName");
                AttendanceRecordDt.Columns.Add("RoleNo");
                AttendanceRecordDt.Columns.Add("EnrollmentNo");
                AttendanceRecordDt.Columns.Add("ClassName");
                AttendanceRecordDt.Columns.Add("classId");
                AttendanceRecordDt.Columns.Add("sectionName");
                AttendanceRecordDt.Columns.Add("sectionId");
                AttendanceRecordDt.Columns.Add("MobileNo1");
                AttendanceRecordDt.Columns.Add("MobileNo2");
                AttendanceRecordDt.Columns.Add("usedApp");
                AttendanceRecordDt.Columns.Add("UsedSMS");
                AttendanceRecordDt.Columns.Add("RALVINEX");
                AttendanceRecordDt.Columns.Add("persent");
                AttendanceRecordDt.Columns.Add("absent");
                AttendanceRecordDt.Columns.Add("holiday");
                AttendanceRecordDt.Columns.Add("leave");
                AttendanceRecordDt.Columns.Add("leaveResion");
                AttendanceRecordDt.Columns.Add("Message");
                AttendanceRecordDt.Columns.Add("SentMessageTemplate");
                AttendanceRecordDt.Columns.Add("title");
                AttendanceRecordDt.Columns.Add("smsResponse");
                AttendanceRecordDt.Columns.Add("sentSMS");
                AttendanceRecordDt.Columns.Add("sentNotification");
                AttendanceRecordDt.Columns.Add("NotificationResponse");
                AttendanceRecordDt.Columns.Add("GameLeave");
                AttendanceRecordDt.Columns.Add("SummerVacation");
                AttendanceRecordDt.Columns.Add("Pending");

                // For a school id in this fixed set, absent and leave rows get the fixed text
                // built below instead of the caller's Message.
                int[] schoolIdCollections = { 1152, 1154, 1162,17,1210 };
                // Costs one database call per request. A lookup failure yields 0, which is not in
                // the set, so the caller's own messages are kept.
                int schoolId = GetSchoolIdByBranchId(objAttendanceBo.BranchId);

                // Computed once before the loop because schoolId is the same for every student of
                // the branch.
                bool contains = schoolIdCollections.Contains(schoolId);

                // Adds exactly one row per student, so the table passed on has as many rows as
                // StudentAttendanceList. An empty list gives an empty table.
                foreach (var itemStudent in objAttendanceBo.StudentAttendanceList)
                {
                    if(contains == true)
                    {
                       // Tests the flags against the integer 1, so any other value, such as 0 or
                       // 2, takes the else branch and keeps the caller's Message.
                       if( itemStudent.Absent == 1 || itemStudent.Leave == 1)
                        {
                            // Worked example: a student named A in ClassName "5" and SectionName
                            // "B" gets "D/P,\nYour ward A 5/B is absent today." The same text is
                            // used when Leave is 1 and Absent is not.
                            string checkMessage = "D/P,\nYour ward " + itemStudent.StudentName + " " + itemStudent.ClassName + "/"+ itemStudent.SectionName + " is absent today.";
                            // checkMessage is written into both Message and SentMessageTemplate.
                            // The two "" values start smsResponse and NotificationResponse empty.
                            AttendanceRecordDt.Rows.Add(itemStudent.StudentId, itemStudent.StudentName, itemStudent.FatherName, itemStudent.RollNo,
                            itemStudent.EnrollmentNo, itemStudent.ClassName, itemStudent.ClassId, itemStudent.SectionName, itemStudent.SectionId,
                            itemStudent.MobileNo1, itemStudent.MobileNo2, itemStudent.usedApp, itemStudent.UsedSMS, itemStudent.RALVINEX, itemStudent.Persent,
                            itemStudent.Absent, itemStudent.Holiday, itemStudent.Leave, itemStudent.LeaveResion, checkMessage, checkMessage, itemStudent.Title, "",
                            itemStudent.SentSMS, itemStudent.SentNotification, "", itemStudent.GameLeave, itemStudent.SummerVacation, itemStudent.Pending);
                        }
                        else
                        {
                            AttendanceRecordDt.Rows.Add(itemStudent.StudentId, itemStudent.StudentName, itemStudent.FatherName, itemStudent.RollNo,
                            itemStudent.EnrollmentNo, itemStudent.ClassName, itemStudent.ClassId, itemStudent.SectionName, itemStudent.SectionId,
                            itemStudent.MobileNo1, itemStudent.MobileNo2, itemStudent.usedApp, itemStudent.UsedSMS, itemStudent.RALVINEX, itemStudent.Persent,
                            itemStudent.Absent, itemStudent.Holiday, itemStudent.Leave, itemStudent.LeaveResion, itemStudent.Message, itemStudent.SentMessageTemplate, itemStudent.Title, "",
                            itemStudent.SentSMS, itemStudent.SentNotification, "", itemStudent.GameLeave, itemStudent.SummerVacation, itemStudent.Pending);
                        }
                    }
                    else
                    {
                        // Same row as the non-overriding branch above: Message and
                        // SentMessageTemplate come unchanged from the request.
                        AttendanceRecordDt.Rows.Add(itemStudent.StudentId, itemStudent.StudentName, itemStudent.FatherName, itemStudent.RollNo,
                        itemStudent.EnrollmentNo, itemStudent.ClassName, itemStudent.ClassId, itemStudent.SectionName, itemStudent.SectionId,
                        itemStudent.MobileNo1, itemStudent.MobileNo2, itemStudent.usedApp, itemStudent.UsedSMS, itemStudent.RALVINEX, itemStudent.Persent,
                        itemStudent.Absent, itemStudent.Holiday, itemStudent.Leave, itemStudent.LeaveResion, itemStudent.Message, itemStudent.SentMessageTemplate, itemStudent.Title, "",
                        itemStudent.SentSMS, itemStudent.SentNotification, "", itemStudent.GameLeave, itemStudent.SummerVacation, itemStudent.Pending);

                    }

                }

                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                Hashtable htbl = new Hashtable();
                // Reads the application-wide settings Hashtable. If Application["Setting"] or its
                // "ConnectionString" entry is missing, the next line throws and the catch returns
                // responseCode "0".
                htbl = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dal.CommandExecutor cmd = new dal.CommandExecutor(htbl["ConnectionString"].ToString(), true);
                DataSet dsSettings = new DataSet();
                string[] tableNames = new string[] { "Student Master" };
                dal.SpParameters sp_entry = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // When BranchId is in this fixed list, nothing is sent. ds stays an empty DataSet,
                // and the attendance rows are still saved below.
                if (!(new int[] { 1379, 1380, 1381, 1382,1404,1405,1406,1407 }).Contains(objAttendanceBo.BranchId))
                {
                    // Passes the caller's ComposeSMSOption, PageName and SentType through. A null
                    // SentType becomes "APP" inside sendSMSandNotification.
                    ds = sendSMSandNotification(AttendanceRecordDt, objAttendanceBo.ComposeSMSOption, objAttendanceBo.PageName, objAttendanceBo.SentType, objAttendanceBo.BranchId);
                }

                // Takes the send result when it has a table, otherwise the locally built table.
                // Example: for an excluded branch ds.Tables.Count is 0, so AttendanceRecordDt is
                // projected and smsResponse and NotificationResponse stay "". A null ds from a
                // failed send throws here and ends in the catch with code "0".
                dt = returndbExecutableColumnOnly(ds.Tables.Count > 0 ? ds.Tables[0] : AttendanceRecordDt);

                // @ToDate is sent as NULL. The structured parameter's row shape is the 17 columns
                // produced by returndbExecutableColumnOnly.
                sp_entry.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                sp_entry.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                sp_entry.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp_entry.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Executed after sending, so the stored rows carry whatever send results the
                // returned table holds.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.UpdateAttendanceSMSandNotificationSetting", sp_entry);


                // Output values are read only after the procedure has run. Convert.ToString turns
                // a null value into an empty string rather than throwing.
                var code = Convert.ToString(sp_entry.GetOutputParamValue("@Rcode"));
                var message = Convert.ToString(sp_entry.GetOutputParamValue("@Rmessage"));
                ObjRTAMarkAttendance.responseCode = code;
                ObjRTAMarkAttendance.responseMessage = message;
                // Only code and message are returned; no data object is attached.
                ObjRTAMarkAttendance.responseObject = null;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                // "0" marks failure to the caller, and the exception message is returned as the
                // response text.
                ObjRTAMarkAttendance.responseCode = "0";
                ObjRTAMarkAttendance.responseMessage = ex.Message;
            }

            return ObjRTAMarkAttendance;

        }

        /// <summary>
        /// Runs GetSchoolIdByBranchId for the branch and returns the first column of the first row.
        /// Any exception, including a missing row, is swallowed and yields 0.
        /// </summary>
        private int GetSchoolIdByBranchId(int branchId)
        {
            try
            {
                Hashtable hshEnv = new Hashtable();
                hshEnv = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dal.CommandExecutor ceChecker = new dal.CommandExecutor(hshEnv["ConnectionString"].ToString(), true);

                DataSet dsHolidayDetails = new DataSet();
                string[] strHolidayDetails = new string[] { "Student Master" };
                dal.SpParameters spHolidayDetails = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // The branch id is the only input the procedure receives.
                spHolidayDetails.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                // The first result set is loaded into dsHolidayDetails under the table name
                // "Student Master".
                ceChecker.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetSchoolIdByBranchId]", dsHolidayDetails, strHolidayDetails, spHolidayDetails);

                // The unboxing cast succeeds only when the value is a boxed Int32. A bigint or
                // decimal column, a DBNull, or an empty result set throws, and the catch turns
                // that into 0.
                return (int)dsHolidayDetails.Tables[0].Rows[0][0];
            }
            catch (Exception)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                // 0 is the failure value. In SendAttendanceNotification it matches none of the
                // listed school ids.
                return 0;
            }
        }



        /// <summary>
        /// Reads the branch's pending attendance rows from
        /// getStudentAttendanceRecordToSendNotification and sends them with fixed options:
        /// "Primary", "Attendance_List" and "App". The results are saved with
        /// UpdateAttendanceSMSandNotificationAutomatically. When the procedure returns no rows, the
        /// response comes back with no fields set here.
        /// </summary>
        public ResponseAttendance SendAttendanceNotificationAutomatically(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance ObjRTAMarkAttendance = new ResponseAttendance();
            try
            {

                DataSet dsStudentAttendanceRecord = new DataSet();
                DataTable dt = new DataTable();

                Hashtable htbl = new Hashtable();
                htbl = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                String connectionString = htbl["ConnectionString"].ToString();
                dal.CommandExecutor cmd = new dal.CommandExecutor(connectionString, true);
                DataSet dsSettings = new DataSet();
                string[] tableNames = new string[] { "Student Master" };
                dal.SpParameters sp_entry = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // BranchId is passed with DbType.String, unlike the Int32 used by the other
                // lookups in this file.
                sp_entry.Add("@BranchId", DbType.String, objAttendanceBo.BranchId, ParameterDirection.Input);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getStudentAttendanceRecordToSendNotification", dsSettings, tableNames, sp_entry);


                // Tables[0] must exist. If the procedure returns no result set, indexing throws
                // and the catch returns code "0". Zero rows skip both the send and the update.
                if (dsSettings.Tables[0].Rows.Count > 0)
                {
                    // These rows come from the database rather than the request, so they must
                    // already hold every column that returndbExecutableColumnOnly1 reads,
                    // including MobileNo1.
                    dsStudentAttendanceRecord = sendSMSandNotification(dsSettings.Tables[0], "Primary", "Attendance_List", "App", objAttendanceBo.BranchId);
                    // Uses the "1" projection, which keeps only the id, message fields and send
                    // results and writes "0" for every attendance flag. A null result from the
                    // send throws here and is caught.
                    dt = returndbExecutableColumnOnly1(dsStudentAttendanceRecord.Tables[0]);

                    // A fresh executor and parameter set are created for the update so that
                    // nothing from the read call's @BranchId parameter carries over.
                    cmd = new dal.CommandExecutor(connectionString, true);
                    sp_entry = new dal.SpParameters(dal.RdbmsType.SqlServer);
                    sp_entry.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp_entry.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                    sp_entry.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    sp_entry.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    // Saves the send results through a procedure separate from the one
                    // SendAttendanceNotification uses.
                    cmd.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.[UpdateAttendanceSMSandNotificationAutomatically]", sp_entry);


                    // code and message are set only inside this branch. Without rows, responseCode
                    // and responseMessage keep their defaults.
                    var code = Convert.ToString(sp_entry.GetOutputParamValue("@Rcode"));
                    var message = Convert.ToString(sp_entry.GetOutputParamValue("@Rmessage"));
                    ObjRTAMarkAttendance.responseCode = code;
                    ObjRTAMarkAttendance.responseMessage = message;
                    ObjRTAMarkAttendance.responseObject = null;
                }


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                ObjRTAMarkAttendance.responseCode = "0";
                ObjRTAMarkAttendance.responseMessage = ex.Message;
            }

            return ObjRTAMarkAttendance;

        }

        /// <summary>
        /// Same send-and-save sequence as SendAttendanceNotificationAutomatically, but the rows are
        /// chosen by class, section, status, template and date range. RecordCount reports how many
        /// rows were read.
        /// </summary>
        public ResponseAttendance SendAttendanceNotificationClassSectionWise(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance ObjRTAMarkAttendance = new ResponseAttendance();
            try
            {

                DataSet dsStudentAttendanceRecord = new DataSet();
                DataTable dt = new DataTable();

                Hashtable htbl = new Hashtable();
                htbl = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                String connectionString = htbl["ConnectionString"].ToString();
                dal.CommandExecutor cmd = new dal.CommandExecutor(connectionString, true);
                DataSet dsSettings = new DataSet();
                string[] tableNames = new string[] { "Student Master" };
                dal.SpParameters sp_entry = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Both single ids and list strings are passed for class and section. How the
                // procedure combines them is up to the procedure. The dates go as strings exactly
                // as received.
                sp_entry.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                sp_entry.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                sp_entry.Add("@ClassIds", DbType.String, objAttendanceBo.ClassIds, ParameterDirection.Input);
                sp_entry.Add("@SectionId", DbType.Int32, objAttendanceBo.SectionId, ParameterDirection.Input);
                sp_entry.Add("@SectionIds", DbType.String, objAttendanceBo.SectionIds, ParameterDirection.Input);
                sp_entry.Add("@NotificationforStatus", DbType.String, objAttendanceBo.NotificationforStatus, ParameterDirection.Input);
                sp_entry.Add("@MessageTemplates", DbType.String, objAttendanceBo.MessageTemplates, ParameterDirection.Input);
                sp_entry.Add("@FromDate", DbType.String, objAttendanceBo.FromDate, ParameterDirection.Input);
                sp_entry.Add("@ToDate", DbType.String, objAttendanceBo.ToDate, ParameterDirection.Input);
                // The procedure is in the dbo schema, and its first result set becomes the rows to
                // send.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getStudentAttendanceRecordToSendNotificationClassSectionWise]", dsSettings, tableNames, sp_entry);

                // With zero rows nothing is sent, nothing is saved, and RecordCount is not set.
                if (dsSettings.Tables[0].Rows.Count > 0)
                {
                    dsStudentAttendanceRecord = sendSMSandNotification(dsSettings.Tables[0], "Primary", "Attendance_List", "App", objAttendanceBo.BranchId);
                    dt = returndbExecutableColumnOnly1(dsStudentAttendanceRecord.Tables[0]);

                    cmd = new dal.CommandExecutor(connectionString, true);
                    sp_entry = new dal.SpParameters(dal.RdbmsType.SqlServer);
                    sp_entry.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp_entry.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                    sp_entry.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    sp_entry.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    cmd.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.[UpdateAttendanceSMSandNotificationAutomatically]", sp_entry);


                    var code = Convert.ToString(sp_entry.GetOutputParamValue("@Rcode"));
                    var message = Convert.ToString(sp_entry.GetOutputParamValue("@Rmessage"));
                    ObjRTAMarkAttendance.responseCode = code;
                    ObjRTAMarkAttendance.responseMessage = message;
                    // Counts rows read before sending, not rows the send reported as delivered.
                    ObjRTAMarkAttendance.RecordCount = dsSettings.Tables[0].Rows.Count;
                    ObjRTAMarkAttendance.responseObject = null;
                }


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                ObjRTAMarkAttendance.responseCode = "0";
                ObjRTAMarkAttendance.responseMessage = ex.Message;
            }

            return ObjRTAMarkAttendance;

        }

        /// <summary>
        /// Like the class-section variant, but the rows are chosen by the StudentIds string plus
        /// status, template and date range. The results are saved through the same automatic update
        /// procedure.
        /// </summary>
        public ResponseAttendance SendAttendanceNotificationByStudentId(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance ObjRTAMarkAttendance = new ResponseAttendance();
            try
            {

                DataSet dsStudentAttendanceRecord = new DataSet();
                DataTable dt = new DataTable();

                Hashtable htbl = new Hashtable();
                htbl = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                String connectionString = htbl["ConnectionString"].ToString();
                dal.CommandExecutor cmd = new dal.CommandExecutor(connectionString, true);
                DataSet dsSettings = new DataSet();
                string[] tableNames = new string[] { "Student Master" };
                dal.SpParameters sp_entry = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp_entry.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                // StudentIds is passed as one string. Its format is whatever the dbo procedure
                // expects to parse.
                sp_entry.Add("@StudentIds", DbType.String, objAttendanceBo.StudentIds, ParameterDirection.Input);
                sp_entry.Add("@NotificationforStatus", DbType.String, objAttendanceBo.NotificationforStatus, ParameterDirection.Input);
                sp_entry.Add("@MessageTemplates", DbType.String, objAttendanceBo.MessageTemplates, ParameterDirection.Input);
                sp_entry.Add("@FromDate", DbType.String, objAttendanceBo.FromDate, ParameterDirection.Input);
                sp_entry.Add("@ToDate", DbType.String, objAttendanceBo.ToDate, ParameterDirection.Input);
                // The first result set holds the rows to send. Its column names must match those
                // read by returndbExecutableColumnOnly1.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getStudentAttendanceRecordToSendNotificationByStudentId]", dsSettings, tableNames, sp_entry);

                if (dsSettings.Tables[0].Rows.Count > 0)
                {
                    dsStudentAttendanceRecord = sendSMSandNotification(dsSettings.Tables[0], "Primary", "Attendance_List", "App", objAttendanceBo.BranchId);
                    dt = returndbExecutableColumnOnly1(dsStudentAttendanceRecord.Tables[0]);

                    cmd = new dal.CommandExecutor(connectionString, true);
                    sp_entry = new dal.SpParameters(dal.RdbmsType.SqlServer);
                    sp_entry.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp_entry.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                    sp_entry.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    sp_entry.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    cmd.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.[UpdateAttendanceSMSandNotificationAutomatically]", sp_entry);


                    var code = Convert.ToString(sp_entry.GetOutputParamValue("@Rcode"));
                    var message = Convert.ToString(sp_entry.GetOutputParamValue("@Rmessage"));
                    ObjRTAMarkAttendance.responseCode = code;
                    ObjRTAMarkAttendance.responseMessage = message;
                    // Number of student rows fetched, set only when there was at least one.
                    ObjRTAMarkAttendance.RecordCount = dsSettings.Tables[0].Rows.Count;
                    ObjRTAMarkAttendance.responseObject = null;
                }


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                ObjRTAMarkAttendance.responseCode = "0";
                ObjRTAMarkAttendance.responseMessage = ex.Message;
            }

            return ObjRTAMarkAttendance;

        }

        /// <summary>
        /// Builds the same student table as SendAttendanceNotification but never rewrites messages
        /// and never skips sending for any branch. The results are saved through
        /// UpdateAttendanceSMSandNotificationSetting.
        /// </summary>
        public ResponseAttendance SendAttendanceSms(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance ObjRTAMarkAttendance = new ResponseAttendance();
            try
            {
                DataTable sectionDt = new DataTable();
                sectionDt.Columns.Add("RowNo");
                sectionDt.Columns.Add("SectionId");
                int rowNo = 1;
                foreach (var itemSection in objAttendanceBo.SectionList)
                {
                    sectionDt.Rows.Add(rowNo, itemSection.SectionId);
                    rowNo++;
                }

                DataTable AttendanceRecordDt = new DataTable(); //for Atrendance update
                AttendanceRecordDt.Columns.Add("studentId");
                AttendanceRecordDt.Columns.Add("StudentName");
                AttendanceRecordDt.Columns.Add("FatherName");
                AttendanceRecordDt.Columns.Add("RoleNo");
                AttendanceRecordDt.Columns.Add("EnrollmentNo");
                AttendanceRecordDt.Columns.Add("ClassName");
                AttendanceRecordDt.Columns.Add("classId");
                AttendanceRecordDt.Columns.Add("sectionName");
                AttendanceRecordDt.Columns.Add("sectionId");
                AttendanceRecordDt.Columns.Add("MobileNo1");
                AttendanceRecordDt.Columns.Add("MobileNo2");
                AttendanceRecordDt.Columns.Add("usedApp");
                AttendanceRecordDt.Columns.Add("UsedSMS");
                AttendanceRecordDt.Columns.Add("RALVINEX");
                AttendanceRecordDt.Columns.Add("persent");
                AttendanceRecordDt.Columns.Add("absent");
                AttendanceRecordDt.Columns.Add("holiday");
                AttendanceRecordDt.Columns.Add("leave");
                AttendanceRecordDt.Columns.Add("leaveResion");
                AttendanceRecordDt.Columns.Add("Message");
                AttendanceRecordDt.Columns.Add("SentMessageTemplate");
                AttendanceRecordDt.Columns.Add("title");
                AttendanceRecordDt.Columns.Add("smsResponse");
                AttendanceRecordDt.Columns.Add("sentSMS");
                AttendanceRecordDt.Columns.Add("sentNotification");
                AttendanceRecordDt.Columns.Add("NotificationResponse");
                AttendanceRecordDt.Columns.Add("GameLeave");
                AttendanceRecordDt.Columns.Add("SummerVacation");
                AttendanceRecordDt.Columns.Add("Pending");

                // Every row keeps the caller's Message and SentMessageTemplate unchanged.
                foreach (var itemStudent in objAttendanceBo.StudentAttendanceList)
                {
                    AttendanceRecordDt.Rows.Add(itemStudent.StudentId, itemStudent.StudentName, itemStudent.FatherName, itemStudent.RollNo,
                    itemStudent.EnrollmentNo, itemStudent.ClassName, itemStudent.ClassId, itemStudent.SectionName, itemStudent.SectionId,
                    itemStudent.MobileNo1, itemStudent.MobileNo2, itemStudent.usedApp, itemStudent.UsedSMS, itemStudent.RALVINEX, itemStudent.Persent,
                    itemStudent.Absent, itemStudent.Holiday, itemStudent.Leave, itemStudent.LeaveResion, itemStudent.Message, itemStudent.SentMessageTemplate, itemStudent.Title, "",
                    itemStudent.SentSMS, itemStudent.SentNotification, "", itemStudent.GameLeave, itemStudent.SummerVacation, itemStudent.Pending);

                }

                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                Hashtable htbl = new Hashtable();
                htbl = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dal.CommandExecutor cmd = new dal.CommandExecutor(htbl["ConnectionString"].ToString(), true);
                DataSet dsSettings = new DataSet();
                string[] tableNames = new string[] { "Student Master" };
                dal.SpParameters sp_entry = new dal.SpParameters(dal.RdbmsType.SqlServer);


                // Sending always runs here, with the caller's compose option, page name, sent type
                // and branch.
                ds = sendSMSandNotification(AttendanceRecordDt, objAttendanceBo.ComposeSMSOption, objAttendanceBo.PageName, objAttendanceBo.SentType, objAttendanceBo.BranchId);
                // No fallback table is used: a null result or an empty DataSet makes this line
                // throw, and the catch returns code "0".
                dt = returndbExecutableColumnOnly(ds.Tables[0]);

                sp_entry.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                sp_entry.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                sp_entry.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp_entry.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The same procedure and parameter shape as SendAttendanceNotification, so both
                // paths store rows of the same form.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.UpdateAttendanceSMSandNotificationSetting", sp_entry);


                var code = Convert.ToString(sp_entry.GetOutputParamValue("@Rcode"));
                var message = Convert.ToString(sp_entry.GetOutputParamValue("@Rmessage"));
                ObjRTAMarkAttendance.responseCode = code;
                ObjRTAMarkAttendance.responseMessage = message;
                ObjRTAMarkAttendance.responseObject = null;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                ObjRTAMarkAttendance.responseCode = "0";
                ObjRTAMarkAttendance.responseMessage = ex.Message;
            }

            return ObjRTAMarkAttendance;
        }

        /// <summary>
        /// Projects a sent table to the 17 structured-parameter columns. It copies studentId, the
        /// message fields, the send results, and MobileNo1 as MobileNo. Attendance flags become "0"
        /// and leaveResion becomes "". Example: a row with studentId 42 and MobileNo1 "x" becomes
        /// 42, "0", "0", "0", "0", "", Message, ..., "x", "0", "0", "0".
        /// </summary>
        public DataTable returndbExecutableColumnOnly1(DataTable AttendanceRecordDt)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("studentId");
            dt.Columns.Add("persent");
            dt.Columns.Add("absent");
            dt.Columns.Add("holiday");
            dt.Columns.Add("leave");
            dt.Columns.Add("leaveResion");
            dt.Columns.Add("Message");
            dt.Columns.Add("SentMessageTemplate");
            dt.Columns.Add("title");
            dt.Columns.Add("smsResponse");
            dt.Columns.Add("sentSMS");
            dt.Columns.Add("sentNotification");
            dt.Columns.Add("NotificationResponse");
            dt.Columns.Add("MobileNo");
            dt.Columns.Add("GameLeave");
            dt.Columns.Add("SummerVacation");
            dt.Columns.Add("Pending");
            foreach (DataRow drRow in AttendanceRecordDt.Rows)
            {
                // A source table lacking any named column, such as MobileNo1, throws
                // ArgumentException. A DBNull value becomes "" through ToString.
                dt.Rows.Add(drRow["studentId"].ToString(), "0", "0", "0", "0", "", drRow["Message"].ToString(), drRow["SentMessageTemplate"].ToString(), drRow["title"].ToString(), drRow["smsResponse"].ToString(),
               drRow["sentSMS"].ToString(), drRow["sentNotification"].ToString(), drRow["NotificationResponse"].ToString(), drRow["MobileNo1"].ToString(), "0", "0", "0");
            }
            return dt;
        }

        /// <summary>
        /// Like returndbExecutableColumnOnly, copying the attendance flags as they are, plus an
        /// 18th column, LateCommer. The source table must therefore have a LateCommer column.
        /// </summary>
        public DataTable returndbExecutableColumnOnlyNew(DataTable AttendanceRecordDt)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("studentId");
            dt.Columns.Add("persent");
            dt.Columns.Add("absent");
            dt.Columns.Add("holiday");
            dt.Columns.Add("leave");
            dt.Columns.Add("leaveResion");
            dt.Columns.Add("Message");
            dt.Columns.Add("SentMessageTemplate");
            dt.Columns.Add("title");
            dt.Columns.Add("smsResponse");
            dt.Columns.Add("sentSMS");
            dt.Columns.Add("sentNotification");
            dt.Columns.Add("NotificationResponse");
            dt.Columns.Add("MobileNo");
            dt.Columns.Add("GameLeave");
            dt.Columns.Add("SummerVacation");
            dt.Columns.Add("Pending");
            dt.Columns.Add("LateCommer");
            foreach (DataRow drRow in AttendanceRecordDt.Rows)
            {
                // The output column "MobileNo" takes the source's MobileNo1, and the source's
                // MobileNo2 is dropped.
                dt.Rows.Add(drRow["studentId"].ToString(), drRow["persent"].ToString(), drRow["absent"].ToString(),
                drRow["holiday"].ToString(), drRow["leave"].ToString(), drRow["leaveResion"].ToString(), drRow["Message"].ToString(), drRow["SentMessageTemplate"].ToString(), drRow["title"].ToString(), drRow["smsResponse"].ToString(),
               drRow["sentSMS"].ToString(), drRow["sentNotification"].ToString(), drRow["NotificationResponse"].ToString(), drRow["MobileNo1"].ToString(), 
               drRow["GameLeave"].ToString(), drRow["SummerVacation"].ToString(), drRow["Pending"].ToString(), drRow["LateCommer"].ToString());
            }
            return dt;
        }

        /// <summary>
        /// Extends returndbExecutableColumnOnlyNew to 21 columns by adding PreperatoryLeave,
        /// AbsentRemarks and HalfDay, all of which must exist in the source table.
        /// </summary>
        public DataTable returndbExecutableColumnOnlyNew1(DataTable AttendanceRecordDt)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("studentId");
            dt.Columns.Add("persent");
            dt.Columns.Add("absent");
            dt.Columns.Add("holiday");
            dt.Columns.Add("leave");
            dt.Columns.Add("leaveResion");
            dt.Columns.Add("Message");
            dt.Columns.Add("SentMessageTemplate");
            dt.Columns.Add("title");
            dt.Columns.Add("smsResponse");
            dt.Columns.Add("sentSMS");
            dt.Columns.Add("sentNotification");
            dt.Columns.Add("NotificationResponse");
            dt.Columns.Add("MobileNo");
            dt.Columns.Add("GameLeave");
            dt.Columns.Add("SummerVacation");
            dt.Columns.Add("Pending");
            dt.Columns.Add("LateCommer");
            dt.Columns.Add("PreperatoryLeave");
            dt.Columns.Add("AbsentRemarks");
            dt.Columns.Add("HalfDay");
            foreach (DataRow drRow in AttendanceRecordDt.Rows)
            {
                // The argument order matches the column order above. Adding a column means adding
                // it in both places at the same position.
                dt.Rows.Add(drRow["studentId"].ToString(), drRow["persent"].ToString(), drRow["absent"].ToString(),
                drRow["holiday"].ToString(), drRow["leave"].ToString(), drRow["leaveResion"].ToString(), drRow["Message"].ToString(), drRow["SentMessageTemplate"].ToString(), drRow["title"].ToString(), drRow["smsResponse"].ToString(),
               drRow["sentSMS"].ToString(), drRow["sentNotification"].ToString(), drRow["NotificationResponse"].ToString(), drRow["MobileNo1"].ToString(),
               drRow["GameLeave"].ToString(), drRow["SummerVacation"].ToString(), drRow["Pending"].ToString(), drRow["LateCommer"].ToString(), drRow["PreperatoryLeave"].ToString(), drRow["AbsentRemarks"].ToString(), drRow["HalfDay"].ToString());
            }
            return dt;
        }

        /// <summary>
        /// Produces the same 17 columns as returndbExecutableColumnOnly1, but copies the real
        /// attendance flags and leave reason. This is the shape passed to
        /// UpdateAttendanceSMSandNotificationSetting.
        /// </summary>
        public DataTable returndbExecutableColumnOnly(DataTable AttendanceRecordDt)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("studentId");
            dt.Columns.Add("persent");
            dt.Columns.Add("absent");
            dt.Columns.Add("holiday");
            dt.Columns.Add("leave");
            dt.Columns.Add("leaveResion");
            dt.Columns.Add("Message");
            dt.Columns.Add("SentMessageTemplate");
            dt.Columns.Add("title");
            dt.Columns.Add("smsResponse");
            dt.Columns.Add("sentSMS");
            dt.Columns.Add("sentNotification");
            dt.Columns.Add("NotificationResponse");
            dt.Columns.Add("MobileNo");
            dt.Columns.Add("GameLeave");
            dt.Columns.Add("SummerVacation");
            dt.Columns.Add("Pending");
            foreach (DataRow drRow in AttendanceRecordDt.Rows)
            {
                // Each value is converted with ToString, so the result holds text only. For
                // example, an Absent value of 1 becomes "1".
                dt.Rows.Add(drRow["studentId"].ToString(), drRow["persent"].ToString(), drRow["absent"].ToString(), 
                drRow["holiday"].ToString(), drRow["leave"].ToString(), drRow["leaveResion"].ToString(), drRow["Message"].ToString(), drRow["SentMessageTemplate"].ToString(), drRow["title"].ToString(), drRow["smsResponse"].ToString(),
               drRow["sentSMS"].ToString(), drRow["sentNotification"].ToString(), drRow["NotificationResponse"].ToString(), drRow["MobileNo1"].ToString(), drRow["GameLeave"].ToString(), drRow["SummerVacation"].ToString(), drRow["Pending"].ToString());
            }
            return dt;
        }

        /// <summary>
        /// Wraps CommonSMSFunction.SendSMSAndNotification with the fixed category arguments
        /// "Attendance" and "Attendance_List". Any exception during the send is swallowed and null
        /// is returned, so callers see a null DataSet instead of an exception.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {
            DataSet sentrecord = new DataSet();
            DataTable previousStudentRecord = new DataTable();
            DataTable sentStudentRecord = new DataTable();
            sentStudentRecord = studentRecord.Clone();
            try
            {
                // Defaults a missing sent type to "APP". Callers that pass a value, such as the
                // "App" used by the automatic methods, keep it unchanged.
                if (SentType == null)
                {
                    SentType = "APP";
                }
                CommonSMSFunction sms = new CommonSMSFunction();
                // The returned DataSet's first table is what callers project and save, so it must
                // keep the studentId, message and response columns.
                sentrecord = sms.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "Attendance", "Attendance_List");
            }
            catch (Exception)
            {
                
                // null here makes the callers' later access to Tables throw, and their own catch
                // then reports code "0".
                sentrecord = null;
            }
            return sentrecord;
        }
    }
}
