/*
 * Loads student lists for attendance screens and reports by calling SQL Server stored procedures,
 * then turning the result rows into StudentAttendanceRecord objects wrapped in a
 * ResponseAttendance reply. Each public query method takes its connection string from the
 * application's "Setting" hashtable and builds input parameters from an AttendanceBo, adding
 * @Rcode and @Rmessage as outputs. It then fills a DataSet, maps the first table row by row, and
 * returns the procedure's return code with the row count. Any exception in that path is caught and
 * becomes a reply with responseCode "0" and the exception message instead of a thrown error. A
 * lazily created static instance is exposed through _getInstance. Small private and static helpers
 * turn blank strings, nullable numbers and DataRow cells into values fit for parameters or
 * properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using dal;
using BusinessLayer.RALVINEX.BO;
using Newtonsoft.Json;
using System.Globalization;
using System.Data.SqlClient;
using System.Net.Http;
using Newtonsoft.Json.Linq;


namespace BusinessLayer.RALVINEX.API
{
    public partial class Attendance
    {

        #region
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read,
        /// and then holds that one object for as long as the static field lives.
        /// </summary>
        private static Attendance attendance;

        /// <summary>
        /// Creates the instance on first read and hands back the same object on every later read,
        /// so a value set on its properties, such as objStudentAttendanceRecord, is seen by every
        /// caller that goes through this property.
        /// </summary>
        public static Attendance _getInstance
        {
            get
            {
                if (attendance == null)
                {
                    attendance = new Attendance();
                }
                return attendance;
            }
        }

        /// <summary>
        /// Turns a text date into yyyy-MM-dd text for use as a procedure parameter, or into
        /// DBNull.Value when the input is blank or does not match inputFormat; it never throws on
        /// bad input, unlike the ParseExact calls in the date-wise report method.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            // Null, empty and whitespace-only strings are all treated as having no date.
            if (string.IsNullOrWhiteSpace(dateStr))
            {
                return DBNull.Value;
            }

            DateTime dt;
            // Exact parsing with the invariant culture and DateTimeStyles.None means the default
            // pattern needs a two-digit day, a two-digit month and a four-digit year, joined by
            // hyphens; a day or month without a leading zero, or surrounding spaces, makes the
            // parse fail.
            bool parsed = DateTime.TryParseExact(
                dateStr,
                inputFormat,
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None,
                out dt
            );

            if (parsed)
            {
                // Only the field order changes: day-month-year text becomes year-month-day text.
                // The result is returned as a string, not as a DateTime.
                return dt.ToString("yyyy-MM-dd");
            }

            // A string that does not parse gives the same DBNull as a blank one, so the result
            // cannot tell the two cases apart.
            return DBNull.Value;
        }

        /// <summary>
        /// Maps null, empty or whitespace-only text to DBNull.Value and passes any other text
        /// through unchanged, including any leading or trailing spaces; the cast to object lets
        /// both branches of the conditional share one type.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }
        /// <summary>
        /// Returns the value boxed as object, or defaultValue when it is null; for example null
        /// gives 0, 7 gives 7, and null with a default of -1 gives -1.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }


        #endregion

        #region

        /// <summary>
        /// Reads a cell as text without throwing when the column is absent from the row's table or
        /// the cell holds DBNull; both cases give an empty string, and any other value goes through
        /// Convert.ToString.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return string.Empty;

            return Convert.ToString(dr[columnName]);
        }

        /// <summary>
        /// Same guard as GetString, but for whole numbers: a missing column or a DBNull cell gives
        /// 0, and a cell holding "5" gives 5, while text that is not a number, such as "abc", still
        /// throws from Convert.ToInt32.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return 0;

            return Convert.ToInt32(dr[columnName]);
        }



        /// <summary>
        /// The methods that return attendance records fill a local list of their own, not this
        /// property.
        /// </summary>
        public List<StudentAttendanceRecord> objStudentAttendanceRecord
        {
            get;
            set;
        }
        /// <summary>
        /// Loads the students of one branch, class and section with their attendance flags and
        /// counters. It passes the three ids to getstudentforAttendance and returns the mapped
        /// rows, the procedure's return code and the row count. Of the four query methods, only
        /// this one maps LateCommer, PreperatoryLeave, HalfDay and AbsentRemarks.
        /// </summary>
        public ResponseAttendance GetStudentForAttendance(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance objResponseAttendance = new ResponseAttendance();
            try
            {
                Int32? intBranchId = null;
                Int32? intClassId = null;
                Int32? intSectionId = 0;
                // The casts copy the request ids into local values; they run inside the try, so a
                // failure here ends in the same code "0" reply as a database error.
                intBranchId = (int)(objAttendanceBo.BranchId);
                intClassId = (int)(objAttendanceBo.ClassId);
                intSectionId = (int)objAttendanceBo.sectionId;

                // The connection string comes from a Hashtable kept in ASP.NET application state
                // under "Setting", so this needs a live HttpContext; without one,
                // HttpContext.Current is null and the resulting exception is turned into the error
                // reply by the catch block.
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommand = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] strsTablename = { "Student Master" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);

                if (intClassId.HasValue)
                {
                    spparam.Add("@ClassId", DbType.Int32, intClassId, ParameterDirection.Input);
                }
                else
                {
                    spparam.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // Section and branch are sent as the plain values from the request, so a section
                // of 0 reaches the procedure as 0 and not as NULL.
                spparam.Add("@SectionId", DbType.Int32, intSectionId, ParameterDirection.Input);
                spparam.Add("@BranchId", DbType.Int32, intBranchId, ParameterDirection.Input);


                // @Rcode and @Rmessage are declared as output parameters so the procedure can set
                // them and the values can be read back through GetOutputParamValue once
                // ExecuteDataSet has returned.
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[getstudentforAttendance]", ds, strsTablename, spparam);


                // The return code is turned into text and later becomes responseCode of a
                // successful reply; @Rmessage is read back here as well.
                string strClsRcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string strClsRmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));


                // The list starts empty, so a result with no rows still puts an empty list, not
                // null, into the reply.
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();



                if (ds != null)
                {
                    // Only the first table of the DataSet is read; if the procedure returns no
                    // result set, Tables[0] throws and the catch builds the error reply.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row must carry every column named below, because a missing column
                        // makes the indexer throw. StudentId and classId have no DBNull guard, so
                        // a NULL there throws as well, and one bad row discards the whole result.
                        // Text columns use Convert.ToString, which gives an empty string for
                        // DBNull. The guarded counters, such as Absent or RollNo, become 0 for
                        // DBNull and are otherwise parsed from their text form, so a cell whose
                        // text is not an integer throws FormatException.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord()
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
                                LateCommer = dr["LateCommer"] == DBNull.Value || dr["LateCommer"] == null ? 0 : Convert.ToInt32(dr["LateCommer"].ToString()),
                                Persent = dr["Persent"] == DBNull.Value || dr["Persent"] == null ? 0 : Convert.ToInt32(dr["Persent"].ToString()),
                                Leave = dr["Leave"] == DBNull.Value || dr["Leave"] == null ? 0 : Convert.ToInt32(dr["Leave"].ToString()),
                                Holiday = dr["Holiday"] == DBNull.Value || dr["Holiday"] == null ? 0 : Convert.ToInt32(dr["Holiday"].ToString()),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),
                                status = Convert.ToString(dr["status"]),
                                GameLeave = dr["GameLeave"] == DBNull.Value || dr["GameLeave"] == null ? 0 : Convert.ToInt32(dr["GameLeave"].ToString()),
                                PreperatoryLeave = dr["PreperatoryLeave"] == DBNull.Value || dr["PreperatoryLeave"] == null ? 0 : Convert.ToInt32(dr["PreperatoryLeave"].ToString()),
                                SummerVacation = dr["SummerVacation"] == DBNull.Value || dr["SummerVacation"] == null ? 0 : Convert.ToInt32(dr["SummerVacation"].ToString()),
                                Pending = dr["Pending"] == DBNull.Value || dr["Pending"] == null ? 0 : Convert.ToInt32(dr["Pending"].ToString()),
                                HalfDay = dr["HalfDay"] == DBNull.Value || dr["HalfDay"] == null ? 0 : Convert.ToInt32(dr["HalfDay"].ToString()),
                                AbsentRemarks = Convert.ToString(dr["AbsentRemarks"])
                            });
                        }
                    }
                    else
                    {
                        objResponseAttendance.responseMessage = "Student record not exist in database";
                    }


                }
                objResponseAttendance.responseMessage = "Show Student Attendance Record";
                // The records are wrapped in a one-element list, so the reply carries a single
                // AttendanceBo whose StudentAttendanceList holds every mapped record.
                List<AttendanceBo> objAttendancelst = new List<AttendanceBo>();
                objAttendancelst.Add(new AttendanceBo() { StudentAttendanceList = objStudentAttendanceRecord });


                objResponseAttendance.responseCode = strClsRcode;
                // RecordCount is the row count of the first table, which equals the list length
                // because each row adds exactly one record.
                objResponseAttendance.RecordCount = ds.Tables[0].Rows.Count;
                objResponseAttendance.responseObject = objAttendancelst;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // On any exception the reply gets code "0" and the exception's message;
                // responseObject and RecordCount are set only at the end of the try, so records
                // mapped before the failure are not returned.
                objResponseAttendance.responseCode = "0";
                objResponseAttendance.responseMessage = ex.Message;
                return objResponseAttendance;
            }
            return objResponseAttendance;
        }


        /// <summary>
        /// Route-wise bus list: it sends RouteId, BranchId and ShiftId to
        /// getstudentforAttendanceforBusRoutewise and maps the rows as GetStudentForAttendance
        /// does, except for LateCommer, PreperatoryLeave, HalfDay and AbsentRemarks. Those four
        /// fields keep their default values on each record.
        /// </summary>
        public ResponseAttendance GetStudentForBusAttendanceRoutewise(AttendanceBo objAttendanceBo)
        {


            ResponseAttendance objResponseAttendance = new ResponseAttendance();
            try
            {


                // Same settings lookup as GetStudentForAttendance, with the same need for a live
                // HttpContext.
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommand = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] strsTablename = { "Student Master" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);


                // Unlike GetStudentForAttendance, no casting or null handling happens here; the
                // request values are handed to SpParameters as they are.
                spparam.Add("@RouteId", DbType.Int32, objAttendanceBo.RouteId, ParameterDirection.Input);
                spparam.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                spparam.Add("@ShiftId", DbType.Int32, objAttendanceBo.ShiftId, ParameterDirection.Input);
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[getstudentforAttendanceforBusRoutewise]", ds, strsTablename, spparam);

                string strClsRcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string strClsRmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));


                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();



                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Same column rules as the first method: a missing column, or a NULL
                            // StudentId or classId, throws and ends in the code "0" reply, while
                            // the guarded counters fall back to 0.
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord()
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
                    {
                        objResponseAttendance.responseMessage = "Student record not exist in database";
                    }


                }
                objResponseAttendance.responseMessage = "Show Student Attendance Record";
                List<AttendanceBo> objAttendancelst = new List<AttendanceBo>();
                objAttendancelst.Add(new AttendanceBo() { StudentAttendanceList = objStudentAttendanceRecord });


                objResponseAttendance.responseCode = strClsRcode;
                objResponseAttendance.RecordCount = ds.Tables[0].Rows.Count;
                // On success the reply holds the procedure's return code, the row count and the
                // single wrapped AttendanceBo, the same shape as the other query methods.
                objResponseAttendance.responseObject = objAttendancelst;

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseAttendance.responseCode = "0";
                objResponseAttendance.responseMessage = ex.Message;
                return objResponseAttendance;
            }


            return objResponseAttendance;
        }


        // add for Datewise Attendance Report Routewise in Bus

        public ResponseAttendance GetStudentForBusAttendancedatewiseReportRoutewise(AttendanceBo objAttendanceBo)
        {
            // Date-wise route report: it takes the same route, branch and shift inputs as the
            // route-wise list plus a date range, and maps UploadDate as well. It builds the reply
            // in the same way as the other query methods.
            ResponseAttendance objResponseAttendance = new ResponseAttendance();
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommand = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] strsTablename = { "Student Master" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);

                spparam.Add("@RouteId", DbType.Int32, objAttendanceBo.RouteId, ParameterDirection.Input);
                spparam.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                spparam.Add("@ShiftId", DbType.Int32, objAttendanceBo.ShiftId, ParameterDirection.Input);

                // Both dates must be exactly dd-MM-yyyy: a null value throws ArgumentNullException
                // and any other shape throws FormatException. Both are caught below and returned
                // as code "0", rather than being sent as NULL the way GetSqlDateOrDbNull would.
                DateTime fromDate = DateTime.ParseExact(objAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime ToDate = DateTime.ParseExact(objAttendanceBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);


                // The dates are sent as yyyy-MM-dd text with DbType.String, not as DateTime
                // values; this is the same text shape that GetSqlDateOrDbNull produces.
                spparam.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spparam.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This procedure lives in the dbo schema, while the other three in this class are
                // called under RALVINEX.
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getstudentAttendanceDatewiseReportforBusRoutewise]", ds, strsTablename, spparam);

                string strClsRcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string strClsRmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));


                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();



                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Same mapping as the route-wise list, plus UploadDate read through
                            // Convert.ToString; if that column holds a date value, the text
                            // follows the current culture's format.
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord()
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
                                UploadDate = Convert.ToString(dr["UploadDate"]),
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
                    {
                        objResponseAttendance.responseMessage = "Student record not exist in database";
                    }


                }
                objResponseAttendance.responseMessage = "Show Student Attendance Record";
                List<AttendanceBo> objAttendancelst = new List<AttendanceBo>();
                objAttendancelst.Add(new AttendanceBo() { StudentAttendanceList = objStudentAttendanceRecord });


                objResponseAttendance.responseCode = strClsRcode;
                // As in the other methods, the count comes from the first table, so it matches the
                // number of records in the list.
                objResponseAttendance.RecordCount = ds.Tables[0].Rows.Count;
                objResponseAttendance.responseObject = objAttendancelst;

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseAttendance.responseCode = "0";
                objResponseAttendance.responseMessage = ex.Message;
                return objResponseAttendance;
            }


            return objResponseAttendance;
        }


        /// <summary>
        /// This method is used to getstudentforAttendanceforBus.
        /// </summary>
        /// <param name="objAttendanceBo"></param>
        /// <returns></returns>
        public ResponseAttendance GetStudentForBusAttendance(AttendanceBo objAttendanceBo)
        {
            // Round-based bus list: it sends RoundId and BranchId to getstudentforAttendanceforBus
            // and maps each row's round and terminal along with the usual student and attendance
            // fields. Leave and late counters outside this column set keep their default values.
            ResponseAttendance objResponseAttendance = new ResponseAttendance();
            try
            {

                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommand = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] strsTablename = { "Student Master" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);


                spparam.Add("@RoundId", DbType.Int32, objAttendanceBo.RoundId, ParameterDirection.Input);
                spparam.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[getstudentforAttendanceforBus]", ds, strsTablename, spparam);

                string strClsRcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string strClsRmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));


                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();



                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // RoundId and TerminalId are converted without a DBNull guard, so
                            // every row must carry non-null values in them; a NULL throws
                            // InvalidCastException and the whole call ends in the code "0" reply.
                            // TerminalName, read as text, becomes empty for NULL.
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord()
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
                                RoundId = Convert.ToInt32(dr["RoundId"]),
                                TerminalId = Convert.ToInt32(dr["TerminalId"]),
                                TerminalName = Convert.ToString(dr["TerminalName"]),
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
                    {
                        objResponseAttendance.responseMessage = "Student record not exist in database";
                    }


                }
                objResponseAttendance.responseMessage = "Show Student Attendance Record";
                List<AttendanceBo> objAttendancelst = new List<AttendanceBo>();
            objAttendancelst.Add(new AttendanceBo() { StudentAttendanceList = objStudentAttendanceRecord });


            objResponseAttendance.responseCode = strClsRcode;
                objResponseAttendance.RecordCount = ds.Tables[0].Rows.Count;
                // The reply carries one AttendanceBo wrapping all mapped records, together with
                // the procedure's return code and the row count.
                objResponseAttendance.responseObject = objAttendancelst;

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseAttendance.responseCode = "0";
                objResponseAttendance.responseMessage = ex.Message;
                return objResponseAttendance;
            }


            return objResponseAttendance;
        }

        #endregion
    }
}
