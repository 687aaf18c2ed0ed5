/*
 * Handles student leave records in a SQL Server database: submitting a leave request, cancelling
 * it, approving it, and listing leaves for one student or for a staff reviewer. Each public method
 * builds a fresh CommandExecutor from the connection string kept in the web application's
 * "Setting" hashtable. It fills SpParameters with the inputs plus the @Rcode and @Rmessage
 * outputs, runs one stored procedure, and copies the outputs into a ResponseStudentLeaveBO. The
 * public methods never pass an exception to the caller; their catch blocks turn any failure into
 * response code "0" with the exception text. After SaveStudentLeaveNew succeeds, a second query
 * finds a name for the message and a push notification goes to the chosen staff member. Callers
 * reach the methods through the lazily created shared instance.
 */
using BusinessLayer.Parent.BO;
using BusinessLayer.CommonClass;
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using dal;
using System.Collections;
using System.Web;
using System.Net;
using System.IO;
using System.Diagnostics;


namespace BusinessLayer.Parent.API
{
    public class StudentLeave
    {
        /// <summary>
        /// Backing field for _getInstance; it is null until that property is first read, and then
        /// holds the one instance every caller shares.
        /// </summary>
        private static StudentLeave objStudentLeave;

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access;
        /// the methods keep their working data in locals, so calls made through it do not see each
        /// other's results.
        /// </summary>
        public static StudentLeave _getInstance
        {
            get
            {
                if (objStudentLeave == null)
                {
                    objStudentLeave = new StudentLeave();
                }
                return objStudentLeave;
            }
        }
           /// <summary>
           /// Instance property on the shared object; the methods below declare locals with the
           /// same name and never read or set it, so anything a caller stores here is visible to
           /// every other user of _getInstance.
           /// </summary>
           public List<StudentLeaveList> objStudentLeaveList { get; set; }

