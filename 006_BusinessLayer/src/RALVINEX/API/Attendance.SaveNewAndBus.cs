/*
 * Saves or loads student attendance through SQL Server stored procedures for three flows: day
 * attendance for a class and its sections, bus attendance per round, and bus attendance per route
 * and shift. Each method copies the request's records into DataTables and passes them as
 * structured parameters alongside scalar keys. It then reads the @Rcode and @Rmessage output
 * values and, for the first two flows, maps the returned rows back into StudentAttendanceRecord
 * objects inside a ResponseAttendance. In the first two methods the Action text ("save", "get" or
 * "date") chooses which parameters are sent. After a class save, for two school codes, each absent
 * student triggers one JSON post to an HTTP messaging endpoint. Failures inside the database part
 * come back as code "0" with the exception text rather than being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;
using dal;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.CommonClass;
namespace BusinessLayer.RALVINEX.API
{
    public partial class Attendance
    {
        /// <summary>
        /// Runs one attendance request for a class through the stored procedure and returns the
        /// rows it produces, then posts absence messages for non-read actions. The database work is
        /// synchronous and only the HTTP posts are awaited, so the connection string is taken from
        /// HttpContext.Current before the first await.
        /// </summary>
        public async Task<ResponseAttendance> SaveUpdateAttendanceNew(AttendanceBo objAttendanceBo)
        {
            // Returned on every path. Each branch below fills responseCode and responseMessage,
            // and the catch overwrites them with "0" and the exception text.
            ResponseAttendance response = new ResponseAttendance();
           
            
            // Everything from table building through result mapping is inside this try. A bad
            // date, a missing result column, a null integer value or a database error therefore
            // ends in the catch instead of propagating.
            try
            {
                // Table of the selected sections, numbered in request order, sent as @SectionList
                // for every action.
                DataTable sectionList = new DataTable();
                sectionList.Columns.Add("RowNo");
                sectionList.Columns.Add("SectionId");
                // Counter for RowNo. With three sections in the request, the rows become (1, first
                // id), (2, second id) and (3, third id).
                int rowNo = 1;
                // Full per-student snapshot of the request. Rows.Add below fills columns by
                // position, not by name, so this column order and the value order there must stay
                // identical.
                DataTable dtAttendanceSource = new DataTable();
                dtAttendanceSource.Columns.Add("studentId");
                dtAttendanceSource.Columns.Add("StudentName");
                dtAttendanceSource.Columns.Add("FatherName");
                // This column is named RoleNo but receives the record's RollNo value.
                dtAttendanceSource.Columns.Add("RoleNo");
                dtAttendanceSource.Columns.Add("EnrollmentNo");
                dtAttendanceSource.Columns.Add("ClassName");
                dtAttendanceSource.Columns.Add("classId");
                dtAttendanceSource.Columns.Add("sectionName");
                dtAttendanceSource.Columns.Add("sectionId");
                dtAttendanceSource.Columns.Add("MobileNo1");
                dtAttendanceSource.Columns.Add("MobileNo2");
                dtAttendanceSource.Columns.Add("usedApp");
                dtAttendanceSource.Columns.Add("UsedSMS");
                dtAttendanceSource.Columns.Add("RALVINEX");
                dtAttendanceSource.Columns.Add("persent");
                dtAttendanceSource.Columns.Add("absent");
                dtAttendanceSource.Columns.Add("holiday");
                dtAttendanceSource.Columns.Add("leave");
                dtAttendanceSource.Columns.Add("leaveResion");
                dtAttendanceSource.Columns.Add("Message");
                dtAttendanceSource.Columns.Add("SentMessageTemplate");
                dtAttendanceSource.Columns.Add("title");
                // This method always fills smsResponse and NotificationResponse with empty
                // strings, never with values from the request.
                dtAttendanceSource.Columns.Add("smsResponse");
                dtAttendanceSource.Columns.Add("sentSMS");
                dtAttendanceSource.Columns.Add("sentNotification");
                dtAttendanceSource.Columns.Add("NotificationResponse");
                dtAttendanceSource.Columns.Add("GameLeave");
                dtAttendanceSource.Columns.Add("SummerVacation");
                dtAttendanceSource.Columns.Add("Pending");
                dtAttendanceSource.Columns.Add("LateCommer");
                dtAttendanceSource.Columns.Add("PreperatoryLeave");
                dtAttendanceSource.Columns.Add("AbsentRemarks");
                dtAttendanceSource.Columns.Add("HalfDay");
                // A null SectionList throws here and is reported by the catch as code "0". An
                // empty list sends an empty @SectionList.
                foreach (SectionMaster i in objAttendanceBo.SectionList)
                {
                    sectionList.Rows.Add(
                        rowNo,
                        i.SectionId
                        );
                    rowNo++;
                }
                // Adds one row per student in request order. The 33 values must line up with the
                // 33 columns above, so adding a field means editing both lists at the same
                // position.
                foreach (StudentAttendanceRecord objStudent in objAttendanceBo.StudentAttendanceList)
                {
                    // The two empty strings occupy the smsResponse and NotificationResponse
                    // positions.
                    dtAttendanceSource.Rows.Add(
                            objStudent.StudentId,
                            objStudent.StudentName,
                            objStudent.FatherName,
                            objStudent.RollNo,
                            objStudent.EnrollmentNo,
                            objStudent.ClassName,
                            objStudent.ClassId,
                            objStudent.SectionName,
                            objStudent.SectionId,
                            objStudent.MobileNo1,
                            objStudent.MobileNo2,
                            objStudent.usedApp,
                            objStudent.UsedSMS,
                            objStudent.RALVINEX,
                            objStudent.Persent,
                            objStudent.Absent,
                            objStudent.Holiday,
                            objStudent.Leave,
                            objStudent.LeaveResion,
                            objStudent.Message,
                            objStudent.SentMessageTemplate,
                            objStudent.Title,
                        "",
                        objStudent.SentSMS,
                        objStudent.SentNotification,
                        "",
                         objStudent.GameLeave,
                         objStudent.SummerVacation,
                         objStudent.Pending,
                         objStudent.LateCommer,
                         objStudent.PreperatoryLeave,
                         objStudent.AbsentRemarks,
                         objStudent.HalfDay
                         );
                }

                // Stays a table with no columns unless one of the three action branches replaces
                // or fills it.
                DataTable dtAttendanceParam = new DataTable();
                // Reads the connection string from the application-level "Setting" Hashtable.
                // Without a current HTTP context this throws, and the catch reports the failure.
                CommandExecutor cmdTmp = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet dsMaster = new DataSet();
                // Name given to the first table the call loads into dsMaster.
                string[] tableName = { "Student Master" };
                // All parameters are added to this one object, and the same object is queried
                // again after execution for the output values.
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                {
                    // Action is passed to the procedure unchanged. Any value other than the three
                    // handled below sends only @Action and the two output parameters.
                    spParams.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);
                    if (objAttendanceBo.Action == "save")
                    {
                        // In save mode the source table goes through
                        // returndbExecutableColumnOnlyNew1. Its result, not dtAttendanceSource, is
                        // what reaches @tpMarkAttendanceHistory.
                        dtAttendanceParam = returndbExecutableColumnOnlyNew1(dtAttendanceSource);
                        spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        spParams.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                        // Save identifies sections through @SectionList, so the single section id
                        // is null here, unlike in get and date.
                        spParams.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        spParams.AddSQL("@SectionList", SqlDbType.Structured, sectionList, ParameterDirection.Input);
                        spParams.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                        spParams.Add("@UserId", DbType.Int32, objAttendanceBo.CreatedBy, ParameterDirection.Input);
                        // Only save sends the caller's address from GetIPAddress; get and date
                        // send null for it.
                        spParams.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                        spParams.Add("@SchoolCode", DbType.String, objAttendanceBo.SchoolCode, ParameterDirection.Input);
                        spParams.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtAttendanceParam, ParameterDirection.Input);                        
                    }
                    else if (objAttendanceBo.Action == "get")
                    {
                        // Get sends a table with these 21 columns but no rows, so the structured
                        // parameter has a value while carrying no attendance data.
                        dtAttendanceParam.Columns.Add("studentId");
                        dtAttendanceParam.Columns.Add("persent");
                        dtAttendanceParam.Columns.Add("absent");
                        dtAttendanceParam.Columns.Add("holiday");
                        dtAttendanceParam.Columns.Add("leave");
                        dtAttendanceParam.Columns.Add("leaveResion");
                        dtAttendanceParam.Columns.Add("Message");
                        dtAttendanceParam.Columns.Add("SentMessageTemplate");
                        dtAttendanceParam.Columns.Add("title");
                        dtAttendanceParam.Columns.Add("smsResponse");
                        dtAttendanceParam.Columns.Add("sentSMS");
                        dtAttendanceParam.Columns.Add("sentNotification");
                        dtAttendanceParam.Columns.Add("NotificationResponse");
                        dtAttendanceParam.Columns.Add("MobileNo");
                        dtAttendanceParam.Columns.Add("GameLeave");
                        dtAttendanceParam.Columns.Add("SummerVacation");
                        dtAttendanceParam.Columns.Add("Pending");
                        dtAttendanceParam.Columns.Add("LateCommer");
                        dtAttendanceParam.Columns.Add("PreperatoryLeave");
                        dtAttendanceParam.Columns.Add("AbsentRemarks");
                        dtAttendanceParam.Columns.Add("HalfDay");
                        spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        spParams.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                        // Get passes a single section id as well as the section list.
                        spParams.Add("@SectionId", DbType.Int32, objAttendanceBo.SectionId, ParameterDirection.Input);
                        spParams.AddSQL("@SectionList", SqlDbType.Structured, sectionList, ParameterDirection.Input);
                        spParams.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                        spParams.Add("@UserId", DbType.Int32, objAttendanceBo.CreatedBy, ParameterDirection.Input);
                        spParams.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                        spParams.Add("@SchoolCode", DbType.String, objAttendanceBo.SchoolCode, ParameterDirection.Input);
                        spParams.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtAttendanceParam, ParameterDirection.Input);
                    }
                    else if (objAttendanceBo.Action == "date")
                    {

                        // Uses the same empty 21-column table as the get branch.
                        dtAttendanceParam.Columns.Add("studentId");
                        dtAttendanceParam.Columns.Add("persent");
                        dtAttendanceParam.Columns.Add("absent");
                        dtAttendanceParam.Columns.Add("holiday");
                        dtAttendanceParam.Columns.Add("leave");
                        dtAttendanceParam.Columns.Add("leaveResion");
                        dtAttendanceParam.Columns.Add("Message");
                        dtAttendanceParam.Columns.Add("SentMessageTemplate");
                        dtAttendanceParam.Columns.Add("title");
                        dtAttendanceParam.Columns.Add("smsResponse");
                        dtAttendanceParam.Columns.Add("sentSMS");
                        dtAttendanceParam.Columns.Add("sentNotification");
                        dtAttendanceParam.Columns.Add("NotificationResponse");
                        dtAttendanceParam.Columns.Add("MobileNo");
                        dtAttendanceParam.Columns.Add("GameLeave");
                        dtAttendanceParam.Columns.Add("SummerVacation");
                        dtAttendanceParam.Columns.Add("Pending");
                        dtAttendanceParam.Columns.Add("LateCommer");
                        dtAttendanceParam.Columns.Add("PreperatoryLeave");
                        dtAttendanceParam.Columns.Add("AbsentRemarks");
                        dtAttendanceParam.Columns.Add("HalfDay");
                        // Both dates must be day-month-year with dashes and a four-digit year. Any
                        // other form makes ParseExact throw FormatException, which the catch
                        // returns as code "0".
                        DateTime FromDate = DateTime.ParseExact(objAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime ToDate = DateTime.ParseExact(objAttendanceBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        // Sent as text with the year first, then month, then day, each padded to
                        // its fixed width. Only this branch sends a date range; save and get send
                        // null.
                        spParams.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        spParams.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        spParams.Add("@ClassId", DbType.Int32, objAttendanceBo.ClassId, ParameterDirection.Input);
                        spParams.Add("@SectionId", DbType.Int32, objAttendanceBo.SectionId, ParameterDirection.Input);
                        spParams.AddSQL("@SectionList", SqlDbType.Structured, sectionList, ParameterDirection.Input);
                        spParams.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                        spParams.Add("@UserId", DbType.Int32, objAttendanceBo.CreatedBy, ParameterDirection.Input);
                        spParams.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                        spParams.Add("@SchoolCode", DbType.String, objAttendanceBo.SchoolCode, ParameterDirection.Input);
                        spParams.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtAttendanceParam, ParameterDirection.Input);
                    }
                    // The procedure sets these output values, and they can only be read after
                    // ExecuteDataSet returns.
                    spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                }
                // The procedure name is written out in full here, including its bracketed schema.
                string SPName = "[RALVINEX].[AddStudentAttendance2_NewUpdated_23July-2026]";
                // Fills dsMaster with the procedure's result sets; only the first one is mapped
                // below.
                cmdTmp.ExecuteDataSet(CommandType.StoredProcedure, SPName, dsMaster, tableName, spParams);
                // Convert.ToString turns a null output into an empty string rather than throwing.
                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (dsMaster != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the catch
                    // reports code "0". A result with zero rows goes to the else branch instead.
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        // Each field is read by column name, so the result must contain every name
                        // used here, or the lookup throws. Convert.ToInt32 throws on DBNull, so
                        // the integer columns must be non-null; Convert.ToString turns DBNull into
                        // an empty string.
                        foreach (DataRow i in dsMaster.Tables[0].Rows)
                        {
                            // RouteName and AbsentRemarks are read through GetString instead of
                            // the row indexer used for every other field.
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord()
                            {
                                StudentId = Convert.ToInt32(i["StudentId"]),
                                StudentName = Convert.ToString(i["StudentName"]),
                                ImagePath = Convert.ToString(i["ImagePath"]),
                                FatherName = Convert.ToString(i["FatherName"]),
                                ClassName = Convert.ToString(i["ClassName"]),
                                ClassId = Convert.ToInt32(i["classId"]),
                                SectionName = Convert.ToString(i["SectionName"]),
                                SectionId = Convert.ToInt32(i["SectionId"]),
                                MobileNo1 = Convert.ToString(i["MobileNo1"]),
                                MobileNo2 = Convert.ToString(i["MobileNo2"]),
                                usedApp = Convert.ToString(i["UsedApp"]),
                                UsedSMS = Convert.ToString(i["UsedSMS"]),
                                RALVINEX = Convert.ToString(i["RALVINEX"]),
                                RollNo = Convert.ToInt32(i["RollNo"]),
                                AdmissionNumber = Convert.ToString(i["AdmissionNumber"]),
                                SentSMS = Convert.ToString(i["SentSMS"]),
                                SMSResponse = Convert.ToString(i["SMSResponse"]),
                                SentMessageTemplate = Convert.ToString(i["SentMessageTemplate"]),
                                SentNotification = Convert.ToString(i["SentNotification"]),
                                NotificationResponse = Convert.ToString(i["NotificationResponse"]),
                                Message = Convert.ToString(i["Message"]),
                                Absent = Convert.ToInt32(i["Absent"]),
                                Persent = Convert.ToInt32(i["Persent"]),
                                Leave = Convert.ToInt32(i["Leave"]),
                                Holiday = Convert.ToInt32(i["Holiday"]),
                                LeaveResion = Convert.ToString(i["LeaveResion"]),
                                status = Convert.ToString(i["status"]),
                                UploadDate = Convert.ToString(i["UploadDate"]),
                                GameLeave = Convert.ToInt32(i["GameLeave"]),
                                SummerVacation = Convert.ToInt32(i["SummerVacation"]),
                                Pending = Convert.ToInt32(i["Pending"]),
                                LateCommer = Convert.ToInt32(i["LateCommer"]),
                                SentBy = Convert.ToString(i["SentBy"]),
                                PreperatoryLeave = Convert.ToInt32(i["PreperatoryLeave"]),
                                InTime = Convert.ToString(i["InTime"]),
                                OutTime = Convert.ToString(i["OutTime"]),
                                RouteName = GetString(i,"RouteName"),
                                AbsentRemarks = GetString(i, "AbsentRemarks"),
                                HalfDay = Convert.ToInt32(i["HalfDay"])
                            });
                        }
                        // All rows go into a single AttendanceBo, so responseObject is always a
                        // one-item list. With 40 returned rows, RecordCount is 40 and the list
                        // still has one entry.
                        List<AttendanceBo> dataList = new List<AttendanceBo>();
                        dataList.Add(new AttendanceBo{
                            StudentAttendanceList = objStudentAttendanceRecord
                        });

                        // Only this path passes the procedure's own code and message back to the
                        // caller.
                        response.responseCode = Rcode;
                        response.responseMessage = RMessage;
                        response.RecordCount = dsMaster.Tables[0].Rows.Count;
                        response.responseObject = dataList;
                    }
                    else
                    {
                        // With zero rows, the procedure's @Rcode and @Rmessage are replaced by
                        // this fixed message and code "0", even when the save itself went through.
                        response.responseMessage = "Student record not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure inside the try is reduced to code "0" and the exception message,
                // with no rows attached.
                response.responseCode = "0";
                response.responseMessage = e.Message;
            }
            // This block sits after the try/catch. It therefore runs for every action except get
            // and date, including save, whether or not the database call succeeded.
            if (objAttendanceBo.Action != "get" && objAttendanceBo.Action != "date")
            {
                // SchoolCode must be non-null here, because ToLower runs outside the try. Only the
                // two codes compared here, in lower case, lead to messages.
                if (objAttendanceBo.SchoolCode.ToLower() == "sisr" || objAttendanceBo.SchoolCode.ToLower() == "demo")
                {
                    // One client serves every post in the loop and is disposed after the last one.
                    using (HttpClient client = new HttpClient())
                    {
                        var url = "https://wabaapi.com/WAApi/send";
                        // Walks the request's records, not the rows the procedure returned, so the
                        // Absent value checked is the one the caller sent.
                        foreach (StudentAttendanceRecord objStudent in objAttendanceBo.StudentAttendanceList)
                        {
                            string date;
                            DateTime parsedFromDate;
                            // FromDate is optional for save. When it is missing or not in
                            // day-month-year form, today's date is used instead. The text is
                            // rebuilt for each student but comes out the same for all of them.
                            if (!DateTime.TryParseExact(objAttendanceBo.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsedFromDate))
                            {
                                DateTime Today = DateTime.Now;
                                // Produces the full month name, a two-digit day and a four-digit
                                // year, with the month name taken from the current culture.
                                date = Today.ToString("MMMM dd, yyyy");
                            }
                            else
                            {
                                date = parsedFromDate.ToString("MMMM dd, yyyy");
                            }
                            // Only students whose Absent value is exactly 1 get a message;
                            // everyone else in the list is skipped.
                            if (objStudent.Absent == 1)
                            {
                                // The anonymous object's property names become the JSON keys.
                                // Mobile is MobileNo1 with 91 in front, so a ten-digit number is
                                // sent as twelve digits. Asterisks wrap the student name, the
                                // status and the date inside the message text.
                                var datas = new
                                {
                                    user_name = "<wa-api-user>",
                                    password = "<wa-api-password>",
                                    sender = "910000000000",
                                    SMSType = "json",
                                    Mobile = "91" + objStudent.MobileNo1,
                                    MessageType = "quick",
                                    MediaType = "media",
                                    MediaCategory = "image",
                                    Message = "Dear Parents\nYour Ward *" + objStudent.StudentName + "* is *Absent* today i.e. on *" + date + "* in school.\nPrincipal\nGreenfield Public School\nExampletown",
                                    MediaUrl = "https://schoolerp.example/Content/SuperAdminImg/Absent.jpeg",
                                    MediaCaption = "attnew",
                                    
                                };
                                // Serialized with Newtonsoft.Json into a UTF-8 body labelled
                                // application/json.
                                HttpContent content = new StringContent(JsonConvert.SerializeObject(datas), Encoding.UTF8, "application/json");
                        

                                // Each student has their own try, so one failed post does not stop
                                // the students after it.
                                try
                                {
                                    // Posts are awaited one at a time in list order, so the time
                                    // spent here grows with the number of absent students.
                                    HttpResponseMessage response5 = await client.PostAsync(url, content);
                                    // A non-success status throws HttpRequestException, which the
                                    // catch below handles like a transport failure.
                                    response5.EnsureSuccessStatusCode();
                                    string responseBody = await response5.Content.ReadAsStringAsync();
                                }
                                catch (HttpRequestException e)
                                {
                                    // Only HttpRequestException is handled here. The failure is
                                    // written to the console and does not change the returned
                                    // response.
                                    Console.WriteLine("Request error: " + e.Message);
                                }
                            }
                        }
                    }
                }
            }
                // The returned response reflects only the database call; the outcome of the
                // message posts never changes it.
                return response;
        }

        public ResponseAttendance SaveUpdateAttendanceNewForBus(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();

            try
            {
                // Holds the first 29 columns of the class layout, without LateCommer,
                // PreperatoryLeave, AbsentRemarks and HalfDay. Rows are filled by position, so the
                // value order below must match.
                DataTable dtAttendanceSource = new DataTable();
                dtAttendanceSource.Columns.Add("studentId");
                dtAttendanceSource.Columns.Add("StudentName");
                dtAttendanceSource.Columns.Add("FatherName");
                dtAttendanceSource.Columns.Add("RoleNo");
                dtAttendanceSource.Columns.Add("EnrollmentNo");
                dtAttendanceSource.Columns.Add("ClassName");
                dtAttendanceSource.Columns.Add("classId");
                dtAttendanceSource.Columns.Add("sectionName");
                dtAttendanceSource.Columns.Add("sectionId");
                dtAttendanceSource.Columns.Add("MobileNo1");
                dtAttendanceSource.Columns.Add("MobileNo2");
                dtAttendanceSource.Columns.Add("usedApp");
                dtAttendanceSource.Columns.Add("UsedSMS");
                dtAttendanceSource.Columns.Add("RALVINEX");
                dtAttendanceSource.Columns.Add("persent");
                dtAttendanceSource.Columns.Add("absent");
                dtAttendanceSource.Columns.Add("holiday");
                dtAttendanceSource.Columns.Add("leave");
                dtAttendanceSource.Columns.Add("leaveResion");
                dtAttendanceSource.Columns.Add("Message");
                dtAttendanceSource.Columns.Add("SentMessageTemplate");
                dtAttendanceSource.Columns.Add("title");
                dtAttendanceSource.Columns.Add("smsResponse");
                dtAttendanceSource.Columns.Add("sentSMS");
                dtAttendanceSource.Columns.Add("sentNotification");
                dtAttendanceSource.Columns.Add("NotificationResponse");
                dtAttendanceSource.Columns.Add("GameLeave");
                dtAttendanceSource.Columns.Add("SummerVacation");
                dtAttendanceSource.Columns.Add("Pending");
                // A null StudentAttendanceList throws here and the catch reports code "0". The
                // rows built here are only sent on save.
                foreach (StudentAttendanceRecord objStudent in objAttendanceBo.StudentAttendanceList)
                {
                    dtAttendanceSource.Rows.Add(
                            objStudent.StudentId,
                            objStudent.StudentName,
                            objStudent.FatherName,
                            objStudent.RollNo,
                            objStudent.EnrollmentNo,
                            objStudent.ClassName,
                            objStudent.ClassId,
                            objStudent.SectionName,
                            objStudent.SectionId,
                            objStudent.MobileNo1,
                            objStudent.MobileNo2,
                            objStudent.usedApp,
                            objStudent.UsedSMS,
                            objStudent.RALVINEX,
                            objStudent.Persent,
                            objStudent.Absent,
                            objStudent.Holiday,
                            objStudent.Leave,
                            objStudent.LeaveResion,
                            objStudent.Message,
                            objStudent.SentMessageTemplate,
                            objStudent.Title,
                        "",
                        objStudent.SentSMS,
                        objStudent.SentNotification,
                        "",
                         objStudent.GameLeave,
                         objStudent.SummerVacation,
                         objStudent.Pending
                         );
                }

                // Stays empty unless an action branch replaces it or adds columns.
                DataTable dtAttendanceParam = new DataTable();
                CommandExecutor cmdTmp = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet dsMaster = new DataSet();
                string[] tableName = { "Student Master" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                {
                    // All three actions send @branchId, @UserId, @ipAddress and @RoundId with the
                    // same values. Only the structured table differs between them.
                    spParams.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);
                    if (objAttendanceBo.Action == "save")
                    {
                        // Converts the source with returndbExecutableColumnOnly, which is a
                        // different helper from the one the class method uses.
                        dtAttendanceParam = returndbExecutableColumnOnly(dtAttendanceSource);
                        spParams.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                        spParams.Add("@UserId", DbType.Int32, objAttendanceBo.CreatedBy, ParameterDirection.Input);
                        spParams.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                        spParams.Add("@RoundId", DbType.Int32, objAttendanceBo.RoundId, ParameterDirection.Input);
                        spParams.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtAttendanceParam, ParameterDirection.Input);
                    }
                    else if (objAttendanceBo.Action == "get")
                    {
                        // Get sends a three-column table with no rows.
                        dtAttendanceParam.Columns.Add("studentId");
                        dtAttendanceParam.Columns.Add("persent");
                        dtAttendanceParam.Columns.Add("absent");

                        spParams.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                        spParams.Add("@UserId", DbType.Int32, objAttendanceBo.CreatedBy, ParameterDirection.Input);
                        // Unlike the class method, the caller's address is sent here for get and
                        // date as well as save.
                        spParams.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                        spParams.Add("@RoundId", DbType.Int32, objAttendanceBo.RoundId, ParameterDirection.Input);
                        spParams.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtAttendanceParam, ParameterDirection.Input);
                    }
                    else if (objAttendanceBo.Action == "date")
                    {

                        // Date sends exactly the same parameters as get and no date range. The
                        // procedure can only tell the two apart by the @Action text.
                        dtAttendanceParam.Columns.Add("studentId");
                        dtAttendanceParam.Columns.Add("persent");
                        dtAttendanceParam.Columns.Add("absent");
 
                        spParams.Add("@branchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                        spParams.Add("@UserId", DbType.Int32, objAttendanceBo.CreatedBy, ParameterDirection.Input);
                        spParams.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                        spParams.Add("@RoundId", DbType.Int32, objAttendanceBo.RoundId, ParameterDirection.Input);
                        spParams.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtAttendanceParam, ParameterDirection.Input);
                    }
                    // Output parameters, read after execution the same way as in the class method.
                    spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                }
                string SPName = "RALVINEX.AddStudentAttendance2ForBusAttendance";
                // Runs the bus procedure and fills dsMaster; only the first result set is mapped.
                cmdTmp.ExecuteDataSet(CommandType.StoredProcedure, SPName, dsMaster, tableName, spParams);
                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (dsMaster != null)
                {
                    // Same handling as the class method: a missing result set throws into the
                    // catch, and zero rows take the else branch.
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        DataTable studentRecord = dsMaster.Tables[0];

                        // Same mapping rules as the class method: every named column must exist
                        // and the integer columns must be non-null. This result adds RoundId,
                        // TerminalId and TerminalName, and has no LateCommer, PreperatoryLeave,
                        // InTime, OutTime, RouteName, AbsentRemarks or HalfDay fields.
                        foreach (DataRow i in studentRecord.Rows)
                        {
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord()
                            {
                                StudentId = Convert.ToInt32(i["StudentId"]),
                                StudentName = Convert.ToString(i["StudentName"]),
                                ImagePath = Convert.ToString(i["ImagePath"]),
                                FatherName = Convert.ToString(i["FatherName"]),
                                ClassName = Convert.ToString(i["ClassName"]),
                                ClassId = Convert.ToInt32(i["classId"]),
                                SectionName = Convert.ToString(i["SectionName"]),
                                SectionId = Convert.ToInt32(i["SectionId"]),
                                MobileNo1 = Convert.ToString(i["MobileNo1"]),
                                MobileNo2 = Convert.ToString(i["MobileNo2"]),
                                usedApp = Convert.ToString(i["UsedApp"]),
                                UsedSMS = Convert.ToString(i["UsedSMS"]),
                                RALVINEX = Convert.ToString(i["RALVINEX"]),
                                RollNo = Convert.ToInt32(i["RollNo"]),
                                AdmissionNumber = Convert.ToString(i["AdmissionNumber"]),
                                SentSMS = Convert.ToString(i["SentSMS"]),
                                SMSResponse = Convert.ToString(i["SMSResponse"]),
                                SentMessageTemplate = Convert.ToString(i["SentMessageTemplate"]),
                                SentNotification = Convert.ToString(i["SentNotification"]),
                                NotificationResponse = Convert.ToString(i["NotificationResponse"]),
                                RoundId = Convert.ToInt32(i["RoundId"]),
                                TerminalId = Convert.ToInt32(i["TerminalId"]),
                                TerminalName = Convert.ToString(i["TerminalName"]),
                                Message = Convert.ToString(i["Message"]),
                                Absent = Convert.ToInt32(i["Absent"]),
                                Persent = Convert.ToInt32(i["Persent"]),
                                Leave = Convert.ToInt32(i["Leave"]),
                                Holiday = Convert.ToInt32(i["Holiday"]),
                                LeaveResion = Convert.ToString(i["LeaveResion"]),
                                status = Convert.ToString(i["status"]),
                                UploadDate = Convert.ToString(i["UploadDate"]),
                                GameLeave = Convert.ToInt32(i["GameLeave"]),
                                SummerVacation = Convert.ToInt32(i["SummerVacation"]),
                                Pending = Convert.ToInt32(i["Pending"]),
                                SentBy = Convert.ToString(i["SentBy"])
                            });
                        }
                        // All rows go into one wrapper object, and RecordCount carries the actual
                        // row total.
                        List<AttendanceBo> dataList = new List<AttendanceBo>();
                        dataList.Add(new AttendanceBo
                        {
                            StudentAttendanceList = objStudentAttendanceRecord
                        });

                        // The procedure's code and message are passed through only when rows come
                        // back.
                        response.responseCode = Rcode;
                        response.responseMessage = RMessage;
                        response.RecordCount = dsMaster.Tables[0].Rows.Count;
                        response.responseObject = dataList;
                    }
                    else
                    {
                        // Zero rows replaces the procedure's outputs with this fixed message and
                        // code "0".
                        response.responseMessage = "Student record not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception in the try comes back as code "0" with its message.
                response.responseCode = "0";
                response.responseMessage = e.Message;
            }
            return response;
        }

        /// <summary>
        /// Records bus attendance for one route and shift in a single call. There is no action
        /// switch, and the response carries only the procedure's code and message, never student
        /// rows.
        /// </summary>
        public ResponseAttendance SaveUpdateAttendanceForBusRouteShiftWise(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();

            try
            {
                // Three-column table with one row per student and their present and absent values,
                // sent as @tpMarkAttendanceBus.
                DataTable studentIdList = new DataTable();
                studentIdList.Columns.Add("StudentId");
                studentIdList.Columns.Add("Persent");
                studentIdList.Columns.Add("Absent");
                // Reads studentAttendanceRecordBus rather than StudentAttendanceList. A null list
                // throws into the catch; an empty list sends a table with no rows.
                foreach (StudentAttendanceRecordBus objStudent in objAttendanceBo.studentAttendanceRecordBus)
                {
                    studentIdList.Rows.Add(
                            objStudent.StudentId,
                            objStudent.Persent,
                            objStudent.Absent);
                }

                // Takes the connection string from the same application "Setting" Hashtable as the
                // other two methods.
                CommandExecutor cmdTmp = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet dsMaster = new DataSet();
                string[] tableName = { "Student Master" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                {
                    // These parameter names start with @BranchId and @IpAddress, whereas the other
                    // two methods use @branchId and @ipAddress. No @Action or @UserId is sent.
                    spParams.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                    spParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spParams.Add("@ShiftId", DbType.Int32, objAttendanceBo.ShiftId, ParameterDirection.Input);
                    spParams.Add("@RouteId", DbType.Int32, objAttendanceBo.RouteId, ParameterDirection.Input);
                    spParams.AddSQL("@tpMarkAttendanceBus", SqlDbType.Structured, studentIdList, ParameterDirection.Input);
                    spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                }
                string SPName = "RALVINEX.AddStudentAttendanceForBusRouteWise";
                // The response is built from the @Rcode and @Rmessage outputs alone.
                cmdTmp.ExecuteDataSet(CommandType.StoredProcedure, SPName, dsMaster, tableName, spParams);
                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                // Returns the procedure's code and message unchanged, with responseObject set to
                // null.
                response.responseCode = Rcode;
                response.responseMessage = RMessage;
                response.responseObject = null;
            }
            catch (Exception e)
            {
                // Failures in the table building, the connection lookup or the call itself come
                // back as code "0" with the exception message.
                response.responseCode = "0";
                response.responseMessage = e.Message;
            }
            return response;
        }
    }
}
