/*
 * Student attendance operations backed by SQL Server stored procedures: loading students with
 * attendance by date and period, by date alone or by staff member, saving period-wise attendance,
 * triggering absent notices, and sending fee and general SMS. Each method reads the connection
 * string from the application-level "Setting" Hashtable, builds SpParameters, runs one procedure
 * through CommandExecutor and copies the @Rcode and @Rmessage outputs into the response. Saving
 * turns the request records into a wide DataTable, which returndbExecutableColumnOnly2 narrows to
 * a table-valued parameter. Any exception, including a badly formed date, comes back as response
 * code "0" with the exception text.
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
    public partial class Attendance
    {
        /// <summary>
        /// Loads the students of a branch, class and section together with their attendance for one
        /// date and one period. The rows come back in a single AttendanceBo's StudentAttendanceList
        /// inside responseObject.
        /// </summary>
        public ResponseAttendance getstudentAttendanceWithAllPeriodId(AttendanceBo objectAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();
            try
            {
                // All four locals are overwritten from the request just below, so these initial
                // values never reach the procedure.
                int? branchId = null;
                int? classId = null;
                int? sectionId = 0;
                int? PeriodId = null;
                string rCode, rMessage;

                branchId = objectAttendanceBo.BranchId;
                classId = objectAttendanceBo.ClassId;
                sectionId = objectAttendanceBo.SectionId;
                PeriodId = objectAttendanceBo.PeriodId;
                // The settings Hashtable lives in application state behind HttpContext.Current.
                // Outside a web request this throws, and the catch below reports it as code "0".
                Hashtable hash2 = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(hash2["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // The name only labels the result table in ds; the rows are read later by position
                // through Tables[0].
                string[] tableName = { "Student Master 5" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                // A null ClassId is sent explicitly as DBNull.Value so that the procedure receives
                // SQL NULL.
                if (classId != null)
                {
                    parms.Add("@ClassId", DbType.Int32, classId, ParameterDirection.Input);
                }
                else
                {
                    parms.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // @SectionId and @PeriodId are passed exactly as the request holds them, with no
                // DBNull substitution.
                parms.Add("@SectionId", DbType.Int32, sectionId, ParameterDirection.Input);
                parms.Add("@PeriodId", DbType.Int32, PeriodId, ParameterDirection.Input);
                // ParseExact with InvariantCulture accepts only the two-digit day, two-digit month
                // and four-digit year form. Any other text, or null, throws and ends in the catch.
                // The date is re-sent as text in year-month-day order, so input 07-03-YYYY reaches
                // the procedure as YYYY-03-07.
                DateTime enteredDate = DateTime.ParseExact(objectAttendanceBo.date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                parms.Add("@date", DbType.String, enteredDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                // Both outputs are declared with placeholder values here and only mean something
                // after the procedure has run.
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getstudentAttendanceAllPeriodId", ds, tableName, parms);

                // Convert.ToString turns a null or DBNull output into an empty string, so rCode
                // can be empty but never null.
                rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        // Each row of the first result table becomes one StudentAttendanceRecord.
                        // StudentId and classId are converted without a DBNull check, so a NULL in
                        // either throws InvalidCastException and the whole call returns code "0".
                        // The guarded numeric columns read NULL as 0. Otherwise they are parsed
                        // from their text, so text that is not a whole number throws
                        // FormatException. String columns read NULL as empty text.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["classId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = dr["SectionId"] == DBNull.Value || dr["SectionId"] == null ? 0 : Convert.ToInt32(dr["SectionId"].ToString()),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                usedApp = Convert.ToString(dr["UsedApp"]),
                                UsedSMS = Convert.ToString(dr["UsedSMS"]),
                                RALVINEX = Convert.ToString(dr["RALVINEX"]),
                                RollNo = dr["RollNo"] == DBNull.Value || dr["RollNo"] == null ? 0 : Convert.ToInt32(dr["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                SentSMS = Convert.ToString(dr["SentSMS"]),
                                Absent = dr["Absent"] == DBNull.Value || dr["Absent"] == null ? 0 : Convert.ToInt32(dr["Absent"].ToString()),
                                Persent = dr["Persent"] == DBNull.Value || dr["Persent"] == null ? 0 : Convert.ToInt32(dr["Persent"].ToString()),
                                Leave = dr["Leave"] == DBNull.Value || dr["Leave"] == null ? 0 : Convert.ToInt32(dr["Leave"].ToString()),
                                Holiday = dr["Holiday"] == DBNull.Value || dr["Holiday"] == null ? 0 : Convert.ToInt32(dr["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),
                                status = Convert.ToString(dr["status"]),
                                PeriodMasterId = dr["PeriodMasterId"] == DBNull.Value || dr["PeriodMasterId"] == null ? 0 : Convert.ToInt32(dr["PeriodMasterId"].ToString()),
                                PeriodMasterName = Convert.ToString(dr["PeriodMasterName"])


                            });

                        }

                    }
                    else
                        response.responseMessage = "Student record not exist in database";

                }
                // This runs after the row loop, so a successful call always carries this message,
                // whichever branch ran above.
                response.responseMessage = "Show Student Attendance Record";
                List<AttendanceBo> lstattendance = new List<AttendanceBo>();
                // Callers read the records as responseObject[0].StudentAttendanceList. When there
                // are no rows, the list is empty but still present.
                lstattendance.Add(new AttendanceBo { StudentAttendanceList = objStudentAttendanceRecord });
                response.responseCode = rCode;
                // Every row either adds one record or throws, so RecordCount always equals the
                // length of StudentAttendanceList.
                response.RecordCount = ds.Tables[0].Rows.Count;
                response.responseObject = lstattendance;
            }
            catch (Exception ex)
            {
                // On failure only the code and message are assigned; responseObject and
                // RecordCount keep the values the new response started with.
                StackTrace sa = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }

        public DataTable returndbExecutableColumnOnly2(DataTable AttendanceRecordDt)
        {
            DataTable attendanceRecord = new DataTable();
            // Columns.Add with only a name creates string-typed columns, so every value in this
            // table is text.
            attendanceRecord.Columns.Add("studentId");
            attendanceRecord.Columns.Add("persent");
            attendanceRecord.Columns.Add("absent");
            attendanceRecord.Columns.Add("holiday");
            attendanceRecord.Columns.Add("leave");
            attendanceRecord.Columns.Add("leaveResion");
            attendanceRecord.Columns.Add("Message");
            attendanceRecord.Columns.Add("SentMessageTemplate");
            attendanceRecord.Columns.Add("title");
            attendanceRecord.Columns.Add("smsResponse");
            attendanceRecord.Columns.Add("sentSMS");
            attendanceRecord.Columns.Add("sentNotification");
            attendanceRecord.Columns.Add("NotificationResponse");
            attendanceRecord.Columns.Add("MobileNo");
            attendanceRecord.Columns.Add("Period");
            attendanceRecord.Columns.Add("Time");
            // The source table must contain every column named below, because a missing name
            // throws ArgumentException. Two columns are renamed on the way: MobileNo1 becomes
            // MobileNo and PeriodId becomes Period. Columns such as StudentName and RoleNo are
            // dropped, and DBNull values become empty strings through ToString.
            foreach (DataRow item in AttendanceRecordDt.Rows)
            {
                attendanceRecord.Rows.Add(new object[] { item["studentId"].ToString(), item["persent"].ToString(),
                    item["absent"].ToString(), item["holiday"].ToString(), item["leave"].ToString(), item["leaveResion"].ToString(), item["Message"].ToString(), item["SentMessageTemplate"].ToString(),
                    item["title"].ToString(), item["smsResponse"].ToString(), item["sentSMS"].ToString(), item["sentNotification"].ToString(), item["NotificationResponse"].ToString(), item["MobileNo1"].ToString(), item["PeriodId"].ToString(), item["Time"].ToString() });

            }
            return attendanceRecord;
        }

        public ResponseAttendance SaveStudentAttendanceWithAllPeriodId(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();
            try
            {
                // dtSection numbers the chosen sections from 1 in list order. For example,
                // sections 12, 15 and 9 become the rows (1,12), (2,15) and (3,9).
                DataTable dtSection = new DataTable();
                dtSection.Columns.Add("RowNo");
                dtSection.Columns.Add("SectionId");


                // This table mirrors the fields of StudentAttendanceRecord. Rows.Add below fills
                // it by position, so the value list there follows this column order. Only part of
                // the table reaches the database after returndbExecutableColumnOnly2.
                DataTable AttendanceRecordDt = new DataTable();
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
                AttendanceRecordDt.Columns.Add("PeriodId");
                AttendanceRecordDt.Columns.Add("Time");

                string rCode, rMessage;
                int rowno = 1;
                // A null SectionList or StudentAttendanceList throws NullReferenceException in its
                // foreach and ends in the catch with code "0". An empty list just produces an
                // empty table.
                foreach (SectionMaster item in objAttendanceBo.SectionList)
                {
                    dtSection.Rows.Add(new object[]{
                        rowno,
                        item.SectionId
                    });
                    rowno++;
                }

                foreach (StudentAttendanceRecord item in objAttendanceBo.StudentAttendanceList)
                {
                    // RollNo is stored in the column named RoleNo. The smsResponse and
                    // NotificationResponse slots are always empty strings at this stage.
                    AttendanceRecordDt.Rows.Add(new object[]{
                     item.StudentId,
                     item.StudentName,
                     item.FatherName,
                     item.RollNo,
                     item.EnrollmentNo,
                     item.ClassName,
                     item.ClassId,
                     item.SectionName,
                     item.SectionId,
                     item.MobileNo1,
                     item.MobileNo2,
                     item.usedApp,
                     item.UsedSMS,
                     item.RALVINEX,
                     item.Persent,
                     item.Absent,
                     item.Holiday,
                     item.Leave,
                     item.LeaveResion,
                     item.Message,
                     item.SentMessageTemplate,
                     item.Title,
                     "",
                     item.SentSMS,
                     item.SentNotification,
                     "",
                     item.PeriodId,
                     item.Time
                    });
                }
                DataTable dt = new DataTable();

                Hashtable hash2 = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(hash2["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                // The narrowing happens before the parameters are built, so the procedure sees dt,
                // not AttendanceRecordDt.
                dt = returndbExecutableColumnOnly2(AttendanceRecordDt);

                parms.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                // Sections travel as a table-valued parameter instead of one @SectionId, so a
                // single call covers every selected section.
                parms.AddSQL("@SectionList", SqlDbType.Structured, dtSection, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                // The acting user comes from CreatedBy and is sent as Int32, together with the
                // request IP that CommonMethods.GetIPAddress returns.
                parms.Add("@UserId", DbType.Int32, objAttendanceBo.CreatedBy, ParameterDirection.Input);
                parms.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parms.AddSQL("@tpMarkAttendancePeriod", SqlDbType.Structured, dt, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This call returns only output parameters; whether the save succeeded is judged
                // solely from @Rcode and @Rmessage.
                cmdEx.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.AddStudentAttendancewithAllPeriod", parms);

                rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                response.responseCode = rCode;
                response.responseMessage = rMessage;
                response.responseObject = null;

            }

            catch (Exception ex)
            {
                StackTrace sa = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }

        public ResponseAttendance AutomaticallySendAbsent(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();
            try
            {
                Hashtable hash2 = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(hash2["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableName = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The method name is written in square brackets here; the other calls in this file
                // use it unbracketed.
                cmdEx.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.[AutomaticallySendAbsent]", parms);

                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                response.responseCode = rCode;
                response.responseMessage = rMessage;
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                StackTrace sa = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }

        public ResponseAttendance getstudentAttendanceWithBackdate(AttendanceBo objectAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();
            try
            {
                int? branchId = null;
                int? classId = null;
                int? sectionId = 0;
                string rCode, rMessage;

                branchId = objectAttendanceBo.BranchId;
                classId = objectAttendanceBo.ClassId;
                sectionId = objectAttendanceBo.SectionId;
                Hashtable hash2 = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(hash2["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableName = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                if (classId != null)
                {
                    parms.Add("@ClassId", DbType.Int32, classId, ParameterDirection.Input);
                }
                else
                {
                    parms.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                parms.Add("@SectionId", DbType.Int32, sectionId, ParameterDirection.Input);
                // Same strict dd-MM-yyyy parse as above: a mismatched or null date throws, and the
                // method returns code "0".
                DateTime enteredDate = DateTime.ParseExact(objectAttendanceBo.date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                parms.Add("@date", DbType.String, enteredDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getstudentAttendanceWithBackdate", ds, tableName, parms);

                rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        // The mapping is the per-period one without the period columns. StudentId
                        // and classId are unguarded, while the other numeric columns read NULL as
                        // 0.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["classId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = dr["SectionId"] == DBNull.Value || dr["SectionId"] == null ? 0 : Convert.ToInt32(dr["SectionId"].ToString()),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                usedApp = Convert.ToString(dr["UsedApp"]),
                                UsedSMS = Convert.ToString(dr["UsedSMS"]),
                                RALVINEX = Convert.ToString(dr["RALVINEX"]),
                                RollNo = dr["RollNo"] == DBNull.Value || dr["RollNo"] == null ? 0 : Convert.ToInt32(dr["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                SentSMS = Convert.ToString(dr["SentSMS"]),
                                Absent = dr["Absent"] == DBNull.Value || dr["Absent"] == null ? 0 : Convert.ToInt32(dr["Absent"].ToString()),
                                Persent = dr["Persent"] == DBNull.Value || dr["Persent"] == null ? 0 : Convert.ToInt32(dr["Persent"].ToString()),
                                Leave = dr["Leave"] == DBNull.Value || dr["Leave"] == null ? 0 : Convert.ToInt32(dr["Leave"].ToString()),
                                Holiday = dr["Holiday"] == DBNull.Value || dr["Holiday"] == null ? 0 : Convert.ToInt32(dr["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),
                                status = Convert.ToString(dr["status"])
                            });

                        }

                    }
                    else
                        response.responseMessage = "Student record not exist in database";

                }
                // On a normal return this message always replaces the one set in the empty-rows
                // branch.
                response.responseMessage = "Show Student Attendance Record";
                List<AttendanceBo> lststudent = new List<AttendanceBo>();
                lststudent.Add(new AttendanceBo { StudentAttendanceList = objStudentAttendanceRecord });
                response.responseCode = rCode;
                // As in the per-period loader, RecordCount equals the number of records built.
                response.RecordCount = ds.Tables[0].Rows.Count;
                response.responseObject = lststudent;
            }
            catch (Exception ex)
            {
                // Any failure, from a missing setting to a bad date or an unguarded NULL, ends
                // here with code "0".
                StackTrace sa = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }

        #region Get Students For Attendance By StaffId
        public ResponseClass<AttendanceBo> GetStudentForAttendanceByStaffId(AttendanceBo objAttendanceBo)
        {
            ResponseClass<AttendanceBo> response = new ResponseClass<AttendanceBo>();
            try
            {
                int? branchId = null;
                int? classId = null;
                int? sectionId = 0;

                string rCode, rMessage;
                branchId = objAttendanceBo.BranchId;
                classId = objAttendanceBo.ClassId;
                // The section is read from the member spelled sectionId, not SectionId as in the
                // other loaders.
                sectionId = objAttendanceBo.sectionId;

                Hashtable hash2 = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(hash2["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableName = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                parms.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                if (classId != null)
                {
                    parms.Add("@ClassId", DbType.Int32, classId, ParameterDirection.Input);
                }
                else
                {
                    parms.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                parms.Add("@SectionId", DbType.Int32, sectionId, ParameterDirection.Input);
                parms.Add("@StaffId", DbType.Int32, objAttendanceBo.StaffId, ParameterDirection.Input);

                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[GetStudentForAttendanceByStaffId]", ds, tableName, parms);

                rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Besides the usual fields, this procedure's rows supply GameLeave,
                            // SummerVacation and Pending counts, each read as 0 when NULL. No
                            // period columns are read.
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["classId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = dr["SectionId"] == DBNull.Value || dr["SectionId"] == null ? 0 : Convert.ToInt32(dr["SectionId"].ToString()),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                usedApp = Convert.ToString(dr["UsedApp"]),
                                UsedSMS = Convert.ToString(dr["UsedSMS"]),
                                RALVINEX = Convert.ToString(dr["RALVINEX"]),
                                RollNo = dr["RollNo"] == DBNull.Value || dr["RollNo"] == null ? 0 : Convert.ToInt32(dr["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                SentSMS = Convert.ToString(dr["SentSMS"]),
                                Absent = dr["Absent"] == DBNull.Value || dr["Absent"] == null ? 0 : Convert.ToInt32(dr["Absent"].ToString()),
                                Persent = dr["Persent"] == DBNull.Value || dr["Persent"] == null ? 0 : Convert.ToInt32(dr["Persent"].ToString()),
                                Leave = dr["Leave"] == DBNull.Value || dr["Leave"] == null ? 0 : Convert.ToInt32(dr["Leave"].ToString()),
                                Holiday = dr["Holiday"] == DBNull.Value || dr["Holiday"] == null ? 0 : Convert.ToInt32(dr["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),
                                status = Convert.ToString(dr["status"]),
                                GameLeave = dr["GameLeave"] == DBNull.Value || dr["GameLeave"] == null ? 0 : Convert.ToInt32(dr["GameLeave"].ToString()),
                                SummerVacation = dr["SummerVacation"] == DBNull.Value || dr["SummerVacation"] == null ? 0 : Convert.ToInt32(dr["SummerVacation"].ToString()),
                                Pending = dr["Pending"] == DBNull.Value || dr["Pending"] == null ? 0 : Convert.ToInt32(dr["Pending"].ToString())

                            });

                        }

                    }
                    else
                        response.responseMessage = "Student record not exist in database";

                }
                response.responseMessage = "Show Student Attendance Record";
                List<AttendanceBo> lstattendance = new List<AttendanceBo>();
                lstattendance.Add(new AttendanceBo { StudentAttendanceList = objStudentAttendanceRecord });
                response.responseCode = rCode;
                // The count is the row total of the first result table, matching the number of
                // records built.
                response.recordCount = ds.Tables[0].Rows.Count;
                response.responseObject = lstattendance;
            }
            catch (Exception ex)
            {
                StackTrace sa = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }
        #endregion

        #region Fees Sms sending V2
        public ResponseAttendance SendFeePaidSmsV2(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();
            try
            {
                DataTable dtrecord = new DataTable();
                dtrecord.Columns.Add("BranchId");
                dtrecord.Columns.Add("studentId");
                dtrecord.Columns.Add("MobileNo1");
                dtrecord.Columns.Add("Message");
                dtrecord.Columns.Add("SentMessageTemplate");
                dtrecord.Columns.Add("title");
                dtrecord.Columns.Add("smsResponse");
                dtrecord.Columns.Add("sentSMS");
                dtrecord.Columns.Add("NotificationResponse");
                dtrecord.Columns.Add("RALVINEX");
                dtrecord.Columns.Add("Amount");
                dtrecord.Columns.Add("sentNotification");
                // Each record becomes one row. RALVINEX is fixed to "y" whatever the record holds,
                // and a null StudentAttendanceList throws into the catch.
                foreach (StudentAttendanceRecord item in objAttendanceBo.StudentAttendanceList)
                {
                    dtrecord.Rows.Add(new object[]{
                        item.BranchId,
                        item.StudentId,
                        item.MobileNo1,
                        item.Message,
                        item.SentMessageTemplate,
                        item.Title,
                        item.SentSMS,
                        item.SMSResponse,
                        item.NotificationResponse,
                        "y",
                        item.Amount,
                        item.SentNotification
                    });
                }
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                Hashtable hash2 = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(hash2["ConnectionString"].ToString(), true);
                DataSet dsRes = new DataSet();
                string[] tableName = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                // Sending happens before any database write. If it throws, the procedure never
                // runs; if the procedure later fails, the messages have already gone out.
                ds = sendSMSandNotificationFee(dtrecord, objAttendanceBo.ComposeSMSOption, objAttendanceBo.PageName, objAttendanceBo.SentType, objAttendanceBo.BranchId);
                // Only the first table of the returned DataSet is used.
                dt = returndbExecutableColumnOnlyFeeNotification(ds.Tables[0]);

                parms.AddSQL("@tfbsr", SqlDbType.Structured, dt, ParameterDirection.Input);
                // CreatedBy is sent as a string-typed parameter here, whereas the save method
                // sends it as Int32 under @UserId.
                parms.Add("@Createdby", DbType.String, objAttendanceBo.CreatedBy, ParameterDirection.Input);

                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEx.ExecuteDBQuery(CommandType.StoredProcedure, "[examptc].[FeePaidSMSReportProcV2]", parms);

                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                // The returned code and message come from the report procedure, not from the
                // sending step.
                response.responseCode = rCode;
                response.responseMessage = rMessage;
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                // An exception in the send step, the narrowing step or the procedure gives code
                // "0" with its message.
                StackTrace sa = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }
        #endregion
        #region SMS Sending
        /// <summary>
        /// Sends one SMS per student through CommonSMSFunction.SendSMSAndNotification. It passes
        /// the student rows along with the compose option, both page names, the action result, the
        /// branch and the page URL.
        /// </summary>
        public ResponseAttendance SendStudentSMS(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("StudentId");
                dt.Columns.Add("MobileNo1");
                dt.Columns.Add("SentMessageTemplate");
                dt.Columns.Add("RALVINEX");
                dt.Columns.Add("SMSResponse");
                dt.Columns.Add("SentSMS");
                foreach (StudentAttendanceRecord item in objAttendanceBo.StudentAttendanceList)
                {
                    // Each row carries the student ID, MobileNo1, the template text and the
                    // RALVINEX value, with SMSResponse and SentSMS left empty.
                    dt.Rows.Add(new object[] { item.StudentId,item.MobileNo1,item.SentMessageTemplate,item.RALVINEX,"","" });
                }
                CommonSMSFunction scf = new CommonSMSFunction();
                scf.SendSMSAndNotification(dt, objAttendanceBo.ComposeSMSOption,
                    objAttendanceBo.PageName, objAttendanceBo.ActionResult, objAttendanceBo.BranchId,
                    objAttendanceBo.PageName1, objAttendanceBo.PageURL); 
                    // Code "1" is returned whenever SendSMSAndNotification returns without
                    // throwing. Its return value, if any, is not read, so individual send outcomes
                    // do not change this response.
                    response.responseCode = "1";
                    response.responseMessage = "SMS Process Completed";
                    response.responseObject = null;
            }
            catch (Exception ex)
            {
                // An exception is the only path to code "0" in this method.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }
        #endregion
    }


   
}
