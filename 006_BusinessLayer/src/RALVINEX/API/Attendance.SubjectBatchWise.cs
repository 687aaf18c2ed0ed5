/*
 * Two entry points handle subject-wise and batch-wise student attendance. Each makes one stored
 * procedure call and maps the first result table into StudentAttendanceRecord objects inside a
 * ResponseAttendance. SaveStudentAttendanceWithSubjectIdandBatchId serves three actions through
 * one procedure: "save" writes the submitted attendance, first sending SMS or notifications for
 * absentees in a fixed set of branches, while "get" and "date" read records back.
 * getstudentforAttendanceWithSubjectIdandBatchId loads the student list for a class, section,
 * subject, period, batch and optional date. Both read the connection string from the
 * application-level "Setting" hashtable, and both turn any exception into responseCode "0" with
 * the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public partial class Attendance
    {
        public ResponseAttendance  SaveStudentAttendanceWithSubjectIdandBatchId(AttendanceBo objAttendanceBo)
        {
            // Created before the try so the catch block can fill it; any field a path does not
            // assign keeps its default.
            ResponseAttendance response = new ResponseAttendance();
            try
            {
                // Rows for the @SectionList structured parameter: a 1-based running number paired
                // with each section id, in the order SectionList supplies them.
                DataTable dtrowNo = new DataTable();
                dtrowNo.Columns.Add("RowNo");
                dtrowNo.Columns.Add("SectionId");

                // Columns are untyped, so they hold strings, and positional: the Rows.Add calls
                // below fill them by index. Adding, removing or reordering a column here shifts
                // every value after it. The column "RoleNo" receives RollNo.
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
                dtAttendance.Columns.Add("GameLeave");
                dtAttendance.Columns.Add("SummerVacation");
                dtAttendance.Columns.Add("Pending");

                // Clone copies the column layout but no rows, so absentees can be collected
                // separately under the same positional schema.
                DataTable dtAbsentAttendance = dtAttendance.Clone();

                // Branch ids for which absentee SMS and notifications are sent at save time; the
                // checks below test the request's BranchId against this list.
                int[] branchWhichUseCutOfSMS = { 1607, 1622, 1623, 1624, 1628, 1629, 1630, 1631,1632,1653,1655,1674,1712,1713,1714,1715,1716,1717,1718,1719,1720,1721,1722,1756,1767,1768, 1769,1770,1824,1825,1826,1827,1828,1829,1830,1831,1832,1833,1834,1835,1836,1837,1838};


                // Example: a SectionList holding section ids 12 and 15 produces rows (1, 12) and
                // (2, 15).
                int j = 1;
                foreach (var item in objAttendanceBo.SectionList)
                {
                    dtrowNo.Rows.Add(j, item.SectionId);
                    j++;
                }
            
                // Every student goes into dtAttendance. An absentee (Absent == 1) in a listed
                // branch is also copied into dtAbsentAttendance. The smsResponse and
                // NotificationResponse slots start as empty strings; the values list is 29 long to
                // match the 29 columns.
                foreach (var item in objAttendanceBo.StudentAttendanceList)
                {
                    if (branchWhichUseCutOfSMS.Contains(objAttendanceBo.BranchId) && item.Absent == 1)
                    {
                        dtAbsentAttendance.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Persent, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title
                                               , "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                    }
                    dtAttendance.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Persent, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title
                                                 , "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }

                // Holds the SMS step's output; it is only filled on a same-day save for a listed
                // branch.
                DataSet dssmsres = new DataSet();


                // Stays without columns unless the "get" or "date" branch adds them.
                DataTable dtsmstblv3 = new DataTable();

                Hashtable ht = new Hashtable();
                // The connection string comes from the "Setting" hashtable in Application state. A
                // missing HttpContext or entry throws here and is reported through the catch
                // block.
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet resultDataSetAttendance = new DataSet();
                // Name given to the first result table of the procedure call.
                string[] ntblAttendance = { "Student Master" };

                SpParameters pAttendance = new SpParameters(RdbmsType.SqlServer);
                // @Action selects the procedure's behaviour. An Action other than "save", "get" or
                // "date" sends only @Action plus the two output parameters.
                pAttendance.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);
                if (objAttendanceBo.Action == "save")
                {
                    // The table is replaced by whatever column set returndbExecutableColumnOnly
                    // returns. The SMS output goes through the same call before merging, so both
                    // tables share that layout.
                    dtAttendance = returndbExecutableColumnOnly(dtAttendance);

                    DateTime today = DateTime.Today;
                    // TodayDate must be exactly dd-MM-yyyy. Any other shape throws FormatException
                    // before the procedure runs, so nothing is saved.
                    DateTime UploadedDate = DateTime.ParseExact(objAttendanceBo.TodayDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    // SMS and notifications go out only for listed branches, only when there is at
                    // least one absentee, and only when the uploaded date equals the server's
                    // current date, so back-dated saves send nothing. The first table of the
                    // result is merged into the rows sent to the procedure.
                    if (branchWhichUseCutOfSMS.Contains(objAttendanceBo.BranchId) == true && dtAbsentAttendance.Rows.Count > 0 && UploadedDate.Date == today)
                    {
                        dssmsres = sendSMSandNotification(dtAbsentAttendance, objAttendanceBo.ComposeSMSOption, objAttendanceBo.PageName, objAttendanceBo.SentType, objAttendanceBo.BranchId);
                        dtAttendance.Merge(returndbExecutableColumnOnly(dssmsres.Tables[0]));
                    }


                    pAttendance.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pAttendance.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pAttendance.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                    // The section list built above is sent in all three actions.
                    pAttendance.AddSQL("@SectionList", SqlDbType.Structured, dtrowNo, ParameterDirection.Input);
                    pAttendance.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                    pAttendance.Add("@PeriodId", DbType.Int32, objAttendanceBo.PeriodId, ParameterDirection.Input);
                    pAttendance.Add("@BatchId", DbType.Int32, objAttendanceBo.BatchId, ParameterDirection.Input);
                    pAttendance.Add("@SubjectId", DbType.Int32, objAttendanceBo.SubjectId, ParameterDirection.Input);
                    pAttendance.Add("@UserId", DbType.Int32, objAttendanceBo.CreatedBy, ParameterDirection.Input);
                    pAttendance.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // Sent as a yyyy-MM-dd string, so the day, month and year from the dd-MM-yyyy
                    // input reach the procedure in reverse order.
                    pAttendance.Add("@Todaydate", DbType.String, UploadedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    pAttendance.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtAttendance, ParameterDirection.Input);
                }
                else if (objAttendanceBo.Action == "get")
                {
                    // Reading actions pass no attendance rows. The structured
                    // @tpMarkAttendanceHistory parameter is still supplied, as a table with this
                    // column set and no rows.
                    dtsmstblv3.Columns.Add("studentId");
                    dtsmstblv3.Columns.Add("persent");
                    dtsmstblv3.Columns.Add("absent");
                    dtsmstblv3.Columns.Add("holiday");
                    dtsmstblv3.Columns.Add("leave");
                    dtsmstblv3.Columns.Add("leaveResion");
                    dtsmstblv3.Columns.Add("Message");
                    dtsmstblv3.Columns.Add("SentMessageTemplate");
                    dtsmstblv3.Columns.Add("title");
                    dtsmstblv3.Columns.Add("smsResponse");
                    dtsmstblv3.Columns.Add("sentSMS");
                    dtsmstblv3.Columns.Add("sentNotification");
                    dtsmstblv3.Columns.Add("NotificationResponse");
                    dtsmstblv3.Columns.Add("MobileNo");
                    dtsmstblv3.Columns.Add("GameLeave");
                    dtsmstblv3.Columns.Add("SummerVacation");
                    dtsmstblv3.Columns.Add("Pending");

                    // For "get", only the branch id and the section list carry values. Batch,
                    // subject, class, dates, user, IP and the upload date are all sent as DBNull.
                    pAttendance.Add("@BatchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pAttendance.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pAttendance.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pAttendance.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pAttendance.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pAttendance.AddSQL("@SectionList", SqlDbType.Structured, dtrowNo, ParameterDirection.Input);
                    pAttendance.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                    pAttendance.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pAttendance.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pAttendance.Add("@Todaydate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pAttendance.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtsmstblv3, ParameterDirection.Input);
                }
                else if (objAttendanceBo.Action == "date")
                {
                    // Same row-less table as in the "get" branch.
                    dtsmstblv3.Columns.Add("studentId");
                    dtsmstblv3.Columns.Add("persent");
                    dtsmstblv3.Columns.Add("absent");
                    dtsmstblv3.Columns.Add("holiday");
                    dtsmstblv3.Columns.Add("leave");
                    dtsmstblv3.Columns.Add("leaveResion");
                    dtsmstblv3.Columns.Add("Message");
                    dtsmstblv3.Columns.Add("SentMessageTemplate");
                    dtsmstblv3.Columns.Add("title");
                    dtsmstblv3.Columns.Add("smsResponse");
                    dtsmstblv3.Columns.Add("sentSMS");
                    dtsmstblv3.Columns.Add("sentNotification");
                    dtsmstblv3.Columns.Add("NotificationResponse");
                    dtsmstblv3.Columns.Add("MobileNo");
                    dtsmstblv3.Columns.Add("GameLeave");
                    dtsmstblv3.Columns.Add("SummerVacation");
                    dtsmstblv3.Columns.Add("Pending");

                    // FromDate and ToDate follow the same dd-MM-yyyy rule as TodayDate and are
                    // sent as yyyy-MM-dd strings. Unlike "get", this branch passes batch, subject
                    // and class through.
                    DateTime FromDate = DateTime.ParseExact(objAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objAttendanceBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    pAttendance.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    pAttendance.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    pAttendance.Add("@BatchId", DbType.Int32, objAttendanceBo.BatchId, ParameterDirection.Input);
                    pAttendance.Add("@SubjectId", DbType.Int32, objAttendanceBo.SubjectId, ParameterDirection.Input);
                    pAttendance.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                    pAttendance.AddSQL("@SectionList", SqlDbType.Structured, dtrowNo, ParameterDirection.Input);
                    pAttendance.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                    pAttendance.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pAttendance.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pAttendance.Add("@Todaydate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pAttendance.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtsmstblv3, ParameterDirection.Input);

                }

                // Output parameters are read back after the call; @Rcode is converted to a string
                // for responseCode.
                pAttendance.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pAttendance.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // One procedure serves all three actions, and its first result table is mapped
                // below whichever action ran.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[AddStudentAttendanceWithSubjectIdandBatchId_10March2026]", resultDataSetAttendance, ntblAttendance, pAttendance);

                string result_status_cd = Convert.ToString(pAttendance.GetOutputParamValue("@Rcode"));
                string result_status_msg = Convert.ToString(pAttendance.GetOutputParamValue("@Rmessage"));

                // Stays empty when the first table has no rows.
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (resultDataSetAttendance != null)
                {
                    if (resultDataSetAttendance.Tables[0].Rows.Count > 0)
                    {
                        // Only BatchId and SubjectId map DBNull to 0. The other integer columns go
                        // straight through Convert.ToInt32, so a DBNull in them throws and the
                        // whole call reports the exception instead.
                        foreach (DataRow item in resultDataSetAttendance.Tables[0].Rows)
                        {
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                ClassId = Convert.ToInt32(item["classId"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                SectionId = Convert.ToInt32(item["SectionId"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                MobileNo2 = Convert.ToString(item["MobileNo2"]),
                                usedApp = Convert.ToString(item["UsedApp"]),
                                UsedSMS = Convert.ToString(item["UsedSMS"]),
                                RALVINEX = Convert.ToString(item["RALVINEX"]),
                                RollNo = Convert.ToInt32(item["RollNo"]),
                                EnrollmentNo = Convert.ToString(item["EnrollmentNo"]),
                                SentSMS = Convert.ToString(item["SentSMS"]),
                                SMSResponse = Convert.ToString(item["SMSResponse"]),
                                SentMessageTemplate = Convert.ToString(item["SentMessageTemplate"]),
                                SentNotification = Convert.ToString(item["SentNotification"]),
                                NotificationResponse = Convert.ToString(item["NotificationResponse"]),
                                Message = Convert.ToString(item["Message"]),
                                Absent = Convert.ToInt32(item["Absent"]),
                                Persent = Convert.ToInt32(item["Persent"]),
                                Leave = Convert.ToInt32(item["Leave"]),
                                Holiday = Convert.ToInt32(item["Holiday"]),
                                LeaveResion = Convert.ToString(item["LeaveResion"]),
                                status = Convert.ToString(item["status"]),
                                UploadDate = Convert.ToString(item["UploadDate"]),
                                GameLeave = Convert.ToInt32(item["GameLeave"]),
                                SummerVacation = Convert.ToInt32(item["SummerVacation"]),
                                Pending = Convert.ToInt32(item["Pending"]),
                                BatchId = item["BatchId"] == DBNull.Value || item["BatchId"] == null ? 0 : Convert.ToInt32(item["BatchId"].ToString()),
                                SubjectId = item["SubjectId"] == DBNull.Value || item["SubjectId"] == null ? 0 : Convert.ToInt32(item["SubjectId"].ToString()),
                                BatchName = Convert.ToString(item["BatchName"]),
                                SubjectName = Convert.ToString(item["SubjectName"]),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                            });
                        }

                        // The records are wrapped in a single AttendanceBo inside a list, the
                        // shape responseObject carries in both methods.
                        List<AttendanceBo> objmarkAttendanceBo = new List<AttendanceBo>();
                        objmarkAttendanceBo.Add(new AttendanceBo
                        {
                            StudentAttendanceList = objStudentAttendanceRecord
                        });

                        // This is the only path on which @Rcode and @Rmessage reach the caller.
                        response.responseCode = result_status_cd;
                        response.responseMessage = result_status_msg;
                        response.RecordCount = resultDataSetAttendance.Tables[0].Rows.Count;
                        response.responseObject = objmarkAttendanceBo;
                    }
                    else
                    {
                        // With no rows, the procedure's @Rcode and @Rmessage are ignored and
                        // responseObject is not assigned here.
                        response.responseMessage = "Student record not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace();
                // Every failure, whether in parsing, connection, procedure or mapping, comes back
                // as code "0" with the exception text rather than being rethrown.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Loads students for one class, section, subject, period and batch, plus an optional date.
        /// Unlike the save method, it fills responseCode, RecordCount and responseObject even when
        /// no rows come back. Callers then get a list holding one AttendanceBo with an empty
        /// StudentAttendanceList rather than no object.
        /// </summary>
        public ResponseAttendance getstudentforAttendanceWithSubjectIdandBatchId(AttendanceBo objectAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();
            try
            {
                // The request values are copied into nullable locals. Only ClassId is tested for a
                // value; the others are handed to SpParameters as they are.
                Int32? branchId = null, ClassId = null, SectionId = null, SubjectId = null, PeriodId = null, BatchId = null;
                branchId = objectAttendanceBo.BranchId;
                ClassId = objectAttendanceBo.ClassId;
                SectionId = objectAttendanceBo.SectionId;
                SubjectId = objectAttendanceBo.SubjectId;
                PeriodId = objectAttendanceBo.PeriodId;
                BatchId = objectAttendanceBo.BatchId;
                Hashtable ht = new Hashtable();
                CommandExecutor l_ce = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet usdate = new DataSet();
                string[] ntblus = { "Student Master" };


                SpParameters p4 = new SpParameters(RdbmsType.SqlServer);
                if (ClassId.HasValue)
                {
                    p4.Add("@ClassId", DbType.Int32, ClassId, ParameterDirection.Input);
                }
                else
                {
                    p4.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // An empty or null date is sent as DBNull. Otherwise the dd-MM-yyyy string is
                // parsed, throwing FormatException on any other shape, and sent as yyyy-MM-dd.
                if (!string.IsNullOrEmpty(objectAttendanceBo.date))
                {

                    DateTime dt = DateTime.ParseExact(objectAttendanceBo.date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    p4.Add("@date", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    p4.Add("@date", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }


                p4.Add("@SectionId", DbType.Int32, SectionId, ParameterDirection.Input);
                p4.Add("@SubjectId", DbType.Int32, SubjectId, ParameterDirection.Input);
                p4.Add("@PeriodId", DbType.Int32, PeriodId, ParameterDirection.Input);
                p4.Add("@BatchId", DbType.Int32, BatchId, ParameterDirection.Input);
                p4.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                p4.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p4.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The result lands in usdate, whose first table is the "Student Master" one mapped
                // below.
                l_ce.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[getstudentforAttendanceWithSubjectIdandBatchId_10March2026]", usdate, ntblus, p4);

                string result_status_cd = Convert.ToString(p4.GetOutputParamValue("@Rcode"));
                string result_status_msg = Convert.ToString(p4.GetOutputParamValue("@Rmessage"));
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (usdate != null)
                {
                    if (usdate.Tables[0].Rows.Count > 0)
                    {

                        // This mapping is more tolerant than the save method's. SectionId, RollNo,
                        // Absent, Persent, Leave, Holiday, GameLeave, SummerVacation, Pending,
                        // BatchId and SubjectId all map DBNull to 0. StudentId and ClassId are the
                        // only integer columns converted directly. SMS and notification response
                        // fields, Message and UploadDate are not read here.
                        foreach (DataRow item in usdate.Tables[0].Rows)
                        {
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                ClassId = Convert.ToInt32(item["classId"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                SectionId = item["SectionId"] == DBNull.Value || item["SectionId"] == null ? 0 : Convert.ToInt32(item["SectionId"].ToString()),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                MobileNo2 = Convert.ToString(item["MobileNo2"]),
                                usedApp = Convert.ToString(item["UsedApp"]),
                                UsedSMS = Convert.ToString(item["UsedSMS"]),
                                RALVINEX = Convert.ToString(item["RALVINEX"]),
                                RollNo = item["RollNo"] == DBNull.Value || item["RollNo"] == null ? 0 : Convert.ToInt32(item["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),

                                EnrollmentNo = Convert.ToString(item["EnrollmentNo"]),
                                SentSMS = Convert.ToString(item["SentSMS"]),
                                Absent = item["Absent"] == DBNull.Value || item["Absent"] == null ? 0 : Convert.ToInt32(item["Absent"].ToString()),
                                Persent = item["Persent"] == DBNull.Value || item["Persent"] == null ? 0 : Convert.ToInt32(item["Persent"].ToString()),
                                Leave = item["Leave"] == DBNull.Value || item["Leave"] == null ? 0 : Convert.ToInt32(item["Leave"].ToString()),
                                Holiday = item["Holiday"] == DBNull.Value || item["Holiday"] == null ? 0 : Convert.ToInt32(item["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(item["LeaveResion"]),
                                status = Convert.ToString(item["status"]),
                                GameLeave = item["GameLeave"] == DBNull.Value || item["GameLeave"] == null ? 0 : Convert.ToInt32(item["GameLeave"].ToString()),
                                SummerVacation = item["SummerVacation"] == DBNull.Value || item["SummerVacation"] == null ? 0 : Convert.ToInt32(item["SummerVacation"].ToString()),
                                Pending = item["Pending"] == DBNull.Value || item["Pending"] == null ? 0 : Convert.ToInt32(item["Pending"].ToString()),
                                BatchId = item["BatchId"] == DBNull.Value || item["BatchId"] == null ? 0 : Convert.ToInt32(item["BatchId"].ToString()),
                                SubjectId = item["SubjectId"] == DBNull.Value || item["SubjectId"] == null ? 0 : Convert.ToInt32(item["SubjectId"].ToString()),
                                BatchName = Convert.ToString(item["BatchName"]),
                                SubjectName = Convert.ToString(item["SubjectName"]),
                            });
                        }

                        // Only the message depends on whether rows came back; the code comes from
                        // @Rcode either way.
                        response.responseMessage = "Show Student Attendance Record";

                    }
                    else
                    {
                        response.responseMessage = "Student record not exist in database";

                    }
                }

                List<AttendanceBo> objAttendanceBo = new List<AttendanceBo>();
                objAttendanceBo.Add(new AttendanceBo
                {
                    StudentAttendanceList = objStudentAttendanceRecord
                });

                // Unlike the save path, @Rcode is reported even when no rows came back, while
                // @Rmessage is never used in this method.
                response.responseCode = result_status_cd;
                response.RecordCount = usdate.Tables[0].Rows.Count;
                response.responseObject = objAttendanceBo;
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace();

                // Same failure handling as the save method: code "0" and the exception text, with
                // nothing rethrown.
                response.responseCode = "0";
                response.responseMessage = ex.Message;

            }
            return response;
        }
    }
}
