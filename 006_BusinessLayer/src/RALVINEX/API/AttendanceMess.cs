/*
 * Serves mess attendance and period-wise student attendance. Each public method copies request
 * fields from an AttendanceMessBo into a dal.SpParameters set, runs one named stored procedure on
 * the connection string held in application state, and maps the first result table into
 * StudentAttendanceMessRecord or AbsentStudentList objects wrapped in a ResponseAttendanceMess.
 * Save and send methods first copy the request lists into string DataTables, then narrow them with
 * a returndbExecutableColumnOnly variant and send them as structured parameters. The send methods
 * route the table through CommonSMSFunction before writing the outcome back. Any exception becomes
 * responseCode "0" carrying the exception message.
 */
using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Collections;
using System.Globalization;
using System.Web;


namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// The class has no instance fields. The results of the last call live in thread-static fields
    /// behind the two list properties, so threads that share the one instance each see their own
    /// lists. Every public method builds its own command executor and parameter set, so calls share
    /// no database objects. The only state that lasts from one call to the next on a thread is
    /// whichever list was assigned last.
    /// </summary>
    public class AttendanceMess
    {
        #region Variable decalration
        /// <summary>
        /// Backing field for _getInstance. It stays null until that property is first read, and
        /// after that every caller gets the object stored here.
        /// </summary>
        private static AttendanceMess attendanceMess;
        /// <summary>
        /// Creates the instance lazily on first access. All callers then share one instance, while
        /// the list properties below are kept per thread.
        /// </summary>
        public static AttendanceMess _getInstance
        {
            get
            {
                if (attendanceMess == null)
                {
                    attendanceMess = new AttendanceMess();
                }
                return attendanceMess;
            }
        }
        #endregion

        #region Class Properties

        /// <summary>
        /// [ThreadStatic] gives each thread its own copy of this field, and that copy starts as
        /// null on every thread. Each list-filling method assigns a fresh list here before mapping
        /// rows, and then places that same list object inside the response it returns. The caller's
        /// list and this property therefore stay the same object until the next call on that thread
        /// replaces it.
        /// </summary>
        [ThreadStatic]
        private static List<StudentAttendanceMessRecord> threadStudentAttendanceMessRecord;
        /// <summary>
        /// Reading this property on a thread that has not yet called a list-filling method returns
        /// null, because thread-static fields are not initialised per thread. A value set here on
        /// one thread is invisible to every other thread.
        /// </summary>
        public List<StudentAttendanceMessRecord> objStudentAttendanceMessRecord { get { return threadStudentAttendanceMessRecord; } set { threadStudentAttendanceMessRecord = value; } }
        #endregion
        /// <summary>
        /// Fetches student rows for one mess and slot through Mess.getstudentforAttendance. Null
        /// MessId or MessSlotId values are sent as SQL NULL, and BranchId is passed as it stands.
        /// The rows are mapped into the thread's record list and returned inside a one-element list
        /// of AttendanceMessBo, with RecordCount equal to the number of rows the procedure
        /// returned.
        /// </summary>
        public ResponseAttendanceMess GetStudentForAttendanceMess(AttendanceMessBo objAttendanceMessBo)
        {
            // Response is created before the try so that the catch can fill it. The method returns
            // this same object on the success path and on the failure path.
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {
                int? BranchId = null;
                int? MessId = null;
                int? MessSlotId = null;
                int? Classid = null;
                int? SectionId = null;

                BranchId = objAttendanceMessBo.BranchId;
                MessId = objAttendanceMessBo.MessId;
                MessSlotId = objAttendanceMessBo.MessSlotId;
                Classid = objAttendanceMessBo.ClassId;
                SectionId = objAttendanceMessBo.sectionId;


                Hashtable oHashtable = new Hashtable();
                // Settings come from ASP.NET application state, so this method must run inside a
                // request where HttpContext.Current is set. Outside a request, or when the Setting
                // entry is missing, the chain below throws NullReferenceException, and the catch
                // returns responseCode "0" with that message.
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                // A new executor is built for each call from the ConnectionString entry. If that
                // key is absent, the Hashtable indexer returns null and ToString throws, and the
                // catch then handles the failure.
                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet AttendanceMessRecordDs = new DataSet();
                // This array is passed to ExecuteDataSet as its table-name list. The mapping below
                // reads the result by index, Tables[0], and never by this name.
                string[] strAttendanceMessRecordTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // The nullable ids are tested because a null int? boxes to a plain null reference.
                // ADO.NET treats a null parameter Value as "use the default", not as SQL NULL, so
                // DBNull.Value is sent explicitly to pass NULL to the procedure.
                if (MessId != null)
                {
                    sp.Add("@MessId", DbType.Int32, MessId, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@MessId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                if (MessSlotId != null)
                {
                    sp.Add("@MessSlotId", DbType.Int32, MessSlotId, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@MessSlotId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // BranchId is added without a null test, so whatever the request holds goes
                // straight to @BranchId.
                sp.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);

                // @Rcode and @Rmessage are output parameters. Their starting values only give the
                // parameter a value of the right type, and the values the procedure sets are read
                // back with GetOutputParamValue after it has run.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // This runs the procedure and fills AttendanceMessRecordDs. Everything after it
                // indexes Tables[0] without checking the count. If the procedure returns no result
                // set at all, that index throws IndexOutOfRangeException, and the catch reports it
                // as code "0".
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Mess.getstudentforAttendance", AttendanceMessRecordDs, strAttendanceMessRecordTableNames, sp);


                // Convert.ToString turns a null or DBNull output value into String.Empty, so
                // responsecode is never a null reference when it is copied into the response.
                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // A fresh list replaces whatever an earlier call on this thread left in the
                // property, so rows never pile up across calls.
                objStudentAttendanceMessRecord = new List<StudentAttendanceMessRecord>();
                if (AttendanceMessRecordDs != null)
                {
                    // When the table has no rows, the list stays empty, and the code after this
                    // block still sets responseCode from @Rcode, RecordCount to 0 and
                    // responseObject to a wrapper around the empty list.
                    if (AttendanceMessRecordDs.Tables[0].Rows.Count > 0)
                    {
                        // Each row becomes one record. StudentId, StudentMessId, MessSlotId,
                        // GenderId, ClassId and MessId use a bare Convert.ToInt32, so each must be
                        // non-null: Convert.ToInt32 on DBNull throws InvalidCastException and
                        // sends the whole call to the catch. SectionId, RollNo, Absent and Present
                        // are guarded, so a NULL there becomes 0, and any other value is parsed
                        // from its text, so 7 becomes "7" and then 7. The lookup for classId falls
                        // back to a case-insensitive match, so it finds a column returned as
                        // ClassId.
                        foreach (DataRow item in AttendanceMessRecordDs.Tables[0].Rows)
                        {
                            objStudentAttendanceMessRecord.Add(new StudentAttendanceMessRecord()
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                StudentMessId = Convert.ToInt32(item["StudentMessId"]),
                                MessSlotId = Convert.ToInt32(item["MessSlotId"]),
                                MessSlotName = Convert.ToString(item["MessSlotName"]),
                                Gender = Convert.ToString(item["Gender"]),
                                GenderId = Convert.ToInt32(item["GenderId"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                ClassId = Convert.ToInt32(item["classId"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                SectionId = item["SectionId"] == DBNull.Value || item["SectionId"] == null ? 0 : Convert.ToInt32(item["SectionId"].ToString()),
                                MessName = Convert.ToString(item["MessName"]),
                                MessId = Convert.ToInt32(item["MessId"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                MobileNo2 = Convert.ToString(item["MobileNo2"]),
                                usedApp = Convert.ToString(item["UsedApp"]),
                                UsedSMS = Convert.ToString(item["UsedSMS"]),
                                RALVINEX = Convert.ToString(item["RALVINEX"]),
                                RollNo = item["RollNo"] == DBNull.Value || item["RollNo"] == null ? 0 : Convert.ToInt32(item["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(item["EnrollmentNo"]),
                                Absent = item["Absent"] == DBNull.Value || item["Absent"] == null ? 0 : Convert.ToInt32(item["Absent"].ToString()),
                                Present = item["Present"] == DBNull.Value || item["Present"] == null ? 0 : Convert.ToInt32(item["Present"].ToString()),

                                status = Convert.ToString(item["status"]),
                            });
                        }
                    }
                    else
                    {
                        Response.responseMessage = "Student record not exist in database";
                    }
                }

                Response.responseMessage = "Show Student AttendanceMess Record";
                // The records reach the caller as element 0 of a one-element list, under
                // StudentAttendanceMessList. The other list-returning methods here use the same
                // wrapper shape.
                List<AttendanceMessBo> c = new List<AttendanceMessBo>();
                c.Add(new AttendanceMessBo() { StudentAttendanceMessList = objStudentAttendanceMessRecord });
                Response.responseCode = responsecode;
                // RecordCount is the raw row count of the first table. It equals the list length,
                // because a row that fails to map sends control to the catch before this line
                // runs.
                Response.RecordCount = AttendanceMessRecordDs.Tables[0].Rows.Count;
                Response.responseObject = c;
            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                // Any failure, from reading settings through row mapping, is reported as code "0"
                // with the exception text. Rows mapped before the failure stay in the thread's
                // list property, because the list was assigned before the loop began.
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;


            }
            return Response;

        }
        public ResponseAttendanceMess GetStudentForAttendanceMessNew(AttendanceMessBo objAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {
                int? BranchId = null;
                int? MessId = null;
                int? MessSlotId = null;
                int? Classid = null;
                int? SectionId = null;

                BranchId = objAttendanceMessBo.BranchId;
                MessId = objAttendanceMessBo.MessId;
                MessSlotId = objAttendanceMessBo.MessSlotId;
                Classid = objAttendanceMessBo.ClassId;
                SectionId = objAttendanceMessBo.sectionId;


                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet AttendanceMessRecordDs = new DataSet();
                string[] strAttendanceMessRecordTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                if (MessId != null)
                {
                    sp.Add("@MessId", DbType.Int32, MessId, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@MessId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                if (MessSlotId != null)
                {
                    sp.Add("@MessSlotId", DbType.Int32, MessSlotId, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@MessSlotId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // TodayDate arrives as text in dd-MM-yyyy form and is sent back out as yyyy-MM-dd
                // under the invariant culture, so day, month, year becomes year, month, day. The
                // value goes out as a string parameter. A null TodayDate sends SQL NULL. Any other
                // text that does not match the pattern exactly makes ParseExact throw
                // FormatException, which the catch reports as code "0".
                if (objAttendanceMessBo.TodayDate != null)
                {
                    DateTime parsedDate = DateTime.ParseExact(objAttendanceMessBo.TodayDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    sp.Add("@AttendanceDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@AttendanceDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                ce.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GetstudentforAttendanceNew", AttendanceMessRecordDs, strAttendanceMessRecordTableNames, sp);


                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceMessRecord = new List<StudentAttendanceMessRecord>();
                if (AttendanceMessRecordDs != null)
                {
                    if (AttendanceMessRecordDs.Tables[0].Rows.Count > 0)
                    {
                        // The mapping matches GetStudentForAttendanceMess field for field. Only
                        // SectionId, RollNo, Absent and Present may be NULL, and each of those
                        // becomes 0.
                        foreach (DataRow item in AttendanceMessRecordDs.Tables[0].Rows)
                        {
                            objStudentAttendanceMessRecord.Add(new StudentAttendanceMessRecord()
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                StudentMessId = Convert.ToInt32(item["StudentMessId"]),
                                MessSlotId = Convert.ToInt32(item["MessSlotId"]),
                                MessSlotName = Convert.ToString(item["MessSlotName"]),
                                Gender = Convert.ToString(item["Gender"]),
                                GenderId = Convert.ToInt32(item["GenderId"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                ClassId = Convert.ToInt32(item["classId"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                SectionId = item["SectionId"] == DBNull.Value || item["SectionId"] == null ? 0 : Convert.ToInt32(item["SectionId"].ToString()),
                                MessName = Convert.ToString(item["MessName"]),
                                MessId = Convert.ToInt32(item["MessId"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                MobileNo2 = Convert.ToString(item["MobileNo2"]),
                                usedApp = Convert.ToString(item["UsedApp"]),
                                UsedSMS = Convert.ToString(item["UsedSMS"]),
                                RALVINEX = Convert.ToString(item["RALVINEX"]),
                                RollNo = item["RollNo"] == DBNull.Value || item["RollNo"] == null ? 0 : Convert.ToInt32(item["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(item["EnrollmentNo"]),
                                Absent = item["Absent"] == DBNull.Value || item["Absent"] == null ? 0 : Convert.ToInt32(item["Absent"].ToString()),
                                Present = item["Present"] == DBNull.Value || item["Present"] == null ? 0 : Convert.ToInt32(item["Present"].ToString()),

                                status = Convert.ToString(item["status"]),
                            });
                        }
                    }
                    else
                    {
                        Response.responseMessage = "Student record not exist in database";
                    }
                }

                Response.responseMessage = "Show Student AttendanceMess Record";
                List<AttendanceMessBo> c = new List<AttendanceMessBo>();
                c.Add(new AttendanceMessBo() { StudentAttendanceMessList = objStudentAttendanceMessRecord });
                Response.responseCode = responsecode;
                Response.RecordCount = AttendanceMessRecordDs.Tables[0].Rows.Count;
                Response.responseObject = c;
            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;


            }
            return Response;

        }
        public ResponseAttendanceMess GetStudentAttendanceReportMess(AttendanceMessBo objAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {
                int? BranchId = null;
                int? MessId = null;
                int? MessSlotId = null;
                int? Classid = null;
                int? SectionId = null;

                BranchId = objAttendanceMessBo.BranchId;
                MessId = objAttendanceMessBo.MessId;
                MessSlotId = objAttendanceMessBo.MessSlotId;
                Classid = objAttendanceMessBo.ClassId;
                SectionId = objAttendanceMessBo.sectionId;


                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet AttendanceMessRecordDs = new DataSet();
                string[] strAttendanceMessRecordTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // @Action is added before the comparison below, so the procedure receives the
                // caller's own text. For example, GetReport matches the lower-cased test and is
                // still sent as GetReport.
                sp.Add("@Action", DbType.String, objAttendanceMessBo.Action, ParameterDirection.Input);

                if (MessId != null)
                {
                    sp.Add("@MessId", DbType.Int32, MessId, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@MessId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                if (MessSlotId != null)
                {
                    sp.Add("@MessSlotId", DbType.Int32, MessSlotId, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@MessSlotId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // Action must not be null here, because ToLower on null throws
                // NullReferenceException, which ends in the catch. In this branch both FromDate
                // and ToDate are required and must each match dd-MM-yyyy exactly; otherwise
                // ParseExact throws before the procedure runs.
                if(objAttendanceMessBo.Action.ToLower() == "getreport")
                { 
                DateTime parsedFromDate = DateTime.ParseExact(objAttendanceMessBo.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime parsedToDate = DateTime.ParseExact(objAttendanceMessBo.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                sp.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                }
                else
                {
                    // For any action other than getreport, both range parameters are still added,
                    // set to SQL NULL, so the procedure always receives the same parameter list.
                    sp.Add("@FromDate", DbType.String,DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }




                sp.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                ce.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GetMessStudentAttendanceReport", AttendanceMessRecordDs, strAttendanceMessRecordTableNames, sp);


                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceMessRecord = new List<StudentAttendanceMessRecord>();
                if (AttendanceMessRecordDs != null)
                {
                    if (AttendanceMessRecordDs.Tables[0].Rows.Count > 0)
                    {
                        // The Attendance column is copied into both Attendance and status, so code
                        // that reads status gets the report's attendance value. Only StudentId,
                        // StudentMessId, GenderId, MessId and MessSlotId are converted to int, so
                        // each of those must be non-null in every row. The rest, including
                        // UploadDate, are kept as text, and a NULL there becomes an empty string.
                        foreach (DataRow item in AttendanceMessRecordDs.Tables[0].Rows)
                        {
                            objStudentAttendanceMessRecord.Add(new StudentAttendanceMessRecord()
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                StudentMessId = Convert.ToInt32(item["StudentMessId"]),
                                Gender = Convert.ToString(item["Gender"]),
                                GenderId = Convert.ToInt32(item["GenderId"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                Attendance = Convert.ToString(item["Attendance"]),
                                MessName = Convert.ToString(item["MessName"]),
                                MessId = Convert.ToInt32(item["MessId"]),
                                MessSlotId = Convert.ToInt32(item["MessSlotId"]),
                                MessSlotName = Convert.ToString(item["MessSlotName"]),
                                UploadDate = Convert.ToString(item["UploadDate"]),

                                status = Convert.ToString(item["Attendance"]),
                            });
                        }
                    }
                    else
                    {
                        Response.responseMessage = "Student record not exist in database";
                    }
                }

                Response.responseMessage = "Show Student AttendanceMess Record";
                List<AttendanceMessBo> c = new List<AttendanceMessBo>();
                c.Add(new AttendanceMessBo() { StudentAttendanceMessList = objStudentAttendanceMessRecord });
                Response.responseCode = responsecode;
                Response.RecordCount = AttendanceMessRecordDs.Tables[0].Rows.Count;
                Response.responseObject = c;
            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;


            }
            return Response;

        }

        /// <summary>
        /// Dispatches on Action to RALVINEX.AddStudentAttendance. The save action sends the marked
        /// students, get sends an empty student table, and date sends a from and to range. The
        /// request's sections and students are first copied into string DataTables. The procedure's
        /// returned rows are mapped back into the thread's record list, and a result with no rows
        /// is reported as code "0".
        /// </summary>
        public ResponseAttendanceMess SaveUpdateAttendanceMess(AttendanceMessBo objAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {

                // SectionList has the shape of the @SectionList structured parameter: a running
                // row number starting at 1, followed by the section id. Columns added by name
                // alone default to string, so both values are stored as text.
                DataTable SectionList = new DataTable();
                SectionList.Columns.Add("RowNo");
                SectionList.Columns.Add("SectionId");

                // StudentList copies StudentAttendanceMessRecord into 33 columns in a fixed order.
                // The Rows.Add call below fills them by position, so adding, removing or moving a
                // column here needs the same change in that call. The column spelled persent is
                // renamed before use in the save branch.
                DataTable StudentList = new DataTable();
                StudentList.Columns.Add("studentId");
                StudentList.Columns.Add("StudentName");
                StudentList.Columns.Add("FatherName");
                StudentList.Columns.Add("RollNo");
                StudentList.Columns.Add("EnrollmentNo");
                StudentList.Columns.Add("MessName");
                StudentList.Columns.Add("MessId");


                StudentList.Columns.Add("MessSlotName");
                StudentList.Columns.Add("MessSlotId");
                StudentList.Columns.Add("ClassName");
                StudentList.Columns.Add("classId");
                StudentList.Columns.Add("sectionName");
                StudentList.Columns.Add("sectionId");
                StudentList.Columns.Add("MobileNo1");
                StudentList.Columns.Add("MobileNo2");
                StudentList.Columns.Add("usedApp");
                StudentList.Columns.Add("UsedSMS");
                StudentList.Columns.Add("RALVINEX");
                StudentList.Columns.Add("persent");
                StudentList.Columns.Add("absent");
                StudentList.Columns.Add("holiday");
                StudentList.Columns.Add("leave");
                StudentList.Columns.Add("leaveResion");
                StudentList.Columns.Add("Message");
                StudentList.Columns.Add("SentMessageTemplate");
                StudentList.Columns.Add("title");
                StudentList.Columns.Add("smsResponse");
                StudentList.Columns.Add("sentSMS");
                StudentList.Columns.Add("sentNotification");
                StudentList.Columns.Add("NotificationResponse");
                StudentList.Columns.Add("GameLeave");
                StudentList.Columns.Add("SummerVacation");
                StudentList.Columns.Add("Pending");




                int i = 1;
                // Sections are numbered in list order. With section ids 4, 9 and 2, the rows
                // become (1, 4), (2, 9) and (3, 2). A null SectionList makes foreach throw
                // NullReferenceException, so callers must send an empty list rather than none; the
                // same holds for StudentAttendanceMessList below.
                foreach (SectionMaster item in objAttendanceMessBo.SectionList)
                {
                    SectionList.Rows.Add(i, item.SectionId);
                    i++;
                }

                foreach (StudentAttendanceMessRecord item in objAttendanceMessBo.StudentAttendanceMessList)
                {
                    // The values line up with the 33 columns one by one. The two empty strings
                    // fill smsResponse and NotificationResponse, which are not taken from the
                    // request. Numeric properties are stored as text in the string columns, so
                    // RollNo 12 becomes "12".
                    StudentList.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.RollNo, item.EnrollmentNo, item.MessName, item.MessId, item.MessSlotName,item.MessSlotId, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Present, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }

                DataSet AttendanceMessRecordDs = new DataSet();
                DataTable AttendanceMessDt = new DataTable();

                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet ExamMasterIs = new DataSet();
                string[] strExamMasterTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objAttendanceMessBo.Action, ParameterDirection.Input);

                // Action is compared case-sensitively with save, get and date. Any other value,
                // including Save, adds no further inputs, so the procedure is called with only
                // @Action and the two output parameters.
                if (objAttendanceMessBo.Action == "save")
                {
                    // returndbExecutableColumnOnly reads item["Present"]. DataRow lookup falls
                    // back to a case-insensitive match, which covers absent against Absent and
                    // title against Title, but persent differs in spelling. Without this rename,
                    // that lookup would throw ArgumentException.
                    StudentList.Columns["persent"].ColumnName = "Present";
                    // This narrows the 33 columns to the six sent as @tpMarkAttendanceHistory in
                    // this branch: StudentId, Present, Absent, Message, Title, and MobileNo taken
                    // from MobileNo1.
                    AttendanceMessDt = returndbExecutableColumnOnly(StudentList);
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objAttendanceMessBo.ClassId, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.Int32, objAttendanceMessBo.MessId, ParameterDirection.Input);
                    sp.Add("@MessSlotId", DbType.Int32, objAttendanceMessBo.MessSlotId, ParameterDirection.Input);

                    sp.AddSQL("@SectionList", SqlDbType.Structured, SectionList, ParameterDirection.Input);
                    sp.Add("@branchId", DbType.Int32, objAttendanceMessBo.BranchId, ParameterDirection.Input);
                    sp.Add("@UserId", DbType.Int32, objAttendanceMessBo.CreatedBy, ParameterDirection.Input);
                    // Only save sends the caller's IP address. The get and date branches still
                    // send CreatedBy as @UserId but pass SQL NULL for @ipAddress.
                    sp.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                }
                else if (objAttendanceMessBo.Action == "get")
                {
                    // For get, the structured parameter is an empty table with the 17-column
                    // layout that returndbExecutableColumnOnly1 produces, so no attendance rows
                    // are sent. Both dates go as SQL NULL, and the ids are passed as they stand on
                    // the request.
                    AttendanceMessDt.Columns.Add("studentId");
                    AttendanceMessDt.Columns.Add("persent");
                    AttendanceMessDt.Columns.Add("absent");
                    AttendanceMessDt.Columns.Add("holiday");
                    AttendanceMessDt.Columns.Add("leave");
                    AttendanceMessDt.Columns.Add("leaveResion");
                    AttendanceMessDt.Columns.Add("Message");
                    AttendanceMessDt.Columns.Add("SentMessageTemplate");
                    AttendanceMessDt.Columns.Add("title");
                    AttendanceMessDt.Columns.Add("smsResponse");
                    AttendanceMessDt.Columns.Add("sentSMS");
                    AttendanceMessDt.Columns.Add("sentNotification");
                    AttendanceMessDt.Columns.Add("NotificationResponse");
                    AttendanceMessDt.Columns.Add("MobileNo");
                    AttendanceMessDt.Columns.Add("GameLeave");
                    AttendanceMessDt.Columns.Add("SummerVacation");
                    AttendanceMessDt.Columns.Add("Pending");
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objAttendanceMessBo.ClassId, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.Int32, objAttendanceMessBo.MessId, ParameterDirection.Input);
                    sp.Add("@MessSlotId", DbType.Int32, objAttendanceMessBo.MessSlotId, ParameterDirection.Input);

                    sp.AddSQL("@SectionList", SqlDbType.Structured, SectionList, ParameterDirection.Input);
                    sp.Add("@branchId", DbType.Int32, objAttendanceMessBo.BranchId, ParameterDirection.Input);
                    sp.Add("@UserId", DbType.Int32, objAttendanceMessBo.CreatedBy, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                }
                else if (objAttendanceMessBo.Action == "date")
                {
                    AttendanceMessDt.Columns.Add("studentId");
                    AttendanceMessDt.Columns.Add("persent");
                    AttendanceMessDt.Columns.Add("absent");
                    AttendanceMessDt.Columns.Add("holiday");
                    AttendanceMessDt.Columns.Add("leave");
                    AttendanceMessDt.Columns.Add("leaveResion");
                    AttendanceMessDt.Columns.Add("Message");
                    AttendanceMessDt.Columns.Add("SentMessageTemplate");
                    AttendanceMessDt.Columns.Add("title");
                    AttendanceMessDt.Columns.Add("smsResponse");
                    AttendanceMessDt.Columns.Add("sentSMS");
                    AttendanceMessDt.Columns.Add("sentNotification");
                    AttendanceMessDt.Columns.Add("NotificationResponse");
                    AttendanceMessDt.Columns.Add("MobileNo");
                    AttendanceMessDt.Columns.Add("GameLeave");
                    AttendanceMessDt.Columns.Add("SummerVacation");
                    AttendanceMessDt.Columns.Add("Pending");

                    // The date action needs both FromDate and ToDate in dd-MM-yyyy form. A null
                    // value makes ParseExact throw ArgumentNullException and malformed text throws
                    // FormatException; either way the catch returns code "0". The same empty
                    // 17-column table as in get is sent.
                    DateTime parsedFromDate = DateTime.ParseExact(objAttendanceMessBo.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime parsedToDate = DateTime.ParseExact(objAttendanceMessBo.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    sp.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                                      
                    sp.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objAttendanceMessBo.ClassId, ParameterDirection.Input);
                    sp.AddSQL("@SectionList", SqlDbType.Structured, SectionList, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.Int32, objAttendanceMessBo.MessId, ParameterDirection.Input);
                    sp.Add("@MessSlotId", DbType.Int32, objAttendanceMessBo.MessSlotId, ParameterDirection.Input);
                    sp.Add("@branchId", DbType.Int32, objAttendanceMessBo.BranchId, ParameterDirection.Input);
                    sp.Add("@UserId", DbType.Int32, objAttendanceMessBo.CreatedBy, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The three branches share this single call. The common tail adds only the two
                // output parameters, so any input a branch did not add is not sent at all.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddStudentAttendance", AttendanceMessRecordDs, strExamMasterTableNames, sp);

                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceMessRecord = new List<StudentAttendanceMessRecord>();
                if (AttendanceMessRecordDs != null)
                {
                    if (AttendanceMessRecordDs.Tables[0].Rows.Count > 0)
                    {
                        // Every integer column here, from StudentId through Pending, uses a bare
                        // Convert.ToInt32. A DBNull in any of them throws InvalidCastException and
                        // turns the whole call into code "0". The rows also carry the SMS and
                        // notification columns, which are read as text.
                        foreach (DataRow item in AttendanceMessRecordDs.Tables[0].Rows)
                        {
                            objStudentAttendanceMessRecord.Add(new StudentAttendanceMessRecord()
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                MessName = Convert.ToString(item["MessName"]),
                                MessId = Convert.ToInt32(item["MessId"]),
                                MessSlotName = Convert.ToString(item["MessSlotName"]),
                                MessSlotId = Convert.ToInt32(item["MessSlotId"]),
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
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                SentSMS = Convert.ToString(item["SentSMS"]),
                                SMSResponse = Convert.ToString(item["SMSResponse"]),
                                SentMessageTemplate = Convert.ToString(item["SentMessageTemplate"]),
                                SentNotification = Convert.ToString(item["SentNotification"]),
                                NotificationResponse = Convert.ToString(item["NotificationResponse"]),
                                Message = Convert.ToString(item["Message"]),
                                Absent = Convert.ToInt32(item["Absent"]),
                                Present = Convert.ToInt32(item["Present"]),
                                Leave = Convert.ToInt32(item["Leave"]),
                                Holiday = Convert.ToInt32(item["Holiday"]),
                                LeaveResion = Convert.ToString(item["LeaveResion"]),
                                status = Convert.ToString(item["status"]),
                                UploadDate = Convert.ToString(item["UploadDate"]),
                                GameLeave = Convert.ToInt32(item["GameLeave"]),
                                SummerVacation = Convert.ToInt32(item["SummerVacation"]),
                                Pending = Convert.ToInt32(item["Pending"]),

                            });
                        }

                        List<AttendanceMessBo> c = new List<AttendanceMessBo>();

                        c.Add(new AttendanceMessBo() { StudentAttendanceMessList = objStudentAttendanceMessRecord });

                        // When rows come back, both the code and the message are taken from the
                        // procedure's output parameters.
                        Response.responseCode = responsecode;
                        Response.responseMessage = responsemessage;
                        Response.RecordCount = AttendanceMessRecordDs.Tables[0].Rows.Count;
                        Response.responseObject = c;
                    }
                    else
                    {
                        // No rows is reported as failure: the code is "0" and RecordCount is 0
                        // whatever @Rcode held, and responseObject is left unset.
                        Response.responseMessage = "Student record not exist in database";
                        Response.RecordCount = 0;
                        Response.responseCode = "0";
                    }
                }

            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;
            }
            return Response;
        }
        public ResponseAttendanceMess SaveUpdateAttendanceMessNew(AttendanceMessBo objAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {

                DataTable SectionList = new DataTable();
                SectionList.Columns.Add("RowNo");
                SectionList.Columns.Add("SectionId");

                DataTable StudentList = new DataTable();
                StudentList.Columns.Add("StudentMessId");
                StudentList.Columns.Add("studentId");
                StudentList.Columns.Add("StudentName");
                StudentList.Columns.Add("FatherName");
                StudentList.Columns.Add("GenderId");
                StudentList.Columns.Add("Gender");

                StudentList.Columns.Add("RollNo");
                StudentList.Columns.Add("EnrollmentNo");
                StudentList.Columns.Add("MessName");
                StudentList.Columns.Add("MessId");


                StudentList.Columns.Add("MessSlotName");
                StudentList.Columns.Add("MessSlotId");
                StudentList.Columns.Add("ClassName");
                StudentList.Columns.Add("classId");
                StudentList.Columns.Add("sectionName");
                StudentList.Columns.Add("sectionId");
                StudentList.Columns.Add("MobileNo1");
                StudentList.Columns.Add("MobileNo2");
                StudentList.Columns.Add("usedApp");
                StudentList.Columns.Add("UsedSMS");
                StudentList.Columns.Add("RALVINEX");
                // Present, Absent and Title are already spelled the way
                // returndbExecutableColumnOnly reads them, so the save branch below needs no
                // rename.
                StudentList.Columns.Add("Present");
                StudentList.Columns.Add("Absent");
                StudentList.Columns.Add("holiday");
                StudentList.Columns.Add("leave");
                StudentList.Columns.Add("leaveResion");
                StudentList.Columns.Add("Message");
                StudentList.Columns.Add("SentMessageTemplate");
                StudentList.Columns.Add("Title");
                StudentList.Columns.Add("smsResponse");
                StudentList.Columns.Add("sentSMS");
                StudentList.Columns.Add("sentNotification");
                StudentList.Columns.Add("NotificationResponse");
                StudentList.Columns.Add("GameLeave");
                StudentList.Columns.Add("SummerVacation");
                StudentList.Columns.Add("Pending");
                foreach (StudentAttendanceMessRecord item in objAttendanceMessBo.StudentAttendanceMessList)
                {
                    // The 36 values follow the column order above. The empty strings sit at
                    // smsResponse and NotificationResponse.
                    StudentList.Rows.Add(item.StudentMessId, item.StudentId, item.StudentName, item.FatherName, item.GenderId, item.Gender,
                        item.RollNo, item.EnrollmentNo, item.MessName, item.MessId, item.MessSlotName, item.MessSlotId, item.ClassName,
                        item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS,
                        item.RALVINEX, item.Present, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate,
                        item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }

                DataSet AttendanceMessRecordDs = new DataSet();
                DataTable AttendanceMessDt = new DataTable();

                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet ExamMasterIs = new DataSet();
                string[] strExamMasterTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objAttendanceMessBo.Action, ParameterDirection.Input);

                if (objAttendanceMessBo.Action == "save")
                {
                    // Only StudentId, Present, Absent, Message, Title and MobileNo1 (sent as
                    // MobileNo) survive the narrowing. StudentMessId and the mess fields in
                    // StudentList never reach the procedure.
                    AttendanceMessDt = returndbExecutableColumnOnly(StudentList);
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.Int32, objAttendanceMessBo.MessId, ParameterDirection.Input);
                    sp.Add("@MessSlotId", DbType.Int32, objAttendanceMessBo.MessSlotId, ParameterDirection.Input);
                    sp.Add("@branchId", DbType.Int32, objAttendanceMessBo.BranchId, ParameterDirection.Input);
                    sp.Add("@UserId", DbType.Int32, objAttendanceMessBo.CreatedBy, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                }

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddStudentAttendance2Mess", AttendanceMessRecordDs, strExamMasterTableNames, sp);

                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceMessRecord = new List<StudentAttendanceMessRecord>();
                if (AttendanceMessRecordDs != null)
                {
                    if (AttendanceMessRecordDs.Tables[0].Rows.Count > 0)
                    {
                        // Returned rows use the guarded pattern of GetStudentForAttendanceMess:
                        // SectionId, RollNo, Absent and Present may be NULL and become 0, while
                        // the other integer columns must be non-null.
                        foreach (DataRow item in AttendanceMessRecordDs.Tables[0].Rows)
                        {
                            objStudentAttendanceMessRecord.Add(new StudentAttendanceMessRecord()
                            {
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                ImagePath = Convert.ToString(item["ImagePath"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                StudentMessId = Convert.ToInt32(item["StudentMessId"]),
                                MessSlotId = Convert.ToInt32(item["MessSlotId"]),
                                MessSlotName = Convert.ToString(item["MessSlotName"]),
                                Gender = Convert.ToString(item["Gender"]),
                                GenderId = Convert.ToInt32(item["GenderId"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                ClassId = Convert.ToInt32(item["classId"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                SectionId = item["SectionId"] == DBNull.Value || item["SectionId"] == null ? 0 : Convert.ToInt32(item["SectionId"].ToString()),
                                MessName = Convert.ToString(item["MessName"]),
                                MessId = Convert.ToInt32(item["MessId"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                MobileNo2 = Convert.ToString(item["MobileNo2"]),
                                usedApp = Convert.ToString(item["UsedApp"]),
                                UsedSMS = Convert.ToString(item["UsedSMS"]),
                                RALVINEX = Convert.ToString(item["RALVINEX"]),
                                RollNo = item["RollNo"] == DBNull.Value || item["RollNo"] == null ? 0 : Convert.ToInt32(item["RollNo"].ToString()),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(item["EnrollmentNo"]),
                                Absent = item["Absent"] == DBNull.Value || item["Absent"] == null ? 0 : Convert.ToInt32(item["Absent"].ToString()),
                                Present = item["Present"] == DBNull.Value || item["Present"] == null ? 0 : Convert.ToInt32(item["Present"].ToString()),

                                status = Convert.ToString(item["status"]),
                            });
                        }

                        List<AttendanceMessBo> c = new List<AttendanceMessBo>();

                        c.Add(new AttendanceMessBo() { StudentAttendanceMessList = objStudentAttendanceMessRecord });

                        Response.responseCode = responsecode;
                        Response.responseMessage = responsemessage;
                        Response.RecordCount = AttendanceMessRecordDs.Tables[0].Rows.Count;
                        Response.responseObject = c;
                    }
                    else
                    {
                        Response.responseMessage = "Student record not exist in database";
                        Response.RecordCount = 0;
                        Response.responseCode = "0";
                    }
                }

            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;
            }
            return Response;
        }

        /// <summary>
        /// Sends SMS messages or notifications for the posted students and records the outcome. The
        /// students are copied into a 32-column table and passed through sendSMSandNotification
        /// with the caller's compose option, page name and sent type. The returned table is
        /// narrowed by returndbExecutableColumnOnly and written with
        /// RALVINEX.UpdateAttendanceSMSandNotificationSetting. Only the procedure's code and
        /// message are returned, and responseObject is null.
        /// </summary>
        public ResponseAttendanceMess SendAttendanceMessNotification(AttendanceMessBo objAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {

                DataTable SectionList = new DataTable();
                SectionList.Columns.Add("RowNo");
                SectionList.Columns.Add("SectionId");

                DataTable StudentList = new DataTable();
                StudentList.Columns.Add("StudentMessId");
                StudentList.Columns.Add("studentId");
                StudentList.Columns.Add("StudentName");
                StudentList.Columns.Add("FatherName");
                StudentList.Columns.Add("GenderId");
                StudentList.Columns.Add("Gender");
                StudentList.Columns.Add("RollNo");
                StudentList.Columns.Add("EnrollmentNo");
                StudentList.Columns.Add("ClassName");
                StudentList.Columns.Add("classId");
                StudentList.Columns.Add("sectionName");
                StudentList.Columns.Add("sectionId");
                StudentList.Columns.Add("MobileNo1");
                StudentList.Columns.Add("MobileNo2");
                StudentList.Columns.Add("usedApp");
                StudentList.Columns.Add("UsedSMS");
                StudentList.Columns.Add("RALVINEX");
                StudentList.Columns.Add("persent");
                StudentList.Columns.Add("absent");
                StudentList.Columns.Add("holiday");
                StudentList.Columns.Add("leave");
                StudentList.Columns.Add("leaveResion");
                StudentList.Columns.Add("Message");
                StudentList.Columns.Add("SentMessageTemplate");
                StudentList.Columns.Add("title");
                StudentList.Columns.Add("smsResponse");
                StudentList.Columns.Add("sentSMS");
                StudentList.Columns.Add("sentNotification");
                StudentList.Columns.Add("NotificationResponse");
                StudentList.Columns.Add("GameLeave");
                StudentList.Columns.Add("SummerVacation");
                StudentList.Columns.Add("Pending");

                int i = 1;
                foreach (SectionMaster item in objAttendanceMessBo.SectionList)
                {
                    SectionList.Rows.Add(i, item.SectionId);
                    i++;
                }

                foreach (StudentAttendanceMessRecord item in objAttendanceMessBo.StudentAttendanceMessList)
                {
                    // The 32 values follow the column order above, with empty strings for
                    // smsResponse and NotificationResponse. There are no mess columns in this
                    // table.
                    StudentList.Rows.Add(item.StudentMessId, item.StudentId,
                        item.StudentName, item.FatherName, item.GenderId, item.Gender, item.RollNo, item.EnrollmentNo,
                    item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2,
                    item.usedApp, item.UsedSMS, item.RALVINEX, item.Present, item.Absent, item.Holiday, item.Leave,
                    item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS,
                    item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }

                DataSet AttendanceMessRecordDs = new DataSet();
                DataTable AttendanceMessDt = new DataTable();

                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet ExamMasterIs = new DataSet();
                string[] strExamMasterTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);



                // sendSMSandNotification returns null when CommonSMSFunction throws. The next line
                // then reads Tables from null, the resulting NullReferenceException reaches the
                // catch, and the caller sees code "0" with that message rather than the sending
                // call's own error.
                AttendanceMessRecordDs = sendSMSandNotification(StudentList, objAttendanceMessBo.ComposeSMSOption, objAttendanceMessBo.PageName, objAttendanceMessBo.SentType, objAttendanceMessBo.BranchId);                  // Bind the SMS Gateway Data
           
                // returndbExecutableColumnOnly reads StudentId, Present, Absent, Message, Title
                // and MobileNo1 by name from the table CommonSMSFunction returns. That table must
                // carry those columns, matched case-insensitively, or the lookup throws
                // ArgumentException.
                AttendanceMessDt = returndbExecutableColumnOnly(AttendanceMessRecordDs.Tables[0]);

                // Only @ToDate, the narrowed table and the two outputs are sent. ExecuteDBQuery is
                // given no DataSet here, so nothing comes back except the output parameters.
                sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.UpdateAttendanceSMSandNotificationSetting", sp);

                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                Response.responseCode = responsecode;
                Response.responseMessage = responsemessage;
                Response.responseObject = null;

            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;
            }
            return Response;
        }
        #region Attendance Auto Notification

        /// <summary>
        /// Runs without a posted student list.
        /// RALVINEX.getStudentAttendanceMessRecordToSendNotification supplies the branch's
        /// students, which are sent through sendSMSandNotification with the fixed option Primary,
        /// page AttendanceMess_List and sent type App. The results are narrowed by
        /// returndbExecutableColumnOnly1 and written with
        /// RALVINEX.[UpdateAttendanceMessSMSandNotificationAutomatically].
        /// </summary>
        public ResponseAttendanceMess SendAttendanceMessNotificationAutomatically(AttendanceMessBo objAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {

                DataSet AttendanceMessRecordDs = new DataSet();
                DataTable AttendanceMessDt = new DataTable();

                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                string connectionstring = Setting["ConnectionString"].ToString();
                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet strstudentListtbl = new DataSet();
                string[] strstudenttbl = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                sp.Add("@BranchId", DbType.String, objAttendanceMessBo.BranchId, ParameterDirection.Input);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getStudentAttendanceMessRecordToSendNotification", strstudentListtbl, strstudenttbl, sp);

                // When the lookup returns no students, nothing is sent or written, and the
                // response is returned with none of its fields set by this method.
                if (strstudentListtbl.Tables[0].Rows.Count > 0)
                {

                    AttendanceMessRecordDs = sendSMSandNotification(strstudentListtbl.Tables[0], "Primary", "AttendanceMess_List", "App", objAttendanceMessBo.BranchId);                  // Bind the SMS Gateway Data

                    // This variant builds the 17-column layout, with studentId, the message fields
                    // and MobileNo copied across and every attendance flag set to "0". The manual
                    // send methods use the six-column variant instead.
                    AttendanceMessDt = returndbExecutableColumnOnly1(AttendanceMessRecordDs.Tables[0]);

                    // A new executor and a new parameter set are built for the second call, so the
                    // @BranchId parameter from the lookup is not carried into the update
                    // procedure. The connection string saved from the first read is reused.
                    ce = new dal.CommandExecutor(connectionstring, true);
                    sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                    sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    ce.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.[UpdateAttendanceMessSMSandNotificationAutomatically]", sp);


                    string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                    string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                    Response.responseCode = responsecode;
                    Response.responseMessage = responsemessage;
                    Response.responseObject = null;
                }

            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;
            }
            return Response;
        }
        #endregion
        #region Sendsms
        /// <summary>
        /// Same flow as SendAttendanceMessNotification, with two differences. The student table has
        /// 29 columns and lacks StudentMessId, GenderId and Gender. The results are written by
        /// RALVINEX.UpdateAttendanceMessSMSandNotificationSetting.
        /// </summary>
        public ResponseAttendanceMess SendAttendanceMessSms(AttendanceMessBo objAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {

                DataTable SectionList = new DataTable();
                SectionList.Columns.Add("RowNo");
                SectionList.Columns.Add("SectionId");

                DataTable StudentList = new DataTable();
                StudentList.Columns.Add("studentId");
                StudentList.Columns.Add("StudentName");
                StudentList.Columns.Add("FatherName");
                StudentList.Columns.Add("RollNo");
                StudentList.Columns.Add("EnrollmentNo");
                StudentList.Columns.Add("ClassName");
                StudentList.Columns.Add("classId");
                StudentList.Columns.Add("sectionName");
                StudentList.Columns.Add("sectionId");
                StudentList.Columns.Add("MobileNo1");
                StudentList.Columns.Add("MobileNo2");
                StudentList.Columns.Add("usedApp");
                StudentList.Columns.Add("UsedSMS");
                StudentList.Columns.Add("RALVINEX");
                StudentList.Columns.Add("persent");
                StudentList.Columns.Add("absent");
                StudentList.Columns.Add("holiday");
                StudentList.Columns.Add("leave");
                StudentList.Columns.Add("leaveResion");
                StudentList.Columns.Add("Message");
                StudentList.Columns.Add("SentMessageTemplate");
                StudentList.Columns.Add("title");
                StudentList.Columns.Add("smsResponse");
                StudentList.Columns.Add("sentSMS");
                StudentList.Columns.Add("sentNotification");
                StudentList.Columns.Add("NotificationResponse");
                StudentList.Columns.Add("GameLeave");
                StudentList.Columns.Add("SummerVacation");
                StudentList.Columns.Add("Pending");

                int i = 1;
                foreach (SectionMaster item in objAttendanceMessBo.SectionList)
                {
                    SectionList.Rows.Add(i, item.SectionId);
                    i++;
                }

                foreach (StudentAttendanceMessRecord item in objAttendanceMessBo.StudentAttendanceMessList)
                {
                    // The 29 values match the column order above. The empty strings fill
                    // smsResponse and NotificationResponse.
                    StudentList.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId,
                        item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Present, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate,
                        item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }

                DataSet AttendanceMessRecordDs = new DataSet();
                DataTable AttendanceMessDt = new DataTable();

                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet ExamMasterIs = new DataSet();
                string[] strExamMasterTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);



                // As in SendAttendanceMessNotification, a failure inside CommonSMSFunction gives a
                // null DataSet, and the Tables access on the next line sends control to the catch.
                AttendanceMessRecordDs = sendSMSandNotification(StudentList, objAttendanceMessBo.ComposeSMSOption, objAttendanceMessBo.PageName, objAttendanceMessBo.SentType, objAttendanceMessBo.BranchId);                  // Bind the SMS Gateway Data

                AttendanceMessDt = returndbExecutableColumnOnly(AttendanceMessRecordDs.Tables[0]);

                sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the output parameters are read after this call. On success responseObject
                // is null, and RecordCount is not set by this method.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.UpdateAttendanceMessSMSandNotificationSetting", sp);

                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                Response.responseCode = responsecode;
                Response.responseMessage = responsemessage;
                Response.responseObject = null;

            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;
            }
            return Response;
        }

        #endregion

        #region Common function
        /// <summary>
        /// Builds the 17-column history table used by the automatic notification path. Each input
        /// row contributes its studentId, the message fields, and MobileNo1 written as MobileNo.
        /// All seven flags (persent, absent, holiday, leave, GameLeave, SummerVacation, Pending)
        /// are written as "0", and leaveResion as empty. A row with studentId 15 and MobileNo1 M
        /// yields ("15", "0", "0", "0", "0", "", its Message, ..., M, "0", "0", "0").
        /// </summary>
        public DataTable returndbExecutableColumnOnly1(DataTable AttendanceMessRecordDt)
        {
            DataTable AttendanceMessExtraDt = new DataTable();

            AttendanceMessExtraDt.Columns.Add("studentId");
            AttendanceMessExtraDt.Columns.Add("persent");
            AttendanceMessExtraDt.Columns.Add("absent");
            AttendanceMessExtraDt.Columns.Add("holiday");
            AttendanceMessExtraDt.Columns.Add("leave");
            AttendanceMessExtraDt.Columns.Add("leaveResion");
            AttendanceMessExtraDt.Columns.Add("Message");
            AttendanceMessExtraDt.Columns.Add("SentMessageTemplate");
            AttendanceMessExtraDt.Columns.Add("title");
            AttendanceMessExtraDt.Columns.Add("smsResponse");
            AttendanceMessExtraDt.Columns.Add("sentSMS");
            AttendanceMessExtraDt.Columns.Add("sentNotification");
            AttendanceMessExtraDt.Columns.Add("NotificationResponse");
            AttendanceMessExtraDt.Columns.Add("MobileNo");
            AttendanceMessExtraDt.Columns.Add("GameLeave");
            AttendanceMessExtraDt.Columns.Add("SummerVacation");
            AttendanceMessExtraDt.Columns.Add("Pending");


            // The input must contain studentId, Message, SentMessageTemplate, title, smsResponse,
            // sentSMS, sentNotification, NotificationResponse and MobileNo1, matched
            // case-insensitively. A missing column throws ArgumentException, and a DBNull cell
            // becomes an empty string through ToString.
            foreach (DataRow item in AttendanceMessRecordDt.Rows)
            {
                AttendanceMessExtraDt.Rows.Add(item["studentId"].ToString(), "0", "0", "0", "0",
                    "", item["Message"].ToString(), item["SentMessageTemplate"].ToString(), item["title"].ToString(), item["smsResponse"].ToString(),
                    item["sentSMS"].ToString(), item["sentNotification"].ToString(), item["NotificationResponse"].ToString(),
                    item["MobileNo1"].ToString(), "0", "0", "0");
            }
            return AttendanceMessExtraDt;
        }
        public DataTable returndbExecutableColumnOnly(DataTable AttendanceMessRecordDt)
        {
            DataTable AttendanceMessExtraDt = new DataTable();

            AttendanceMessExtraDt.Columns.Add("StudentId");
            AttendanceMessExtraDt.Columns.Add("Present");
            AttendanceMessExtraDt.Columns.Add("Absent");
            AttendanceMessExtraDt.Columns.Add("Message");
            AttendanceMessExtraDt.Columns.Add("Title");
            AttendanceMessExtraDt.Columns.Add("MobileNo");

            // One output row is written per input row, in input order. An empty input gives an
            // empty table with all six columns still defined. Each source column must exist under
            // these names up to letter case, or the lookup throws ArgumentException.
            foreach (DataRow item in AttendanceMessRecordDt.Rows)
            {
                AttendanceMessExtraDt.Rows.Add(item["StudentId"].ToString(), item["Present"].ToString(),
                  item["Absent"].ToString(), item["Message"].ToString(), item["Title"].ToString(), item["MobileNo1"].ToString());

            }

            return AttendanceMessExtraDt;
        }
        #endregion
        #region Send sms and Notification
        /// <summary>
        /// Hands the student table to CommonSMSFunction.SendSMSAndNotification with the fixed
        /// trailing arguments AttendanceMess and AttendanceMess_List, and returns the DataSet it
        /// produces. Any exception from that call is caught and turned into a null return, so a
        /// null result is the only failure signal callers receive. The callers here reach their own
        /// catch through the Tables access that follows.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {

            DataSet returnDataset = new DataSet();

            DataTable studentRecordLocal = new System.Data.DataTable();
            studentRecordLocal = studentRecord.Clone();

            try
            {
                CommonSMSFunction CommonSMSFunction = new CommonSMSFunction();
                returnDataset = CommonSMSFunction.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "AttendanceMess", "AttendanceMess_List");

            }
            catch (Exception ex)
            {

                returnDataset = null;
            }
            return returnDataset;
        }
        #endregion

        #region Get student list for attendance with Subject and Period

        /// <summary>
        /// Lists a class's students for one subject and period through
        /// RALVINEX.getstudentforAttendanceMessWithSubjectIdandPeriodId. Only ClassId is tested and
        /// turned into SQL NULL; SectionId, SubjectId, PeriodId and BranchId are passed as they
        /// stand. Almost every integer column in the result is guarded so that NULL becomes 0,
        /// which leaves StudentId and ClassId as the only columns that must be non-null.
        /// </summary>
        public ResponseAttendanceMess getstudentforAttendanceMessWithSubjectIdandPeriodId(AttendanceMessBo objectAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {

                int? branchId = null;
                int? classId = null;
                int? sectionId = 0;
                int? SubjectId = null;
                int? PeriodId = null;

                branchId = objectAttendanceMessBo.BranchId;
                classId = objectAttendanceMessBo.ClassId;
                // This reads SectionId, while the mess methods read sectionId. Both are properties
                // on AttendanceMessBo, so changing one does not change the other.
                sectionId = objectAttendanceMessBo.SectionId;
                SubjectId = objectAttendanceMessBo.SubjectId;
                PeriodId = objectAttendanceMessBo.PeriodId;

                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet AttendanceMessRecordDs = new DataSet();
                string[] strAttendanceMessRecordTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                if (classId != null)
                {
                    sp.Add("@ClassId", DbType.Int32, classId, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@SectionId", DbType.Int32, sectionId, ParameterDirection.Input);
                sp.Add("@SubjectId", DbType.Int32, SubjectId, ParameterDirection.Input);
                sp.Add("@PeriodId", DbType.Int32, PeriodId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getstudentforAttendanceMessWithSubjectIdandPeriodId", AttendanceMessRecordDs, strAttendanceMessRecordTableNames, sp);


                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceMessRecord = new List<StudentAttendanceMessRecord>();
                if (AttendanceMessRecordDs != null)
                {
                    if (AttendanceMessRecordDs.Tables[0].Rows.Count > 0)
                    {
                        // Each row carries the subject and period as well as the attendance flags.
                        // A NULL PeriodId or SubjectId maps to 0, so a student with no matching
                        // period still appears in the list.
                        foreach (DataRow item in AttendanceMessRecordDs.Tables[0].Rows)
                        {
                            objStudentAttendanceMessRecord.Add(new StudentAttendanceMessRecord()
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
                                Present = item["Present"] == DBNull.Value || item["Present"] == null ? 0 : Convert.ToInt32(item["Present"].ToString()),
                                Leave = item["Leave"] == DBNull.Value || item["Leave"] == null ? 0 : Convert.ToInt32(item["Leave"].ToString()),
                                Holiday = item["Holiday"] == DBNull.Value || item["Holiday"] == null ? 0 : Convert.ToInt32(item["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(item["LeaveResion"]),
                                status = Convert.ToString(item["status"]),
                                GameLeave = item["GameLeave"] == DBNull.Value || item["GameLeave"] == null ? 0 : Convert.ToInt32(item["GameLeave"].ToString()),
                                SummerVacation = item["SummerVacation"] == DBNull.Value || item["SummerVacation"] == null ? 0 : Convert.ToInt32(item["SummerVacation"].ToString()),
                                Pending = item["Pending"] == DBNull.Value || item["Pending"] == null ? 0 : Convert.ToInt32(item["Pending"].ToString()),
                                PeriodId = item["PeriodId"] == DBNull.Value || item["PeriodId"] == null ? 0 : Convert.ToInt32(item["PeriodId"].ToString()),
                                SubjectId = item["SubjectId"] == DBNull.Value || item["SubjectId"] == null ? 0 : Convert.ToInt32(item["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(item["PeriodName"]),
                                SubjectName = Convert.ToString(item["SubjectName"]),

                            });
                        }
                    }
                    else
                    {
                        Response.responseMessage = "Student record not exist in database";
                    }

                }

                Response.responseMessage = "Show Student AttendanceMess Record";
                List<AttendanceMessBo> c = new List<AttendanceMessBo>();
                c.Add(new AttendanceMessBo() { StudentAttendanceMessList = objStudentAttendanceMessRecord });

                Response.responseCode = responsecode;
                Response.RecordCount = AttendanceMessRecordDs.Tables[0].Rows.Count;
                Response.responseObject = c;
            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;
            }
            return Response;

        }

        #endregion

        #region Save AttendanceMess with subjectId and periodId

        public ResponseAttendanceMess SaveStudentAttendanceMessWithSubjectIdandPeriodId(AttendanceMessBo objAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {

                DataTable SectionList = new DataTable();
                SectionList.Columns.Add("RowNo");
                SectionList.Columns.Add("SectionId");

                DataTable StudentList = new DataTable();
                StudentList.Columns.Add("studentId");
                StudentList.Columns.Add("StudentName");
                StudentList.Columns.Add("FatherName");
                StudentList.Columns.Add("RollNo");
                StudentList.Columns.Add("EnrollmentNo");
                StudentList.Columns.Add("ClassName");
                StudentList.Columns.Add("classId");
                StudentList.Columns.Add("sectionName");
                StudentList.Columns.Add("sectionId");
                StudentList.Columns.Add("MobileNo1");
                StudentList.Columns.Add("MobileNo2");
                StudentList.Columns.Add("usedApp");
                StudentList.Columns.Add("UsedSMS");
                StudentList.Columns.Add("RALVINEX");
                StudentList.Columns.Add("persent");
                StudentList.Columns.Add("absent");
                StudentList.Columns.Add("holiday");
                StudentList.Columns.Add("leave");
                StudentList.Columns.Add("leaveResion");
                StudentList.Columns.Add("Message");
                StudentList.Columns.Add("SentMessageTemplate");
                StudentList.Columns.Add("title");
                StudentList.Columns.Add("smsResponse");
                StudentList.Columns.Add("sentSMS");
                StudentList.Columns.Add("sentNotification");
                StudentList.Columns.Add("NotificationResponse");
                StudentList.Columns.Add("GameLeave");
                StudentList.Columns.Add("SummerVacation");
                StudentList.Columns.Add("Pending");


                // Section rows are numbered from 1 in list order, as in SaveUpdateAttendanceMess.
                // A null SectionList or StudentAttendanceMessList throws inside the loops, before
                // any database call.
                int i = 1;
                foreach (SectionMaster item in objAttendanceMessBo.SectionList)
                {
                    SectionList.Rows.Add(i, item.SectionId);
                    i++;
                }

                foreach (StudentAttendanceMessRecord item in objAttendanceMessBo.StudentAttendanceMessList)
                {
                    StudentList.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Present, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }

                DataSet AttendanceMessRecordDs = new DataSet();
                DataTable AttendanceMessDt = new DataTable();

                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet ExamMasterIs = new DataSet();
                string[] strExamMasterTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objAttendanceMessBo.Action, ParameterDirection.Input);

                if (objAttendanceMessBo.Action == "save")
                {
                    // Renamed for the same reason as in SaveUpdateAttendanceMess:
                    // returndbExecutableColumnOnly looks up Present, which persent does not match
                    // even when letter case is ignored.
                    StudentList.Columns["persent"].ColumnName = "Present";
                    AttendanceMessDt = returndbExecutableColumnOnly(StudentList);
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objAttendanceMessBo.ClassId, ParameterDirection.Input);
                    sp.AddSQL("@SectionList", SqlDbType.Structured, SectionList, ParameterDirection.Input);
                    sp.Add("@branchId", DbType.Int32, objAttendanceMessBo.BranchId, ParameterDirection.Input);
                    sp.Add("@PeriodId", DbType.Int32, objAttendanceMessBo.PeriodId, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, objAttendanceMessBo.SubjectId, ParameterDirection.Input);
                    // Only save sends CreatedBy and the caller's IP address. In get and date, both
                    // @UserId and @ipAddress go as SQL NULL.
                    sp.Add("@UserId", DbType.Int32, objAttendanceMessBo.CreatedBy, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                }
                else if (objAttendanceMessBo.Action == "get")
                {
                    AttendanceMessDt.Columns.Add("studentId");
                    AttendanceMessDt.Columns.Add("persent");
                    AttendanceMessDt.Columns.Add("absent");
                    AttendanceMessDt.Columns.Add("holiday");
                    AttendanceMessDt.Columns.Add("leave");
                    AttendanceMessDt.Columns.Add("leaveResion");
                    AttendanceMessDt.Columns.Add("Message");
                    AttendanceMessDt.Columns.Add("SentMessageTemplate");
                    AttendanceMessDt.Columns.Add("title");
                    AttendanceMessDt.Columns.Add("smsResponse");
                    AttendanceMessDt.Columns.Add("sentSMS");
                    AttendanceMessDt.Columns.Add("sentNotification");
                    AttendanceMessDt.Columns.Add("NotificationResponse");
                    AttendanceMessDt.Columns.Add("MobileNo");
                    AttendanceMessDt.Columns.Add("GameLeave");
                    AttendanceMessDt.Columns.Add("SummerVacation");
                    AttendanceMessDt.Columns.Add("Pending");
                    // In get, PeriodId, SubjectId, ClassId, both dates and UserId are all SQL
                    // NULL, so branchId and the section list are the only request values the
                    // procedure receives.
                    sp.Add("@PeriodId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@SectionList", SqlDbType.Structured, SectionList, ParameterDirection.Input);
                    sp.Add("@branchId", DbType.Int32, objAttendanceMessBo.BranchId, ParameterDirection.Input);
                    sp.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                }
                else if (objAttendanceMessBo.Action == "date")
                {
                    AttendanceMessDt.Columns.Add("studentId");
                    AttendanceMessDt.Columns.Add("persent");
                    AttendanceMessDt.Columns.Add("absent");
                    AttendanceMessDt.Columns.Add("holiday");
                    AttendanceMessDt.Columns.Add("leave");
                    AttendanceMessDt.Columns.Add("leaveResion");
                    AttendanceMessDt.Columns.Add("Message");
                    AttendanceMessDt.Columns.Add("SentMessageTemplate");
                    AttendanceMessDt.Columns.Add("title");
                    AttendanceMessDt.Columns.Add("smsResponse");
                    AttendanceMessDt.Columns.Add("sentSMS");
                    AttendanceMessDt.Columns.Add("sentNotification");
                    AttendanceMessDt.Columns.Add("NotificationResponse");
                    AttendanceMessDt.Columns.Add("MobileNo");
                    AttendanceMessDt.Columns.Add("GameLeave");
                    AttendanceMessDt.Columns.Add("SummerVacation");
                    AttendanceMessDt.Columns.Add("Pending");

                    // The date action requires FromDate and ToDate in dd-MM-yyyy form. The ids and
                    // the section list come from the request, while the student table stays empty.
                    DateTime parsedFromDate = DateTime.ParseExact(objAttendanceMessBo.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime parsedToDate = DateTime.ParseExact(objAttendanceMessBo.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    sp.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    sp.Add("@PeriodId", DbType.Int32, objAttendanceMessBo.PeriodId, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, objAttendanceMessBo.SubjectId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objAttendanceMessBo.ClassId, ParameterDirection.Input);
                    sp.AddSQL("@SectionList", SqlDbType.Structured, SectionList, ParameterDirection.Input);
                    sp.Add("@branchId", DbType.Int32, objAttendanceMessBo.BranchId, ParameterDirection.Input);
                    sp.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddStudentAttendanceMessWithSubjectIdandPeriodId", AttendanceMessRecordDs, strExamMasterTableNames, sp);

                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceMessRecord = new List<StudentAttendanceMessRecord>();
                if (AttendanceMessRecordDs != null)
                {
                    if (AttendanceMessRecordDs.Tables[0].Rows.Count > 0)
                    {
                        // StudentId through Pending use a bare Convert.ToInt32 and must be
                        // non-null in every row. PeriodId and SubjectId are guarded and fall back
                        // to 0.
                        foreach (DataRow item in AttendanceMessRecordDs.Tables[0].Rows)
                        {
                            objStudentAttendanceMessRecord.Add(new StudentAttendanceMessRecord()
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
                                Present = Convert.ToInt32(item["Present"]),
                                Leave = Convert.ToInt32(item["Leave"]),
                                Holiday = Convert.ToInt32(item["Holiday"]),
                                LeaveResion = Convert.ToString(item["LeaveResion"]),
                                status = Convert.ToString(item["status"]),
                                UploadDate = Convert.ToString(item["UploadDate"]),
                                GameLeave = Convert.ToInt32(item["GameLeave"]),
                                SummerVacation = Convert.ToInt32(item["SummerVacation"]),
                                Pending = Convert.ToInt32(item["Pending"]),
                                PeriodId = item["PeriodId"] == DBNull.Value || item["PeriodId"] == null ? 0 : Convert.ToInt32(item["PeriodId"].ToString()),
                                SubjectId = item["SubjectId"] == DBNull.Value || item["SubjectId"] == null ? 0 : Convert.ToInt32(item["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(item["PeriodName"]),
                                SubjectName = Convert.ToString(item["SubjectName"]),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                            });
                        }

                        List<AttendanceMessBo> c = new List<AttendanceMessBo>();

                        c.Add(new AttendanceMessBo() { StudentAttendanceMessList = objStudentAttendanceMessRecord });

                        Response.responseCode = responsecode;
                        Response.responseMessage = responsemessage;
                        Response.RecordCount = AttendanceMessRecordDs.Tables[0].Rows.Count;
                        Response.responseObject = c;
                    }
                    else
                    {
                        // An empty result is reported as code "0" with RecordCount 0, whatever
                        // @Rcode held, and responseObject stays unset.
                        Response.responseMessage = "Student record not exist in database";
                        Response.RecordCount = 0;
                        Response.responseCode = "0";
                    }

                }

            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;
            }
            return Response;
        }
        #endregion


        #region Save AttendanceMess with subjectId and periodId

        public ResponseAttendanceMess SaveStudentAttendanceMessWithSubjectIdandPeriodId_New(AttendanceMessBo objAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {

                DataTable SectionList = new DataTable();
                SectionList.Columns.Add("RowNo");
                SectionList.Columns.Add("SectionId");

                DataTable StudentList = new DataTable();
                StudentList.Columns.Add("studentId");
                StudentList.Columns.Add("StudentName");
                StudentList.Columns.Add("FatherName");
                StudentList.Columns.Add("RollNo");
                StudentList.Columns.Add("EnrollmentNo");
                StudentList.Columns.Add("ClassName");
                StudentList.Columns.Add("classId");
                StudentList.Columns.Add("sectionName");
                StudentList.Columns.Add("sectionId");
                StudentList.Columns.Add("MobileNo1");
                StudentList.Columns.Add("MobileNo2");
                StudentList.Columns.Add("usedApp");
                StudentList.Columns.Add("UsedSMS");
                StudentList.Columns.Add("RALVINEX");
                StudentList.Columns.Add("persent");
                StudentList.Columns.Add("absent");
                StudentList.Columns.Add("holiday");
                StudentList.Columns.Add("leave");
                StudentList.Columns.Add("leaveResion");
                StudentList.Columns.Add("Message");
                StudentList.Columns.Add("SentMessageTemplate");
                StudentList.Columns.Add("title");
                StudentList.Columns.Add("smsResponse");
                StudentList.Columns.Add("sentSMS");
                StudentList.Columns.Add("sentNotification");
                StudentList.Columns.Add("NotificationResponse");
                StudentList.Columns.Add("GameLeave");
                StudentList.Columns.Add("SummerVacation");
                StudentList.Columns.Add("Pending");


                int i = 1;
                foreach (SectionMaster item in objAttendanceMessBo.SectionList)
                {
                    SectionList.Rows.Add(i, item.SectionId);
                    i++;
                }

                foreach (StudentAttendanceMessRecord item in objAttendanceMessBo.StudentAttendanceMessList)
                {
                    StudentList.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.RollNo, item.EnrollmentNo, item.ClassName, item.ClassId, item.SectionName, item.SectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS, item.RALVINEX, item.Present, item.Absent, item.Holiday, item.Leave, item.LeaveResion, item.Message, item.SentMessageTemplate, item.Title, "", item.SentSMS, item.SentNotification, "", item.GameLeave, item.SummerVacation, item.Pending);
                }

                DataSet AttendanceMessRecordDs = new DataSet();
                DataTable AttendanceMessDt = new DataTable();

                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet ExamMasterIs = new DataSet();
                string[] strExamMasterTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objAttendanceMessBo.Action, ParameterDirection.Input);

                if (objAttendanceMessBo.Action == "save")
                {
                    StudentList.Columns["persent"].ColumnName = "Present";
                    AttendanceMessDt = returndbExecutableColumnOnly(StudentList);
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objAttendanceMessBo.ClassId, ParameterDirection.Input);
                    sp.AddSQL("@SectionList", SqlDbType.Structured, SectionList, ParameterDirection.Input);
                    sp.Add("@branchId", DbType.Int32, objAttendanceMessBo.BranchId, ParameterDirection.Input);
                    sp.Add("@PeriodId", DbType.Int32, objAttendanceMessBo.PeriodId, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, objAttendanceMessBo.SubjectId, ParameterDirection.Input);
                    sp.Add("@UserId", DbType.Int32, objAttendanceMessBo.CreatedBy, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                    // In save, TodayDate is required. parsedFromDate holds that day here, not
                    // FromDate. A null or malformed TodayDate throws before the procedure runs,
                    // and the call returns code "0".
                    DateTime parsedFromDate = DateTime.ParseExact(objAttendanceMessBo.TodayDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);


                    sp.Add("@Todaydate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                    sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                }
                else if (objAttendanceMessBo.Action == "get")
                {
                    AttendanceMessDt.Columns.Add("studentId");
                    AttendanceMessDt.Columns.Add("persent");
                    AttendanceMessDt.Columns.Add("absent");
                    AttendanceMessDt.Columns.Add("holiday");
                    AttendanceMessDt.Columns.Add("leave");
                    AttendanceMessDt.Columns.Add("leaveResion");
                    AttendanceMessDt.Columns.Add("Message");
                    AttendanceMessDt.Columns.Add("SentMessageTemplate");
                    AttendanceMessDt.Columns.Add("title");
                    AttendanceMessDt.Columns.Add("smsResponse");
                    AttendanceMessDt.Columns.Add("sentSMS");
                    AttendanceMessDt.Columns.Add("sentNotification");
                    AttendanceMessDt.Columns.Add("NotificationResponse");
                    AttendanceMessDt.Columns.Add("MobileNo");
                    AttendanceMessDt.Columns.Add("GameLeave");
                    AttendanceMessDt.Columns.Add("SummerVacation");
                    AttendanceMessDt.Columns.Add("Pending");
                    sp.Add("@PeriodId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@SectionList", SqlDbType.Structured, SectionList, ParameterDirection.Input);
                    sp.Add("@branchId", DbType.Int32, objAttendanceMessBo.BranchId, ParameterDirection.Input);
                    sp.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // @Todaydate is added as SQL NULL in get and date so that every branch sends
                    // the same parameter names as save.
                    sp.Add("@Todaydate", DbType.String, DBNull.Value, ParameterDirection.Input);

                    sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                }
                else if (objAttendanceMessBo.Action == "date")
                {
                    AttendanceMessDt.Columns.Add("studentId");
                    AttendanceMessDt.Columns.Add("persent");
                    AttendanceMessDt.Columns.Add("absent");
                    AttendanceMessDt.Columns.Add("holiday");
                    AttendanceMessDt.Columns.Add("leave");
                    AttendanceMessDt.Columns.Add("leaveResion");
                    AttendanceMessDt.Columns.Add("Message");
                    AttendanceMessDt.Columns.Add("SentMessageTemplate");
                    AttendanceMessDt.Columns.Add("title");
                    AttendanceMessDt.Columns.Add("smsResponse");
                    AttendanceMessDt.Columns.Add("sentSMS");
                    AttendanceMessDt.Columns.Add("sentNotification");
                    AttendanceMessDt.Columns.Add("NotificationResponse");
                    AttendanceMessDt.Columns.Add("MobileNo");
                    AttendanceMessDt.Columns.Add("GameLeave");
                    AttendanceMessDt.Columns.Add("SummerVacation");
                    AttendanceMessDt.Columns.Add("Pending");

                    DateTime parsedFromDate = DateTime.ParseExact(objAttendanceMessBo.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime parsedToDate = DateTime.ParseExact(objAttendanceMessBo.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    sp.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    sp.Add("@PeriodId", DbType.Int32, objAttendanceMessBo.PeriodId, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, objAttendanceMessBo.SubjectId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objAttendanceMessBo.ClassId, ParameterDirection.Input);
                    sp.AddSQL("@SectionList", SqlDbType.Structured, SectionList, ParameterDirection.Input);
                    sp.Add("@branchId", DbType.Int32, objAttendanceMessBo.BranchId, ParameterDirection.Input);
                    sp.Add("@UserId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Todaydate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddStudentAttendanceMessWithSubjectIdandPeriodId_New", AttendanceMessRecordDs, strExamMasterTableNames, sp);

                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceMessRecord = new List<StudentAttendanceMessRecord>();
                if (AttendanceMessRecordDs != null)
                {
                    if (AttendanceMessRecordDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in AttendanceMessRecordDs.Tables[0].Rows)
                        {
                            objStudentAttendanceMessRecord.Add(new StudentAttendanceMessRecord()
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
                                Present = Convert.ToInt32(item["Present"]),
                                Leave = Convert.ToInt32(item["Leave"]),
                                Holiday = Convert.ToInt32(item["Holiday"]),
                                LeaveResion = Convert.ToString(item["LeaveResion"]),
                                status = Convert.ToString(item["status"]),
                                UploadDate = Convert.ToString(item["UploadDate"]),
                                GameLeave = Convert.ToInt32(item["GameLeave"]),
                                SummerVacation = Convert.ToInt32(item["SummerVacation"]),
                                Pending = Convert.ToInt32(item["Pending"]),
                                PeriodId = item["PeriodId"] == DBNull.Value || item["PeriodId"] == null ? 0 : Convert.ToInt32(item["PeriodId"].ToString()),
                                SubjectId = item["SubjectId"] == DBNull.Value || item["SubjectId"] == null ? 0 : Convert.ToInt32(item["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(item["PeriodName"]),
                                SubjectName = Convert.ToString(item["SubjectName"]),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                            });
                        }

                        List<AttendanceMessBo> c = new List<AttendanceMessBo>();

                        c.Add(new AttendanceMessBo() { StudentAttendanceMessList = objStudentAttendanceMessRecord });

                        Response.responseCode = responsecode;
                        Response.responseMessage = responsemessage;
                        Response.RecordCount = AttendanceMessRecordDs.Tables[0].Rows.Count;
                        Response.responseObject = c;
                    }
                    else
                    {
                        Response.responseMessage = "Student record not exist in database";
                        Response.RecordCount = 0;
                        Response.responseCode = "0";
                    }

                }

            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;
            }
            return Response;
        }
        #endregion

        #region Get student list for attendance with Subject and Period New

        public ResponseAttendanceMess getstudentforAttendanceMessWithSubjectIdandPeriodId_New(AttendanceMessBo objectAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {

                int? branchId = null;
                int? classId = null;
                int? sectionId = 0;
                int? SubjectId = null;
                int? PeriodId = null;

                branchId = objectAttendanceMessBo.BranchId;
                classId = objectAttendanceMessBo.ClassId;
                sectionId = objectAttendanceMessBo.SectionId;
                SubjectId = objectAttendanceMessBo.SubjectId;
                PeriodId = objectAttendanceMessBo.PeriodId;

                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet AttendanceMessRecordDs = new DataSet();
                string[] strAttendanceMessRecordTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                if (classId != null)
                {
                    sp.Add("@ClassId", DbType.Int32, classId, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@SectionId", DbType.Int32, sectionId, ParameterDirection.Input);
                sp.Add("@SubjectId", DbType.Int32, SubjectId, ParameterDirection.Input);
                sp.Add("@PeriodId", DbType.Int32, PeriodId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                DateTime todaydate = DateTime.ParseExact(objectAttendanceMessBo.TodayDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                sp.Add("@Todaydate", DbType.String, todaydate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
               
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getstudentforAttendanceMessWithSubjectIdandPeriodId_New", AttendanceMessRecordDs, strAttendanceMessRecordTableNames, sp);


                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceMessRecord = new List<StudentAttendanceMessRecord>();
                if (AttendanceMessRecordDs != null)
                {
                    if (AttendanceMessRecordDs.Tables[0].Rows.Count > 0)
                    {
                        // The mapping matches the non-_New listing: only StudentId and ClassId
                        // must be non-null, and every other integer column falls back to 0 on
                        // NULL.
                        foreach (DataRow item in AttendanceMessRecordDs.Tables[0].Rows)
                        {
                            objStudentAttendanceMessRecord.Add(new StudentAttendanceMessRecord()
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
                                Present = item["Present"] == DBNull.Value || item["Present"] == null ? 0 : Convert.ToInt32(item["Present"].ToString()),
                                Leave = item["Leave"] == DBNull.Value || item["Leave"] == null ? 0 : Convert.ToInt32(item["Leave"].ToString()),
                                Holiday = item["Holiday"] == DBNull.Value || item["Holiday"] == null ? 0 : Convert.ToInt32(item["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(item["LeaveResion"]),
                                status = Convert.ToString(item["status"]),
                                GameLeave = item["GameLeave"] == DBNull.Value || item["GameLeave"] == null ? 0 : Convert.ToInt32(item["GameLeave"].ToString()),
                                SummerVacation = item["SummerVacation"] == DBNull.Value || item["SummerVacation"] == null ? 0 : Convert.ToInt32(item["SummerVacation"].ToString()),
                                Pending = item["Pending"] == DBNull.Value || item["Pending"] == null ? 0 : Convert.ToInt32(item["Pending"].ToString()),
                                PeriodId = item["PeriodId"] == DBNull.Value || item["PeriodId"] == null ? 0 : Convert.ToInt32(item["PeriodId"].ToString()),
                                SubjectId = item["SubjectId"] == DBNull.Value || item["SubjectId"] == null ? 0 : Convert.ToInt32(item["SubjectId"].ToString()),
                                PeriodName = Convert.ToString(item["PeriodName"]),
                                SubjectName = Convert.ToString(item["SubjectName"]),

                            });
                        }
                    }
                    else
                    {
                        Response.responseMessage = "Student record not exist in database";
                    }

                }

                Response.responseMessage = "Show Student AttendanceMess Record";
                List<AttendanceMessBo> c = new List<AttendanceMessBo>();
                c.Add(new AttendanceMessBo() { StudentAttendanceMessList = objStudentAttendanceMessRecord });

                Response.responseCode = responsecode;
                Response.RecordCount = AttendanceMessRecordDs.Tables[0].Rows.Count;
                Response.responseObject = c;
            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;
            }
            return Response;

        }

        #endregion
        #region StudentAbsendRecord

        /// <summary>
        /// Per-thread store for the rows of the last GetStudentAbsendRecordHostel call on this
        /// thread. It is null on each thread until that method runs there.
        /// </summary>
        [ThreadStatic]
        private static List<AbsentStudentList> threadAbsentStudentList;
        public List<AbsentStudentList> objAbsentStudentList { get { return threadAbsentStudentList; } set { threadAbsentStudentList = value; } }
        /// <summary>
        /// Reads absences over a date range for one class and section through the
        /// GetStudentAbsendRecord procedure. Both FromDate and ToDate are required in dd-MM-yyyy
        /// form and are sent as yyyy-MM-dd. Every result column, StudentId and RollNo included, is
        /// read with Convert.ToString, so NULLs become empty strings and no value can fail
        /// conversion. A missing column still throws ArgumentException.
        /// </summary>
        public ResponseAttendanceMess GetStudentAbsendRecordHostel(AttendanceMessBo objAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {
                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet AttendanceMessRecordDs = new DataSet();
                string[] strAttendanceMessRecordTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                sp.Add("@ClassId", DbType.Int32, objAttendanceMessBo.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objAttendanceMessBo.sectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objAttendanceMessBo.BranchId, ParameterDirection.Input);

                DateTime parsedFromDate = DateTime.ParseExact(objAttendanceMessBo.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime parsedToDate = DateTime.ParseExact(objAttendanceMessBo.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                sp.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentAbsendRecord", AttendanceMessRecordDs, strAttendanceMessRecordTableNames, sp);


                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Kept per thread and replaced on each call, like
                // objStudentAttendanceMessRecord.
                objAbsentStudentList = new List<AbsentStudentList>();
                if (AttendanceMessRecordDs != null)
                {
                    if (AttendanceMessRecordDs.Tables[0].Rows.Count > 0)
                    {
                        // Each row also carries the branch name, address lines, contact number and
                        // logo. These fields are copied for every student row just as the
                        // procedure returns them.
                        foreach (DataRow item in AttendanceMessRecordDs.Tables[0].Rows)
                        {
                            objAbsentStudentList.Add(new AbsentStudentList()
                            {
                                StudentId = Convert.ToString(item["StudentId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                AddressLine2 = Convert.ToString(item["AddressLine2"]),
                                BranchName = Convert.ToString(item["BranchName"]),
                                RollNo = Convert.ToString(item["RollNo"]),
                                DisplayBranchName = Convert.ToString(item["DisplayBranchName"]),
                                BranchAddressLine2 = Convert.ToString(item["BranchAddressLine2"]),
                                BranchAddressLine1 = Convert.ToString(item["BranchAddressLine1"]),
                                BranchAddressLine3 = Convert.ToString(item["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(item["BranchAddressLine4"]),
                                BranchContactNo = Convert.ToString(item["BranchContactNo"]),
                                BranchLogo = Convert.ToString(item["BranchLogo"]),
                                EmailId = Convert.ToString(item["EmailId"]),
                                IsAbsent = Convert.ToString(item["IsAbsent"]),
                                FromDate = Convert.ToString(item["FromDate"]),
                                ToDate = Convert.ToString(item["ToDate"]),
                                TodayDate = Convert.ToString(item["TodayDate"]),
                            });
                        }
                        // When rows come back, the code and message are taken from the procedure.
                        // The list is placed under absentStudentList rather than
                        // StudentAttendanceMessList, so callers must read that property of element
                        // 0.
                        Response.responseMessage = responsemessage;
                        List<AttendanceMessBo> c = new List<AttendanceMessBo>();
                        c.Add(new AttendanceMessBo() { absentStudentList = objAbsentStudentList });
                        Response.responseCode = responsecode;
                        Response.RecordCount = AttendanceMessRecordDs.Tables[0].Rows.Count;
                        Response.responseObject = c;
                    }
                    else
                    {
                        // No rows means code "0", RecordCount 0, and no responseObject.
                        Response.responseMessage = "Student record not exist in database";
                        Response.responseCode = "0";
                        Response.RecordCount = 0;
                    }
                }

            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;
            }
            return Response;
        }

        #endregion
        #region Send Sms of fee balance
        public ResponseAttendanceMess SendFeeBalanceSms(AttendanceMessBo objAttendanceMessBo)
        {
            ResponseAttendanceMess Response = new ResponseAttendanceMess();
            try
            {
                // Rows.Add below fills these ten columns by position. RALVINEX is ninth here but
                // second in the table that returndbExecutableColumnOnlyFee builds. The two orders
                // are independent because that method reads columns by name.
                DataTable StudentList = new DataTable();
                StudentList.Columns.Add("studentId");
                StudentList.Columns.Add("MobileNo1");
                StudentList.Columns.Add("Message");
                StudentList.Columns.Add("SentMessageTemplate");
                StudentList.Columns.Add("title");
                StudentList.Columns.Add("smsResponse");
                StudentList.Columns.Add("sentSMS");
                StudentList.Columns.Add("NotificationResponse");
                StudentList.Columns.Add("RALVINEX");
                StudentList.Columns.Add("Amount");
                foreach (StudentAttendanceMessRecord item in objAttendanceMessBo.StudentAttendanceMessList)
                {
                    // Every row gets "y" in the RALVINEX column regardless of the student's own
                    // value. Amount is carried through so the report keeps the balance that was
                    // sent.
                    StudentList.Rows.Add(item.StudentId,
                   item.MobileNo1, item.Message, item.SentMessageTemplate, item.Title, item.SMSResponse, item.SentSMS, item.NotificationResponse, "y", item.Amount);
                }

                DataSet AttendanceMessRecordDs = new DataSet();

                Hashtable oHashtable = new Hashtable();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];

                dal.CommandExecutor ce = new dal.CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet ExamMasterIs = new DataSet();
                string[] strExamMasterTableNames = { "Student Master" };

                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);



                // A null result from sendSMSandNotificationFee makes the Tables access on the next
                // line throw, so a sending failure ends as code "0" in the catch.
                AttendanceMessRecordDs = sendSMSandNotificationFee(StudentList, objAttendanceMessBo.ComposeSMSOption, objAttendanceMessBo.PageName, objAttendanceMessBo.SentType, objAttendanceMessBo.BranchId);                  // Bind the SMS Gateway Data

                DataTable AttendanceMessDt = returndbExecutableColumnOnlyFee(AttendanceMessRecordDs.Tables[0]);

                // The reordered table is the only input. Its column order must match what @tfbsr
                // expects, since a structured parameter is matched by position.
                sp.AddSQL("@tfbsr", SqlDbType.Structured, AttendanceMessDt, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "[examptc].[FeeBalanceSMSReportProc]", sp);

                string responsecode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                Response.responseCode = responsecode;
                Response.responseMessage = responsemessage;
                Response.responseObject = null;

            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                Response.responseCode = "0";
                Response.responseMessage = Ex.Message;
            }
            return Response;
        }
        public DataTable returndbExecutableColumnOnlyFee(DataTable AttendanceMessRecordDt)
        {
            DataTable AttendanceMessExtraDt = new DataTable();

            AttendanceMessExtraDt.Columns.Add("studentId");
            AttendanceMessExtraDt.Columns.Add("RALVINEX");
            AttendanceMessExtraDt.Columns.Add("Message");
            AttendanceMessExtraDt.Columns.Add("SentMessageTemplate");
            AttendanceMessExtraDt.Columns.Add("title");
            AttendanceMessExtraDt.Columns.Add("smsResponse");
            AttendanceMessExtraDt.Columns.Add("sentSMS");
            AttendanceMessExtraDt.Columns.Add("NotificationResponse");
            AttendanceMessExtraDt.Columns.Add("MobileNo1");
            AttendanceMessExtraDt.Columns.Add("Amount");


            // Column lookups fall back to a case-insensitive match, so differences in letter case
            // in the table CommonSMSFunction returns still resolve. A DBNull cell becomes an empty
            // string through ToString.
            foreach (DataRow item in AttendanceMessRecordDt.Rows)
            {
                AttendanceMessExtraDt.Rows.Add(item["studentId"].ToString(), item["RALVINEX"].ToString(), item["Message"].ToString(),
                    item["SentMessageTemplate"].ToString(), item["title"].ToString(), item["smsResponse"].ToString(),
                    item["sentSMS"].ToString(),  item["NotificationResponse"].ToString(), item["MobileNo1"].ToString(), item["Amount"].ToString());
            }
            return AttendanceMessExtraDt;
        }
        #endregion
        #region Send sms and Notification
        /// <summary>
        /// Behaves exactly like sendSMSandNotification: it passes the same fixed arguments,
        /// AttendanceMess and AttendanceMess_List, to CommonSMSFunction and returns null on any
        /// exception. Only its caller, SendFeeBalanceSms, differs.
        /// </summary>
        private DataSet sendSMSandNotificationFee(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {

            DataSet returnDataset = new DataSet();

            DataTable studentRecordLocal = new System.Data.DataTable();
            studentRecordLocal = studentRecord.Clone();

            try
            {
                CommonSMSFunction CommonSMSFunction = new CommonSMSFunction();
                returnDataset = CommonSMSFunction.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "AttendanceMess", "AttendanceMess_List");

            }
            catch (Exception ex)
            {

                returnDataset = null;
            }
            return returnDataset;
        }
        #endregion
    }

}
