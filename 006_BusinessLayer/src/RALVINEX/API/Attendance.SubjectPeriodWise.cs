/*
 * Two attendance calls against SQL Server stored procedures, each returning a ResponseAttendance.
 * Both open a CommandExecutor with the connection string from the application's "Setting" table,
 * fill a DataSet, read the @Rcode and @Rmessage output parameters and map the first result table
 * row by row into StudentAttendanceRecord objects. The first lists one class section's students
 * for a date, period and subject. The second sends the section list and attendance rows as
 * structured parameters, picks its filter parameters from objAttendanceBo.Action, and uses one
 * procedure for both saving and reading. Any exception becomes responseCode "0" with the exception
 * text.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using BusinessLayer.CommonClass;

namespace BusinessLayer.RALVINEX.API
{
    public partial class Attendance
    {
        #region this function use for get  Student Record For Attendance
        /// <summary>
        /// Lists a class section's students with their attendance for one date, period and subject.
        /// It runs the stored procedure and maps each returned row into a StudentAttendanceRecord.
        /// </summary>
        public ResponseAttendance getstudentforAttendanceWithSubjectIdandPeriodId(AttendanceBo objectAttendanceBo)
        {
            #region "Default Parameters and Message Setting.."
            // The response is created before the try block so the catch block can fill it, and the
            // single return at the end always has an object to hand back.
            ResponseAttendance obj_Response = new ResponseAttendance();
            try
            {
                int? BranchId = null;
                int? ClassId = null;
                int? SectionId = null;
                int? SubjectId = null;
                int? PeriodId = null;

                // Convert.ToInt32 returns 0 for a null input, so a missing id reaches the
                // procedure as 0.
                BranchId = Convert.ToInt32(objectAttendanceBo.BranchId);
                // Each id goes through Convert.ToInt32. A value that cannot be read as an integer
                // throws, and the whole call returns responseCode "0" with the exception text.
                ClassId = Convert.ToInt32(objectAttendanceBo.ClassId);
                SectionId = Convert.ToInt32(objectAttendanceBo.SectionId);
                SubjectId = Convert.ToInt32(objectAttendanceBo.SubjectId);
                PeriodId = Convert.ToInt32(objectAttendanceBo.PeriodId);
                Hashtable Setting = new Hashtable();

                #endregion

                // The connection string is read from application state through
                // HttpContext.Current, so the method only works inside a web request. If the
                // "Setting" entry is missing, the indexer is called on null and the catch block
                // reports it.
                CommandExecutor cmdExc = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"] as string, true);
                var ds = new DataSet();
                // Name given to the table that ExecuteDataSet fills. The rows are read back below
                // by position through ds.Tables[0], not by this name.
                string[] tbl = { "Student Master 1" };
                // Parameter names added to this collection have to match the procedure's parameter
                // names, since the collection is passed whole to ExecuteDataSet.
                SpParameters Sp = new SpParameters(RdbmsType.SqlServer);

                if (ClassId.HasValue)
                {
                    Sp.Add("@ClassId", DbType.Int32, ClassId, ParameterDirection.Input);
                }
                else
                {
                    Sp.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // The date arrives as dd-MM-yyyy and is sent as a yyyy-MM-dd string, e.g.
                // "05-03-2024" becomes "2024-03-05". A value in any other shape throws
                // FormatException, which the catch block returns as responseCode "0".
                if (!string.IsNullOrEmpty(objectAttendanceBo.date))
                {
                    // ParseExact with InvariantCulture keeps the result independent of the
                    // server's regional settings.
                    Sp.Add("@date", DbType.String, DateTime.ParseExact(objectAttendanceBo.date, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // With no date supplied the procedure gets NULL for @date. A supplied date
                    // goes in as a string, so the procedure sees two different parameter types
                    // depending on the input.
                    Sp.Add("@date", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                // Section, subject, period and branch are always sent as integers, so a missing id
                // reaches the procedure as 0, never as NULL.
                Sp.Add("@SectionId", DbType.Int32, SectionId, ParameterDirection.Input);
                Sp.Add("@SubjectId", DbType.Int32, SubjectId, ParameterDirection.Input);
                Sp.Add("@PeriodId", DbType.Int32, PeriodId, ParameterDirection.Input);
                Sp.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters. Their values are only available
                // after the procedure has executed.
                Sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure's result rows land in ds under the name in tbl. The output
                // parameters are only filled once this call returns.
                cmdExc.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getstudentforAttendanceWithSubjectIdandPeriodId", ds, tbl, Sp);
                // Convert.ToString returns an empty string for null and for DBNull, so a procedure
                // that never sets @Rcode gives responseCode "" rather than "0".
                string returnCode = Convert.ToString(Sp.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(Sp.GetOutputParamValue("@Rmessage"));
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    // If the procedure returns no result set at all, ds has no tables and
                    // Tables[0] throws, which ends in the catch block with responseCode "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drow in ds.Tables[0].Rows)
                        {
                            // Columns are read by name, so a result set missing any of them throws
                            // and fails the whole call. Integer columns with a DBNull check become
                            // 0 when NULL. For example, a NULL RollNo becomes 0. StudentId and
                            // classId are converted directly, so a NULL there throws.
                            // Convert.ToString turns NULL text columns into "".
                            objStudentAttendanceRecord.Add(
                            new StudentAttendanceRecord
                            {
                                StudentId = Convert.ToInt32(drow["StudentId"]),
                                StudentName = Convert.ToString(drow["StudentName"]),
                                ImagePath = Convert.ToString(drow["ImagePath"]),
                                FatherName = Convert.ToString(drow["FatherName"]),
                                ClassName = Convert.ToString(drow["ClassName"]),
                                ClassId = Convert.ToInt32(drow["classId"]),
                                SectionName = Convert.ToString(drow["SectionName"]),
                                SectionId = (drow["SectionId"] == DBNull.Value || drow["SectionId"] == null) ? 0 : Convert.ToInt32(drow["SectionId"].ToString()),
                                MobileNo1 = Convert.ToString(drow["MobileNo1"]),
                                MobileNo2 = Convert.ToString(drow["MobileNo2"]),
                                usedApp = Convert.ToString(drow["UsedApp"]),
                                UsedSMS = Convert.ToString(drow["UsedSMS"]),
                                RALVINEX = Convert.ToString(drow["RALVINEX"]),
                                RollNo = (drow["RollNo"] == DBNull.Value || drow["RollNo"] == null) ? 0 : Convert.ToInt32(drow["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(drow["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(drow["EnrollmentNo"]),
                                SentSMS = Convert.ToString(drow["SentSMS"]),
                                Absent = (drow["Absent"] == DBNull.Value || drow["Absent"] == null) ? 0 : Convert.ToInt32(drow["Absent"].ToString()),
                                Persent = (drow["Persent"] == DBNull.Value || drow["Persent"] == null) ? 0 : Convert.ToInt32(drow["Persent"].ToString()),
                                Leave = (drow["Leave"] == DBNull.Value || drow["Leave"] == null) ? 0 : Convert.ToInt32(drow["Leave"].ToString()),
                                Holiday = (drow["Holiday"] == DBNull.Value || drow["Holiday"] == null) ? 0 : Convert.ToInt32(drow["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(drow["LeaveResion"]),
                                status = Convert.ToString(drow["status"]),
                                GameLeave = (drow["GameLeave"] == DBNull.Value || drow["GameLeave"] == null) ? 0 : Convert.ToInt32(drow["GameLeave"].ToString()),
                                SummerVacation = (drow["SummerVacation"] == DBNull.Value || drow["SummerVacation"] == null) ? 0 : Convert.ToInt32(drow["SummerVacation"].ToString()),
                                Pending = (drow["Pending"] == DBNull.Value || drow["Pending"] == null) ? 0 : Convert.ToInt32(drow["Pending"].ToString()),
                                PeriodId = (drow["PeriodId"] == DBNull.Value || drow["PeriodId"] == null) ? 0 : Convert.ToInt32(drow["PeriodId"].ToString()),
                                SubjectId = (drow["SubjectId"] == DBNull.Value || drow["SubjectId"] == null) ? 0 : Convert.ToInt32(drow["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(drow["PeriodName"]),
                                SubjectName = Convert.ToString(drow["SubjectName"]),

                            });
                        }
                    }
                    else
                    {
                        // This is the message for an empty result set. No records are added, so
                        // StudentAttendanceList stays an empty list.
                        obj_Response.responseMessage = "Student record not exist in database";
                    }
                }
                // This message is set whatever the row count, so RecordCount is what tells an
                // empty result from a filled one.
                obj_Response.responseMessage = "Show Student Attendance Record";
                List<AttendanceBo> details = new List<AttendanceBo>();
                // The student list is wrapped in a single AttendanceBo inside a list, so
                // responseObject always holds one element here, whatever the row count.
                details.Add(new AttendanceBo
                {
                    StudentAttendanceList = objStudentAttendanceRecord
                });
                // responseCode is the procedure's @Rcode as a string. On failure the catch block
                // sets "0" instead.
                obj_Response.responseCode = returnCode;
                // RecordCount is the row count of the procedure's first result table, so it equals
                // the number of records in the wrapped list.
                obj_Response.RecordCount = ds.Tables[0].Rows.Count;
                obj_Response.responseObject = details;

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                obj_Response.responseCode = "0";
                // On failure only responseCode and responseMessage are set. RecordCount and
                // responseObject keep their defaults, so callers should check the code before
                // reading the list.
                obj_Response.responseMessage = ex.Message;
            }
            // Both the success path and the catch path return through this single statement.
            return obj_Response;
        }
        #endregion

        #region this function use for Save Student Attendance
        /// <summary>
        /// Runs RALVINEX.AddStudentAttendanceWithSubjectIdandPeriodId for the action in
        /// objAttendanceBo.Action. "save" writes attendance; "get", "date" and "sessionsubjectwise"
        /// read it back. The returned rows are mapped in the same way for every action.
        /// </summary>
        public ResponseAttendance SaveStudentAttendanceWithSubjectIdandPeriodId(AttendanceBo objAttendanceBo)
        {
            #region "Default Parameters and Message Setting.."
            // The response is created outside the try block so the catch block can report a
            // failure in any step, including building the tables below.
            ResponseAttendance obj_Response = new ResponseAttendance();
            try
            {
                // SQL Server matches the columns of a structured parameter by position, so the
                // order of the columns added to these tables is what the procedure relies on.
                DataTable dtSectionList = new DataTable();
                // Each section becomes one row of the structured @SectionList parameter. RowNo is
                // a running number starting at 1, so sections 12, 15 and 9 become rows (1,12),
                // (2,15), (3,9).
                dtSectionList.Columns.Add("RowNo");
                // Column values are not typed, so any SectionId value is accepted here and only
                // checked when the procedure reads the table.
                dtSectionList.Columns.Add("SectionId");

                // The columns match the fields of StudentAttendanceRecord that the caller sends.
                // Every value is stored as a string, since no column type is given.
                DataTable dtAttendance = new DataTable();
                dtAttendance.Columns.Add("studentId");
                dtAttendance.Columns.Add("StudentName");
                dtAttendance.Columns.Add("FatherName");
                dtAttendance.Columns.Add("RoleNo");
                dtAttendance.Columns.Add("EnrollmentNo");
                dtAttendance.Columns.Add("ClassName");
                dtAttendance.Columns.Add("classId");
                dtAttendance.Columns.Add("sectionName");
                dtAttendance.Columns.Add("sectionId");
                dtAttendance.Columns.Add("MobileNo1");
                dtAttendance.Columns.Add("MobileNo2");
                dtAttendance.Columns.Add("usedApp");
                dtAttendance.Columns.Add("UsedSMS");
                dtAttendance.Columns.Add("RALVINEX");
                dtAttendance.Columns.Add("persent");
                dtAttendance.Columns.Add("absent");
                dtAttendance.Columns.Add("holiday");
                dtAttendance.Columns.Add("leave");
                dtAttendance.Columns.Add("leaveResion");
                dtAttendance.Columns.Add("Message");
                dtAttendance.Columns.Add("SentMessageTemplate");
                dtAttendance.Columns.Add("title");
                dtAttendance.Columns.Add("smsResponse");
                dtAttendance.Columns.Add("sentSMS");
                dtAttendance.Columns.Add("sentNotification");
                dtAttendance.Columns.Add("NotificationResponse");
                // GameLeave, SummerVacation and Pending are the last three columns. They take the
                // last three values of each Rows.Add call below.
                dtAttendance.Columns.Add("GameLeave");
                dtAttendance.Columns.Add("SummerVacation");
                dtAttendance.Columns.Add("Pending");

                // Running counter for the RowNo column. It advances once per section, so it always
                // ends at the section count plus one.
                int i = 1;
                // A null SectionList or StudentAttendanceList throws here. The catch block then
                // turns that into responseCode "0" with the exception text. An empty list sends an
                // empty table.
                foreach (SectionMaster sectionObj in objAttendanceBo.SectionList)
                {
                    // Duplicate SectionIds are not filtered. Each one gets its own row with its
                    // own RowNo.
                    dtSectionList.Rows.Add(i, sectionObj.SectionId);
                    i++;
                }

                // Each attendance record becomes exactly one row. With an empty list, "save" sends
                // an attendance table with no rows.
                foreach (var attendanceObj in objAttendanceBo.StudentAttendanceList)
                {
                    // Values are added by position, so their order must match the columns declared
                    // above. RollNo goes into the column named RoleNo. The two "" values fill
                    // smsResponse and NotificationResponse, which the caller does not supply.
                    dtAttendance.Rows.Add(
                    attendanceObj.StudentId,
                    attendanceObj.StudentName,
                    attendanceObj.FatherName,
                    attendanceObj.RollNo,
                    attendanceObj.EnrollmentNo,
                    attendanceObj.ClassName,
                    attendanceObj.ClassId,
                    attendanceObj.SectionName,
                    attendanceObj.SectionId,
                    attendanceObj.MobileNo1,
                    attendanceObj.MobileNo2,
                    attendanceObj.usedApp,
                    attendanceObj.UsedSMS,
                    attendanceObj.RALVINEX,
                    attendanceObj.Persent,
                    attendanceObj.Absent,
                    attendanceObj.Holiday,
                    attendanceObj.Leave,
                    attendanceObj.LeaveResion,
                    attendanceObj.Message,
                    attendanceObj.SentMessageTemplate,
                    attendanceObj.Title,
                    "",
                    attendanceObj.SentSMS,
                    attendanceObj.SentNotification,
                    "",
                    attendanceObj.GameLeave,
                    attendanceObj.SummerVacation,
                    attendanceObj.Pending
                    );
                }

                DataSet dsresult = new DataSet();
                // returncolumn starts with no columns. The "save" branch replaces it, and each
                // read branch gives it columns but no rows.
                DataTable returncolumn = new DataTable();
                Hashtable Setting = new Hashtable();

                #endregion

                // Same connection source as the listing method: the connection string comes from
                // application state, so this also needs a live HttpContext.
                CommandExecutor cmdExc = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"] as string, true);
                var ds = new DataSet();
                // Name given to the result table that ExecuteDataSet fills. The rows are read back
                // below through ds.Tables[0].
                string[] tbl = { "Student Master 2" };
                SpParameters Sp = new SpParameters(RdbmsType.SqlServer);
                // Action is compared below with ==, which is an exact, case-sensitive match.
                // "Save" or "GET" therefore matches no branch, and the procedure gets only @Action
                // and the output parameters.
                Sp.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);

                // Only "save", "get", "date" and "sessionsubjectwise" add the filter parameters.
                // Any other Action calls the procedure with just @Action and the two output
                // parameters.
                if (objAttendanceBo.Action == "save")
                {
                    // For "save" the full attendance table goes through
                    // returndbExecutableColumnOnly first. Its result, not dtAttendance itself, is
                    // what the procedure receives.
                    returncolumn = returndbExecutableColumnOnly(dtAttendance);
                    // "save" applies to a single marking, not a range, so both date bounds go to
                    // the procedure as NULL.
                    Sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Sp.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                    // Structured parameters go through AddSQL with SqlDbType.Structured, because
                    // the general DbType enumeration has no table type.
                    Sp.AddSQL("@SectionList", SqlDbType.Structured, dtSectionList, ParameterDirection.Input);
                    Sp.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                    Sp.Add("@PeriodId", DbType.Int32, objAttendanceBo.PeriodId, ParameterDirection.Input);
                    Sp.Add("@SubjectId", DbType.Int32, objAttendanceBo.SubjectId, ParameterDirection.Input);
                    // The user id comes from CreatedBy. It is the only branch that sends a user
                    // id; the others send NULL.
                    Sp.Add("@UserId", DbType.Int32, objAttendanceBo.CreatedBy, ParameterDirection.Input);
                    // The caller's IP address and CreatedBy are recorded only for "save". The read
                    // actions send null for both.
                    Sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    Sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, returncolumn, ParameterDirection.Input);
                }
                else if (objAttendanceBo.Action == "get")
                {
                    // For "get" no attendance rows are sent. The table still needs its columns so
                    // the structured @tpMarkAttendanceHistory parameter has a shape to pass.
                    returncolumn.Columns.Add("studentId");
                    returncolumn.Columns.Add("persent");
                    returncolumn.Columns.Add("absent");
                    returncolumn.Columns.Add("holiday");
                    returncolumn.Columns.Add("leave");
                    returncolumn.Columns.Add("leaveResion");
                    returncolumn.Columns.Add("Message");
                    returncolumn.Columns.Add("SentMessageTemplate");
                    returncolumn.Columns.Add("title");
                    returncolumn.Columns.Add("smsResponse");
                    returncolumn.Columns.Add("sentSMS");
                    returncolumn.Columns.Add("sentNotification");
                    returncolumn.Columns.Add("NotificationResponse");
                    // The three read branches build the same column list in the same order. A
                    // change to the table shape has to be made in all three of them.
                    returncolumn.Columns.Add("MobileNo");
                    returncolumn.Columns.Add("GameLeave");
                    returncolumn.Columns.Add("SummerVacation");
                    returncolumn.Columns.Add("Pending");
                    // "get" filters only by branch and the section list. Period, subject, class
                    // and dates are all sent as null.
                    Sp.Add("@PeriodId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Sp.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Sp.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Sp.AddSQL("@SectionList", SqlDbType.Structured, dtSectionList, ParameterDirection.Input);
                    Sp.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                    // For read actions the user id and IP address go as NULL, so no caller
                    // identity is sent with a read.
                    Sp.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // The table passed here has columns but no rows, so the procedure receives an
                    // empty set of attendance rows.
                    Sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, returncolumn, ParameterDirection.Input);


                }
                else if (objAttendanceBo.Action == "date")
                {
                    // "date" filters by class, sections, period, subject and the date range.
                    returncolumn.Columns.Add("studentId");
                    returncolumn.Columns.Add("persent");
                    returncolumn.Columns.Add("absent");
                    returncolumn.Columns.Add("holiday");
                    returncolumn.Columns.Add("leave");
                    returncolumn.Columns.Add("leaveResion");
                    returncolumn.Columns.Add("Message");
                    returncolumn.Columns.Add("SentMessageTemplate");
                    returncolumn.Columns.Add("title");
                    returncolumn.Columns.Add("smsResponse");
                    returncolumn.Columns.Add("sentSMS");
                    returncolumn.Columns.Add("sentNotification");
                    returncolumn.Columns.Add("NotificationResponse");
                    returncolumn.Columns.Add("MobileNo");
                    returncolumn.Columns.Add("GameLeave");
                    returncolumn.Columns.Add("SummerVacation");
                    returncolumn.Columns.Add("Pending");
                    // FromDate and ToDate must be dd-MM-yyyy, e.g. "01-04-2024" is sent as
                    // "2024-04-01". A null or differently shaped value throws, and the catch block
                    // reports it as responseCode "0".
                    DateTime FromDate = DateTime.ParseExact(objAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objAttendanceBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Sp.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    // Both bounds are sent as yyyy-MM-dd strings. Nothing here checks that
                    // FromDate comes before ToDate; the range is passed exactly as given.
                    Sp.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    // Period, subject and class are passed straight from objAttendanceBo without
                    // conversion, unlike the listing method, which converts each id first.
                    Sp.Add("@PeriodId", DbType.Int32, objAttendanceBo.PeriodId, ParameterDirection.Input);
                    Sp.Add("@SubjectId", DbType.Int32, objAttendanceBo.SubjectId, ParameterDirection.Input);
                    Sp.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                    Sp.AddSQL("@SectionList", SqlDbType.Structured, dtSectionList, ParameterDirection.Input);
                    Sp.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                    Sp.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, returncolumn, ParameterDirection.Input);

                }
                else if (objAttendanceBo.Action == "sessionsubjectwise")
                {
                    // Same empty table shape as the "get" and "date" branches, so the procedure
                    // gets a structured parameter with columns and no rows.
                    returncolumn.Columns.Add("studentId");
                    returncolumn.Columns.Add("persent");
                    returncolumn.Columns.Add("absent");
                    returncolumn.Columns.Add("holiday");
                    returncolumn.Columns.Add("leave");
                    returncolumn.Columns.Add("leaveResion");
                    returncolumn.Columns.Add("Message");
                    returncolumn.Columns.Add("SentMessageTemplate");
                    returncolumn.Columns.Add("title");
                    returncolumn.Columns.Add("smsResponse");
                    returncolumn.Columns.Add("sentSMS");
                    returncolumn.Columns.Add("sentNotification");
                    returncolumn.Columns.Add("NotificationResponse");
                    returncolumn.Columns.Add("MobileNo");
                    returncolumn.Columns.Add("GameLeave");
                    returncolumn.Columns.Add("SummerVacation");
                    returncolumn.Columns.Add("Pending");
                    // Parsed the same way as in the "date" branch. A null FromDate or ToDate
                    // throws here, before any parameter is sent.
                    DateTime FromDate = DateTime.ParseExact(objAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objAttendanceBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Sp.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    Sp.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    // Session-wise lookup sends PeriodId as null and keeps SubjectId, so the date
                    // range is matched per subject, not per period.
                    Sp.Add("@PeriodId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Sp.Add("@SubjectId", DbType.Int32, objAttendanceBo.SubjectId, ParameterDirection.Input);
                    Sp.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                    Sp.AddSQL("@SectionList", SqlDbType.Structured, dtSectionList, ParameterDirection.Input);
                    Sp.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                    Sp.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, returncolumn, ParameterDirection.Input);


                }
                // The output parameters are added last, after whichever action branch ran.
                Sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // @Rmessage starts as an empty string. Its value is replaced by whatever the
                // procedure writes once ExecuteDataSet has run.
                Sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Every action, saving or reading, runs this one procedure. Only the parameter set
                // built above tells the procedure what to do.
                cmdExc.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddStudentAttendanceWithSubjectIdandPeriodId", ds, tbl, Sp);
                // A NULL or missing @Rcode reads back as an empty string through Convert.ToString.
                string returnCode = Convert.ToString(Sp.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(Sp.GetOutputParamValue("@Rmessage"));
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    // As in the listing method, a call that returns no result set throws on
                    // Tables[0] and is reported through the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drow in ds.Tables[0].Rows)
                        {
                            // This mapping is stricter than the listing method's. SectionId,
                            // RollNo and the attendance counts are converted directly, so one NULL
                            // in any row throws and fails the whole call. Only PeriodId and
                            // SubjectId map NULL to 0. Every action's result set must also include
                            // SentBy, SMSResponse, SentMessageTemplate, SentNotification,
                            // NotificationResponse, Message and UploadDate.
                            objStudentAttendanceRecord.Add(
                            new StudentAttendanceRecord
                            {
                                SentBy = Convert.ToString(drow["SentBy"]),
                                StudentId = Convert.ToInt32(drow["StudentId"]),
                                StudentName = Convert.ToString(drow["StudentName"]),
                                ImagePath = Convert.ToString(drow["ImagePath"]),
                                FatherName = Convert.ToString(drow["FatherName"]),
                                ClassName = Convert.ToString(drow["ClassName"]),
                                ClassId = Convert.ToInt32(drow["classId"]),
                                SectionName = Convert.ToString(drow["SectionName"]),
                                SectionId = Convert.ToInt32(drow["SectionId"]),
                                MobileNo1 = Convert.ToString(drow["MobileNo1"]),
                                MobileNo2 = Convert.ToString(drow["MobileNo2"]),
                                usedApp = Convert.ToString(drow["UsedApp"]),
                                UsedSMS = Convert.ToString(drow["UsedSMS"]),
                                RALVINEX = Convert.ToString(drow["RALVINEX"]),
                                RollNo = Convert.ToInt32(drow["RollNo"]),
                                EnrollmentNo = Convert.ToString(drow["EnrollmentNo"]),
                                SentSMS = Convert.ToString(drow["SentSMS"]),
                                SMSResponse = Convert.ToString(drow["SMSResponse"]),
                                SentMessageTemplate = Convert.ToString(drow["SentMessageTemplate"]),
                                SentNotification = Convert.ToString(drow["SentNotification"]),
                                NotificationResponse = Convert.ToString(drow["NotificationResponse"]),
                                Message = Convert.ToString(drow["Message"]),
                                Absent = Convert.ToInt32(drow["Absent"]),
                                Persent = Convert.ToInt32(drow["Persent"]),
                                Leave = Convert.ToInt32(drow["Leave"]),
                                Holiday = Convert.ToInt32(drow["Holiday"]),
                                LeaveResion = Convert.ToString(drow["LeaveResion"]),
                                status = Convert.ToString(drow["status"]),
                                UploadDate = Convert.ToString(drow["UploadDate"]),
                                GameLeave = Convert.ToInt32(drow["GameLeave"]),
                                SummerVacation = Convert.ToInt32(drow["SummerVacation"]),
                                Pending = Convert.ToInt32(drow["Pending"]),
                                PeriodId = (drow["PeriodId"] == DBNull.Value || drow["PeriodId"] == null) ? 0 : Convert.ToInt32(drow["PeriodId"].ToString()),
                                SubjectId = (drow["SubjectId"] == DBNull.Value || drow["SubjectId"] == null) ? 0 : Convert.ToInt32(drow["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(drow["PeriodName"]),
                                SubjectName = Convert.ToString(drow["SubjectName"]),
                                AdmissionNumber = Convert.ToString(drow["AdmissionNumber"]),

                            });
                        }
                        // The wrapper list is built only when rows exist. An empty result leaves
                        // responseObject unset instead of holding an empty list.
                        List<AttendanceBo> details = new List<AttendanceBo>();
                        details.Add(new AttendanceBo
                        {
                            StudentAttendanceList = objStudentAttendanceRecord
                        });
                        // Code and message come from the procedure's @Rcode and @Rmessage, which
                        // are only read after ExecuteDataSet has run.
                        obj_Response.responseCode = returnCode;
                        // This method returns the procedure's own message, while the listing
                        // method replaces it with a fixed text.
                        obj_Response.responseMessage = returnMessage;
                        obj_Response.RecordCount = ds.Tables[0].Rows.Count;
                        obj_Response.responseObject = details;
                    }
                    else
                    {
                        // An empty result is reported with responseCode "0", the same code the
                        // catch block uses. Only the message tells the two cases apart.
                        obj_Response.responseMessage = "Student record not exist in database";
                        // RecordCount is set to 0 explicitly on this path, and responseObject
                        // stays unset.
                        obj_Response.RecordCount = 0;
                        obj_Response.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any failure above, including a date in the wrong shape, a missing result column
                // or a NULL in a strictly converted column, ends here with code "0".
                obj_Response.responseCode = "0";
                obj_Response.responseMessage = ex.Message;
            }
            // The one exit point for the success, empty-result and exception paths.
            return obj_Response;
        }
        #endregion
    }
}
