/*
 * Runs two attendance operations against SQL Server stored procedures, using a connection string
 * taken from the application-level "Setting" hashtable. GetStudentForPendingAttendance sends
 * class, section and branch ids, turns the first returned table into StudentAttendanceRecord
 * objects, converting null numeric columns to 0, and returns them wrapped in one AttendanceBo.
 * SaveUpdateAttendance builds table-valued parameters from the request's section and student
 * lists, chooses inputs by Action ("save", "get" or "date"), runs one procedure and maps the
 * returned rows with strict conversions. For save requests from two school codes it then posts one
 * JSON message request per absent student to an external HTTP endpoint. Both methods report
 * failures as responseCode "0" with the exception message instead of throwing.
 */
using BusinessLayer.RALVINEX.BO;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

using BusinessLayer.CommonClass;
using dal;
using System.Net.Http;
using System.Text;
using System.Globalization;

namespace BusinessLayer.RALVINEX.API
{
    public partial class Attendance
    {
        public ResponseAttendance GetStudentForPendingAttendance(AttendanceBo objAttendanceBo)
        {

            ResponseAttendance responseAttendance = new ResponseAttendance();
            try
            {
                // BranchId starts at 0 but is overwritten at once from the request, so the request
                // value is what gets sent.
                Int32? ClassId = null;
                Int32? SectionId = null;
                Int32? BranchId = 0;
                BranchId = objAttendanceBo.BranchId;
                ClassId = objAttendanceBo.ClassId;
                SectionId = objAttendanceBo.sectionId;

                // A missing "Setting" entry or connection string makes this line throw; the catch
                // below then returns code "0" with the exception message.
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                string[] tableNames = { "Student Master" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // A null ClassId is sent as DBNull so the procedure receives SQL NULL; SectionId
                // and BranchId are passed as they are.
                if (ClassId != null)
                {
                    parameters.Add("@ClassId", DbType.Int32, ClassId, ParameterDirection.Input);
                }
                else
                {
                    parameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                parameters.Add("@SectionId", DbType.Int32, SectionId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                // The two output parameters are only readable after ExecuteDataSet has run, which
                // is why they are read just after the call.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The first result set lands in dataSet under the table name "Student Master";
                // only Tables[0] is read afterwards.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getstudentforPendingAttendance", dataSet, tableNames, parameters);
                // The Int16 output is turned into a string, so a procedure value of 1 becomes
                // responseCode "1".
                string rCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();

                if (dataSet != null )
                {
                    // With no rows the record list stays empty and RecordCount is set to 0 further
                    // down.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Counter columns and RollNo/SectionId go through a null guard, so
                            // DBNull gives 0 and a stored "12" gives 12; StudentId and classId are
                            // converted without a guard.
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord
                            {

                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["classId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = (dr["SectionId"] == DBNull.Value || dr["SectionId"] == null ? (Int32)0 : Convert.ToInt32(dr["SectionId"].ToString())),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                usedApp = Convert.ToString(dr["UsedApp"]),
                                UsedSMS = Convert.ToString(dr["UsedSMS"]),
                                RALVINEX = Convert.ToString(dr["RALVINEX"]),
                                RollNo = (dr["RollNo"] == DBNull.Value || dr["RollNo"] == null ? (Int32)0 : Convert.ToInt32(dr["RollNo"].ToString())),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                SentSMS = Convert.ToString(dr["SentSMS"]),
                                Absent = (dr["Absent"] == DBNull.Value || dr["Absent"] == null ? 0 : Convert.ToInt32(dr["Absent"].ToString())),
                                Persent = (dr["Persent"] == DBNull.Value || dr["Persent"] == null ? 0 : Convert.ToInt32(dr["Persent"].ToString())),
                                Leave = (dr["Leave"] == DBNull.Value || dr["Leave"] == null ? 0 : Convert.ToInt32(dr["Leave"].ToString())),
                                Holiday = (dr["Holiday"] == DBNull.Value || dr["Holiday"] == null ? 0 : Convert.ToInt32(dr["Holiday"].ToString())),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),
                                status = Convert.ToString(dr["status"]),
                                GameLeave = (dr["GameLeave"] == DBNull.Value || dr["GameLeave"] == null ? 0 : Convert.ToInt32(dr["GameLeave"].ToString())),
                                SummerVacation = (dr["SummerVacation"] == DBNull.Value || dr["SummerVacation"] == null ? 0 : Convert.ToInt32(dr["SummerVacation"].ToString())),
                                Pending = (dr["Pending"] == DBNull.Value || dr["Pending"] == null ? 0 : Convert.ToInt32(dr["Pending"].ToString()))
                            });
                        }
                    }
                    else
                    {
                        responseAttendance.responseMessage = "Student record not exist in database";
                    }
                }

                responseAttendance.responseMessage = "Show Student Attendance Record";
                List<AttendanceBo> objAttendanceList = new List<AttendanceBo>();
                // The records go into a list holding one AttendanceBo, so callers read them from
                // responseObject[0].StudentAttendanceList.
                objAttendanceList.Add(new AttendanceBo
                {
                    StudentAttendanceList = objStudentAttendanceRecord
                });


                // The status, count and list are set only when no earlier step threw; otherwise
                // the catch fills in the failure values.
                responseAttendance.responseCode = rCode;
                responseAttendance.RecordCount = dataSet.Tables[0].Rows.Count;
                responseAttendance.responseObject = objAttendanceList;

            }
            catch (Exception ex)
            {
                // Any exception, whether from configuration lookup, database call or row
                // conversion, ends here with code "0" and the exception text.
                responseAttendance.responseCode = "0";
                responseAttendance.responseMessage = ex.Message;
            }

            return responseAttendance;
        }

