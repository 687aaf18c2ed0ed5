/*
 * Loads students for hostel attendance, saves or queries their attendance marks, and sends SMS or
 * app notifications about them, all through SQL Server stored procedures. Each public method reads
 * the connection string from the application-wide "Setting" table, fills an SpParameters set, runs
 * one procedure and, where rows come back, maps the first result table into
 * StudentAttendanceHostelRecord objects inside a response. Save and send methods first copy the
 * incoming records into a wide staging DataTable, then reduce it with one of the
 * returndbExecutableColumnOnly projections to the fixed column order of the table-valued
 * parameter. Sending goes through private wrappers around CommonSMSFunction, and a second
 * procedure writes the returned send results back. Instances come from a lazy per-thread accessor,
 * and each loading or saving call replaces the shared record list properties, so those properties
 * hold only the last call's rows on that thread.
 */
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.RALVINEX;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Public methods that return a response never throw to the caller: each wraps its work in a
    /// catch-all that sets responseCode "0" and puts the exception text in responseMessage, so
    /// callers must check responseCode instead of relying on exceptions. The three public
    /// projection helpers are the exception and can throw.
    /// </summary>
    public class AttendanceHostel
    {
        /// <summary>
        /// Because of ThreadStatic, each thread has its own slot. Two request threads therefore
        /// never share an instance or its list properties, but a pool thread that serves several
        /// requests keeps the instance it built for the first one.
        /// </summary>
        [ThreadStatic]
        private static AttendanceHostel attendanceHostel = null;

        /// <summary>
        /// Creates the instance for the current thread on first read and returns that same instance
        /// on every later read from the thread. No lock is needed because no other thread can see
        /// the field.
        /// </summary>
        public static AttendanceHostel _getInstance
        {
            get
            {
                // Null only on the first read from this thread; every later read skips the
                // construction.
                if (attendanceHostel == null)
                {
                    attendanceHostel = new AttendanceHostel();
                }
                return attendanceHostel;
            }
        }
        /// <summary>
        /// Each loading or saving method replaces this with a fresh list before mapping rows, and
        /// the same list object is then placed in the response. It therefore reflects only the most
        /// recent such call on this instance.
        /// </summary>
        public List<StudentAttendanceHostelRecord> objStudentAttendanceHostelRecord { get; set; }
        /// <summary>
        /// Loads the students to mark for a branch via RALVINEX.getstudentforAttendance_myhostel,
        /// optionally narrowed by class, building, block and section. The mapped rows come back as
        /// the StudentAttendanceHostelList of a single AttendanceHostelBo. Null filters are sent as
        /// database NULL rather than left out, so the procedure always receives all five filter
        /// inputs plus the two outputs.
        /// </summary>
        public ResponseAttendanceHostel GetStudentForAttendanceHostel(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                // The request values are copied into nullable locals so that the null checks below
                // can choose between sending the value and sending DBNull.Value.
                int? BranchId = null;
                int? ClassId = null;
                int? BuildingIDd = null;
                int? BlockIDd = null;
                int? SectionId = 0;
                BranchId = objAttendanceHostelBo.BranchId;
                BuildingIDd = objAttendanceHostelBo.BuildingId;
                BlockIDd = objAttendanceHostelBo.BlockId;
                ClassId = objAttendanceHostelBo.ClassId;
                SectionId = objAttendanceHostelBo.sectionId;
                // Reads the application-wide Hashtable stored under "Setting". HttpContext.Current
                // is null outside a request, so calling this from a background thread throws, and
                // the catch below turns that into code "0".
                var Setting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                // A new CommandExecutor is built on each call from the configured
                // "ConnectionString" entry, so no connection state is kept on the per-thread
                // instance between calls.
                CommandExecutor Executor = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet ds = new DataSet();
                // This name is handed to the executor for the first filled table, but the code
                // below always reads that table by index 0 rather than by name.
                string[] Table = { "Student Master" };
                // Collects the named inputs and the @Rcode and @Rmessage outputs for one SQL
                // Server procedure call. A new set is needed for each call because the output
                // values are read back from it.
                SpParameters Parameter = new SpParameters(RdbmsType.SqlServer);
                // Null becomes DBNull.Value. For example, ClassId null and BuildingId 4 send
                // @ClassId = NULL and @BuildingId = 4, so the procedure can treat a NULL filter as
                // "any".
                if (ClassId != null)
                    Parameter.Add("@ClassId", DbType.Int32, ClassId, ParameterDirection.Input);
                else
                    Parameter.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                // Same null-to-DBNull rule as for the class filter, applied to the building.
                if (BuildingIDd != null)
                    Parameter.Add("@BuildingId", DbType.Int32, BuildingIDd, ParameterDirection.Input);
                else
                    Parameter.Add("@BuildingId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                // Same rule for the block. A request with BlockId 0 sends 0, not NULL, because
                // only null is translated.
                if (BlockIDd != null)
                    Parameter.Add("@BlockId", DbType.Int32, BlockIDd, ParameterDirection.Input);
                else
                    Parameter.Add("@BlockId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                // Section follows the same rule. The 0 assigned when the local was declared has
                // already been replaced by the request value, so only a null sectionId on the
                // request produces NULL here.
                if (SectionId != null)
                {
                    Parameter.Add("@SectionId", DbType.Int32, SectionId, ParameterDirection.Input);
                }
                else
                {
                    Parameter.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                Parameter.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                // @Rcode (Int16) and @Rmessage are outputs. Their values become readable through
                // GetOutputParamValue only after the execute call below has returned.
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure and fills ds. The first result set becomes Tables[0]. If the
                // procedure returns no result set, indexing Tables[0] below throws, and the
                // response ends up with code "0".
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getstudentforAttendance_myhostel", ds, Table, Parameter);
                // Convert.ToString turns a null or DBNull output into "", so Rcode is an empty
                // string, not null, when the procedure leaves @Rcode unset. An output of 1 becomes
                // "1".
                String Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));
                // A new list on every call keeps rows from an earlier call on the same thread's
                // instance out of this response.
                objStudentAttendanceHostelRecord = new List<StudentAttendanceHostelRecord>();
                if (ds != null)
                {
                    // With zero rows the list stays empty, yet it is still wrapped and returned
                    // below with RecordCount 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each result row becomes one record, in the order the procedure returned
                        // the rows.
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Nullable numeric columns (SectionId, BlockId, RollNo and the
                            // attendance counts) are tested for DBNull and default to 0.
                            // StudentId, GenderId, classId and BuildingId are converted directly,
                            // so a NULL in any of them throws InvalidCastException and the whole
                            // call returns code "0". Text columns go through Convert.ToString and
                            // become "" when NULL.
                            objStudentAttendanceHostelRecord.Add(new StudentAttendanceHostelRecord()
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                HostelNo = Convert.ToString(row["HostelNo"]),
                                Gender = Convert.ToString(row["Gender"]),
                                GenderId = Convert.ToInt32(row["GenderId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["classId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = (row["SectionId"] == DBNull.Value || row["SectionId"] == null) ? 0 : Convert.ToInt32(row["SectionId"].ToString()),
                                BuildingName = Convert.ToString(row["BuildingName"]),
                                BuildingId = Convert.ToInt32(row["BuildingId"]),
                                BlockName = Convert.ToString(row["BlockName"]),
                                BlockId = (row["BlockId"] == DBNull.Value || row["BlockId"] == null) ? 0 : Convert.ToInt32(row["BlockId"].ToString()),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                usedApp = Convert.ToString(row["UsedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = (row["RollNo"] == DBNull.Value || row["RollNo"] == null) ? 0 : Convert.ToInt32(row["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                SentSMS = Convert.ToString(row["SentSMS"]),
                                Absent = (row["Absent"] == DBNull.Value || row["Absent"] == null) ? 0 : Convert.ToInt32(row["Absent"].ToString()),
                                Persent = (row["Persent"] == DBNull.Value || row["Persent"] == null) ? 0 : Convert.ToInt32(row["Persent"].ToString()),
                                Leave = (row["Leave"] == DBNull.Value || row["Leave"] == null) ? 0 : Convert.ToInt32(row["Leave"].ToString()),
                                Holiday = (row["Holiday"] == DBNull.Value || row["Holiday"] == null) ? 0 : Convert.ToInt32(row["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(row["LeaveResion"]),
                                status = Convert.ToString(row["status"]),
                                GameLeave = (row["GameLeave"] == DBNull.Value || row["GameLeave"] == null) ? 0 : Convert.ToInt32(row["GameLeave"].ToString()),
                                SummerVacation = (row["SummerVacation"] == DBNull.Value || row["SummerVacation"] == null) ? 0 : Convert.ToInt32(row["SummerVacation"].ToString()),
                                Pending = (row["Pending"] == DBNull.Value || row["Pending"] == null) ? 0 : Convert.ToInt32(row["Pending"].ToString()),
                            });
                        }
                    }
                    else
                        objResponse.responseMessage = "Student record not exist in database";
                }
                objResponse.responseMessage = "Show Student AttendanceHostel Record";
                // The list is always wrapped in exactly one AttendanceHostelBo, so responseObject
                // has one element even when no student matched and the inner list is empty.
                List<AttendanceHostelBo> lst = new List<AttendanceHostelBo>();
                lst.Add(new AttendanceHostelBo()
                {
                    StudentAttendanceHostelList = objStudentAttendanceHostelRecord
                });
                // The procedure's status code is passed through as text, for example "1" for an
                // @Rcode output of 1, or "" when the output was NULL.
                objResponse.responseCode = Rcode;
                // RecordCount equals the length of the mapped list, because every row of Tables[0]
                // is added to it.
                objResponse.RecordCount = ds.Tables[0].Rows.Count;
                objResponse.responseObject = lst;

            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // Any failure, whether missing settings, an absent result set or one row that will
                // not convert, drops all partial results. The code becomes "0", the message is the
                // exception text, and this method never assigns responseObject on that path.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            // A response object is always returned, never null.
            return objResponse;
        }
        public ResponseAttendanceHostel SaveUpdateAttendanceHostel(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor Executor = new CommandExecutor((string)Setting["ConnectionString"], true);

                // Source for the @SectionList table-valued parameter, holding one row per
                // requested section with a 1-based running RowNo.
                DataTable SectionDt = new DataTable();
                SectionDt.Columns.Add("RowNo");
                SectionDt.Columns.Add("SectionId");
                // Wide staging table. The positional values in the Rows.Add call below must follow
                // this exact column order. The "save" branch later reduces it to the 17 columns of
                // the attendance table parameter.
                DataTable AHRecordDt = new DataTable();
                AHRecordDt.Columns.Add("studentId");
                AHRecordDt.Columns.Add("StudentName");
                AHRecordDt.Columns.Add("FatherName");
                AHRecordDt.Columns.Add("RollNo");
                AHRecordDt.Columns.Add("EnrollmentNo");
                AHRecordDt.Columns.Add("BuildingName");
                AHRecordDt.Columns.Add("BuildingId");
                AHRecordDt.Columns.Add("BlockName");
                AHRecordDt.Columns.Add("BlockId");

                AHRecordDt.Columns.Add("ClassName");
                AHRecordDt.Columns.Add("classId");
                AHRecordDt.Columns.Add("sectionName");
                AHRecordDt.Columns.Add("sectionId");
                AHRecordDt.Columns.Add("MobileNo1");
                AHRecordDt.Columns.Add("MobileNo2");
                AHRecordDt.Columns.Add("usedApp");
                AHRecordDt.Columns.Add("UsedSMS");
                AHRecordDt.Columns.Add("RALVINEX");
                AHRecordDt.Columns.Add("persent");
                AHRecordDt.Columns.Add("absent");
                AHRecordDt.Columns.Add("holiday");
                AHRecordDt.Columns.Add("leave");
                AHRecordDt.Columns.Add("leaveResion");
                AHRecordDt.Columns.Add("Message");
                AHRecordDt.Columns.Add("SentMessageTemplate");
                AHRecordDt.Columns.Add("title");
                AHRecordDt.Columns.Add("smsResponse");
                AHRecordDt.Columns.Add("sentSMS");
                AHRecordDt.Columns.Add("sentNotification");
                AHRecordDt.Columns.Add("NotificationResponse");
                AHRecordDt.Columns.Add("GameLeave");
                AHRecordDt.Columns.Add("SummerVacation");
                AHRecordDt.Columns.Add("Pending");

                // RowNo starts at 1 and rises once per section. Sections 12, 15 and 20 become the
                // rows (1,12), (2,15) and (3,20).
                int rowIndex = 1;
                // SectionList must not be null. A null list throws here, before any database call,
                // and the request fails with code "0".
                foreach (var item in objAttendanceHostelBo.SectionList)
                {
                    SectionDt.Rows.Add(rowIndex, item.SectionId);
                    rowIndex++;
                }

                // StudentAttendanceHostelList is read for every action. It must be non-null even
                // for "get" and "date", which never send these rows.
                foreach (var item in objAttendanceHostelBo.StudentAttendanceHostelList)
                {
                    // Values are matched to columns by position. The two empty strings fall into
                    // smsResponse and NotificationResponse, so those columns start blank for every
                    // student, while SentSMS and SentNotification are copied from the client.
                    AHRecordDt.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.RollNo, item.EnrollmentNo, item.BuildingName, item.BuildingId, item.BlockName, item.BlockId, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Persent, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }
                var Parameter = new SpParameters(RdbmsType.SqlServer);
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                DataSet ds_ = new DataSet();
                string[] Table = { "Student Master" };
                //Set Prameter for DB
                Parameter.Add("@Action", DbType.String, objAttendanceHostelBo.Action, ParameterDirection.Input);

                // Only "save" uses the client's rows. The projection keeps studentId, the counts,
                // leaveResion and the message and delivery fields, and copies MobileNo1 into
                // MobileNo. Both dates are NULL, and the IP address comes from
                // CommonMethods.GetIPAddress.
                if (objAttendanceHostelBo.Action == "save")
                {
                    dt = returndbExecutableColumnOnly(AHRecordDt); ;
                    Parameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, objAttendanceHostelBo.ClassId, ParameterDirection.Input);
                    Parameter.Add("@BuildingId", DbType.Int32, objAttendanceHostelBo.BuildingId, ParameterDirection.Input);
                    Parameter.Add("@BlockId", DbType.Int32, objAttendanceHostelBo.BlockId, ParameterDirection.Input);
                    // AddSQL is used for table parameters because they need SqlDbType.Structured,
                    // which has no DbType equivalent for the plain Add call.
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    Parameter.Add("@UserId", DbType.Int32, objAttendanceHostelBo.CreatedBy, ParameterDirection.Input);
                    Parameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                else if (objAttendanceHostelBo.Action == "get")
                {
                    // Builds an empty table with the same 17 column names, in the same order, as
                    // the projection. @tpMarkAttendanceHistory then keeps its expected shape but
                    // carries no rows.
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
                    Parameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, objAttendanceHostelBo.ClassId, ParameterDirection.Input);
                    Parameter.Add("@BuildingId", DbType.Int32, objAttendanceHostelBo.BuildingId, ParameterDirection.Input);
                    Parameter.Add("@BlockId", DbType.Int32, objAttendanceHostelBo.BlockId, ParameterDirection.Input);
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    Parameter.Add("@UserId", DbType.Int32, objAttendanceHostelBo.CreatedBy, ParameterDirection.Input);
                    // For the read actions, @ipAddress is NULL. Only "save" sends the caller's
                    // address.
                    Parameter.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                else if (objAttendanceHostelBo.Action == "date")
                {
                    // Same empty 17-column table as in the "get" branch, so the "date" action also
                    // sends no attendance rows.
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
                    // FromDate and ToDate must be "dd-MM-yyyy". ParseExact with the invariant
                    // culture rejects any other layout, such as slashes or a two-digit year, and
                    // also rejects null. The resulting exception ends in the catch with code "0".
                    DateTime FromDate = DateTime.ParseExact(objAttendanceHostelBo.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objAttendanceHostelBo.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // Both dates are sent as "yyyy-MM-dd" text. For example, day 07 and month 11
                    // arrive as 07-11-yyyy and leave as yyyy-11-07.
                    Parameter.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, objAttendanceHostelBo.ClassId, ParameterDirection.Input);
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@BuildingId", DbType.Int32, objAttendanceHostelBo.BuildingId, ParameterDirection.Input);
                    Parameter.Add("@BlockId", DbType.Int32, objAttendanceHostelBo.BlockId, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    Parameter.Add("@UserId", DbType.Int32, objAttendanceHostelBo.CreatedBy, ParameterDirection.Input);
                    Parameter.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                // The outputs are added after the branch, so every action, including an
                // unrecognised one, has @Rcode and @Rmessage to read back.
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The same procedure is called for every action. The action is told apart only by
                // the @Action value sent above.
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddStudentAttendance", ds, Table, Parameter);
                String Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));
                // The shared list is reset before mapping, so a failed earlier call on this thread
                // leaves nothing behind in this response.
                objStudentAttendanceHostelRecord = new List<StudentAttendanceHostelRecord>();
                if (ds != null)
                {
                    // Zero rows take the else branch, which overrides whatever @Rcode said with
                    // code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Unlike the loader, every numeric column here is converted without a
                            // DBNull check. The procedure's rows must carry non-NULL BlockId,
                            // SectionId, RollNo and counts, otherwise one bad row turns the whole
                            // response into code "0".
                            objStudentAttendanceHostelRecord.Add(new StudentAttendanceHostelRecord()
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                BuildingName = Convert.ToString(row["BuildingName"]),
                                BuildingId = Convert.ToInt32(row["BuildingId"]),
                                BlockName = Convert.ToString(row["BlockName"]),
                                BlockId = Convert.ToInt32(row["BlockId"]),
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
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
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
                                Pending = Convert.ToInt32(row["Pending"])
                            });

                        }
                        // As in the loader, the records go inside a single AttendanceHostelBo, but
                        // here only when at least one row came back.
                        List<AttendanceHostelBo> lst = new List<AttendanceHostelBo>();
                        lst.Add(new AttendanceHostelBo()
                        {
                            StudentAttendanceHostelList = objStudentAttendanceHostelRecord
                        });
                        objResponse.responseCode = Rcode;
                        // Here the procedure's own @Rmessage is returned, not a fixed text.
                        objResponse.responseMessage = Rmessage;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lst;

                    }
                    else
                    {
                        // An empty result set yields code "0", RecordCount 0 and this fixed
                        // message, even if @Rcode reported a different value.
                        objResponse.responseMessage = "Student record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // Failures of any step, including date parsing in the "date" branch, end up here
                // as code "0" with the exception text.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseAttendanceHostel SaveUpdateAttendanceHostelNew(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                DataTable SectionDt = new DataTable();
                SectionDt.Columns.Add("RowNo");
                SectionDt.Columns.Add("SectionId");
                DataTable AHRecordDt = new DataTable();
                // HostelNo is the first column here, so every Rows.Add value below sits one
                // position later than in the older layout. The projection reads by name and
                // ignores the extra columns.
                AHRecordDt.Columns.Add("HostelNo");
                AHRecordDt.Columns.Add("studentId");
                AHRecordDt.Columns.Add("StudentName");
                AHRecordDt.Columns.Add("FatherName");
                AHRecordDt.Columns.Add("GenderId");
                AHRecordDt.Columns.Add("Gender");
                AHRecordDt.Columns.Add("RollNo");
                AHRecordDt.Columns.Add("EnrollmentNo");
                AHRecordDt.Columns.Add("BuildingName");
                AHRecordDt.Columns.Add("BuildingId");
                AHRecordDt.Columns.Add("BlockName");
                AHRecordDt.Columns.Add("BlockId");
                AHRecordDt.Columns.Add("ClassName");
                AHRecordDt.Columns.Add("classId");
                AHRecordDt.Columns.Add("sectionName");
                AHRecordDt.Columns.Add("sectionId");
                AHRecordDt.Columns.Add("MobileNo1");
                AHRecordDt.Columns.Add("MobileNo2");
                AHRecordDt.Columns.Add("usedApp");
                AHRecordDt.Columns.Add("UsedSMS");
                AHRecordDt.Columns.Add("RALVINEX");
                AHRecordDt.Columns.Add("persent");
                AHRecordDt.Columns.Add("absent");
                AHRecordDt.Columns.Add("holiday");
                AHRecordDt.Columns.Add("leave");
                AHRecordDt.Columns.Add("leaveResion");
                AHRecordDt.Columns.Add("Message");
                AHRecordDt.Columns.Add("SentMessageTemplate");
                AHRecordDt.Columns.Add("title");
                AHRecordDt.Columns.Add("smsResponse");
                AHRecordDt.Columns.Add("sentSMS");
                AHRecordDt.Columns.Add("sentNotification");
                AHRecordDt.Columns.Add("NotificationResponse");
                AHRecordDt.Columns.Add("GameLeave");
                AHRecordDt.Columns.Add("SummerVacation");
                AHRecordDt.Columns.Add("Pending");

                // Builds the same 1-based section rows as the older save method. An empty
                // SectionList gives an empty @SectionList table.
                int rowIndex = 1;
                foreach (var item in objAttendanceHostelBo.SectionList)
                {
                    SectionDt.Rows.Add(rowIndex, item.SectionId);
                    rowIndex++;
                }

                foreach (var item in objAttendanceHostelBo.StudentAttendanceHostelList)
                {
                    // This layout has 36 columns, and the 36 values must line up one to one. The
                    // empty strings again fill smsResponse and NotificationResponse.
                    AHRecordDt.Rows.Add(item.HostelNo, item.StudentId, item.StudentName, item.FatherName, item.GenderId, item.Gender, item.RollNo, item.EnrollmentNo, item.BuildingName, item.BuildingId, item.BlockName, item.BlockId, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Persent, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }
                var Parameter = new SpParameters(RdbmsType.SqlServer);
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                // The settings are read after staging here, so a null list fails before any
                // setting or connection is touched.
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string SqlProModule = (string)Setting["ConnectionString"];
                CommandExecutor Executor = new CommandExecutor(SqlProModule, true);
                DataSet ds_ = new DataSet();
                string[] Table = { "Student Master" };
                //Set Prameter for DB
                Parameter.Add("@Action", DbType.String, objAttendanceHostelBo.Action, ParameterDirection.Input);

                // In "save", @FromDate is passed exactly as the client sent it, without the
                // dd-MM-yyyy to yyyy-MM-dd conversion used in the "date" branch. @SectionId is
                // NULL, while the sections travel in @SectionList.
                if (objAttendanceHostelBo.Action == "save")
                {
                    dt = returndbExecutableColumnOnly(AHRecordDt); ;
                    Parameter.Add("@FromDate", DbType.String, objAttendanceHostelBo.FromDate, ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, objAttendanceHostelBo.ClassId, ParameterDirection.Input);
                    Parameter.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@BuildingId", DbType.Int32, objAttendanceHostelBo.BuildingId, ParameterDirection.Input);
                    Parameter.Add("@BlockId", DbType.Int32, objAttendanceHostelBo.BlockId, ParameterDirection.Input);
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    Parameter.Add("@UserId", DbType.Int32, objAttendanceHostelBo.CreatedBy, ParameterDirection.Input);
                    Parameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // @SchoolCode is sent in all three branches, taken directly from the request.
                    Parameter.Add("@SchoolCode", DbType.String, objAttendanceHostelBo.SchoolCode, ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                else if (objAttendanceHostelBo.Action == "get")
                {
                    // Same empty 17-column shape for the read action.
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
                    Parameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@BuildingId", DbType.Int32, objAttendanceHostelBo.BuildingId, ParameterDirection.Input);
                    Parameter.Add("@BlockId", DbType.Int32, objAttendanceHostelBo.BlockId, ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, objAttendanceHostelBo.ClassId, ParameterDirection.Input);
                    // Reads the lower-case sectionId property of the request, a separate member
                    // from the SectionId used by the subject and period loaders.
                    Parameter.Add("@SectionId", DbType.Int32, objAttendanceHostelBo.sectionId, ParameterDirection.Input);
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    Parameter.Add("@UserId", DbType.Int32, objAttendanceHostelBo.CreatedBy, ParameterDirection.Input);
                    Parameter.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@SchoolCode", DbType.String, objAttendanceHostelBo.SchoolCode, ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                else if (objAttendanceHostelBo.Action == "date")
                {
                    // Same empty shape for the date-range action.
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
                    // Both range ends must parse as "dd-MM-yyyy". A null ToDate throws even though
                    // only FromDate may be wanted.
                    DateTime FromDate = DateTime.ParseExact(objAttendanceHostelBo.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objAttendanceHostelBo.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // Sent as "yyyy-MM-dd" strings, in the same way as in the older save method.
                    Parameter.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    Parameter.Add("@BuildingId", DbType.Int32, objAttendanceHostelBo.BuildingId, ParameterDirection.Input);
                    Parameter.Add("@BlockId", DbType.Int32, objAttendanceHostelBo.BlockId, ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, objAttendanceHostelBo.ClassId, ParameterDirection.Input);
                    Parameter.Add("@SectionId", DbType.Int32, objAttendanceHostelBo.sectionId, ParameterDirection.Input);
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    Parameter.Add("@UserId", DbType.Int32, objAttendanceHostelBo.CreatedBy, ParameterDirection.Input);
                    Parameter.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@SchoolCode", DbType.String, objAttendanceHostelBo.SchoolCode, ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                // The outputs are appended after every branch, so each action can be read back the
                // same way.
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs RALVINEX.AddStudentAttendance2Hostel, whose rows are mapped below.
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddStudentAttendance2Hostel", ds, Table, Parameter);
                String Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));
                // The list is replaced before mapping so that it holds only this call's rows.
                objStudentAttendanceHostelRecord = new List<StudentAttendanceHostelRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Every numeric column, including BuildingId, BlockId and GenderId, is
                            // converted directly, so a NULL in any row fails the whole call.
                            objStudentAttendanceHostelRecord.Add(new StudentAttendanceHostelRecord()
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                HostelNo = Convert.ToString(row["HostelNo"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                Gender = Convert.ToString(row["Gender"]),
                                GenderId = Convert.ToInt32(row["GenderId"]),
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
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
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
                                BuildingId = Convert.ToInt32(row["BuildingId"]),
                                BlockId = Convert.ToInt32(row["BlockId"]),
                                SentBy = Convert.ToString(row["SentBy"]),
                                BuildingName = Convert.ToString(row["BuildingName"]),
                                BlockName = Convert.ToString(row["BlockName"])
                            });

                        }
                        // Wrapped in one AttendanceHostelBo exactly as the older save method does.
                        List<AttendanceHostelBo> lst = new List<AttendanceHostelBo>();
                        lst.Add(new AttendanceHostelBo()
                        {
                            StudentAttendanceHostelList = objStudentAttendanceHostelRecord
                        });
                        objResponse.responseCode = Rcode;
                        // The procedure's message is returned as is.
                        objResponse.responseMessage = Rmessage;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lst;

                    }
                    else
                    {
                        // With no rows, the response is code "0" with RecordCount 0, regardless of
                        // @Rcode.
                        objResponse.responseMessage = "Student record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // Errors from staging, parsing, execution or mapping all collapse to code "0" with
                // the exception text.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Sends SMS or app notifications for the supplied students through sendSMSandNotification,
        /// using the request's ComposeSMSOption, PageName, SentType and BranchId. It then stores
        /// each student's send outcome with RALVINEX.UpdateAttendanceSMSandNotificationSetting. No
        /// records are returned, only the update procedure's code and message.
        /// </summary>
        public ResponseAttendanceHostel SendAttendanceHostelNotification(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                DataTable SectionDt = new DataTable();
                SectionDt.Columns.Add("RowNo");
                SectionDt.Columns.Add("SectionId");
                // This layout has HostelNo and gender but no building or block columns. The SMS
                // helper receives it unchanged.
                DataTable AHRecordDt = new DataTable();
                AHRecordDt.Columns.Add("HostelNo");
                AHRecordDt.Columns.Add("studentId");
                AHRecordDt.Columns.Add("StudentName");
                AHRecordDt.Columns.Add("FatherName");
                AHRecordDt.Columns.Add("GenderId");
                AHRecordDt.Columns.Add("Gender");
                AHRecordDt.Columns.Add("RollNo");
                AHRecordDt.Columns.Add("EnrollmentNo");
                AHRecordDt.Columns.Add("ClassName");
                AHRecordDt.Columns.Add("classId");
                AHRecordDt.Columns.Add("sectionName");
                AHRecordDt.Columns.Add("sectionId");
                AHRecordDt.Columns.Add("MobileNo1");
                AHRecordDt.Columns.Add("MobileNo2");
                AHRecordDt.Columns.Add("usedApp");
                AHRecordDt.Columns.Add("UsedSMS");
                AHRecordDt.Columns.Add("RALVINEX");
                AHRecordDt.Columns.Add("persent");
                AHRecordDt.Columns.Add("absent");
                AHRecordDt.Columns.Add("holiday");
                AHRecordDt.Columns.Add("leave");
                AHRecordDt.Columns.Add("leaveResion");
                AHRecordDt.Columns.Add("Message");
                AHRecordDt.Columns.Add("SentMessageTemplate");
                AHRecordDt.Columns.Add("title");
                AHRecordDt.Columns.Add("smsResponse");
                AHRecordDt.Columns.Add("sentSMS");
                AHRecordDt.Columns.Add("sentNotification");
                AHRecordDt.Columns.Add("NotificationResponse");
                AHRecordDt.Columns.Add("GameLeave");
                AHRecordDt.Columns.Add("SummerVacation");
                AHRecordDt.Columns.Add("Pending");

                int rowIndex = 1;
                foreach (var item in objAttendanceHostelBo.SectionList)
                {
                    SectionDt.Rows.Add(rowIndex, item.SectionId);
                    rowIndex++;
                }

                // The list must be non-null, and each student becomes one row with 32 positional
                // values, including two blank result columns.
                foreach (var item in objAttendanceHostelBo.StudentAttendanceHostelList)
                {
                    AHRecordDt.Rows.Add(item.HostelNo, item.StudentId, item.StudentName, item.FatherName, item.GenderId, item.Gender, item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Persent, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }

                var Parameter = new SpParameters(RdbmsType.SqlServer);
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor Executor = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet ds_ = new DataSet();
                string[] Table = { "Student Master" };

                Parameter = new SpParameters(RdbmsType.SqlServer);
                // The whole staging table is handed to the SMS helper. Its returned first table
                // must contain every column the projection reads (persent, MobileNo1, the result
                // fields and so on). If the helper failed it returns null, and reading Tables[0]
                // throws into the catch.
                ds = sendSMSandNotification(AHRecordDt, objAttendanceHostelBo.ComposeSMSOption, objAttendanceHostelBo.PageName, objAttendanceHostelBo.SentType, objAttendanceHostelBo.BranchId);
                // Reduces the send results to the 17-column attendance layout, carrying
                // smsResponse, sentSMS, sentNotification and NotificationResponse as the helper
                // filled them.
                dt = returndbExecutableColumnOnly(ds.Tables[0]);
                // Only @ToDate (NULL) and the projected table are sent as inputs. Unlike the save
                // methods, there is no @Action or branch here.
                Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used because only the output parameters are read back, not a
                // result set.
                Executor.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.UpdateAttendanceSMSandNotificationSetting", Parameter);

                string Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));

                // The response reports only the update's outcome. A send that partly failed shows
                // up only in the stored result columns.
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = null;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Sends pending notifications for a branch without any client rows. It fetches records
        /// from RALVINEX.getStudentAttendanceHostelRecordToSendNotification, sends them as app
        /// notifications with fixed options, then records the outcomes with
        /// RALVINEX.[UpdateAttendanceHostelSMSandNotificationAutomatically]. When the fetch returns
        /// no rows, nothing is sent and the response's code and message are left unassigned.
        /// </summary>
        public ResponseAttendanceHostel SendAttendanceHostelNotificationAutomatically(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                DataSet ds = new DataSet();
                DataSet ds_ = new DataSet();
                DataTable dt = new DataTable();
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string SqlProModule = (string)Setting["ConnectionString"];
                CommandExecutor Executor = new CommandExecutor(SqlProModule, true);
                string[] Table = { "Student Master" };
                SpParameters Parameter = new SpParameters(RdbmsType.SqlServer);
                // BranchId is the only input to the fetch, declared here as DbType.String.
                Parameter.Add("@BranchId", DbType.String, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                // The fetch fills ds_ rather than ds. Its first table is both the send list and
                // the source for the projection.
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getStudentAttendanceHostelRecordToSendNotification", ds_, Table, Parameter);
                // With zero rows nothing is sent and no update runs.
                if (ds_.Tables[0].Rows.Count > 0)
                {
                    // The compose option, page name and send type are fixed to "Primary",
                    // "AttendanceHostel_List" and "App", so only the branch comes from the
                    // request.
                    ds = sendSMSandNotification(ds_.Tables[0], "Primary", "AttendanceHostel_List", "App", objAttendanceHostelBo.BranchId);
                    // Uses the 1 variant of the projection. It writes "0" for every attendance
                    // count and "" for leaveResion, so only identity, message and delivery columns
                    // carry real data into the update.
                    dt = returndbExecutableColumnOnly1(ds.Tables[0]);
                    // A fresh executor and parameter set are built, so @BranchId from the fetch is
                    // not sent to the update procedure.
                    Executor = new CommandExecutor(SqlProModule, true);
                    Parameter = new SpParameters(RdbmsType.SqlServer);
                    Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                    Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    // The bracketed procedure name lets it run as one identifier. Only the outputs
                    // are read back.
                    Executor.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.[UpdateAttendanceHostelSMSandNotificationAutomatically]", Parameter);
                    string Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                    string Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));
                    // The code and message come from the update, not from the fetch or the send.
                    objResponse.responseCode = Rcode;
                    objResponse.responseMessage = Rmessage;
                    objResponse.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // A failure at any stage, including a null DataSet from the helper, yields code
                // "0".
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Same send-and-record flow as SendAttendanceHostelNotification, but the staging table has
        /// no HostelNo, gender, building or block columns, and the outcomes go to
        /// RALVINEX.UpdateAttendanceHostelSMSandNotificationSetting instead.
        /// </summary>
        public ResponseAttendanceHostel SendAttendanceHostelSms(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor Executor = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataTable SectionDt = new DataTable();
                SectionDt.Columns.Add("RowNo");
                SectionDt.Columns.Add("SectionId");
                // The staging columns start at studentId, so the values below begin with StudentId
                // and total 29.
                DataTable AHRecordDt = new DataTable();
                AHRecordDt.Columns.Add("studentId");
                AHRecordDt.Columns.Add("StudentName");
                AHRecordDt.Columns.Add("FatherName");
                AHRecordDt.Columns.Add("RollNo");
                AHRecordDt.Columns.Add("EnrollmentNo");

                AHRecordDt.Columns.Add("ClassName");
                AHRecordDt.Columns.Add("classId");
                AHRecordDt.Columns.Add("sectionName");
                AHRecordDt.Columns.Add("sectionId");
                AHRecordDt.Columns.Add("MobileNo1");
                AHRecordDt.Columns.Add("MobileNo2");
                AHRecordDt.Columns.Add("usedApp");
                AHRecordDt.Columns.Add("UsedSMS");
                AHRecordDt.Columns.Add("RALVINEX");
                AHRecordDt.Columns.Add("persent");
                AHRecordDt.Columns.Add("absent");
                AHRecordDt.Columns.Add("holiday");
                AHRecordDt.Columns.Add("leave");
                AHRecordDt.Columns.Add("leaveResion");
                AHRecordDt.Columns.Add("Message");
                AHRecordDt.Columns.Add("SentMessageTemplate");
                AHRecordDt.Columns.Add("title");
                AHRecordDt.Columns.Add("smsResponse");
                AHRecordDt.Columns.Add("sentSMS");
                AHRecordDt.Columns.Add("sentNotification");
                AHRecordDt.Columns.Add("NotificationResponse");
                AHRecordDt.Columns.Add("GameLeave");
                AHRecordDt.Columns.Add("SummerVacation");
                AHRecordDt.Columns.Add("Pending");
                int rowIndex = 1;
                // This method builds the section table just as the save methods do.
                foreach (var item in objAttendanceHostelBo.SectionList)
                {
                    SectionDt.Rows.Add(rowIndex, item.SectionId);
                    rowIndex++;
                }
                foreach (var item in objAttendanceHostelBo.StudentAttendanceHostelList)
                {
                    // 29 positional values whose blanks fall on smsResponse and
                    // NotificationResponse, matching the columns above.
                    AHRecordDt.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Persent, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }

                var Parameter = new SpParameters(RdbmsType.SqlServer);
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                DataSet ds_ = new DataSet();
                string[] Table = { "Student Master" };
                Parameter = new SpParameters(RdbmsType.SqlServer);
                // The request's own ComposeSMSOption, PageName and SentType decide how the helper
                // sends, unlike the automatic method's fixed values.
                ds = sendSMSandNotification(AHRecordDt, objAttendanceHostelBo.ComposeSMSOption, objAttendanceHostelBo.PageName, objAttendanceHostelBo.SentType, objAttendanceHostelBo.BranchId);
                // The full projection keeps the client's attendance counts alongside the send
                // results.
                dt = returndbExecutableColumnOnly(ds.Tables[0]);
                Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the hostel-specific update procedure with only @ToDate and the projected
                // table as inputs.
                Executor.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.UpdateAttendanceHostelSMSandNotificationSetting", Parameter);

                string Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));

                // The response carries only the update's code and message, with no records.
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Projects a send-result table onto the 17-column attendance layout, keeping studentId and
        /// the message and delivery fields but writing "0" for every count and "" for leaveResion.
        /// Each source row must have studentId, Message, SentMessageTemplate, title, smsResponse,
        /// sentSMS, sentNotification, NotificationResponse and MobileNo1. A missing column throws
        /// ArgumentException.
        /// </summary>
        public DataTable returndbExecutableColumnOnly1(DataTable AttendanceHostelRecordDt)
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
            // Produces one output row per source row, so an empty source gives an empty, correctly
            // shaped table.
            foreach (DataRow row in AttendanceHostelRecordDt.Rows)
            {
                // MobileNo is filled from MobileNo1, and ToString turns a DBNull into "". A row
                // with a NULL title therefore sends an empty title.
                dt.Rows.Add(row["studentId"].ToString(), "0", "0", "0", "0", "", row["Message"].ToString(), row["SentMessageTemplate"].ToString(), row["title"].ToString(), row["smsResponse"].ToString(), row["sentSMS"].ToString(), row["sentNotification"].ToString(), row["NotificationResponse"].ToString(), row["MobileNo1"].ToString(), "0", "0", "0");
            }
            return dt;
        }
        /// <summary>
        /// Projects any of the wide staging or send-result tables onto the 17 columns, in the same
        /// fixed order as the empty tables built in the "get" and "date" branches. Descriptive
        /// columns such as names, class, building and block are dropped. Source columns are looked
        /// up by name, so extra or reordered columns are fine, but every named one must exist.
        /// </summary>
        public DataTable returndbExecutableColumnOnly(DataTable AttendanceHostelRecordDt)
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
            // Rows are copied one for one. A source with no rows yields an empty table with the
            // full column set.
            foreach (DataRow row in AttendanceHostelRecordDt.Rows)
            {
                // Every value becomes a string. An int Persent of 1 is stored as "1", a NULL
                // GameLeave becomes "", and MobileNo1 fills the MobileNo column.
                dt.Rows.Add(row["studentId"].ToString(), row["persent"].ToString(), row["absent"].ToString(), row["holiday"].ToString(), row["leave"].ToString(), row["leaveResion"].ToString(), row["Message"].ToString(), row["SentMessageTemplate"].ToString(), row["title"].ToString(), row["smsResponse"].ToString(), row["sentSMS"].ToString(), row["sentNotification"].ToString(), row["NotificationResponse"].ToString(), row["MobileNo1"].ToString(), row["GameLeave"].ToString(), row["SummerVacation"].ToString(), row["Pending"].ToString());
            }
            return dt;
        }
        /// <summary>
        /// Hands the student table to CommonSMSFunction.SendSMSAndNotification with the compose
        /// option, page name, send type and branch, plus the fixed "AttendanceHostel" and
        /// "AttendanceHostel_List" arguments, and returns its DataSet. Any exception is swallowed
        /// and null is returned, so callers only see the failure when they read Tables[0].
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {
            try
            {

                DataSet dsStudentForSMS = new DataSet();
                DataTable StudentIdDT = new DataTable();
                DataTable dtSudentRecord = studentRecord.Clone();
                CommonSMSFunction objCommon = new CommonSMSFunction();
                // The original table is passed, not the empty Clone made above, so the helper
                // works on the caller's rows.
                dsStudentForSMS = objCommon.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "AttendanceHostel", "AttendanceHostel_List");

                return dsStudentForSMS;
            }
            catch (Exception ex)
            {
                // Returns null instead of rethrowing. Every caller then dereferences the result
                // and fails inside its own catch.
                return null;
            }
        }


        /// <summary>
        /// Loads students for a class, section, subject and period via
        /// RALVINEX.getstudentforAttendanceHostelWithSubjectIdandPeriodId. It is shaped like
        /// GetStudentForAttendanceHostel, but has no building or block filters and maps period and
        /// subject fields back onto each record.
        /// </summary>
        public ResponseAttendanceHostel getstudentforAttendanceHostelWithSubjectIdandPeriodId(AttendanceHostelBo objectAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                int? BranchId = null;
                int? ClassId = null;
                int? SectionId = 0;
                int? SubjectId = null;
                int? PeriodId = null;
                // Uses the capitalised SectionId property of the request, unlike the hostel
                // loader's lower-case sectionId.
                BranchId = objectAttendanceHostelBo.BranchId;
                ClassId = objectAttendanceHostelBo.ClassId;
                SectionId = objectAttendanceHostelBo.SectionId;
                SubjectId = objectAttendanceHostelBo.SubjectId;
                PeriodId = objectAttendanceHostelBo.PeriodId;
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string SqlProModule = (string)Setting["ConnectionString"];
                CommandExecutor Executor = new CommandExecutor(SqlProModule, true);
                DataSet ds = new DataSet();
                string[] Table = { "Student Master" };
                SpParameters Parameter = new SpParameters(RdbmsType.SqlServer);
                // Only ClassId is turned into DBNull when null. SectionId, SubjectId and PeriodId
                // are handed to SpParameters as they are.
                if (ClassId != null)
                    Parameter.Add("@ClassId", DbType.Int32, ClassId, ParameterDirection.Input);
                else
                    Parameter.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                Parameter.Add("@SectionId", DbType.Int32, SectionId, ParameterDirection.Input);
                Parameter.Add("@SubjectId", DbType.Int32, SubjectId, ParameterDirection.Input);
                Parameter.Add("@PeriodId", DbType.Int32, PeriodId, ParameterDirection.Input);
                Parameter.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);

                // The outputs are declared last, after the five inputs.
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure's first result set is read as Tables[0] below.
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getstudentforAttendanceHostelWithSubjectIdandPeriodId", ds, Table, Parameter);
                String Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));
                // The list is reset so that it holds only this call's rows.
                objStudentAttendanceHostelRecord = new List<StudentAttendanceHostelRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Every numeric column except StudentId and classId is DBNull-checked
                            // and defaults to 0, including PeriodId and SubjectId. Period and
                            // subject names go through Convert.ToString.
                            objStudentAttendanceHostelRecord.Add(new StudentAttendanceHostelRecord()
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["classId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = (row["SectionId"] == DBNull.Value || row["SectionId"] == null) ? 0 : Convert.ToInt32(row["SectionId"].ToString()),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                usedApp = Convert.ToString(row["UsedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = (row["RollNo"] == DBNull.Value || row["RollNo"] == null) ? 0 : Convert.ToInt32(row["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                SentSMS = Convert.ToString(row["SentSMS"]),
                                Absent = (row["Absent"] == DBNull.Value || row["Absent"] == null) ? 0 : Convert.ToInt32(row["Absent"].ToString()),
                                Persent = (row["Persent"] == DBNull.Value || row["Persent"] == null) ? 0 : Convert.ToInt32(row["Persent"].ToString()),
                                Leave = (row["Leave"] == DBNull.Value || row["Leave"] == null) ? 0 : Convert.ToInt32(row["Leave"].ToString()),
                                Holiday = (row["Holiday"] == DBNull.Value || row["Holiday"] == null) ? 0 : Convert.ToInt32(row["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(row["LeaveResion"]),
                                status = Convert.ToString(row["status"]),
                                GameLeave = (row["GameLeave"] == DBNull.Value || row["GameLeave"] == null) ? 0 : Convert.ToInt32(row["GameLeave"].ToString()),
                                SummerVacation = (row["SummerVacation"] == DBNull.Value || row["SummerVacation"] == null) ? 0 : Convert.ToInt32(row["SummerVacation"].ToString()),
                                Pending = (row["Pending"] == DBNull.Value || row["Pending"] == null) ? 0 : Convert.ToInt32(row["Pending"].ToString()),
                                PeriodId = (row["PeriodId"] == DBNull.Value || row["PeriodId"] == null) ? 0 : Convert.ToInt32(row["PeriodId"].ToString()),
                                SubjectId = (row["SubjectId"] == DBNull.Value || row["SubjectId"] == null) ? 0 : Convert.ToInt32(row["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(row["PeriodName"]),
                                SubjectName = Convert.ToString(row["SubjectName"])
                            });

                        }
                    }
                    else
                        objResponse.responseMessage = "Student record not exist in database";
                }
                objResponse.responseMessage = "Show Student AttendanceHostel Record";
                // Always returns one AttendanceHostelBo, with an empty list when no rows matched.
                List<AttendanceHostelBo> lst = new List<AttendanceHostelBo>();
                lst.Add(new AttendanceHostelBo()
                {
                    StudentAttendanceHostelList = objStudentAttendanceHostelRecord
                });
                // The procedure's code is passed through as text.
                objResponse.responseCode = Rcode;
                // RecordCount equals the number of mapped rows.
                objResponse.RecordCount = ds.Tables[0].Rows.Count;
                objResponse.responseObject = lst;

            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // Any exception yields code "0" with the exception text.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseAttendanceHostel SaveStudentAttendanceHostelWithSubjectIdandPeriodId(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string SqlProModule = (string)Setting["ConnectionString"];
                CommandExecutor Executor = new CommandExecutor(SqlProModule, true);
                DataTable SectionDt = new DataTable();
                SectionDt.Columns.Add("RowNo");
                SectionDt.Columns.Add("SectionId");
                DataTable AHRecordDt = new DataTable();
                // This 29-column layout matches SendAttendanceHostelSms, so the same positional
                // value order is used below.
                AHRecordDt.Columns.Add("studentId");
                AHRecordDt.Columns.Add("StudentName");
                AHRecordDt.Columns.Add("FatherName");
                AHRecordDt.Columns.Add("RollNo");
                AHRecordDt.Columns.Add("EnrollmentNo");

                AHRecordDt.Columns.Add("ClassName");
                AHRecordDt.Columns.Add("classId");
                AHRecordDt.Columns.Add("sectionName");
                AHRecordDt.Columns.Add("sectionId");
                AHRecordDt.Columns.Add("MobileNo1");
                AHRecordDt.Columns.Add("MobileNo2");
                AHRecordDt.Columns.Add("usedApp");
                AHRecordDt.Columns.Add("UsedSMS");
                AHRecordDt.Columns.Add("RALVINEX");
                AHRecordDt.Columns.Add("persent");
                AHRecordDt.Columns.Add("absent");
                AHRecordDt.Columns.Add("holiday");
                AHRecordDt.Columns.Add("leave");
                AHRecordDt.Columns.Add("leaveResion");
                AHRecordDt.Columns.Add("Message");
                AHRecordDt.Columns.Add("SentMessageTemplate");
                AHRecordDt.Columns.Add("title");
                AHRecordDt.Columns.Add("smsResponse");
                AHRecordDt.Columns.Add("sentSMS");
                AHRecordDt.Columns.Add("sentNotification");
                AHRecordDt.Columns.Add("NotificationResponse");
                AHRecordDt.Columns.Add("GameLeave");
                AHRecordDt.Columns.Add("SummerVacation");
                AHRecordDt.Columns.Add("Pending");

                int rowIndex = 1;
                // Each section gets a running RowNo starting at 1.
                foreach (var item in objAttendanceHostelBo.SectionList)
                {
                    SectionDt.Rows.Add(rowIndex, item.SectionId);
                    rowIndex++;
                }

                foreach (var item in objAttendanceHostelBo.StudentAttendanceHostelList)
                {
                    // The blanks fall on smsResponse and NotificationResponse as in the other
                    // 29-column layouts.
                    AHRecordDt.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Persent, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }
                var Parameter = new SpParameters(RdbmsType.SqlServer);
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                DataSet ds_ = new DataSet();
                string[] Table = { "Student Master" };
                //Set Prameter for DB
                Parameter.Add("@Action", DbType.String, objAttendanceHostelBo.Action, ParameterDirection.Input);

                if (objAttendanceHostelBo.Action == "save")
                {
                    // Projects the client rows to the 17-column layout for saving.
                    dt = returndbExecutableColumnOnly(AHRecordDt);
                    Parameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, objAttendanceHostelBo.ClassId, ParameterDirection.Input);
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    // In "save", period and subject come from the request, which ties the marks to
                    // one period and subject.
                    Parameter.Add("@PeriodId", DbType.Int32, objAttendanceHostelBo.PeriodId, ParameterDirection.Input);
                    Parameter.Add("@SubjectId", DbType.Int32, objAttendanceHostelBo.SubjectId, ParameterDirection.Input);
                    Parameter.Add("@UserId", DbType.Int32, objAttendanceHostelBo.CreatedBy, ParameterDirection.Input);
                    // Only "save" sends the caller's IP address.
                    Parameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);

                }
                else if (objAttendanceHostelBo.Action == "get")
                {
                    // Empty 17-column table for the read action.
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

                    // In "get", period, subject, class, both dates and the user are all NULL. Only
                    // the branch and the section table narrow the request.
                    Parameter.Add("@PeriodId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    Parameter.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                else if (objAttendanceHostelBo.Action == "date")
                {
                    // Empty 17-column table for the date-range action.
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
                    // Both dates must be "dd-MM-yyyy"; any other layout or a null value throws.
                    DateTime FromDate = DateTime.ParseExact(objAttendanceHostelBo.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objAttendanceHostelBo.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The dates are sent as "yyyy-MM-dd" strings.
                    Parameter.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    Parameter.Add("@PeriodId", DbType.Int32, objAttendanceHostelBo.PeriodId, ParameterDirection.Input);
                    Parameter.Add("@SubjectId", DbType.Int32, objAttendanceHostelBo.SubjectId, ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, objAttendanceHostelBo.ClassId, ParameterDirection.Input);
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    // The user and IP address are NULL when reading by date.
                    Parameter.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                // The outputs are added after every branch.
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the subject and period procedure, whose rows are mapped below.
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddStudentAttendanceHostelWithSubjectIdandPeriodId", ds, Table, Parameter);
                String Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceHostelRecord = new List<StudentAttendanceHostelRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Counts, SectionId and RollNo are converted directly, so a NULL there
                            // fails the call. Only PeriodId and SubjectId fall back to 0.
                            objStudentAttendanceHostelRecord.Add(new StudentAttendanceHostelRecord()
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
                                PeriodId = (row["PeriodId"] == DBNull.Value || row["PeriodId"] == null) ? 0 : Convert.ToInt32(row["PeriodId"].ToString()),
                                SubjectId = (row["SubjectId"] == DBNull.Value || row["SubjectId"] == null) ? 0 : Convert.ToInt32(row["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(row["PeriodName"]),
                                SubjectName = Convert.ToString(row["SubjectName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                            });

                        }
                        // Wrapped in one AttendanceHostelBo, as in the other save methods.
                        List<AttendanceHostelBo> lst = new List<AttendanceHostelBo>();
                        lst.Add(new AttendanceHostelBo()
                        {
                            StudentAttendanceHostelList = objStudentAttendanceHostelRecord
                        });
                        objResponse.responseCode = Rcode;
                        // The procedure's message is passed through.
                        objResponse.responseMessage = Rmessage;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lst;

                    }
                    else
                    {
                        // An empty result gives code "0" with RecordCount 0.
                        objResponse.responseMessage = "Student record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // Any exception gives code "0" with its message.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseAttendanceHostel SaveStudentAttendanceHostelWithSubjectIdandPeriodId_New(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string SqlProModule = (string)Setting["ConnectionString"];
                CommandExecutor Executor = new CommandExecutor(SqlProModule, true);
                DataTable SectionDt = new DataTable();
                SectionDt.Columns.Add("RowNo");
                SectionDt.Columns.Add("SectionId");
                DataTable AHRecordDt = new DataTable();
                // This is the same 29-column layout, so the values below follow the same order.
                AHRecordDt.Columns.Add("studentId");
                AHRecordDt.Columns.Add("StudentName");
                AHRecordDt.Columns.Add("FatherName");
                AHRecordDt.Columns.Add("RollNo");
                AHRecordDt.Columns.Add("EnrollmentNo");

                AHRecordDt.Columns.Add("ClassName");
                AHRecordDt.Columns.Add("classId");
                AHRecordDt.Columns.Add("sectionName");
                AHRecordDt.Columns.Add("sectionId");
                AHRecordDt.Columns.Add("MobileNo1");
                AHRecordDt.Columns.Add("MobileNo2");
                AHRecordDt.Columns.Add("usedApp");
                AHRecordDt.Columns.Add("UsedSMS");
                AHRecordDt.Columns.Add("RALVINEX");
                AHRecordDt.Columns.Add("persent");
                AHRecordDt.Columns.Add("absent");
                AHRecordDt.Columns.Add("holiday");
                AHRecordDt.Columns.Add("leave");
                AHRecordDt.Columns.Add("leaveResion");
                AHRecordDt.Columns.Add("Message");
                AHRecordDt.Columns.Add("SentMessageTemplate");
                AHRecordDt.Columns.Add("title");
                AHRecordDt.Columns.Add("smsResponse");
                AHRecordDt.Columns.Add("sentSMS");
                AHRecordDt.Columns.Add("sentNotification");
                AHRecordDt.Columns.Add("NotificationResponse");
                AHRecordDt.Columns.Add("GameLeave");
                AHRecordDt.Columns.Add("SummerVacation");
                AHRecordDt.Columns.Add("Pending");

                int rowIndex = 1;
                // This method builds the same 1-based section rows.
                foreach (var item in objAttendanceHostelBo.SectionList)
                {
                    SectionDt.Rows.Add(rowIndex, item.SectionId);
                    rowIndex++;
                }

                foreach (var item in objAttendanceHostelBo.StudentAttendanceHostelList)
                {
                    // Two blanks fall on smsResponse and NotificationResponse.
                    AHRecordDt.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Persent, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }
                var Parameter = new SpParameters(RdbmsType.SqlServer);
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                DataSet ds_ = new DataSet();
                string[] Table = { "Student Master" };
                //Set Prameter for DB
                Parameter.Add("@Action", DbType.String, objAttendanceHostelBo.Action, ParameterDirection.Input);

                if (objAttendanceHostelBo.Action == "save")
                {
                    // "save" projects the client rows to the 17-column layout.
                    dt = returndbExecutableColumnOnly(AHRecordDt);
                    Parameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, objAttendanceHostelBo.ClassId, ParameterDirection.Input);
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    Parameter.Add("@PeriodId", DbType.Int32, objAttendanceHostelBo.PeriodId, ParameterDirection.Input);
                    Parameter.Add("@SubjectId", DbType.Int32, objAttendanceHostelBo.SubjectId, ParameterDirection.Input);
                    Parameter.Add("@UserId", DbType.Int32, objAttendanceHostelBo.CreatedBy, ParameterDirection.Input);
                    Parameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // TodayDate must be "dd-MM-yyyy". With day 07 and month 11 it is sent as
                    // yyyy-11-07 text, and a null or differently shaped value throws before the
                    // procedure runs.
                    Parameter.Add("@Todaydate", DbType.String, DateTime.ParseExact(objAttendanceHostelBo.TodayDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);

                }
                else if (objAttendanceHostelBo.Action == "get")
                {
                    // Empty 17-column table for the read action.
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

                    // In "get", every filter except branch and sections is NULL, including
                    // @Todaydate.
                    Parameter.Add("@PeriodId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    Parameter.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@Todaydate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                else if (objAttendanceHostelBo.Action == "date")
                {
                    // Empty 17-column table for the date-range action.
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
                    // Both range ends must parse as "dd-MM-yyyy".
                    DateTime FromDate = DateTime.ParseExact(objAttendanceHostelBo.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objAttendanceHostelBo.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    Parameter.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    Parameter.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    Parameter.Add("@PeriodId", DbType.Int32, objAttendanceHostelBo.PeriodId, ParameterDirection.Input);
                    Parameter.Add("@SubjectId", DbType.Int32, objAttendanceHostelBo.SubjectId, ParameterDirection.Input);
                    Parameter.Add("@ClassId", DbType.Int32, objAttendanceHostelBo.ClassId, ParameterDirection.Input);
                    Parameter.AddSQL("@SectionList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);
                    Parameter.Add("@branchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                    Parameter.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameter.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // @Todaydate is NULL for the range query, so only @FromDate and @ToDate bound
                    // it.
                    Parameter.Add("@Todaydate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the _New procedure, whose rows are mapped below.
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddStudentAttendanceHostelWithSubjectIdandPeriodId_New", ds, Table, Parameter);
                String Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceHostelRecord = new List<StudentAttendanceHostelRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Same mapping as the non-_New save, with no NULL fallback for counts,
                            // SectionId or RollNo.
                            objStudentAttendanceHostelRecord.Add(new StudentAttendanceHostelRecord()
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
                                PeriodId = (row["PeriodId"] == DBNull.Value || row["PeriodId"] == null) ? 0 : Convert.ToInt32(row["PeriodId"].ToString()),
                                SubjectId = (row["SubjectId"] == DBNull.Value || row["SubjectId"] == null) ? 0 : Convert.ToInt32(row["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(row["PeriodName"]),
                                SubjectName = Convert.ToString(row["SubjectName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                            });

                        }
                        // Wrapped in one AttendanceHostelBo.
                        List<AttendanceHostelBo> lst = new List<AttendanceHostelBo>();
                        lst.Add(new AttendanceHostelBo()
                        {
                            StudentAttendanceHostelList = objStudentAttendanceHostelRecord
                        });
                        objResponse.responseCode = Rcode;
                        objResponse.responseMessage = Rmessage;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lst;

                    }
                    else
                    {
                        // No rows means code "0" and RecordCount 0.
                        objResponse.responseMessage = "Student record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // Any exception means code "0" with its message.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseAttendanceHostel getstudentforAttendanceHostelWithSubjectIdandPeriodId_New(AttendanceHostelBo objectAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                int? BranchId = null;
                int? ClassId = null;
                int? SectionId = 0;
                int? SubjectId = null;
                int? PeriodId = null;
                BranchId = objectAttendanceHostelBo.BranchId;
                ClassId = objectAttendanceHostelBo.ClassId;
                SectionId = objectAttendanceHostelBo.SectionId;
                SubjectId = objectAttendanceHostelBo.SubjectId;
                PeriodId = objectAttendanceHostelBo.PeriodId;
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor Executor = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] Table = { "Student Master" };
                SpParameters Parameter = new SpParameters(RdbmsType.SqlServer);
                // Only ClassId is translated to DBNull; the other ids are passed as they are.
                if (ClassId != null)
                    Parameter.Add("@ClassId", DbType.Int32, ClassId, ParameterDirection.Input);
                else
                    Parameter.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                Parameter.Add("@SectionId", DbType.Int32, SectionId, ParameterDirection.Input);
                Parameter.Add("@SubjectId", DbType.Int32, SubjectId, ParameterDirection.Input);
                Parameter.Add("@PeriodId", DbType.Int32, PeriodId, ParameterDirection.Input);
                Parameter.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                // TodayDate is required: a null or non-"dd-MM-yyyy" value throws here and the
                // loader returns code "0" without querying.
                Parameter.Add("@Todaydate", DbType.String, DateTime.ParseExact(objectAttendanceHostelBo.TodayDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the _New procedure with the five filters and the date.
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getstudentforAttendanceHostelWithSubjectIdandPeriodId_New", ds, Table, Parameter);
                String Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceHostelRecord = new List<StudentAttendanceHostelRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Numeric columns other than StudentId and classId are DBNull-safe and
                            // default to 0.
                            objStudentAttendanceHostelRecord.Add(new StudentAttendanceHostelRecord()
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["classId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = (row["SectionId"] == DBNull.Value || row["SectionId"] == null) ? 0 : Convert.ToInt32(row["SectionId"].ToString()),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                usedApp = Convert.ToString(row["UsedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = (row["RollNo"] == DBNull.Value || row["RollNo"] == null) ? 0 : Convert.ToInt32(row["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                SentSMS = Convert.ToString(row["SentSMS"]),
                                Absent = (row["Absent"] == DBNull.Value || row["Absent"] == null) ? 0 : Convert.ToInt32(row["Absent"].ToString()),
                                Persent = (row["Persent"] == DBNull.Value || row["Persent"] == null) ? 0 : Convert.ToInt32(row["Persent"].ToString()),
                                Leave = (row["Leave"] == DBNull.Value || row["Leave"] == null) ? 0 : Convert.ToInt32(row["Leave"].ToString()),
                                Holiday = (row["Holiday"] == DBNull.Value || row["Holiday"] == null) ? 0 : Convert.ToInt32(row["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(row["LeaveResion"]),
                                status = Convert.ToString(row["status"]),
                                GameLeave = (row["GameLeave"] == DBNull.Value || row["GameLeave"] == null) ? 0 : Convert.ToInt32(row["GameLeave"].ToString()),
                                SummerVacation = (row["SummerVacation"] == DBNull.Value || row["SummerVacation"] == null) ? 0 : Convert.ToInt32(row["SummerVacation"].ToString()),
                                Pending = (row["Pending"] == DBNull.Value || row["Pending"] == null) ? 0 : Convert.ToInt32(row["Pending"].ToString()),
                                PeriodId = (row["PeriodId"] == DBNull.Value || row["PeriodId"] == null) ? 0 : Convert.ToInt32(row["PeriodId"].ToString()),
                                SubjectId = (row["SubjectId"] == DBNull.Value || row["SubjectId"] == null) ? 0 : Convert.ToInt32(row["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(row["PeriodName"]),
                                SubjectName = Convert.ToString(row["SubjectName"])
                            });

                        }
                    }
                    else
                        objResponse.responseMessage = "Student record not exist in database";
                }
                objResponse.responseMessage = "Show Student AttendanceHostel Record";
                // One AttendanceHostelBo is returned even when the list is empty.
                List<AttendanceHostelBo> lst = new List<AttendanceHostelBo>();
                lst.Add(new AttendanceHostelBo()
                {
                    StudentAttendanceHostelList = objStudentAttendanceHostelRecord
                });
                // The procedure's code is passed through as text.
                objResponse.responseCode = Rcode;
                objResponse.RecordCount = ds.Tables[0].Rows.Count;
                objResponse.responseObject = lst;

            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                objResponse.responseCode = "0";
                // Any exception gives code "0".
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Replaced on each GetStudentAbsendRecordHostel call, and the same list object is placed
        /// in the response.
        /// </summary>
        public List<AbsentStudentList> objAbsentStudentList { get; set; }
        /// <summary>
        /// Returns the rows of the GetStudentAbsendRecord procedure for a class, section and date
        /// range. The student, branch and address fields are kept as strings and placed in the
        /// absentStudentList of a single AttendanceHostelBo. The procedure name has no schema
        /// prefix, so SQL Server resolves it by the connecting user's default schema.
        /// </summary>
        public ResponseAttendanceHostel GetStudentAbsendRecordHostel(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {

                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor Executor = new CommandExecutor((string)Setting["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] Table = { "Student Master" };
                SpParameters Parameter = new SpParameters(RdbmsType.SqlServer);

                // The class, the lower-case sectionId and the branch are passed without null
                // translation.
                Parameter.Add("@ClassId", DbType.Int32, objAttendanceHostelBo.ClassId, ParameterDirection.Input);
                Parameter.Add("@SectionId", DbType.Int32, objAttendanceHostelBo.sectionId, ParameterDirection.Input);
                Parameter.Add("@BranchId", DbType.Int32, objAttendanceHostelBo.BranchId, ParameterDirection.Input);
                // Both dates must be "dd-MM-yyyy"; a null or other layout throws before the query.
                DateTime FromDate = DateTime.ParseExact(objAttendanceHostelBo.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime ToDate = DateTime.ParseExact(objAttendanceHostelBo.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // The dates are sent as "yyyy-MM-dd" strings.
                Parameter.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                Parameter.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure and fills ds.
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentAbsendRecord", ds, Table, Parameter);
                String Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));
                // The list is reset before mapping.
                objAbsentStudentList = new List<AbsentStudentList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Every field is read with Convert.ToString, so NULLs become "" and no
                            // value can fail conversion. StudentId and RollNo are strings here,
                            // unlike in the attendance records.
                            objAbsentStudentList.Add(new AbsentStudentList()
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

                        }
                        // With rows present, the procedure's message and code are returned.
                        objResponse.responseMessage = Rmessage;
                        List<AttendanceHostelBo> lst = new List<AttendanceHostelBo>();
                        lst.Add(new AttendanceHostelBo()
                        {
                            absentStudentList = objAbsentStudentList
                        });
                        objResponse.responseCode = Rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lst;


                    }
                    else
                    {
                        // No rows gives code "0", RecordCount 0 and the fixed message.
                        objResponse.responseMessage = "Student record not exist in database";
                        objResponse.responseCode = "0";
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // Any exception gives code "0".
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;

            }
            return objResponse;
        }
        public ResponseAttendanceHostel SendFeeBalanceSms(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                // This 10-column table is both the SMS helper's input and, after reordering, the
                // @tfbsr source.
                DataTable GalmeVioBalanceSMSReports = new DataTable();
                GalmeVioBalanceSMSReports.Columns.Add("studentId");
                GalmeVioBalanceSMSReports.Columns.Add("MobileNo1");
                GalmeVioBalanceSMSReports.Columns.Add("Message");
                GalmeVioBalanceSMSReports.Columns.Add("SentMessageTemplate");
                GalmeVioBalanceSMSReports.Columns.Add("title");
                GalmeVioBalanceSMSReports.Columns.Add("smsResponse");
                GalmeVioBalanceSMSReports.Columns.Add("sentSMS");
                GalmeVioBalanceSMSReports.Columns.Add("NotificationResponse");
                GalmeVioBalanceSMSReports.Columns.Add("RALVINEX");
                GalmeVioBalanceSMSReports.Columns.Add("Amount");


                foreach (var item in objAttendanceHostelBo.StudentAttendanceHostelList)
                {
                    // RALVINEX is written as "y" for every row, whatever the record holds, and
                    // Amount comes from each record. SMSResponse and NotificationResponse are
                    // copied from the request rather than blanked.
                    GalmeVioBalanceSMSReports.Rows.Add(item.StudentId, item.MobileNo1, item.Message, item.SentMessageTemplate, item.Title, item.SMSResponse, item.SentSMS, item.NotificationResponse, "y", item.Amount);
                }

                var Parameter = new SpParameters(RdbmsType.SqlServer);
                DataSet dsStudentForSMS = new DataSet();
                DataTable dt = new DataTable();
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor Executor = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet ds_ = new DataSet();
                string[] Table = { "Student Master" };
                Parameter = new SpParameters(RdbmsType.SqlServer);
                // Same helper contract as the attendance sends. A null result makes the next line
                // throw into the catch.
                dsStudentForSMS = sendSMSandNotificationFee(GalmeVioBalanceSMSReports, objAttendanceHostelBo.ComposeSMSOption, objAttendanceHostelBo.PageName, objAttendanceHostelBo.SentType, objAttendanceHostelBo.BranchId);
                // Reorders the send results into the @tfbsr layout, which puts RALVINEX second and
                // MobileNo1 ninth. A row (5, m, Message, ..., "y", Amount) comes out as (5, "y",
                // Message, ..., m, Amount).
                dt = returndbExecutableColumnOnlyFee(dsStudentForSMS.Tables[0]);
                Parameter.AddSQL("@tfbsr", SqlDbType.Structured, dt, ParameterDirection.Input);
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the fee report procedure, reading back only its outputs.
                Executor.ExecuteDBQuery(CommandType.StoredProcedure, "[valbefen].[FeeBalanceSMSReportProc]", Parameter);

                string Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));

                // The response reports the fee report procedure's outcome only.
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = null;

            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // Any exception gives code "0".
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public DataTable returndbExecutableColumnOnlyFee(DataTable AttendanceHostelRecordDt)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("studentId");
            dt.Columns.Add("RALVINEX");
            dt.Columns.Add("Message");
            dt.Columns.Add("SentMessageTemplate");
            dt.Columns.Add("title");
            dt.Columns.Add("smsResponse");
            dt.Columns.Add("sentSMS");
            dt.Columns.Add("NotificationResponse");
            dt.Columns.Add("MobileNo1");
            dt.Columns.Add("Amount");
            foreach (DataRow row in AttendanceHostelRecordDt.Rows)
            {
                // All values become strings, and NULLs become "".
                dt.Rows.Add(row["studentId"].ToString(), row["RALVINEX"].ToString(), row["Message"].ToString(), row["SentMessageTemplate"].ToString(), row["title"].ToString(), row["smsResponse"].ToString(), row["sentSMS"].ToString(), row["NotificationResponse"].ToString(), row["MobileNo1"].ToString(), row["Amount"].ToString());
            }
            return dt;
        }
        /// <summary>
        /// Identical to sendSMSandNotification, including the "AttendanceHostel" and
        /// "AttendanceHostel_List" arguments, but fed the fee table. It also returns null on any
        /// exception.
        /// </summary>
        private DataSet sendSMSandNotificationFee(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {
            try
            {

                DataSet dsStudentForSMS = new DataSet();
                DataTable StudentIdDT = new DataTable();
                DataTable dtSudentRecord = studentRecord.Clone();
                CommonSMSFunction objCommon = new CommonSMSFunction();
                // The fee table is passed as is, so the helper sees its Amount column alongside
                // the message fields.
                dsStudentForSMS = objCommon.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "AttendanceHostel", "AttendanceHostel_List");

                return dsStudentForSMS;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Loads the students linked to a staff member in a branch from
        /// [RALVINEX].[getstudentforAttendanceForGalbelia]. It returns them directly as the
        /// ResponseClass list, not wrapped in an AttendanceHostelBo. HostelName is mapped here, and
        /// BuildingId is DBNull-safe, unlike in GetStudentForAttendanceHostel.
        /// </summary>
        public ResponseClass<StudentAttendanceHostelRecord> GetStudentForAttendanceHostelForGalbelia(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseClass<StudentAttendanceHostelRecord> objResponse = new ResponseClass<StudentAttendanceHostelRecord>();
            try
            {
                int? BranchId = null;
                BranchId = objAttendanceHostelBo.BranchId;
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor Executor = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] Table = { "Student Master" };
                SpParameters Parameter = new SpParameters(RdbmsType.SqlServer);
                // StaffId and BranchId are the only filters.
                Parameter.Add("@StaffId", DbType.Int32, objAttendanceHostelBo.StaffId, ParameterDirection.Input);
                Parameter.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure, whose first result set is mapped below.
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[getstudentforAttendanceForGalbelia]", ds, Table, Parameter);
                String Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));
                // The list is reset before mapping.
                objStudentAttendanceHostelRecord = new List<StudentAttendanceHostelRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // StudentId, GenderId and classId are converted directly, while
                            // section, building, block, roll number and counts default to 0 when
                            // NULL.
                            objStudentAttendanceHostelRecord.Add(new StudentAttendanceHostelRecord()
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                HostelNo = Convert.ToString(row["HostelNo"]),
                                Gender = Convert.ToString(row["Gender"]),
                                GenderId = Convert.ToInt32(row["GenderId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["classId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                HostelName = Convert.ToString(row["HostelName"]),
                                SectionId = (row["SectionId"] == DBNull.Value || row["SectionId"] == null) ? 0 : Convert.ToInt32(row["SectionId"].ToString()),
                                BuildingName = Convert.ToString(row["BuildingName"]),
                                BuildingId = (row["BuildingId"] == DBNull.Value || row["BuildingId"] == null) ? 0 : Convert.ToInt32(row["BuildingId"].ToString()),
                                BlockName = Convert.ToString(row["BlockName"]),
                                BlockId = (row["BlockId"] == DBNull.Value || row["BlockId"] == null) ? 0 : Convert.ToInt32(row["BlockId"].ToString()),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                usedApp = Convert.ToString(row["UsedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                RollNo = (row["RollNo"] == DBNull.Value || row["RollNo"] == null) ? 0 : Convert.ToInt32(row["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                SentSMS = Convert.ToString(row["SentSMS"]),
                                Absent = (row["Absent"] == DBNull.Value || row["Absent"] == null) ? 0 : Convert.ToInt32(row["Absent"].ToString()),
                                Persent = (row["Persent"] == DBNull.Value || row["Persent"] == null) ? 0 : Convert.ToInt32(row["Persent"].ToString()),
                                Leave = (row["Leave"] == DBNull.Value || row["Leave"] == null) ? 0 : Convert.ToInt32(row["Leave"].ToString()),
                                Holiday = (row["Holiday"] == DBNull.Value || row["Holiday"] == null) ? 0 : Convert.ToInt32(row["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(row["LeaveResion"]),
                                status = Convert.ToString(row["status"]),
                                GameLeave = (row["GameLeave"] == DBNull.Value || row["GameLeave"] == null) ? 0 : Convert.ToInt32(row["GameLeave"].ToString()),
                                SummerVacation = (row["SummerVacation"] == DBNull.Value || row["SummerVacation"] == null) ? 0 : Convert.ToInt32(row["SummerVacation"].ToString()),
                                Pending = (row["Pending"] == DBNull.Value || row["Pending"] == null) ? 0 : Convert.ToInt32(row["Pending"].ToString()),
                            });
                        }
                    }
                    else
                        objResponse.responseMessage = "Student record not exist in database";
                }
                objResponse.responseMessage = "Show Student AttendanceHostel Record";
                objResponse.responseCode = Rcode;
                // This response type uses a lower-case recordCount, equal to the number of mapped
                // rows.
                objResponse.recordCount = ds.Tables[0].Rows.Count;
                // The list itself is the response object, with no wrapper.
                objResponse.responseObject = objStudentAttendanceHostelRecord;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // Any exception gives code "0".
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Saves attendance for the Galbelia flow through RALVINEX.SaveUpdateAttendanceHostel_V3.
        /// When the procedure's code is "1", it then sends notifications for the same request. The
        /// response carries only the save's code and message.
        /// </summary>
        public ResponseAttendanceHostel SaveUpdateAttendanceHostelForGalbelia(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                // Built directly in the 17-column attendance layout, so no projection step is
                // needed before it is sent.
                DataTable AHRecordDt = new DataTable();
                AHRecordDt.Columns.Add("studentId");
                AHRecordDt.Columns.Add("persent");
                AHRecordDt.Columns.Add("absent");
                AHRecordDt.Columns.Add("holiday");
                AHRecordDt.Columns.Add("leave");
                AHRecordDt.Columns.Add("leaveResion");
                AHRecordDt.Columns.Add("Message");
                AHRecordDt.Columns.Add("SentMessageTemplate");
                AHRecordDt.Columns.Add("title");
                AHRecordDt.Columns.Add("smsResponse");
                AHRecordDt.Columns.Add("sentSMS");
                AHRecordDt.Columns.Add("sentNotification");
                AHRecordDt.Columns.Add("NotificationResponse");
                AHRecordDt.Columns.Add("MobileNo");
                AHRecordDt.Columns.Add("GameLeave");
                AHRecordDt.Columns.Add("SummerVacation");
                AHRecordDt.Columns.Add("Pending");
                foreach (var item in objAttendanceHostelBo.StudentAttendanceHostelList)
                {

                    // Message and template are blank, sentSMS and sentNotification are 0, and
                    // MobileNo is blank. Only the counts, leaveResion, title and the three extra
                    // counts come from the client.
                    AHRecordDt.Rows.Add(item.StudentId, item.Persent, item.Absent, item.Holiday, item.Leave, item.LeaveResion, "", "", item.Title, "", 0, 0, "", "", item.GameLeave, item.SummerVacation, item.Pending);
                }
                DataTable dt = new DataTable();
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor Executor = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet ds_ = new DataSet();
                string[] Table = { "Student Master" };
                var Parameter = new SpParameters(RdbmsType.SqlServer);
                //Set Prameter for DB
                Parameter.Add("@Action", DbType.String, objAttendanceHostelBo.Action, ParameterDirection.Input);
                // Only "save" adds the user, IP address and attendance table. Any other Action
                // sends only @Action and the outputs.
                if (objAttendanceHostelBo.Action == "save")
                {
                    Parameter.Add("@UserId", DbType.Int32, objAttendanceHostelBo.CreatedBy, ParameterDirection.Input);
                    Parameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AHRecordDt, ParameterDirection.Input);
                }
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the save and reads only its outputs.
                Executor.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.SaveUpdateAttendanceHostel_V3", Parameter);
                String Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                // Only an exact "1" triggers the send. The send's own response is discarded and
                // its errors stay inside it, so the save's code and message are what the caller
                // sees.
                if (Rcode == "1")
                {
                    SendAttendanceHostelNotificationForGalbelia(objAttendanceHostelBo);
                }
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Sends SMS or app notifications for the given students and records the outcomes with
        /// RALVINEX.UpdateAttendanceSMSandNotificationSetting, the same update used by
        /// SendAttendanceHostelNotification. It is also called after a successful Galbelia save.
        /// </summary>
        public ResponseAttendanceHostel SendAttendanceHostelNotificationForGalbelia(AttendanceHostelBo objAttendanceHostelBo)
        {
            ResponseAttendanceHostel objResponse = new ResponseAttendanceHostel();
            try
            {
                // Uses the same 32-column layout as SendAttendanceHostelNotification, with
                // HostelNo and gender but no building or block.
                DataTable AHRecordDt = new DataTable();
                AHRecordDt.Columns.Add("HostelNo");
                AHRecordDt.Columns.Add("studentId");
                AHRecordDt.Columns.Add("StudentName");
                AHRecordDt.Columns.Add("FatherName");
                AHRecordDt.Columns.Add("GenderId");
                AHRecordDt.Columns.Add("Gender");
                AHRecordDt.Columns.Add("RollNo");
                AHRecordDt.Columns.Add("EnrollmentNo");
                AHRecordDt.Columns.Add("ClassName");
                AHRecordDt.Columns.Add("classId");
                AHRecordDt.Columns.Add("sectionName");
                AHRecordDt.Columns.Add("sectionId");
                AHRecordDt.Columns.Add("MobileNo1");
                AHRecordDt.Columns.Add("MobileNo2");
                AHRecordDt.Columns.Add("usedApp");
                AHRecordDt.Columns.Add("UsedSMS");
                AHRecordDt.Columns.Add("RALVINEX");
                AHRecordDt.Columns.Add("persent");
                AHRecordDt.Columns.Add("absent");
                AHRecordDt.Columns.Add("holiday");
                AHRecordDt.Columns.Add("leave");
                AHRecordDt.Columns.Add("leaveResion");
                AHRecordDt.Columns.Add("Message");
                AHRecordDt.Columns.Add("SentMessageTemplate");
                AHRecordDt.Columns.Add("title");
                AHRecordDt.Columns.Add("smsResponse");
                AHRecordDt.Columns.Add("sentSMS");
                AHRecordDt.Columns.Add("sentNotification");
                AHRecordDt.Columns.Add("NotificationResponse");
                AHRecordDt.Columns.Add("GameLeave");
                AHRecordDt.Columns.Add("SummerVacation");
                AHRecordDt.Columns.Add("Pending");
                foreach (var item in objAttendanceHostelBo.StudentAttendanceHostelList)
                {
                    // The values line up one to one with the 32 columns, with blanks on
                    // smsResponse and NotificationResponse.
                    AHRecordDt.Rows.Add(item.HostelNo, item.StudentId, item.StudentName, item.FatherName, item.GenderId, item.Gender, item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Persent, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                var Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor Executor = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet ds_ = new DataSet();
                string[] Table = { "Student Master" };

                var Parameter = new SpParameters(RdbmsType.SqlServer);
                // The request's compose option, page name, send type and branch drive the helper.
                // A null result makes the next line throw.
                ds = sendSMSandNotification(AHRecordDt, objAttendanceHostelBo.ComposeSMSOption, objAttendanceHostelBo.PageName, objAttendanceHostelBo.SentType, objAttendanceHostelBo.BranchId);
                // The full projection keeps the client's counts together with the send results.
                dt = returndbExecutableColumnOnly(ds.Tables[0]);
                Parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                Parameter.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                Parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only @ToDate (NULL) and the projected table are sent, and only the outputs are
                // read back.
                Executor.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.UpdateAttendanceSMSandNotificationSetting", Parameter);

                string Rcode = Convert.ToString(Parameter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(Parameter.GetOutputParamValue("@Rmessage"));

                // The response reports the update's outcome.
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = null;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // Any exception gives code "0" with its message.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