         public ResponseStudentLeaveBO SaveStudentLeave(StudentLeaveBO objStudentLeaveBO)
        {
            ResponseStudentLeaveBO objResponseStudentLeaveBO = new ResponseStudentLeaveBO();
            try
            {
                Hashtable htable = new Hashtable();
                // The connection string is read on every call from the application-state hashtable
                // under "Setting"; outside an HTTP request HttpContext.Current is null, so this
                // lookup throws and the catch reports it.
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters sParam = new SpParameters(RdbmsType.SqlServer);

                // StudentId goes out as a string parameter here, while the read methods send it as
                // Int32; the first list entry supplies every leave field, but CreatedBy comes from
                // the outer object.
                sParam.Add("@StudentId", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].StudentId, ParameterDirection.Input);
                sParam.Add("@BranchId", DbType.Int32, (Object)objStudentLeaveBO.StudentLeaveList[0].BranchId, ParameterDirection.Input);
                sParam.Add("@CreatedBy", DbType.Int32, (Object)objStudentLeaveBO.CreatedBy, ParameterDirection.Input);
                sParam.Add("@Session", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].Session, ParameterDirection.Input);
                sParam.Add("@FromDate", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].FromDate, ParameterDirection.Input);
                sParam.Add("@Todate", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].Todate, ParameterDirection.Input);
                sParam.Add("@Daytype", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].Daytype, ParameterDirection.Input);
                sParam.Add("@LeaveDuration", DbType.Int32, (Object)objStudentLeaveBO.StudentLeaveList[0].LeaveDuration, ParameterDirection.Input);
                sParam.Add("@Remarks", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].Remarks, ParameterDirection.Input);
                sParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The output parameters are registered with placeholder values; the procedure
                // overwrites them, so they are read back only after ExecuteDBQuery returns.
                sParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet ds = new DataSet();
             
                cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "SaveStudentLeave", sParam);
                // Convert.ToString turns the Int16 return code into text, so a procedure result of
                // 1 becomes "1", the form SaveStudentLeaveNew compares against.
                string Rcode = Convert.ToString(sParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sParam.GetOutputParamValue("@Rmessage"));

                objResponseStudentLeaveBO.responseCode = Rcode;
                objResponseStudentLeaveBO.responseMessage = Rmessage;
                objResponseStudentLeaveBO.RecordCount = 0;
            }
            catch (Exception ex)
            {
                // Any failure, from a missing list entry to a database error, is reported as code
                // "0" with ex.Message instead of being thrown to the caller.
                objResponseStudentLeaveBO.responseCode = "0";
                objResponseStudentLeaveBO.responseMessage = ex.Message;
                objResponseStudentLeaveBO.RecordCount = 0;
            }
            return objResponseStudentLeaveBO;
        }

        /// <summary>
        /// Runs GETStudentClassSectionbyStudentId for one student and returns the filled DataSet;
        /// the output codes are read but not returned, so callers judge the result only by the
        /// tables. It has no try block, so a failure propagates; SaveStudentLeaveNew calls it
        /// inside its own try, where such a failure becomes code "0" even though the save procedure
        /// had already reported success.
        /// </summary>
        DataSet returnStudentDetail(int branchId, int studentId)
        {
            Hashtable htable = new Hashtable();
            CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet dt = new DataSet();
            string[] arrDs = { "Student Master" };
            SpParameters sParam = new SpParameters(RdbmsType.SqlServer);
            sParam.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
            sParam.Add("@StudentId", DbType.Int32, studentId, ParameterDirection.Input);
            sParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            sParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
         
            cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GETStudentClassSectionbyStudentId]", dt, arrDs, sParam);
          

            string Rcode = Convert.ToString(sParam.GetOutputParamValue("@Rcode"));
            string Rmessage = Convert.ToString(sParam.GetOutputParamValue("@Rmessage"));

            return dt;
        }

        public ResponseStudentLeaveBO SaveStudentLeaveNew(StudentLeaveBO objStudentLeaveBO)
        {
            ResponseStudentLeaveBO objResponseStudentLeaveBO = new ResponseStudentLeaveBO();
            try
            {
                Hashtable htable = new Hashtable();
                DataSet dtst = new DataSet();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters sParam = new SpParameters(RdbmsType.SqlServer);

                sParam.Add("@StudentId", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].StudentId, ParameterDirection.Input);
                sParam.Add("@BranchId", DbType.Int32, (Object)objStudentLeaveBO.StudentLeaveList[0].BranchId, ParameterDirection.Input);
                sParam.Add("@CreatedBy", DbType.Int32, (Object)objStudentLeaveBO.CreatedBy, ParameterDirection.Input);
                sParam.Add("@Session", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].Session, ParameterDirection.Input);
                sParam.Add("@FromDate", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].FromDate, ParameterDirection.Input);
                sParam.Add("@Todate", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].Todate, ParameterDirection.Input);
                sParam.Add("@Daytype", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].Daytype, ParameterDirection.Input);
                sParam.Add("@LeaveDuration", DbType.Int32, (Object)objStudentLeaveBO.StudentLeaveList[0].LeaveDuration, ParameterDirection.Input);
                sParam.Add("@Remarks", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].Remarks, ParameterDirection.Input);
                // StaffId names the staff member who is notified below; SaveStudentLeave sends no
                // such parameter.
                sParam.Add("@StaffId", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].StaffId, ParameterDirection.Input);
                sParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // A non-query call, so only the output parameters carry the result.
                cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "SaveStudentLeaveNew", sParam);
                string Rcode = Convert.ToString(sParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sParam.GetOutputParamValue("@Rmessage"));
               
                 objResponseStudentLeaveBO.responseCode = Rcode;
                objResponseStudentLeaveBO.responseMessage = Rmessage;
                objResponseStudentLeaveBO.RecordCount = 0;
               // Only code "1" triggers the name lookup and the notification; any other code
               // returns the procedure's message unchanged.
               if (Rcode == "1")
                 {
                    DataSet ds = new DataSet();
                     DataSet dtt = new DataSet();
                     // Branch and student ids come from the same first list entry used for the
                     // save, so the lookup concerns the student whose leave was just submitted.
                     dtt = returnStudentDetail(objStudentLeaveBO.StudentLeaveList[0].BranchId, objStudentLeaveBO.StudentLeaveList[0].StudentId);

                    DataTable dt = new DataTable();
                    // Tables[0] requires the procedure to return at least one result set; with
                    // none, the indexing throws and the catch reports code "0".
                    dt = dtt.Tables[0];
                    string msg = "Student Leave Applied";

                    // The message uses whatever sits in the first column of the first row, and
                    // with no rows it stays generic; for example, a first cell holding X gives
                    // "Student Leave Applied By X".
                    if (dt.Rows.Count > 0)
                    {
                        msg = "Student Leave Applied By " + dt.Rows[0][0].ToString();
                    }

                    // Builds the one-row table passed to SendStaffNotificationOnSchoolAppPro: the
                    // recipient staff id, an empty staff name, "Y", "0", "Not Sent", the built
                    // message and the title "Student Leave".
                    DataTable dta = new DataTable();
                    dta.Columns.Add("StaffId");
                    dta.Columns.Add("StaffName");
                    dta.Columns.Add("UsedApp");
                    dta.Columns.Add("SentNotification");
                    dta.Columns.Add("NotificationResponse");
                    dta.Columns.Add("message");
                    dta.Columns.Add("Title");

                    dta.Rows.Add(new object[] { objStudentLeaveBO.StudentLeaveList[0].StaffId, "", "Y", "0", "Not Sent", msg, "Student Leave" });
                    // The table holds the row added just above, so this test always passes and the
                    // notification is attempted whenever the save returned "1".
                    if (dta.Rows.Count > 0)
                    {
                        var obj = new BusinessLayer.RALVINEX.API.CommonSMSFunction();
                        // If this call throws, the catch below replaces the save's code "1" with
                        // "0" and the message with the exception text.
                        obj.SendStaffNotificationOnSchoolAppPro(dta, "StudentLeave", "app", objStudentLeaveBO.StudentLeaveList[0].BranchId, "StudentLeave");
                    }
                }
                objResponseStudentLeaveBO.responseCode = Rcode;
            }
            catch (Exception ex)
            {
                objResponseStudentLeaveBO.responseCode = "0";
                objResponseStudentLeaveBO.responseMessage = ex.Message;
                objResponseStudentLeaveBO.RecordCount = 0;
            }
            return objResponseStudentLeaveBO;
        }

        public ResponseStudentLeaveBO CancelStudentLeave(StudentLeaveBO objStudentLeaveBO)
        {
            ResponseStudentLeaveBO objResponseStudentLeaveBO = new ResponseStudentLeaveBO();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters sParam = new SpParameters(RdbmsType.SqlServer);
                sParam.Add("@Action", DbType.String, (Object)objStudentLeaveBO.Action, ParameterDirection.Input);
                sParam.Add("@StudentId", DbType.String, (Object)objStudentLeaveBO.StudentId, ParameterDirection.Input);
                sParam.Add("@LeaveId", DbType.Int32, (Object)objStudentLeaveBO.LeaveId, ParameterDirection.Input);
                sParam.Add("@BranchId", DbType.Int32, (Object)objStudentLeaveBO.BranchId, ParameterDirection.Input);
                sParam.Add("@CancelBy", DbType.Int32, (Object)objStudentLeaveBO.CancelBy, ParameterDirection.Input);
                // These inputs are registered with DBNull so that the shared procedure receives
                // its full parameter list without any submit data.
                sParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                sParam.Add("@Session", DbType.String, DBNull.Value, ParameterDirection.Input);
                sParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                sParam.Add("@Todate", DbType.String, DBNull.Value, ParameterDirection.Input);
                sParam.Add("@Daytype", DbType.String, DBNull.Value, ParameterDirection.Input);
                sParam.Add("@LeaveDuration", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                sParam.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                sParam.Add("@StaffId", DbType.String, DBNull.Value, ParameterDirection.Input);
                sParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet ds = new DataSet();

                cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "SaveStudentLeaveNew", sParam);
                string Rcode = Convert.ToString(sParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sParam.GetOutputParamValue("@Rmessage"));

                objResponseStudentLeaveBO.responseCode = Rcode;
                objResponseStudentLeaveBO.responseMessage = Rmessage;
                objResponseStudentLeaveBO.RecordCount = 0;
            }
            catch (Exception ex)
            {
                objResponseStudentLeaveBO.responseCode = "0";
                objResponseStudentLeaveBO.responseMessage = ex.Message;
                objResponseStudentLeaveBO.RecordCount = 0;
            }
            return objResponseStudentLeaveBO;
        }

        /// <summary>
        /// Posts one notification as JSON to the SendStaffNotification endpoint under ApiHostUrl
        /// and reads the reply without using it. It has no try block, so network errors reach the
        /// caller, and so do non-success HTTP statuses, which WebRequest raises as WebException.
        /// </summary>
        private void sendCustomNotification(string ApiHostUrl, string BranchId, string PageUrl, string StudentId, string Title, string Message)
        {
            string url = ApiHostUrl + "/Quamerio/BridaDex.svc/SendStaffNotification";
            WebRequest request = WebRequest.Create(url);
            request.Method = "post";
            request.ContentType = "application/json";

            // BranchId and StudentId are written without quotes, so they become JSON numbers and
            // must hold numeric text; PageUrl, Message and Title go between quotes exactly as
            // given. For example, BranchId "3" and StudentId "45" produce "BranchId":3 and
            // "StudentId":45 in the body.
            string f = ("{\"objNotificationMessageBO\":{\"BranchId\":" + BranchId + ",\"PageUrl\":\"" + PageUrl + "\",\"StudentNotificationDetails\":[{\"Message\":\"" + Message + "\",\"StudentId\":" + StudentId + ",\"Title\":\"" + Title + "\"}]}}").ToString();
            var data = System.Text.Encoding.UTF8.GetBytes(f);
            // ContentLength must be the UTF-8 byte count, not the character count; a Message
            // containing "é" adds two bytes for that one character.
            request.ContentLength = data.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
                // GetResponse is called only after the whole body has been written to the request
                // stream, and it waits for the server's reply.
                using (var response = request.GetResponse())
                {
                    using (var responseStream = response.GetResponseStream())
                    {
                        if (responseStream != null)
                            using (var reader = new StreamReader(responseStream))
                            {
                                // The body is read to the end and discarded; neither the status
                                // nor the content is checked.
                                string responseString = reader.ReadToEnd();
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Lists every leave of one student. It runs getStudentLeaveByStudentId, maps each row of
        /// the first table into a StudentLeaveList, and wraps the list in a single StudentLeaveBO
        /// inside responseObject. Both ids are sent as Int32 here.
        /// </summary>
        public ResponseStudentLeaveBO getStudentLeaveByStudentId(StudentLeaveBO objStudentLeaveBO)
        {
            ResponseStudentLeaveBO objResponseStudentLeaveBO = new ResponseStudentLeaveBO();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dtst = new DataSet();
                string[] arrDs = { "StudentMaster" };
                SpParameters sParam = new SpParameters(RdbmsType.SqlServer);
                sParam.Add("@StudentId", DbType.Int32, (Object)objStudentLeaveBO.StudentId, ParameterDirection.Input);
                sParam.Add("@BranchId", DbType.Int32, (Object)objStudentLeaveBO.BranchId, ParameterDirection.Input);
                sParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "getStudentLeaveByStudentId", dtst, arrDs, sParam);
                string Rcode = Convert.ToString(sParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sParam.GetOutputParamValue("@Rmessage"));
                List<StudentLeaveList> objStudentLeaveList = new List<StudentLeaveList>();
               
                if (dtst != null)
                {
                    // An empty first table is the not-found case; it gives code "0", a fixed
                    // message and a null responseObject instead of an empty list. A result with no
                    // tables throws on Tables[0] and ends in the catch.
                    if (dtst.Tables[0].Rows.Count > 0)
                    {
                        
                         foreach (DataRow dr in dtst.Tables[0].Rows)
                            {
                                // Convert.ToInt32 throws on DBNull, so a null LeaveId, StudentId
                                // or BranchId in any row sends the whole call to the catch and no
                                // rows are returned. The string fields go through Convert.ToString
                                // and accept nulls. A column missing from the result also throws.
                                objStudentLeaveList.Add(new StudentLeaveList()
                                {
                                  LeaveId = Convert.ToInt32(dr["LeaveId"]), StudentId = Convert.ToInt32(dr["StudentId"]), BranchId = Convert.ToInt32(dr["BranchId"]), Session = Convert.ToString(dr["Session"]), FromDate = Convert.ToString(dr["FromDate"]),
                                    Todate = Convert.ToString(dr["Todate"]),
                                    Daytype = Convert.ToString(dr["Daytype"]),
                                    LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                    LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                    Remarks = Convert.ToString(dr["Remarks"]),
                                    ApprovedBy = Convert.ToString(dr["ApprovedBy"]),
                                   ApprovedRemarks = Convert.ToString(dr["ApprovedRemarks"]),
                                    ApprovedDate = Convert.ToString(dr["ApprovedDate"]), StaffId = Convert.ToString(dr["StaffId"]),
                                     StaffName = Convert.ToString(dr["StaffName"]), CancelDate = Convert.ToString(dr["CancelDate"]),
                                    CancelBy = Convert.ToString(dr["CancelBy"]),ApplyDate= Convert.ToString(dr["ApplyDate"])
                                });
                            }
                            List<StudentLeaveBO> objStudentLeaveBOList = new List<StudentLeaveBO>();
                            objStudentLeaveBOList.Add(new StudentLeaveBO()
                            {
                                StudentLeaveList = objStudentLeaveList
                            });
                            // Code and message come from the procedure, and RecordCount equals the
                            // number of rows mapped; for example, three rows give RecordCount 3
                            // and a three-item list.
                            objResponseStudentLeaveBO.responseCode = Rcode;
                            objResponseStudentLeaveBO.responseMessage = Rmessage;
                            objResponseStudentLeaveBO.RecordCount = dtst.Tables[0].Rows.Count;
                            objResponseStudentLeaveBO.responseObject = objStudentLeaveBOList;
                      
                    }
                    else
                    {
                        objResponseStudentLeaveBO.responseCode = "0";
                        objResponseStudentLeaveBO.responseMessage = "record not exist in database";
                        objResponseStudentLeaveBO.RecordCount = 0;
                        objResponseStudentLeaveBO.responseObject = null;
                    }
                }
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                objResponseStudentLeaveBO.responseCode = "0";
                objResponseStudentLeaveBO.RecordCount = 0;
                objResponseStudentLeaveBO.responseMessage = ex.Message;
            }
            return objResponseStudentLeaveBO;
        }

          /// <summary>
          /// Lists leaves for a staff reviewer, filtered by staff, student, branch, an optional
          /// date range and leave status. Each row also carries student details such as name,
          /// admission number, class and section. The date and status filters come from the first
          /// StudentLeaveList entry, so the request must carry at least one entry even though that
          /// entry is used only for filtering.
          /// </summary>
          public ResponseStudentLeaveBO getStudentLeaveListForAdmin(StudentLeaveBO objStudentLeaveBO)
        {
            ResponseStudentLeaveBO objResponseStudentLeaveBO = new ResponseStudentLeaveBO();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dtst = new DataSet();
                string[] arrDs = { "StudentMaster" };
                SpParameters sParam = new SpParameters(RdbmsType.SqlServer);

                sParam.Add("@StaffId", DbType.Int32, (Object)objStudentLeaveBO.StaffId, ParameterDirection.Input);
                sParam.Add("@StudentId", DbType.Int32, (Object)objStudentLeaveBO.StudentId, ParameterDirection.Input);
                sParam.Add("@BranchId", DbType.Int32, (Object)objStudentLeaveBO.BranchId, ParameterDirection.Input);
                // The date filter is dropped, with both dates sent as DBNull, only when FromDate
                // and Todate are both empty strings. If just one is empty, both are passed as
                // given; for example, FromDate "" with a Todate set sends "" and that Todate. A
                // null FromDate also takes the else branch.
                if (objStudentLeaveBO.StudentLeaveList[0].FromDate == "" && objStudentLeaveBO.StudentLeaveList[0].Todate == "")
                  {
                    sParam.Add("@FromDate", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    sParam.Add("@Todate", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        sParam.Add("@FromDate", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].FromDate, ParameterDirection.Input);
                        sParam.Add("@Todate", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].Todate, ParameterDirection.Input);
                    }
                // LeaveStatus is passed as given, without the empty check applied to the dates.
                sParam.Add("@LeaveStatus", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].LeaveStatus, ParameterDirection.Input);
                sParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.getStudentLeaveListForAdmin", dtst, arrDs, sParam);
                string Rcode = Convert.ToString(sParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sParam.GetOutputParamValue("@Rmessage"));
                List<StudentLeaveList> objStudentLeaveList = new List<StudentLeaveList>();
               
                if (dtst != null)
                {
                    if (dtst.Tables[0].Rows.Count > 0)
                    {
                        
                         foreach (DataRow dr in dtst.Tables[0].Rows)
                            {
                                // The same DBNull rule holds as in the student list: the three
                                // Convert.ToInt32 fields must be non-null in every row, or the
                                // whole call fails into the catch. This mapping adds the student
                                // and class columns and leaves out the cancel fields.
                                objStudentLeaveList.Add(new StudentLeaveList()
                                {
                                    LeaveId = Convert.ToInt32(dr["LeaveId"]),
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    Session = Convert.ToString(dr["Session"]),
                                    FromDate = Convert.ToString(dr["FromDate"]),
                                    Todate = Convert.ToString(dr["Todate"]),
                                    Daytype = Convert.ToString(dr["Daytype"]),
                                    LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                    LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                    Remarks = Convert.ToString(dr["Remarks"]),
                                    ApprovedBy = Convert.ToString(dr["ApprovedBy"]),
                                    ApprovedRemarks = Convert.ToString(dr["ApprovedRemarks"]),
                                    ApprovedDate = Convert.ToString(dr["ApprovedDate"]),

                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                    RollNo = Convert.ToString(dr["RollNo"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                 StaffId = Convert.ToString(dr["StaffId"]),
                                    StaffName = Convert.ToString(dr["StaffName"]),ApplyDate= Convert.ToString(dr["ApplyDate"])
                                   
                                });
                            }
                            List<StudentLeaveBO> objStudentLeaveBOList = new List<StudentLeaveBO>();
                            objStudentLeaveBOList.Add(new StudentLeaveBO()
                            {
                                StudentLeaveList = objStudentLeaveList
                            });
                            objResponseStudentLeaveBO.responseCode = Rcode;
                            objResponseStudentLeaveBO.responseMessage = Rmessage;
                            // RecordCount is the row count of the first table, which matches the
                            // number of items in the returned list.
                            objResponseStudentLeaveBO.RecordCount = dtst.Tables[0].Rows.Count;
                            objResponseStudentLeaveBO.responseObject = objStudentLeaveBOList;
                      
                    }
                    else
                    {
                        List<StudentLeaveBO> objStudentLeaveBOList = new List<StudentLeaveBO>();
                        objStudentLeaveBOList.Add(new StudentLeaveBO()
                        {
                            StudentLeaveList = objStudentLeaveList
                        });
                        // No rows gives code "0" and a null responseObject, the same code the
                        // catch uses for errors; only responseMessage tells the two cases apart.
                        objResponseStudentLeaveBO.responseCode = "0";
                        objResponseStudentLeaveBO.responseMessage = "record not exist in database";
                        objResponseStudentLeaveBO.RecordCount = 0;
                        objResponseStudentLeaveBO.responseObject = null;
                    }
                }
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                objResponseStudentLeaveBO.responseCode = "0";
                objResponseStudentLeaveBO.RecordCount = 0;
                objResponseStudentLeaveBO.responseMessage = ex.Message;
            }
            return objResponseStudentLeaveBO;
        }


        public ResponseStudentLeaveBO ApproveStudentLeave(StudentLeaveBO objStudentLeaveBO)
        {
            ResponseStudentLeaveBO objResponseStudentLeaveBO = new ResponseStudentLeaveBO();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters sParam = new SpParameters(RdbmsType.SqlServer);

                sParam.Add("@ApprovedBy", DbType.Int32, (Object)objStudentLeaveBO.CreatedBy, ParameterDirection.Input);
                sParam.Add("@LeaveStatus", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].LeaveStatus, ParameterDirection.Input);
                sParam.Add("@LeaveId", DbType.Int32, (Object)objStudentLeaveBO.StudentLeaveList[0].LeaveId, ParameterDirection.Input);
                sParam.Add("@ApprovedRemarks", DbType.String, (Object)objStudentLeaveBO.StudentLeaveList[0].ApprovedRemarks, ParameterDirection.Input);
                sParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet ds = new DataSet();

                cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "ApproveStudentLeave", sParam);
                string Rcode = Convert.ToString(sParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sParam.GetOutputParamValue("@Rmessage"));

                objResponseStudentLeaveBO.responseCode = Rcode;
                objResponseStudentLeaveBO.responseMessage = Rmessage;
                objResponseStudentLeaveBO.RecordCount = 0;
            }
            catch (Exception ex)
            {
                // A missing first list entry or a database error is reported here as code "0" with
                // the exception text.
                objResponseStudentLeaveBO.responseCode = "0";
                objResponseStudentLeaveBO.responseMessage = ex.Message;
                objResponseStudentLeaveBO.RecordCount = 0;
            }
            return objResponseStudentLeaveBO;
        }
    }
}