        /// <summary>
        /// Async only because of the HTTP posts at the end; the database call itself is synchronous
        /// and finishes before any message is sent.
        /// </summary>
        public async Task<ResponseAttendance> SaveUpdateAttendance(AttendanceBo objectAttendanceBo)
        {

            ResponseAttendance response = new ResponseAttendance();
            try
            {

                // Table-valued parameter of the selected sections; the columns are untyped and
                // rows are numbered from 1.
                DataTable tpClassSection = new DataTable();
                tpClassSection.Columns.Add("RowNo"); tpClassSection.Columns.Add("SectionId");

                // Full student table with 30 columns; the values in Rows.Add below are positional,
                // so their order must match this column order exactly.
                DataTable tpMarkAttendanceHistory2New = new DataTable();
                tpMarkAttendanceHistory2New.Columns.Add("studentId"); tpMarkAttendanceHistory2New.Columns.Add("StudentName");
                tpMarkAttendanceHistory2New.Columns.Add("FatherName"); tpMarkAttendanceHistory2New.Columns.Add("RoleNo"); tpMarkAttendanceHistory2New.Columns.Add("EnrollmentNo");
                tpMarkAttendanceHistory2New.Columns.Add("ClassName"); tpMarkAttendanceHistory2New.Columns.Add("classId"); tpMarkAttendanceHistory2New.Columns.Add("sectionName");
                tpMarkAttendanceHistory2New.Columns.Add("sectionId"); tpMarkAttendanceHistory2New.Columns.Add("MobileNo1"); tpMarkAttendanceHistory2New.Columns.Add("MobileNo2");
                tpMarkAttendanceHistory2New.Columns.Add("usedApp"); tpMarkAttendanceHistory2New.Columns.Add("UsedSMS"); tpMarkAttendanceHistory2New.Columns.Add("RALVINEX");
                tpMarkAttendanceHistory2New.Columns.Add("persent"); tpMarkAttendanceHistory2New.Columns.Add("absent"); tpMarkAttendanceHistory2New.Columns.Add("holiday");
                tpMarkAttendanceHistory2New.Columns.Add("leave"); tpMarkAttendanceHistory2New.Columns.Add("leaveResion"); tpMarkAttendanceHistory2New.Columns.Add("Message");
                tpMarkAttendanceHistory2New.Columns.Add("SentMessageTemplate"); tpMarkAttendanceHistory2New.Columns.Add("title"); tpMarkAttendanceHistory2New.Columns.Add("smsResponse");
                tpMarkAttendanceHistory2New.Columns.Add("sentSMS"); tpMarkAttendanceHistory2New.Columns.Add("sentNotification"); tpMarkAttendanceHistory2New.Columns.Add("NotificationResponse");
                tpMarkAttendanceHistory2New.Columns.Add("GameLeave"); tpMarkAttendanceHistory2New.Columns.Add("SummerVacation"); tpMarkAttendanceHistory2New.Columns.Add("Pending");
                tpMarkAttendanceHistory2New.Columns.Add("LateCommer");
                // Row counter for the section table, e.g. sections 4 and 7 become rows (1, 4) and
                // (2, 7).
                Int32 j = 1;
                // A null SectionList or StudentAttendanceList makes foreach throw, which the outer
                // catch turns into code "0".
                foreach (SectionMaster objClassSection in objectAttendanceBo.SectionList)
                {
                    tpClassSection.Rows.Add(j, objClassSection.SectionId);
                    j++;
                }
                // One row per student; RollNo fills the RoleNo column, and smsResponse and
                // NotificationResponse are always filled with an empty string.
                foreach (StudentAttendanceRecord objstudetAttendance in objectAttendanceBo.StudentAttendanceList)
                {

                    tpMarkAttendanceHistory2New.Rows.Add(objstudetAttendance.StudentId, objstudetAttendance.StudentName, objstudetAttendance.FatherName, objstudetAttendance.RollNo, objstudetAttendance.EnrollmentNo, objstudetAttendance.ClassName, objstudetAttendance.ClassId, objstudetAttendance.SectionName,
                        objstudetAttendance.SectionId, objstudetAttendance.MobileNo1, objstudetAttendance.MobileNo2, objstudetAttendance.usedApp, objstudetAttendance.UsedSMS, objstudetAttendance.RALVINEX, (Int32?)objstudetAttendance.Persent, (Int32?)objstudetAttendance.Absent, (Int32?)objstudetAttendance.Holiday,
                        (Int32?)objstudetAttendance.Leave, objstudetAttendance.LeaveResion, objstudetAttendance.Message, objstudetAttendance.SentMessageTemplate, objstudetAttendance.Title, "", objstudetAttendance.SentSMS, objstudetAttendance.SentNotification, "",
                        (Int32?)objstudetAttendance.GameLeave, (Int32?)objstudetAttendance.SummerVacation, (Int32?)objstudetAttendance.Pending, (Int32?)objstudetAttendance.LateCommer);
                }


                // For save this table is replaced by what returndbExecutableColumnOnlyNew returns;
                // for get and date it gets 18 columns and no rows, so the procedure receives an
                // empty table of that shape.
                DataTable dt = new DataTable();

                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                string[] tableNames = { "Student Master" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);


                // Action is compared case-sensitively; a value other than the three below adds no
                // inputs beyond Action and the two outputs.
                parameters.Add("@Action", DbType.String, objectAttendanceBo.Action, ParameterDirection.Input);

                if (objectAttendanceBo.Action == "save")
                {
                    // Only the save branch sends student rows, derived from the full table built
                    // above.
                    dt = returndbExecutableColumnOnlyNew(tpMarkAttendanceHistory2New);
                    // Save and get send NULL dates; only the date branch supplies a range.
                    parameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, objectAttendanceBo.ClassId, ParameterDirection.Input);
                    parameters.AddSQL("@SectionList", SqlDbType.Structured, tpClassSection, ParameterDirection.Input);
                    parameters.Add("@branchId", DbType.Int32, objectAttendanceBo.BranchId, ParameterDirection.Input);
                    parameters.Add("@UserId", DbType.Int32, objectAttendanceBo.CreatedBy, ParameterDirection.Input);
                    // The caller's IP address is sent only on save; get and date send NULL.
                    parameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parameters.AddSQL("@tpMarkAttendanceHistory2New", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                else if (objectAttendanceBo.Action == "get")
                {
                    dt.Columns.Add("studentId");
                    dt.Columns.Add("persent"); dt.Columns.Add("absent"); dt.Columns.Add("holiday");
                    dt.Columns.Add("leave"); dt.Columns.Add("leaveResion"); dt.Columns.Add("Message");
                    dt.Columns.Add("SentMessageTemplate"); dt.Columns.Add("title"); dt.Columns.Add("smsResponse");
                    dt.Columns.Add("sentSMS"); dt.Columns.Add("sentNotification"); dt.Columns.Add("NotificationResponse");
                    dt.Columns.Add("MobileNo");
                    dt.Columns.Add("GameLeave"); dt.Columns.Add("SummerVacation"); dt.Columns.Add("Pending");
                    dt.Columns.Add("LateCommer");
                    parameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);


                    parameters.Add("@ClassId", DbType.Int32, objectAttendanceBo.ClassId, ParameterDirection.Input);
                    parameters.AddSQL("@SectionList", SqlDbType.Structured, tpClassSection, ParameterDirection.Input);
                    parameters.Add("@branchId", DbType.Int32, objectAttendanceBo.BranchId, ParameterDirection.Input);
                    parameters.Add("@UserId", DbType.Int32, objectAttendanceBo.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.AddSQL("@tpMarkAttendanceHistory2New", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                else if (objectAttendanceBo.Action == "date")
                {

                   
                    dt.Columns.Add("studentId");
                    dt.Columns.Add("persent"); dt.Columns.Add("absent"); dt.Columns.Add("holiday");
                    dt.Columns.Add("leave"); dt.Columns.Add("leaveResion"); dt.Columns.Add("Message");
                    dt.Columns.Add("SentMessageTemplate"); dt.Columns.Add("title"); dt.Columns.Add("smsResponse");
                    dt.Columns.Add("sentSMS"); dt.Columns.Add("sentNotification"); dt.Columns.Add("NotificationResponse");
                    dt.Columns.Add("MobileNo");
                    dt.Columns.Add("GameLeave"); dt.Columns.Add("SummerVacation"); dt.Columns.Add("Pending");
                    dt.Columns.Add("LateCommer");

                    // Both dates must be day-month-year with dashes; any other format or a null
                    // value throws, which the outer catch reports as code "0".
                    DateTime fromDate = DateTime.ParseExact(objectAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime toDate = DateTime.ParseExact(objectAttendanceBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    // The dates are re-sent as year-month-day strings, not as date-typed
                    // parameters.
                    parameters.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, objectAttendanceBo.ClassId, ParameterDirection.Input);
                    parameters.AddSQL("@SectionList", SqlDbType.Structured, tpClassSection, ParameterDirection.Input);
                    parameters.Add("@branchId", DbType.Int32, objectAttendanceBo.BranchId, ParameterDirection.Input);
                    parameters.Add("@UserId", DbType.Int32, objectAttendanceBo.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.AddSQL("@tpMarkAttendanceHistory2New", SqlDbType.Structured, dt, ParameterDirection.Input);
                }



                // The output parameters are added for every action, after the branch-specific
                // inputs.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // All three actions call the same procedure; Action and the parameters above
                // decide what it does.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddStudentAttendance", dataSet, tableNames, parameters);

                string rCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();

                if (dataSet != null)
                {
                    // Unlike the pending query, numeric columns here are converted without null
                    // guards, so a DBNull in any of them throws and the whole call ends with code
                    // "0".
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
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
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                usedApp = Convert.ToString(dr["UsedApp"]),
                                UsedSMS = Convert.ToString(dr["UsedSMS"]),
                                RALVINEX = Convert.ToString(dr["RALVINEX"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                SentSMS = Convert.ToString(dr["SentSMS"]),
                                SMSResponse = Convert.ToString(dr["SMSResponse"]),
                                SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
                                SentNotification = Convert.ToString(dr["SentNotification"]),
                                NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                                Message = Convert.ToString(dr["Message"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Persent = Convert.ToInt32(dr["Persent"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                Holiday = Convert.ToInt32(dr["Holiday"]),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),
                                status = Convert.ToString(dr["status"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                LateCommer = Convert.ToInt32(dr["LateCommer"])
                            });
                        }

                        // Same wrapping as the pending query: one AttendanceBo holding every
                        // returned record.
                        List<AttendanceBo> objAttendanceList = new List<AttendanceBo>();
                        objAttendanceList.Add(new AttendanceBo
                        {
                            StudentAttendanceList = objStudentAttendanceRecord
                        });

                        // Here both the procedure's code and message are passed through to the
                        // caller.
                        response.responseCode = rCode;
                        response.responseMessage = rMessage;
                        response.RecordCount = dataSet.Tables[0].Rows.Count;
                        response.responseObject = objAttendanceList;


                    }
                    else
                    {

                        // An empty result is reported as code "0" with a count of 0 even though
                        // the procedure ran.
                        response.responseMessage = "Student record not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                // Database or conversion failures end here; execution then continues into the
                // messaging block below.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }


            // The messaging step runs whatever happened above, and its own exceptions are
            // swallowed, so it never changes the response returned.
            try
            {
                // Any action except get and date reaches this point, including save and
                // unrecognised values.
                if (objectAttendanceBo.Action != "get" && objectAttendanceBo.Action != "date")
                {


                    // SchoolCode is compared case-insensitively, so "SISR" and "sisr" both
                    // qualify.
                    if (objectAttendanceBo.SchoolCode.ToLower() == "sisr" || objectAttendanceBo.SchoolCode.ToLower() == "demo") 
                    {
                    // One HttpClient serves every post in the loop and is disposed when the loop
                    // ends.
                    using (var client = new HttpClient())
                    {
                        var url = "https://wabaapi.com/WAApi/send";


                        foreach (var sm in objectAttendanceBo.StudentAttendanceList)
                        {
                            // The date text is rebuilt for each student; it comes from FromDate
                            // when present, otherwise from the current local date, and the month
                            // name follows the current culture.
                            String Reqdate = "";

                            if (objectAttendanceBo.FromDate == "" || objectAttendanceBo.FromDate == null)
                            {
                                var date = DateTime.Now;
                                Reqdate = date.ToString("MMMM dd, yyyy");

                            }
                            else
                            {
                                Reqdate = DateTime.ParseExact(objectAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("MMMM dd, yyyy");
                            }

                            // Only students whose Absent value is exactly 1 get a message; other
                            // values send nothing.
                            if (sm.Absent == 1)
                            {



                                // Credentials come from the WabaUserId and WabaPassword app
                                // settings, and the destination is MobileNo1 prefixed with the
                                // fixed string "91".
                                var content = new StringContent(JsonConvert.SerializeObject(new
                                {
                                    userId = System.Configuration.ConfigurationManager.AppSettings["WabaUserId"],
                                    password = System.Configuration.ConfigurationManager.AppSettings["WabaPassword"],
                                    senderMobileNumber = "919000000000",
                                    output = "json",
                                    destination = "91" + sm.MobileNo1,
                                    msgType = "quick",
                                    mediaType = "media",
                                    AttachmentMIMEExtension = "image",
                                    message = "Dear Parents\nYour Ward *" + sm.StudentName + "* is *Absent* today i.e. on *" + Reqdate + "* in school.\nPrincipal\nExample Public School\nSampletown",
                                    SharePath = "https://school-portal.example/Content/SuperAdminImg/Absent.jpeg",
                                    templateGroup = "attnew"
                                }), Encoding.UTF8, "application/json");

                                // Only HttpRequestException is caught per student, including the
                                // one from EnsureSuccessStatusCode on a non-success status, so the
                                // loop moves on; any other exception leaves the loop and skips the
                                // remaining students.
                                try
                                {
                                    // Posts are awaited one after another, so each student's
                                    // request completes before the next starts.
                                    var response2 = await client.PostAsync(url, content);

                                    response2.EnsureSuccessStatusCode();
                                    var responseString = await response2.Content.ReadAsStringAsync();

                                    
                                }
                                catch (HttpRequestException e)
                                {
                                    Console.WriteLine("Request error: " + e.Message);
                                }


                            }

                        }
                    }
                }
                }
            }
            catch (Exception ex)
            {

            }

            // The returned response reflects only the database step; message sending has no effect
            // on it.
            return response;
        }
    }
}
