/*
 * Reads or saves subject- and period-level student attendance through one stored procedure, with
 * the branch chosen by the request's Action value ("save", "get" or "date"). The request's
 * sections and student rows are first copied into DataTables. On save, absent students of a fixed
 * set of branch ids are sent through sendSMSandNotification, and its first table is merged back
 * before the whole set goes to the procedure as a table-valued parameter. Each of the three
 * actions sends the same parameter names, with the ones it does not use set to DBNull. The
 * procedure's first result table is mapped to StudentAttendanceRecord objects and returned in a
 * ResponseAttendance together with the procedure's output code and message.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Collections.Generic;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.CommonClass;
using dal;

namespace BusinessLayer.RALVINEX.API
{
    public partial class Attendance
    {
        /// <summary>
        /// Never throws to the caller. Any exception, such as a bad date string, a missing
        /// Application setting or a DBNull in a non-nullable result column, is caught and turned
        /// into a response with responseCode "0" and the exception message.
        /// </summary>
        public ResponseAttendance SaveStudentAttendanceWithSubjectIdandPeriodId_New(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();
            try
            {
                // Rows of this table feed the @SectionList structured parameter in all three
                // actions, so its column order must match the table type the procedure expects.
                DataTable dtSectionList = new DataTable();
                dtSectionList.Columns.Add("RowNo");
                dtSectionList.Columns.Add("SectionId");

                // Columns are added without a type, so each is a string column. Rows are later
                // filled by position, so the order here must match the 29 values in each Rows.Add
                // call below. For example, item.RollNo lands in the column spelled "RoleNo".
                DataTable dtstudentList = new DataTable();
                dtstudentList.Columns.Add("studentId");
                dtstudentList.Columns.Add("StudentName");
                dtstudentList.Columns.Add("FatherName");
                dtstudentList.Columns.Add("RoleNo");
                dtstudentList.Columns.Add("EnrollmentNo");
                dtstudentList.Columns.Add("ClassName");
                dtstudentList.Columns.Add("classId");
                dtstudentList.Columns.Add("sectionName");
                dtstudentList.Columns.Add("sectionId");
                dtstudentList.Columns.Add("MobileNo1");
                dtstudentList.Columns.Add("MobileNo2");
                dtstudentList.Columns.Add("usedApp");
                dtstudentList.Columns.Add("UsedSMS");
                dtstudentList.Columns.Add("RALVINEX");
                dtstudentList.Columns.Add("persent");
                dtstudentList.Columns.Add("absent");
                dtstudentList.Columns.Add("holiday");
                dtstudentList.Columns.Add("leave");
                dtstudentList.Columns.Add("leaveResion");
                dtstudentList.Columns.Add("Message");
                dtstudentList.Columns.Add("SentMessageTemplate");
                dtstudentList.Columns.Add("title");
                dtstudentList.Columns.Add("smsResponse");
                dtstudentList.Columns.Add("sentSMS");
                dtstudentList.Columns.Add("sentNotification");
                dtstudentList.Columns.Add("NotificationResponse");
                dtstudentList.Columns.Add("GameLeave");
                dtstudentList.Columns.Add("SummerVacation");
                dtstudentList.Columns.Add("Pending");

                // Clone copies only the schema, so this table starts empty but has the same 29
                // columns. Absent students that are due a message go here instead of into
                // dtstudentList.
                DataTable dtstudentListforSendSms = dtstudentList.Clone();

                // Branch ids for which absent students are split off for messaging. For any other
                // branch, every student row goes into dtstudentList.
                Int32[] arrbranch = { 1607, 1622, 1623, 1624, 1628, 1629, 1630, 1631, 1632, 1653, 1655, 1674, 1712, 1713, 1714, 1715, 1716, 1717, 1718, 1719, 1720, 1721, 1722 };
                // RowNo is numbered from 1 in request order. For example, sections 5 and 9 become
                // rows (1, 5) and (2, 9).
                int rcount = 1;
                foreach (var item in objAttendanceBo.SectionList)
                {
                    dtSectionList.Rows.Add(rcount, item.SectionId);
                    rcount++;
                }
                // Each student lands in exactly one of the two tables. It goes to
                // dtstudentListforSendSms only when the branch is listed and Absent equals 1
                // exactly; every other student goes to dtstudentList.
                foreach (var item in objAttendanceBo.StudentAttendanceList)
                {
                    if (arrbranch.Contains(objAttendanceBo.BranchId) && item.Absent == 1)
                    {
                        // The two empty strings fill the smsResponse and NotificationResponse
                        // columns, which start blank for every row.
                        dtstudentListforSendSms.Rows.Add(item.StudentId, item.StudentName, item.FatherName,
                        item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId,
                        item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Persent,
                        item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);

                    }
                    else
                    {
                        dtstudentList.Rows.Add(item.StudentId, item.StudentName, item.FatherName,
                        item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId,
                        item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Persent,
                        item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);


                    }
                }
                DataSet dsCheckSMS = new DataSet();
                DataTable dtFinal = new DataTable();
                // Reads the connection string from the "Setting" Hashtable in HttpContext
                // application state. If there is no current HTTP context or no such entry, a
                // NullReferenceException follows and is turned into a failure response.
                CommandExecutor commandExecutor = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                DataSet dsAttendance = new DataSet();
                // The one table name here is passed to ExecuteDataSet along with dsAttendance.
                string[] av = { "Student Master 3" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // @Action is always sent. If Action is none of "save", "get" or "date", no other
                // input parameter is added and the procedure is still called with only @Action and
                // the two output parameters.
                spParam.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);
                if(objAttendanceBo.Action == "save")
                {
                    // Rows that were not split off for messaging make up the base of the
                    // table-valued parameter, in the shape returned by
                    // returndbExecutableColumnOnly.
                    dtFinal = returndbExecutableColumnOnly(dtstudentList);
                    // The branch test is repeated because, for other branches, the messaging table
                    // is always empty. The row count check skips the messaging call when no
                    // student in a listed branch is absent.
                    if (arrbranch.Contains(objAttendanceBo.BranchId) && dtstudentListforSendSms.Rows.Count > 0)
                    {
                        // The table returned first by sendSMSandNotification is merged back into
                        // dtFinal in the same executable-column shape. This way the absent
                        // students are saved together with everyone else in one procedure call.
                        dsCheckSMS = sendSMSandNotification(dtstudentListforSendSms, objAttendanceBo.ComposeSMSOption, objAttendanceBo.PageName, objAttendanceBo.SentType, objAttendanceBo.BranchId);
                        dtFinal.Merge(returndbExecutableColumnOnly(dsCheckSMS.Tables[0]));
                    }
                    // Save does not use a date range, so both range parameters are sent as DBNull.
                    // This keeps the parameter set the same as in the other actions.
                    spParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                    spParam.AddSQL("@SectionList", SqlDbType.Structured, dtSectionList, ParameterDirection.Input);
                    spParam.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                    spParam.Add("@PeriodId", DbType.Int32, objAttendanceBo.PeriodId, ParameterDirection.Input);
                    spParam.Add("@SubjectId", DbType.Int32, objAttendanceBo.SubjectId, ParameterDirection.Input);
                    spParam.Add("@UserId", DbType.Int32, objAttendanceBo.CreatedBy, ParameterDirection.Input);
                   
                    spParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // TodayDate must be exactly in dd-MM-yyyy form, or ParseExact throws a
                    // FormatException and nothing is saved. It is reformatted to yyyy-MM-dd and
                    // sent as a string, not a DateTime.
                    DateTime dt = DateTime.ParseExact(objAttendanceBo.TodayDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParam.Add("@Todaydate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParam.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtFinal, ParameterDirection.Input);
                }
                else if(objAttendanceBo.Action== "get")
                {
                    // For "get", dtFinal is sent empty, but it must still have a column set so the
                    // structured parameter can be built. This shape is not the student-list shape:
                    // it keeps only attendance and messaging fields and adds MobileNo.
                    dtFinal.Columns.Add("studentId");
                    dtFinal.Columns.Add("persent");
                    dtFinal.Columns.Add("absent");
                    dtFinal.Columns.Add("holiday");
                    dtFinal.Columns.Add("leave");
                    dtFinal.Columns.Add("leaveResion");
                    dtFinal.Columns.Add("Message");
                    dtFinal.Columns.Add("SentMessageTemplate");
                    dtFinal.Columns.Add("title");
                    dtFinal.Columns.Add("smsResponse");
                    dtFinal.Columns.Add("sentSMS");
                    dtFinal.Columns.Add("sentNotification");
                    dtFinal.Columns.Add("NotificationResponse");
                    dtFinal.Columns.Add("MobileNo");
                    dtFinal.Columns.Add("GameLeave");
                    dtFinal.Columns.Add("SummerVacation");
                    dtFinal.Columns.Add("Pending");
                    // For "get", only the branch and the section list carry values. Every other
                    // input is sent as DBNull.
                    spParam.Add("@PeriodId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.AddSQL("@SectionList", SqlDbType.Structured, dtSectionList, ParameterDirection.Input);
                    spParam.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);

                    spParam.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@Todaydate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtFinal, ParameterDirection.Input);
                }
                else if(objAttendanceBo.Action == "date")
                {
                    // Same empty 17-column table as in the "get" action. It is sent only so the
                    // structured parameter is present.
                    dtFinal.Columns.Add("studentId");
                    dtFinal.Columns.Add("persent");
                    dtFinal.Columns.Add("absent");
                    dtFinal.Columns.Add("holiday");
                    dtFinal.Columns.Add("leave");
                    dtFinal.Columns.Add("leaveResion");
                    dtFinal.Columns.Add("Message");
                    dtFinal.Columns.Add("SentMessageTemplate");
                    dtFinal.Columns.Add("title");
                    dtFinal.Columns.Add("smsResponse");
                    dtFinal.Columns.Add("sentSMS");
                    dtFinal.Columns.Add("sentNotification");
                    dtFinal.Columns.Add("NotificationResponse");
                    dtFinal.Columns.Add("MobileNo");
                    dtFinal.Columns.Add("GameLeave");
                    dtFinal.Columns.Add("SummerVacation");
                    dtFinal.Columns.Add("Pending");
                    // Both range ends must be exactly in dd-MM-yyyy form and are sent as
                    // yyyy-MM-dd strings. A malformed value throws before the procedure runs. The
                    // order of the two dates is not checked here.
                    DateTime fromdateIST = DateTime.ParseExact(objAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime todateIST = DateTime.ParseExact(objAttendanceBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParam.Add("@FromDate", DbType.String,fromdateIST.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParam.Add("@ToDate", DbType.String, todateIST.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParam.Add("@PeriodId", DbType.Int32, objAttendanceBo.PeriodId, ParameterDirection.Input);
                    spParam.Add("@SubjectId", DbType.Int32, objAttendanceBo.SubjectId, ParameterDirection.Input);
                    spParam.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                    spParam.AddSQL("@SectionList", SqlDbType.Structured, dtSectionList, ParameterDirection.Input);
                    spParam.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);

                    // The date action filters by range, period, subject, class, sections and
                    // branch. It sends no user, IP address or single day.
                    spParam.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@Todaydate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtFinal, ParameterDirection.Input);

                }
                // The output parameters are added after the action-specific inputs, so every
                // action reads @Rcode and @Rmessage the same way. The seed values 0 and "" are
                // only placeholders until the procedure sets them.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddStudentAttendanceWithSubjectIdandPeriodId_New", dsAttendance, av, spParam);
                // Convert.ToString turns a null output into an empty string, so rCode and rMessage
                // are never null.
                string rCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));


                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                // dsAttendance is created above, so this check always passes. Tables[0] is then
                // read directly, which means a procedure that returns no result set throws
                // IndexOutOfRangeException, and that ends up in the catch block.
                if (dsAttendance != null)
                {
                    if (dsAttendance.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsAttendance.Tables[0].Rows)
                        {
                            // Plain Convert.ToInt32 calls throw on a DBNull column, such as
                            // RollNo, Absent or Pending, and that fails the whole request. Only
                            // PeriodId and SubjectId are mapped to 0 when null. DataRow lookups
                            // fall back to case-insensitive matching, so "classId" still finds a
                            // column named ClassId.
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord()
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
                                Pending= Convert.ToInt32(row["Pending"]),
                                PeriodId = row["PeriodId"] == DBNull.Value || row["PeriodId"] == null ? 0 : Convert.ToInt32(row["PeriodId"].ToString()),
                                SubjectId = row["SubjectId"] == DBNull.Value || row["SubjectId"] == null ? 0 : Convert.ToInt32(row["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(row["PeriodName"]),
                                SubjectName = Convert.ToString(row["SubjectName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                            });
                        }
                        // The records are wrapped in a single AttendanceBo inside a list, so
                        // callers find every student under
                        // responseObject[0].StudentAttendanceList.
                        var lst = new List<AttendanceBo>();
                        lst.Add(new AttendanceBo()
                        {
                            StudentAttendanceList = objStudentAttendanceRecord
                        });
                        // On this path the procedure's own code and message are returned.
                        // RecordCount equals the number of mapped rows.
                        response.responseCode = rCode;
                        response.responseMessage = rMessage;
                        response.RecordCount = dsAttendance.Tables[0].Rows.Count;
                        response.responseObject = lst;
                    }
                    else
                    {
                        // When the procedure returns an empty table, its output code and message
                        // are ignored. The response reports code "0" and leaves responseObject
                        // unset.
                        response.responseMessage = "Student record not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure shape is the same as for an empty result, code "0", so callers tell
                // the two apart only by responseMessage.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
