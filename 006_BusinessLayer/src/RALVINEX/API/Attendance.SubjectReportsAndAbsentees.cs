/*
 * Runs attendance queries, each through one SQL Server stored procedure, and reshapes the first
 * result table into a ResponseAttendance. Every method takes the same path: it reads the
 * connection string from the application's "Setting" hashtable, fills SpParameters, calls
 * CommandExecutor.ExecuteDataSet, reads the @Rcode and @Rmessage outputs, maps rows to
 * StudentAttendanceRecord or AbsentStudentList objects, and puts that list into a single
 * AttendanceBo inside responseObject. Dates arrive as dd-MM-yyyy text and leave as yyyy-MM-dd
 * text. No method lets an exception reach its caller; any failure becomes responseCode "0" with
 * the exception's message.
 */
using dal;
using BusinessLayer;
using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Data.Common;
using System.Diagnostics;
using System.Web.Configuration;
using System.Security.Cryptography;
using System.Runtime.Remoting.Messaging;
using Microsoft.SqlServer.Server;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public partial class Attendance
    {
        public ResponseAttendance getStudentAttendanceReportWithSubjectIdandBatchId(AttendanceBo objAttendanceBo)
        {
            // The response is created before the try, so the normal path and the catch fill and
            // return the same object. Fields a path does not set keep their default values.
            ResponseAttendance objResponseAttendance = new ResponseAttendance();
            try
            {
                DataTable dtAddStudentAttendance;
                dtAddStudentAttendance = new DataTable();
                dtAddStudentAttendance.Columns.Add("RowNo");
                dtAddStudentAttendance.Columns.Add("SectionId");

                DataTable dt_AddStudentAttendance;
                DataSet objDataSet;
                DataTable dtStatus;
                Hashtable hst;
                // Reads the connection string from HttpContext.Current.Application["Setting"], so
                // this works only during an ASP.NET request in which that hashtable has been
                // stored. Outside a request HttpContext.Current is null, and a missing "Setting"
                // entry leaves a null hashtable to index. Either case throws here, and the catch
                // below turns it into code "0".
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                objDataSet = new DataSet();
                // Names the table the data set receives. The mapping below reads it by index 0,
                // not by this name.
                string[] arrTableName = { "Batch Wise Attendance" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);
                // Action is compared ordinally and case-sensitively, so "Get" or "DATE" matches
                // neither branch. The "get" branch sends the request's BatchId and SubjectId and
                // sends both dates as database NULL.
                if (objAttendanceBo.Action == "get")
                {
                    spParams.Add("@BatchId", DbType.Int32, objAttendanceBo.BatchId, ParameterDirection.Input);
                    spParams.Add("@SubjectId", DbType.Int32, objAttendanceBo.SubjectId, ParameterDirection.Input);
                    spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, objAttendanceBo.SectionId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                }
                else if (objAttendanceBo.Action == "date")
                {
                    // ParseExact with the invariant culture accepts only a two-digit day, a
                    // two-digit month and a four-digit year separated by dashes. A single-digit
                    // day must therefore be zero-padded. A null FromDate or ToDate, or any other
                    // layout, throws before the procedure runs, and the catch returns code "0"
                    // with the parse error's message.
                    DateTime fromdate = DateTime.ParseExact(objAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime todate = DateTime.ParseExact(objAttendanceBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // Dates reach the procedure as yyyy-MM-dd strings, not as DbType.Date values,
                    // so the procedure receives text with the year first, where the input had the
                    // day first.
                    spParams.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParams.Add("@BatchId", DbType.Int32, objAttendanceBo.BatchId, ParameterDirection.Input);
                    // The date branch never sends the request's SubjectId; NULL goes in its place.
                    spParams.Add("@SubjectId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, objAttendanceBo.SectionId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                }
                // These three parameters are added after the branch, for every Action. An
                // unrecognised Action therefore still gets the @Rcode and @Rmessage outputs that
                // are read back below.
                spParams.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills objDataSet and sets the output parameters. The outputs are
                // read only after this call returns.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[AddStudentAttendanceReportWithSubjectIdAndBatchId]", objDataSet, arrTableName, spParams);
                string Rcode, Rmessage;
                // If an output comes back null or DBNull, Convert.ToString yields an empty string.
                // Rcode stays text and is copied to the response without being parsed as a number.
                Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (objDataSet != null)
                {
                    // Only the first table is inspected. When it has no rows, the else branch sets
                    // its own message and code "0" and discards the procedure's @Rcode and
                    // @Rmessage.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Each row becomes one record. StudentId, ClassId, SectionId, RollNo and
                        // the day counts go through Convert.ToInt32 directly, which throws
                        // InvalidCastException on DBNull. One NULL in those columns therefore
                        // drops the whole list and ends in the catch. String columns turn NULL
                        // into an empty string. BatchId and SubjectId are guarded and become 0 on
                        // NULL. DataRow lookup by name ignores case, so "classId" also finds
                        // ClassId. A missing column throws.
                        foreach (DataRow row in objDataSet.Tables[0].Rows)
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["classId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                usedApp = Convert.ToString(row["UsedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                SentSMS = Convert.ToString(row["SentSMS"]),
                                SMSResponse = Convert.ToString(row["SMSResponse"]),
                                SentMessageTemplate = Convert.ToString(row["SentMessageTemplate"]),
                                SentNotification = Convert.ToString(row["SentNotification"]),
                                NotificationResponse = Convert.ToString(row["NotificationResponse"]),
                                Message = Convert.ToString(row["Message"]),
                                Absent = Convert.ToInt32(row["Absent"]),
                                Persent = Convert.ToInt32(row["Persent"]),
                                Leave = Convert.ToInt32(row["Leave"]),
                                Holiday = Convert.ToInt32(row["Holiday"]),
                                LeaveResion = Convert.ToString(row["LeaveResion"]),
                                status = Convert.ToString(row["status"]),
                                UploadDate = Convert.ToString(row["UploadDate"]),
                                GameLeave = Convert.ToInt32(row["GameLeave"]),
                                SummerVacation = Convert.ToInt32(row["SummerVacation"]),
                                Pending = Convert.ToInt32(row["Pending"]),
                                BatchId = row["BatchId"] == DBNull.Value || row["BatchId"] == null ? 0 : Convert.ToInt32(row["BatchId"].ToString()),
                                SubjectId = row["SubjectId"] == DBNull.Value || row["SubjectId"] == null ? 0 : Convert.ToInt32(row["SubjectId"].ToString()),
                                BatchName = Convert.ToString(row["BatchName"]),
                                SubjectName = Convert.ToString(row["SubjectName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                            });
                        // The records are placed in a one-element list of AttendanceBo. The whole
                        // result lives in that element's StudentAttendanceList.
                        List<AttendanceBo> attendance = new List<AttendanceBo>();
                        attendance.Add(new AttendanceBo
                        {
                            StudentAttendanceList = objStudentAttendanceRecord
                        });
                        // On this path the code and message come from the procedure's outputs.
                        // RecordCount equals the rows mapped: 28 rows give 28 records and
                        // RecordCount 28.
                        objResponseAttendance.responseCode = Rcode;
                        objResponseAttendance.responseMessage = Rmessage;
                        objResponseAttendance.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAttendance.responseObject = attendance;

                    }
                    else
                    {
                        // An empty result uses code "0", the same code the catch sets, so callers
                        // must read the message to tell "no rows" from an error. responseObject is
                        // not set here.
                        objResponseAttendance.responseMessage = "Student record not exist in database";
                        objResponseAttendance.RecordCount = 0;
                        objResponseAttendance.responseCode = "0";
                    }
                }

            }

            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any exception lands here, whether from the settings lookup, date parsing, the
                // database call or row conversion. Each of those comes before the success
                // assignments, so the caller gets code "0", the exception's message, and
                // RecordCount and responseObject left at their defaults.
                objResponseAttendance.responseCode = "0";
                objResponseAttendance.responseMessage = ex.Message;
            }
            return objResponseAttendance;
        }
        /// <summary>
        /// Returns subject-wise attendance over a date range for a school, branch, class and
        /// section. The date range, filters and table parameter are sent only when Action is
        /// "sessionwisercordsansakaram". The returned rows carry period fields and a SentBy value
        /// instead of batch fields. Errors and empty results are reported exactly as in the batch
        /// report above.
        /// </summary>
        public ResponseAttendance GetSubjectWiseStudentAttendanceWithBranchIdandSchoolId(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance objResponseAttendance = new ResponseAttendance();
            try
            {
                DataTable dtAddStudentAttendance;
                dtAddStudentAttendance = new DataTable();
                dtAddStudentAttendance.Columns.Add("RowNo");
                dtAddStudentAttendance.Columns.Add("SectionId");
                DataTable dtAddStudentAttendance1;
                dtAddStudentAttendance1 = new DataTable();
                dtAddStudentAttendance1.Columns.Add("studentId");
                dtAddStudentAttendance1.Columns.Add("StudentName");
                dtAddStudentAttendance1.Columns.Add("FatherName");
                dtAddStudentAttendance1.Columns.Add("RoleNo");
                dtAddStudentAttendance1.Columns.Add("EnrollmentNo");
                dtAddStudentAttendance1.Columns.Add("ClassName");
                dtAddStudentAttendance1.Columns.Add("classId");
                dtAddStudentAttendance1.Columns.Add("sectionName");
                dtAddStudentAttendance1.Columns.Add("sectionId");
                dtAddStudentAttendance1.Columns.Add("MobileNo1");
                dtAddStudentAttendance1.Columns.Add("MobileNo2");
                dtAddStudentAttendance1.Columns.Add("usedApp");
                dtAddStudentAttendance1.Columns.Add("UsedSMS");
                dtAddStudentAttendance1.Columns.Add("RALVINEX");
                dtAddStudentAttendance1.Columns.Add("persent");
                dtAddStudentAttendance1.Columns.Add("absent");
                dtAddStudentAttendance1.Columns.Add("holiday");
                dtAddStudentAttendance1.Columns.Add("leave");
                dtAddStudentAttendance1.Columns.Add("leaveResion");
                dtAddStudentAttendance1.Columns.Add("Message");
                dtAddStudentAttendance1.Columns.Add("SentMessageTemplate");
                dtAddStudentAttendance1.Columns.Add("title");
                dtAddStudentAttendance1.Columns.Add("smsResponse");
                dtAddStudentAttendance1.Columns.Add("sentSMS");
                dtAddStudentAttendance1.Columns.Add("sentNotification");
                dtAddStudentAttendance1.Columns.Add("NotificationResponse");
                dtAddStudentAttendance1.Columns.Add("GameLeave");
                dtAddStudentAttendance1.Columns.Add("SummerVacation");
                dtAddStudentAttendance1.Columns.Add("Pending");
                // StudentAttendanceList must not be null. Iterating null throws here, before any
                // database work, and the catch turns that into code "0". Rows.Add places values by
                // position, so each value lines up with the column declared at the same index
                // above.
                foreach (StudentAttendanceRecord stdObj in objAttendanceBo.StudentAttendanceList)
                {
                    dtAddStudentAttendance1.Rows.Add(
                        stdObj.StudentId,
                        stdObj.StudentName,
                        stdObj.FatherName,
                        stdObj.RollNo,
                        stdObj.EnrollmentNo,
                        stdObj.ClassName,
                        stdObj.ClassId,
                        stdObj.SectionName,
                        stdObj.SectionId,
                        stdObj.MobileNo1,
                        stdObj.MobileNo2,
                        stdObj.usedApp,
                        stdObj.UsedSMS,
                        stdObj.RALVINEX,
                        stdObj.Persent,
                        stdObj.Absent,
                        stdObj.Holiday,
                        stdObj.Leave,
                        stdObj.LeaveResion,
                        stdObj.Message,
                        stdObj.SentMessageTemplate,
                        stdObj.Title,
                        " ",
                        stdObj.SentSMS,
                        stdObj.SentNotification,
                        " ",
                        stdObj.GameLeave,
                        stdObj.SummerVacation,
                        stdObj.Pending);
                }
                DataTable dt_AddAbsentStudentRecord;
                DataSet objDataSet;
                DataTable dtStatus;
                Hashtable hst;
                // Uses the same connection-string lookup as the batch report, so it needs a live
                // request and a stored "Setting" hashtable.
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                objDataSet = new DataSet();
                dt_AddAbsentStudentRecord = new DataTable();
                string[] arrTableName = { "Student Master 2" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);
                // Only this exact, case-sensitive Action string adds the dates, filters and table
                // parameter. For any other value the procedure receives only @Action, @Rcode and
                // @Rmessage.
                if (objAttendanceBo.Action == "sessionwisercordsansakaram")
                {
                    // These columns give the shape of the table-valued parameter
                    // @tpMarkAttendanceHistory. SQL Server matches a DataTable's columns to the
                    // table type by position, not by name, so the order and count here must stay
                    // aligned with the type the procedure declares.
                    dt_AddAbsentStudentRecord.Columns.Add("studentId");
                    dt_AddAbsentStudentRecord.Columns.Add("persent");
                    dt_AddAbsentStudentRecord.Columns.Add("absent");
                    dt_AddAbsentStudentRecord.Columns.Add("holiday");
                    dt_AddAbsentStudentRecord.Columns.Add("leave");
                    dt_AddAbsentStudentRecord.Columns.Add("leaveResion");
                    dt_AddAbsentStudentRecord.Columns.Add("Message");
                    dt_AddAbsentStudentRecord.Columns.Add("SentMessageTemplate");
                    dt_AddAbsentStudentRecord.Columns.Add("title");
                    dt_AddAbsentStudentRecord.Columns.Add("smsResponse");
                    dt_AddAbsentStudentRecord.Columns.Add("sentSMS");
                    dt_AddAbsentStudentRecord.Columns.Add("sentNotification");
                    dt_AddAbsentStudentRecord.Columns.Add("NotificationResponse");
                    dt_AddAbsentStudentRecord.Columns.Add("MobileNo");
                    dt_AddAbsentStudentRecord.Columns.Add("GameLeave");
                    dt_AddAbsentStudentRecord.Columns.Add("SummerVacation");
                    dt_AddAbsentStudentRecord.Columns.Add("Pending"); 
                    // Both dates are required for this Action. They must be dd-MM-yyyy, and a null
                    // or malformed value throws before the call. They are then sent as yyyy-MM-dd
                    // text, as in the batch report.
                    DateTime fromdate = DateTime.ParseExact(objAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime todate = DateTime.ParseExact(objAttendanceBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParams.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParams.Add("@SchoolId", DbType.Int32, objAttendanceBo.SchoolId, ParameterDirection.Input);
                    spParams.Add("@SubjectId", DbType.Int32, objAttendanceBo.SubjectId, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, objAttendanceBo.SectionId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                    // UserId and ipAddress are sent as database NULL on this path.
                    spParams.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // AddSQL takes a SqlDbType rather than a DbType. Structured is the SqlDbType
                    // SQL Server uses for table-valued parameters, so the DataTable goes to the
                    // procedure as a table input.
                    spParams.AddSQL("@tpMarkAttendanceHistory", System.Data.SqlDbType.Structured, dt_AddAbsentStudentRecord, ParameterDirection.Input);
                }
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Unlike the batch report, @ipAddress is added only inside the Action branch, so
                // other Actions call the procedure without it.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[GetStudentAttendanceWithSubjectIdandSession]", objDataSet, arrTableName, spParams);
                string Rcode, Rmessage;
                Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (objDataSet != null)
                {
                    // As in the batch report, only an empty first table leads to the "not exist"
                    // message with code "0".
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // The mapping matches the batch report except that SentBy is read and
                        // PeriodId and PeriodName replace BatchId and BatchName. PeriodId and
                        // SubjectId are the only guarded integers; a NULL in StudentId, ClassId,
                        // SectionId, RollNo or any day count throws and sends the call to the
                        // catch.
                        foreach (DataRow row in objDataSet.Tables[0].Rows)
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord
                            {
                                SentBy = Convert.ToString(row["SentBy"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["classId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                usedApp = Convert.ToString(row["UsedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                SentSMS = Convert.ToString(row["SentSMS"]),
                                SMSResponse = Convert.ToString(row["SMSResponse"]),
                                SentMessageTemplate = Convert.ToString(row["SentMessageTemplate"]),
                                SentNotification = Convert.ToString(row["SentNotification"]),
                                NotificationResponse = Convert.ToString(row["NotificationResponse"]),
                                Message = Convert.ToString(row["Message"]),
                                Absent = Convert.ToInt32(row["Absent"]),
                                Persent = Convert.ToInt32(row["Persent"]),
                                Leave = Convert.ToInt32(row["Leave"]),
                                Holiday = Convert.ToInt32(row["Holiday"]),
                                LeaveResion = Convert.ToString(row["LeaveResion"]),
                                status = Convert.ToString(row["status"]),
                                UploadDate = Convert.ToString(row["UploadDate"]),
                                GameLeave = Convert.ToInt32(row["GameLeave"]),
                                SummerVacation = Convert.ToInt32(row["SummerVacation"]),
                                Pending = Convert.ToInt32(row["Pending"]),
                                PeriodId = row["PeriodId"] == DBNull.Value || row["PeriodId"] == null ? 0 : Convert.ToInt32(row["PeriodId"].ToString()),
                                SubjectId = row["SubjectId"] == DBNull.Value || row["SubjectId"] == null ? 0 : Convert.ToInt32(row["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(row["PeriodName"]),
                                SubjectName = Convert.ToString(row["SubjectName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                            });
                        // One AttendanceBo holds the full list. The code and message then come
                        // from the procedure's outputs, and RecordCount is the row count of the
                        // first table.
                        List<AttendanceBo> attendance = new List<AttendanceBo>();
                        attendance.Add(new AttendanceBo
                        {
                            StudentAttendanceList = objStudentAttendanceRecord
                        });
                        objResponseAttendance.responseCode = Rcode;
                        objResponseAttendance.responseMessage = Rmessage;
                        objResponseAttendance.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAttendance.responseObject = attendance;
                    }
                    else
                    {
                        objResponseAttendance.responseMessage = "Student record not exist in database";
                        objResponseAttendance.RecordCount = 0;
                        objResponseAttendance.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Every failure on this path, including a null StudentAttendanceList, ends here
                // with code "0" and the exception's message.
                objResponseAttendance.responseCode = "0";
                objResponseAttendance.responseMessage = ex.Message;
            }
            return objResponseAttendance;
        }

        public ResponseAttendance getstudentforAttendanceWithSubjectIdandPeriodId_New(AttendanceBo objectAttendanceBo)
        {
            ResponseAttendance objResponseAttendance = new ResponseAttendance();
            try{
                // The filters are copied into nullable locals. Only ClassId is tested with
                // HasValue and replaced by DBNull.Value when empty; the others go to SpParameters
                // as they are.
                int? BranchId = null;
                int? ClassId = null;
                int? SectionId = 0;
                int? SubjectId = null;
                int? PeriodId = null;
                BranchId = objectAttendanceBo.BranchId;
                ClassId = objectAttendanceBo.ClassId;
                SectionId = objectAttendanceBo.SectionId;
                SubjectId = objectAttendanceBo.SubjectId;
                PeriodId = objectAttendanceBo.PeriodId;


                Hashtable hst;
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] arrTableName = { "Student Master 4" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                if (ClassId.HasValue)
                {
                    spParams.Add("@ClassId", DbType.Int32, ClassId, ParameterDirection.Input);
                }
                else
                {
                    spParams.Add("@ClassId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }

                spParams.Add("@SectionId", DbType.Int32, SectionId, ParameterDirection.Input);
                spParams.Add("@SubjectId", DbType.Int32, SubjectId, ParameterDirection.Input);
                spParams.Add("@PeriodId", DbType.Int32, PeriodId, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                // TodayDate is optional. A null or empty value sends @Todaydate as database NULL.
                // Otherwise the value must be dd-MM-yyyy and is sent as yyyy-MM-dd, and a
                // malformed value throws into the catch.
                if (string.IsNullOrEmpty(objectAttendanceBo.TodayDate))
                {
                    spParams.Add("@Todaydate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    DateTime date = DateTime.ParseExact(objectAttendanceBo.TodayDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParams.Add("@Todaydate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The first table the procedure returns is what the mapping below reads, by index
                // 0.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getstudentforAttendanceWithSubjectIdandPeriodId_New", objDataSet, arrTableName, spParams);
                string Rcode, Rmessage;
                Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // This mapping tolerates the most NULLs. SectionId, RollNo, every day
                        // count, PeriodId and SubjectId become 0 on NULL, so a row with Absent
                        // NULL and Persent 3 gives Absent 0 and Persent 3. StudentId and ClassId
                        // are still converted directly and throw on NULL. SMSResponse, Message,
                        // UploadDate, SentMessageTemplate and the notification fields are not
                        // read, so those properties keep their defaults.
                        foreach (DataRow row in objDataSet.Tables[0].Rows)
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["classId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = row["SectionId"] == DBNull.Value || row["SectionId"] == null ? 0 : Convert.ToInt32(row["SectionId"].ToString()),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                usedApp = Convert.ToString(row["UsedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = row["RollNo"] == DBNull.Value || row["RollNo"] == null ? 0 : Convert.ToInt32(row["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                SentSMS = Convert.ToString(row["SentSMS"]),
                                Absent = row["Absent"] == DBNull.Value || row["Absent"] == null ? 0 : Convert.ToInt32(row["Absent"].ToString()),
                                Persent = row["Persent"] == DBNull.Value || row["Persent"] == null ? 0 : Convert.ToInt32(row["Persent"].ToString()),
                                Leave = row["Leave"] == DBNull.Value || row["Leave"] == null ? 0 : Convert.ToInt32(row["Leave"].ToString()),
                                Holiday = row["Holiday"] == DBNull.Value || row["Holiday"] == null ? 0 : Convert.ToInt32(row["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(row["LeaveResion"]),
                                status = Convert.ToString(row["status"]),
                                GameLeave = row["GameLeave"] == DBNull.Value || row["GameLeave"] == null ? 0 : Convert.ToInt32(row["GameLeave"].ToString()),
                                SummerVacation = row["SummerVacation"] == DBNull.Value || row["SummerVacation"] == null ? 0 : Convert.ToInt32(row["SummerVacation"].ToString()),
                                Pending = row["Pending"] == DBNull.Value || row["Pending"] == null ? 0 : Convert.ToInt32(row["Pending"].ToString()),
                                PeriodId = row["PeriodId"] == DBNull.Value || row["PeriodId"] == null ? 0 : Convert.ToInt32(row["PeriodId"].ToString()),
                                SubjectId = row["SubjectId"] == DBNull.Value || row["SubjectId"] == null ? 0 : Convert.ToInt32(row["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(row["PeriodName"]),
                                SubjectName = Convert.ToString(row["SubjectName"])
                            });
                    }
                    else
                    {

                        objResponseAttendance.responseMessage = "Student record not exist in database";
                    }

                }
                objResponseAttendance.responseMessage = "Show Student Attendance Record";
                // The list is wrapped whether or not rows came back. With an empty first table it
                // is an empty list.
                List<AttendanceBo> attendance = new List<AttendanceBo>();
                attendance.Add(new AttendanceBo
                {
                    StudentAttendanceList = objStudentAttendanceRecord
                });
                // responseCode takes @Rcode on both the empty and non-empty paths. RecordCount is
                // the first table's row count, which is 0 when nothing matched.
                objResponseAttendance.responseCode = Rcode;
                objResponseAttendance.RecordCount = objDataSet.Tables[0].Rows.Count;
                objResponseAttendance.responseObject = attendance;
            }

            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Exceptions come from the settings lookup, date parsing, the call or a NULL in an
                // unguarded column. In each case the caller gets code "0" and the exception's
                // message.
                objResponseAttendance.responseCode = "0";
                objResponseAttendance.responseMessage = ex.Message;
            }
            return objResponseAttendance;
        }

        /// <summary>
        /// GetStudentAbsendRecord fills a local list of its own, not this property.
        /// </summary>
        public List<AbsentStudentList> objAbsentStudentList { get; set; }

        /// <summary>
        /// Returns per-student rows for a class, section and branch between two dates. Each row
        /// carries an IsAbsent value and the branch's display name, address lines, contact number,
        /// logo and email. Both dates are required. The rows go into absentStudentList of the
        /// single AttendanceBo, not StudentAttendanceList, so callers must read that member.
        /// </summary>
        public ResponseAttendance GetStudentAbsendRecord(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance objResponseAttendance = new ResponseAttendance();
            try
            {
                Hashtable hst;
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] arrTableName = { "Student Master" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                spParams.Add("@SectionId", DbType.Int32, objAttendanceBo.sectionId, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                // Both dates are parsed before the procedure runs. A null or non-dd-MM-yyyy value
                // throws, and the catch returns code "0" without querying.
                DateTime fromdate = DateTime.ParseExact(objAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime todate = DateTime.ParseExact(objAttendanceBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spParams.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spParams.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name has no schema prefix, so SQL Server resolves it through the
                // login's default schema. The other methods in this file name the RALVINEX schema.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentAbsendRecord", objDataSet, arrTableName, spParams);
                string Rcode, Rmessage;
                Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<AbsentStudentList> objAbsentStudentList = new List<AbsentStudentList>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Every column is read with Convert.ToString, including StudentId, RollNo
                        // and the dates. A NULL becomes an empty string, so no value conversion
                        // here can throw; only a missing column does. A DateTime column is turned
                        // into text in the current culture's format, not yyyy-MM-dd.
                        foreach (DataRow row in objDataSet.Tables[0].Rows)
                            objAbsentStudentList.Add(new AbsentStudentList
                            {
                                StudentId = Convert.ToString(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                RollNo = Convert.ToString(row["RollNo"]),
                                DisplayBranchName = Convert.ToString(row["DisplayBranchName"]),
                                BranchAddressLine2 = Convert.ToString(row["BranchAddressLine2"]),
                                BranchAddressLine1 = Convert.ToString(row["BranchAddressLine1"]),
                                BranchAddressLine3 = Convert.ToString(row["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(row["BranchAddressLine4"]),
                                BranchContactNo = Convert.ToString(row["BranchContactNo"]),
                                BranchLogo = Convert.ToString(row["BranchLogo"]),
                                EmailId = Convert.ToString(row["EmailId"]),
                                IsAbsent = Convert.ToString(row["IsAbsent"]),
                                FromDate = Convert.ToString(row["FromDate"]),
                                ToDate = Convert.ToString(row["ToDate"]),
                                TodayDate = Convert.ToString(row["TodayDate"])
                            });
                        // On success the message, code and record count all come from this call.
                        // The code and message are the procedure's outputs, and RecordCount is the
                        // first table's row count.
                        objResponseAttendance.responseMessage = Rmessage;
                        List<AttendanceBo> attendance = new List<AttendanceBo>();
                        attendance.Add(new AttendanceBo
                        {
                            absentStudentList = objAbsentStudentList
                        });
                        objResponseAttendance.responseCode = Rcode;
                        objResponseAttendance.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAttendance.responseObject = attendance;
                    }
                    else
                    {
                        // An empty result sets code "0" and RecordCount 0 and leaves
                        // responseObject unset. This is the same code the catch uses.
                        objResponseAttendance.responseMessage = "Student record not exist in database";
                        objResponseAttendance.responseCode = "0";
                        objResponseAttendance.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseAttendance.responseCode = "0";
                // Any failure, from the settings lookup to row mapping, is reported as code "0"
                // with the exception's message.
                objResponseAttendance.responseMessage = ex.Message;
            }
            return objResponseAttendance;
        }
    }
}
