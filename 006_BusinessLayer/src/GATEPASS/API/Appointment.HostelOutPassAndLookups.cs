/*
 * Wraps the gate-pass stored procedures behind a web API. Each public method reads the connection
 * string from the application's "Setting" hashtable, fills an SpParameters set with inputs plus
 * the @Rcode and @Rmessage outputs, runs one procedure through CommandExecutor, and maps the
 * outputs and any returned rows into a response object. The hostel out-pass save takes the longest
 * path: after saving, it may text a parent and, when the procedure asks for it, build app
 * notifications through CommonSMSFunction and record them with a second procedure. No state is
 * kept between calls, and every method catches any exception and returns responseCode "0" with the
 * exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GATEPASS.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.GATEPASS.API
{
    public partial class Appointment
    {
        public ResponseAppointment CreateUpdateHostelOutPassWithNotificationForIns(BO.Appointment objAppointment, BO.Common objCommon)
        {
            ResponseAppointment objResponseAppointment = new ResponseAppointment();
            // Declared outside the try so the outer catch can still return the saved ID when a
            // failure comes after the save.
            List<BO.Appointment> objAppointmentList = null;
            try
            {
                // HttpContext.Current exists only inside a web request. Called elsewhere, it is
                // null, the dereference throws, and the outer catch returns code "0".
                Hashtable htSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)htSettings["ConnectionString"];
                CommandExecutor objclsExecuteQuery = new CommandExecutor(conn, true);
                DataSet dsDataSet = new DataSet();


                // Names the first result table "Appointment". The rest of the method reads that
                // table by index, not by this name.
                string[] tblNames = { "Appointment" };
                SpParameters objSPparameter = new SpParameters(RdbmsType.SqlServer);

                // Add Input parameters
                objSPparameter.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                objSPparameter.Add("@AppointmentFor", DbType.String, objAppointment.AppointmentFor, ParameterDirection.Input);
                objSPparameter.Add("@ContactPerson", DbType.String, objAppointment.ContactPerson, ParameterDirection.Input);
                // A null or empty AppointmentDate goes to the procedure as DBNull. Any other
                // string is passed unchanged and is left for the provider to convert to DateTime.
                if (objAppointment.AppointmentDate == "" || String.IsNullOrEmpty(objAppointment.AppointmentDate))
                    objSPparameter.Add("@AppointmentDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                else
                    objSPparameter.Add("@AppointmentDate", DbType.DateTime, objAppointment.AppointmentDate, ParameterDirection.Input);
                objSPparameter.Add("@AppointmentBy", DbType.String, objAppointment.AppointmentBy, ParameterDirection.Input);
                objSPparameter.Add("@ContactNumber", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                objSPparameter.Add("@EmailID", DbType.String, objAppointment.EmailID, ParameterDirection.Input);
                objSPparameter.Add("@Profession", DbType.String, objAppointment.Profession, ParameterDirection.Input);
                objSPparameter.Add("@Address", DbType.String, objAppointment.Address, ParameterDirection.Input);
                objSPparameter.Add("@Country", DbType.String, objAppointment.Country, ParameterDirection.Input);
                objSPparameter.Add("@State", DbType.String, objAppointment.State, ParameterDirection.Input);
                objSPparameter.Add("@City", DbType.String, objAppointment.City, ParameterDirection.Input);
                objSPparameter.Add("@PinCode", DbType.String, objAppointment.PinCode, ParameterDirection.Input);
                objSPparameter.Add("@Companion", DbType.String, objAppointment.Companion, ParameterDirection.Input);
                objSPparameter.Add("@Relation", DbType.String, objAppointment.Relation, ParameterDirection.Input);
                objSPparameter.Add("@Remarks", DbType.String, objAppointment.Remarks, ParameterDirection.Input);
                objSPparameter.Add("@Image", DbType.String, objAppointment.Image, ParameterDirection.Input);
                objSPparameter.Add("@StudentID", DbType.String, objAppointment.StudentID, ParameterDirection.Input);
                objSPparameter.Add("@IsGatePassGenerated", DbType.Boolean, objAppointment.IsGatePassGenerated, ParameterDirection.Input);
                objSPparameter.Add("@ID1Image", DbType.String, objAppointment.ID1Image, ParameterDirection.Input);
                objSPparameter.Add("@ID2Image", DbType.String, objAppointment.ID2Image, ParameterDirection.Input);
                objSPparameter.Add("@ID1Text", DbType.String, objAppointment.ID1Text, ParameterDirection.Input);
                objSPparameter.Add("@ID2Text", DbType.String, objAppointment.ID2Text, ParameterDirection.Input);
                objSPparameter.Add("@ID1Type", DbType.String, objAppointment.ID1Type, ParameterDirection.Input);
                objSPparameter.Add("@ID2Type", DbType.String, objAppointment.ID2Type, ParameterDirection.Input);
                objSPparameter.Add("@OutPassIntime", DbType.String, objAppointment.OutPassIntime, ParameterDirection.Input);
                objSPparameter.Add("@OutPassOutTime", DbType.String, objAppointment.OutPassOutTime, ParameterDirection.Input);
                // FromDate must match dd-MM-yyyy exactly. For example, day 05, month 03 is read
                // day first and re-emitted year first as yyyy-03-05. A null or differently shaped
                // value throws here, before the procedure runs, and the call ends in the outer
                // catch with code "0".
                DateTime parsedFrmdate = DateTime.ParseExact(objAppointment.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                string formatteFrmtDate = parsedFrmdate.ToString("yyyy-MM-dd");
                objSPparameter.Add("@FromDate", DbType.String, formatteFrmtDate, ParameterDirection.Input);
                // ToDate follows the same dd-MM-yyyy to yyyy-MM-dd rule as FromDate. The order of
                // the two dates is not checked here; only the procedure sees both.
                DateTime parsedtoDate = DateTime.ParseExact(objAppointment.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                string formattedDate = parsedtoDate.ToString("yyyy-MM-dd");
                objSPparameter.Add("@ToDate", DbType.String, formattedDate, ParameterDirection.Input);
                objSPparameter.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                // The branch travels as a string here. The notification step later reads the
                // branch back from the result row as an integer.
                objSPparameter.Add("@BranchID", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                // Add Output parameters
                objSPparameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The procedure sets this output. A value of "1" together with @Rcode "1" opens
                // the app-notification step below.
                objSPparameter.Add("@NotificationStatus", DbType.Int16, 0, ParameterDirection.Output);
                objSPparameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // One call both saves the record and returns rows. Row 0 of the first table
                // supplies the AppointmentID, the SMS flag and text fields, and the notification
                // page data. Every row supplies one notification recipient.
                objclsExecuteQuery.ExecuteDataSet(CommandType.StoredProcedure, "[GatePass].[SP_AddUpdateHostelGatepassWithNotificationforIns]", dsDataSet, tblNames, objSPparameter);

                // Output values are turned into strings, so the checks below compare against the
                // text "1", not the number 1.
                string rcode = Convert.ToString(objSPparameter.GetOutputParamValue("@Rcode"));
                string Notifiationresultstatus = Convert.ToString(objSPparameter.GetOutputParamValue("@NotificationStatus"));
                string rmessage = Convert.ToString(objSPparameter.GetOutputParamValue("@Rmessage"));
                // The first row of the first result table carries the saved AppointmentID; with no
                // rows it is 0. Convert.ToInt32 throws if that value is not numeric, which sends the
                // call to the outer catch.
                string AppointmentID = (dsDataSet.Tables.Count > 0 && dsDataSet.Tables[0].Rows.Count > 0) ? dsDataSet.Tables[0].Rows[0]["AppointmentID"].ToString() : "0";
                 // The response list holds exactly one appointment, carrying the ID the procedure
                 // returned, or 0 when no rows came back.
                 objAppointmentList = new List<BO.Appointment>() {
                    new BO.Appointment()
                    {
                        AppointmentID = Convert.ToInt32(AppointmentID)
                    }
                };


                // Falls back to an empty DataTable when no table came back. The Rows.Count checks
                // below then see 0, and both follow-ups are skipped.
                DataTable dtNotificationDataSet = new DataTable();
                dtNotificationDataSet = dsDataSet.Tables.Count > 0 ? dsDataSet.Tables[0] : dtNotificationDataSet;
                // SMSStatus comes from row 0 through GetString. With no rows it is an empty
                // string, so the SMS condition below fails.
                var smsenablestatus = dtNotificationDataSet.Rows.Count > 0 ? GetString(dtNotificationDataSet.Rows[0], "SMSStatus") : string.Empty;
                // The SMS goes out only when the save returned @Rcode "1", row 0 has SMSStatus
                // "1", and at least one row exists.
                if (rcode == "1" && smsenablestatus == "1" &&  dtNotificationDataSet.Rows.Count > 0)
                {
                    // The inner try keeps an SMS failure from reaching the outer catch. The save
                    // result and the notification step go on regardless.
                    try
                    {
                        // When this check passes, all three columns are read from row 0. If one of
                        // them is absent, the indexer throws inside the inner try and no SMS is
                        // sent.
                        if (dtNotificationDataSet.Columns.Contains("StudentName") || dtNotificationDataSet.Columns.Contains("AppointmentID") || dtNotificationDataSet.Columns.Contains("ParentContactNumber"))
                        {
                            string Studentname1 = dtNotificationDataSet.Rows[0]["StudentName"].ToString();
                            string appointmentId1 = dtNotificationDataSet.Rows[0]["AppointmentID"].ToString();
                            string ParentContact1 = dtNotificationDataSet.Rows[0]["ParentContactNumber"].ToString();
                            // The message embeds the student's name and a permission link carrying
                            // the appointment ID. The whole text is URL-encoded because it becomes
                            // one query-string value.
                            var Student_Name = HttpUtility.UrlEncode($"Dear Parents, Greeting ! This is to inform you that your ward {Studentname1} request for gate pass to provide permission please click here https://work.ptcschoolerp.example/hostelpermission.aspx?gatepassid={appointmentId1} Thank You Regards CYTEVEL");
                            // The parent's number is appended to the request as read from the row,
                            // without encoding. Only the message text is encoded.
                            string sURL = "http://203.0.113.10/api/v2/SendSMS?SenderId=CYTEVEL&DataCoding=0&Message=" + Student_Name + "&MobileNumbers=" + ParentContact1 + "&ApiKey=YOUR_API_KEY&ClientId=YOUR_CLIENT_ID";
                            SendSMS obj1 = new SendSMS();
                            // Hands the finished request URL to SendSMS. Nothing is read back from
                            // the send.
                            obj1.sendMessage3(sURL);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is dropped. Execution continues to the notification check.
                        objResponseAppointment.responseMessage = rmessage;
                    }
                }
                // This check is independent of the SMS branch, so a single save can produce both
                // an SMS and app notifications.
                if (rcode == "1" && Notifiationresultstatus == "1")
                {
                    if (dtNotificationDataSet.Rows.Count > 0)
                    {
                        // Column order matters: Rows.Add below fills these eight columns by
                        // position. The table is what CheckNotificationDetails receives.
                        DataTable dtStudents = new DataTable();
                        DataSet responseSentMessage = new DataSet();
                        dtStudents.Columns.Add("StudentId");
                        dtStudents.Columns.Add("StudentName");
                        dtStudents.Columns.Add("PageUrl");
                        dtStudents.Columns.Add("SentNotification");
                        dtStudents.Columns.Add("NotificationResponse");
                        dtStudents.Columns.Add("Message");
                        dtStudents.Columns.Add("Title");
                        dtStudents.Columns.Add("ParentId");
                        // An unboxing cast succeeds only if BranchId is stored as Int32. Any other
                        // column type throws InvalidCastException, which reaches the outer catch
                        // and sets code "0", even though the save already happened.
                        int nBranchId = (int)dtNotificationDataSet.Rows[0]["BranchId"];
                        // Page name, page URL, app name and title are taken from row 0 only and
                        // shared by every recipient row.
                        string sPageName = dtNotificationDataSet.Rows[0]["PageName"].ToString();
                        string sPageUrl = dtNotificationDataSet.Rows[0]["PageUrl"].ToString();
                        string sAppName = dtNotificationDataSet.Rows[0]["AppName"].ToString();
                        string sTitle = dtNotificationDataSet.Rows[0]["Title"].ToString();
                        // Each result row becomes one recipient with its own StudentId,
                        // StudentName, Message and ParentId. For example, three result rows give
                        // three entries, each starting with SentNotification "0" and
                        // NotificationResponse "Not Sent".
                        for (int n = 0; n < dtNotificationDataSet.Rows.Count; n++)
                        {
                            dtStudents.Rows.Add(dtNotificationDataSet.Rows[n]["StudentId"], dtNotificationDataSet.Rows[n]["StudentName"], sPageUrl, "0", "Not Sent", dtNotificationDataSet.Rows[n]["Message"], sTitle, dtNotificationDataSet.Rows[n]["ParentId"]);
                        }
                        if (dtStudents.Rows.Count > 0)
                        {
                            BusinessLayer.RALVINEX.API.CommonSMSFunction objCommonSMSFunction = new RALVINEX.API.CommonSMSFunction();
                            // CheckNotificationDetails receives the recipient table plus the
                            // shared page, app, branch and URL values. Only the first table of the
                            // DataSet it returns is used below.
                            responseSentMessage = objCommonSMSFunction.CheckNotificationDetails(dtStudents, sPageName, sAppName, nBranchId, sPageUrl);
                        }
                        // The send history is saved only when the first returned table has rows.
                        // Otherwise the method goes straight to building the response.
                        if (responseSentMessage.Tables[0].Rows.Count > 0)
                        {
                            // A fresh executor and parameter set are needed because the earlier
                            // set still holds the save's inputs and outputs.
                            objclsExecuteQuery = new CommandExecutor(conn, true);
                            objSPparameter = new SpParameters(RdbmsType.SqlServer);
                            objSPparameter.Add("@Category", DbType.String, "GatePass", ParameterDirection.Input);
                            objSPparameter.Add("@BranchId", DbType.Int32, nBranchId, ParameterDirection.Input);
                            objSPparameter.Add("@CreateBy", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                            // The request's IP address is recorded with the history rows.
                            objSPparameter.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                            // Passes the returned table as a structured table-valued parameter.
                            // Its columns must line up with the table type the history procedure
                            // declares.
                            objSPparameter.AddSQL("@studentHistory", SqlDbType.Structured, responseSentMessage.Tables[0], ParameterDirection.Input);
                            objclsExecuteQuery.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.SaveGatePassNotificationMessageHistory", objSPparameter);
                            objResponseAppointment.responseMessage = rmessage;
                        }
                    }
                }
                // Set after both follow-ups, so the response always reflects the save's outputs
                // and the single-ID list.
                objResponseAppointment.responseObject = objAppointmentList;
                objResponseAppointment.responseMessage = rmessage;
                objResponseAppointment.responseCode = rcode;
            }
            catch (Exception ex)
            {
                // A new response replaces anything set so far. responseObject carries the saved ID
                // when the exception came after the list was built, and null when it came before.
                objResponseAppointment = new ResponseAppointment();
                objResponseAppointment.responseCode = "0";
                objResponseAppointment.responseMessage = ex.Message;
                objResponseAppointment.responseObject = objAppointmentList;
                return objResponseAppointment;
            }
            return objResponseAppointment;
        }
        //Delete Appointment 
        public ResponseAppointment GetDeleteAppointment(BO.Appointment objAppointment, BO.Common objCommon)
        {

            // Runs GatePass.SP_GETDelAppointment with the caller's Action, appointment ID and
            // branch. The procedure's codes pass through unchanged, and any rows it returns are
            // mapped to appointments.
            try
            {
                Hashtable htSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)htSettings["ConnectionString"];
                CommandExecutor objclsExecuteQuery = new CommandExecutor(conn, true);

                DataSet objDataset = new DataSet();
                string[] tblNames = { "tblAppointment" };
                SpParameters objSPParameter = new SpParameters(RdbmsType.SqlServer);
                //Input Params
                objSPParameter.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                objSPParameter.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                objSPParameter.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                //Output Params
                objSPParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objclsExecuteQuery.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SP_GETDelAppointment", objDataset, tblNames, objSPParameter);
                string rcode = Convert.ToString(objSPParameter.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSPParameter.GetOutputParamValue("@Rmessage"));
                List<BO.Appointment> objAppointmentList = new List<BO.Appointment>();
                // Rows are mapped only when exactly one table comes back. With no table, the
                // response still carries the codes along with an empty list.
                if (objDataset != null && objDataset.Tables.Count == 1)
                {
                    foreach (DataRow drow in objDataset.Tables[0].Rows)
                    {
                        // Each row becomes one appointment. Date columns are formatted as
                        // yyyy-MM-dd, and a DBNull date becomes "" because Convert.ToString turns
                        // DBNull into an empty string. Integer and boolean columns have no such
                        // guard: a DBNull there throws, and the catch below returns code "0".
                        objAppointmentList.Add(new BO.Appointment()
                        {

                            AppointmentID = Convert.ToInt32(drow["AppointmentID"]),
                            AppointmentFor = Convert.ToString(drow["AppointmentFor"]),
                            ContactPerson = Convert.ToString(drow["ContactPerson"]),
                            AppointmentDate = String.IsNullOrEmpty(Convert.ToString(drow["AppointmentDate"])) ? "" : Convert.ToDateTime(drow["AppointmentDate"]).ToString("yyyy-MM-dd"),
                            IsAdvanceAppointment = Convert.ToBoolean(drow["IsAdvanceAppointment"]),
                            AppointmentStatus = Convert.ToString(drow["AppointmentStatus"]),
                            AppointmentBy = Convert.ToString(drow["AppointmentBy"]),
                            ContactNo = Convert.ToString(drow["ContactNo"]),
                            EmailID = Convert.ToString(drow["EmailID"]),
                            StudentName = Convert.ToString(drow["StudentName"]),
                            IsGatePassGenerated = Convert.ToBoolean(drow["IsGatePassGenerated"]),
                            GatePassGenerationDate = String.IsNullOrEmpty(Convert.ToString(drow["GatePassGenerationDate"])) ? "" : Convert.ToDateTime(drow["GatePassGenerationDate"]).ToString("yyyy-MM-dd"),
                            InTime = Convert.ToString(drow["InTime"]),
                            OutTime = Convert.ToString(drow["OutTime"]),
                            IsActive = Convert.ToBoolean(drow["IsActive"]),
                            UserName = Convert.ToString(drow["UserName"])

                        });
                    }
                }

                return new ResponseAppointment
                {
                    responseCode = rcode,
                    responseMessage = rmessage,
                    responseObject = objAppointmentList
                };

            }
            catch (Exception ex)
            {
                StackTrace TraceBackObj = new StackTrace();
                // On any failure, responseObject is null rather than an empty list, so callers
                // must check for null.
                return new ResponseAppointment
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        public ResponseAppointment UpdateOutTime(BO.Appointment objAppointment, BO.Common objCommon)
        {
            // Stays null until either the try or the catch assigns a response.
            ResponseAppointment objResponseAppointment = null;
            try
            {
                Hashtable htSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)htSettings["ConnectionString"];
                CommandExecutor objclsExecuteQuery = new CommandExecutor(conn, true);
                DataSet dsDataSet = new DataSet();
                string[] tblNames = { "Appointment" };
                SpParameters objSPparameter = new SpParameters(RdbmsType.SqlServer);
                objSPparameter.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);

                // Add Output parameters
                objSPparameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPparameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading any result set, so only the
                // output parameters come back.
                objclsExecuteQuery.ExecuteDBQuery(CommandType.StoredProcedure, "GatePass.sp_UpdateAppointmentOutTime", objSPparameter);
                string rcode = Convert.ToString(objSPparameter.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSPparameter.GetOutputParamValue("@Rmessage"));
                List<BO.Appointment> objAppointmentList = new List<BO.Appointment>();
                // The list always holds one entry with AppointmentID 1, whatever ID was passed in.
                // Callers learn the result from responseCode, not from this entry.
                objAppointmentList.Add(new BO.Appointment()
                {
                    AppointmentID = 1
                });
                objResponseAppointment = new ResponseAppointment();
                objResponseAppointment.responseCode = rcode;
                objResponseAppointment.responseMessage = rmessage;
                objResponseAppointment.responseObject = objAppointmentList;
            }
            catch (Exception ex)
            {
                // A failure returns code "0", the exception text, and a null responseObject.
                objResponseAppointment = new ResponseAppointment();
                objResponseAppointment.responseCode = "0";
                objResponseAppointment.responseMessage = ex.Message;
                objResponseAppointment.responseObject = null;
                return objResponseAppointment;
            }
            return objResponseAppointment;
        }

        /// <summary>
        /// Looks up earlier contact details for a mobile number within one branch through
        /// GatePass.sp_ValidateMobileNo.
        /// </summary>
        public ResponseAppointment ValidateMobile(BO.Appointment objAppointment, BO.Common objCommon)
        {
            ResponseAppointment objResponseAppointment = null;
            try
            {
                Hashtable htSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)htSettings["ConnectionString"];
                CommandExecutor objclsExecuteQuery = new CommandExecutor(conn, true);
                DataSet dsDataSet = new DataSet();
                string[] tblNames = { "Appointment" };
                SpParameters objSPparameter = new SpParameters(RdbmsType.SqlServer);
                // The appointment's ContactNo is sent as @MobileNo, and the branch comes from
                // objCommon.
                objSPparameter.Add("@MobileNo", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                objSPparameter.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                // Add Output parameters
                objSPparameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPparameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objclsExecuteQuery.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.sp_ValidateMobileNo", dsDataSet, tblNames, objSPparameter);
                string rcode = Convert.ToString(objSPparameter.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSPparameter.GetOutputParamValue("@Rmessage"));
                List<BO.Appointment> objAppointmentList = new List<BO.Appointment>();
                // Rows are read only when exactly one table comes back. With zero rows, the list
                // is empty and the response still carries the procedure's codes.
                if (dsDataSet != null && dsDataSet.Tables.Count == 1)
                {
                    foreach (DataRow drow in dsDataSet.Tables[0].Rows)
                    {
                        // Each row maps VisitorName to AppointmentBy and Email to EmailID, keeping
                        // ContactNo as is.
                        objAppointmentList.Add(new BO.Appointment()
                        {
                            AppointmentBy = Convert.ToString(drow["VisitorName"]),
                            ContactNo = Convert.ToString(drow["ContactNo"]),
                            EmailID = Convert.ToString(drow["Email"])
                        });

                    }
                }
                objResponseAppointment = new ResponseAppointment();
                objResponseAppointment.responseCode = rcode;
                objResponseAppointment.responseMessage = rmessage;
                objResponseAppointment.responseObject = objAppointmentList;

            }
            catch (Exception ex)
            {
                // Any exception, including a missing column, returns code "0" and a null
                // responseObject.
                objResponseAppointment = new ResponseAppointment();
                objResponseAppointment.responseCode = "0";
                objResponseAppointment.responseMessage = ex.Message;
                objResponseAppointment.responseObject = null;
                return objResponseAppointment;
            }
            return objResponseAppointment;

        }

        /// <summary>
        /// Asks GatePass.sp_GenerateGatePass to generate the gate pass for one appointment ID. It
        /// follows the same output-only pattern as UpdateOutTime.
        /// </summary>
        public ResponseAppointment GenerateGatePass(BO.Appointment objAppointment, BO.Common objCommon)
        {
            ResponseAppointment objResponseAppointment = null;
            try
            {
                Hashtable htSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)htSettings["ConnectionString"];
                CommandExecutor objclsExecuteQuery = new CommandExecutor(conn, true);
                DataSet dsDataSet = new DataSet();
                string[] tblNames = { "Appointment" };
                SpParameters objSPparameter = new SpParameters(RdbmsType.SqlServer);
                objSPparameter.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);

                // Add Output parameters
                objSPparameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPparameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No result set is read, so @Rcode and @Rmessage are the only outcome.
                objclsExecuteQuery.ExecuteDBQuery(CommandType.StoredProcedure, "GatePass.sp_GenerateGatePass", objSPparameter);
                string rcode = Convert.ToString(objSPparameter.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSPparameter.GetOutputParamValue("@Rmessage"));
                List<BO.Appointment> objAppointmentList = new List<BO.Appointment>();
                // As in UpdateOutTime, the single entry has AppointmentID 1 regardless of the
                // input ID.
                objAppointmentList.Add(new BO.Appointment()
                {
                    AppointmentID = 1
                });
                objResponseAppointment = new ResponseAppointment();
                objResponseAppointment.responseCode = rcode;
                objResponseAppointment.responseMessage = rmessage;
                objResponseAppointment.responseObject = objAppointmentList;

            }
            catch (Exception ex)
            {
                // A failure returns code "0", the exception text, and a null responseObject.
                objResponseAppointment = new ResponseAppointment();
                objResponseAppointment.responseCode = "0";
                objResponseAppointment.responseMessage = ex.Message;
                objResponseAppointment.responseObject = null;
                return objResponseAppointment;
            }
            return objResponseAppointment;
        }

        /// <summary>
        /// Lists students with their guardian details for one class, section and branch through
        /// GatePass.sp_SearchStudentGuardian.
        /// </summary>
        public ResponseStudentGuardian SearchStudentGuardian (BO.StudentGuardian objStudentGuardian, BO.Common objCommon)
        { 
            try
            {
                Hashtable htSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)htSettings["ConnectionString"];
                CommandExecutor objclsExecuteQuery = new CommandExecutor(conn, true);
                DataSet objDataset = new DataSet();
                string[] tblNames = { "Appointment" };
                SpParameters objSPParameter = new SpParameters(RdbmsType.SqlServer);
                //Input Params
                objSPParameter.Add("@ClassID", DbType.Int32, objStudentGuardian.ClassID, ParameterDirection.Input);
                objSPParameter.Add("@SectionID", DbType.Int32, objStudentGuardian.SectionID, ParameterDirection.Input);
                objSPParameter.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                //Output Params
                objSPParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objclsExecuteQuery.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.sp_SearchStudentGuardian", objDataset, tblNames, objSPParameter);
                string rcode = Convert.ToString(objSPParameter.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSPParameter.GetOutputParamValue("@Rmessage"));
                List<BO.StudentGuardian> objStudentGuardianList = new List<BO.StudentGuardian>();
                
                // The guardian list is filled only when exactly one table comes back. Otherwise
                // the codes are returned with an empty list.
                if (objDataset != null && objDataset.Tables.Count == 1)
                {
                    foreach (DataRow drow in objDataset.Tables[0].Rows)
                    {
                        // Each row gives one student with up to five guardian name and image
                        // pairs. Several properties read differently named columns:
                        // ClassMasterName feeds ClassName, AddressLine1 feeds Address1, and
                        // MobileNo1 feeds BranchMobile. The two Int32 IDs throw on DBNull, which
                        // ends in the catch. BusNo is the only column read through GetString.
                        objStudentGuardianList.Add(new BO.StudentGuardian()
                        {
                            StudentGuardianID = Convert.ToInt32(drow["StudentGuardianID"]),
                            StudentMasterId = Convert.ToInt32(drow["StudentMasterId"]),
                            StudentName = Convert.ToString(drow["StudentName"]),
                            FatherName = Convert.ToString(drow["FatherName"]),
                            MobileNo = Convert.ToString(drow["MobileNo"]),
                            ClassName = Convert.ToString(drow["ClassMasterName"]),
                            Address1 = Convert.ToString(drow["AddressLine1"]),
                            Guardian1Name = Convert.ToString(drow["Guardian1Name"]),
                            Guardian1Image = Convert.ToString(drow["Guardian1Image"]),
                            Guardian2Name = Convert.ToString(drow["Guardian2Name"]),
                            Guardian2Image = Convert.ToString(drow["Guardian2Image"]),
                            Guardian3Name = Convert.ToString(drow["Guardian3Name"]),
                            Guardian3Image = Convert.ToString(drow["Guardian3Image"]),
                            Guardian4Name = Convert.ToString(drow["Guardian4Name"]),
                            Guardian4Image = Convert.ToString(drow["Guardian4Image"]),
                            Guardian5Name = Convert.ToString(drow["Guardian5Name"]),
                            Guardian5Image = Convert.ToString(drow["Guardian5Image"]),
                            Address = Convert.ToString(drow["Address"]),
                            ImagePath = Convert.ToString(drow["ImagePath"]),
                            SectionName = Convert.ToString(drow["SectionName"]),
                            BranchMobile= Convert.ToString(drow["MobileNo1"]),
                            DisplayBranchName= Convert.ToString(drow["DisplayBranchName"]),
                            AdmissionNumber = Convert.ToString(drow["AdmissionNumber"]),
                            Image = Convert.ToString(drow["Image"] ?? ""),
                            BusNo = GetString(drow, "BusNo")
                        });
                    }
                }

                return new ResponseStudentGuardian
                {
                    responseCode = rcode,
                    responseMessage = rmessage,
                    responseObject = objStudentGuardianList
                };

            }
            catch (Exception ex)
            {
                StackTrace TraceBackObj = new StackTrace();
                // On failure, responseObject is null and the code is "0".
                return new ResponseStudentGuardian
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Loads the gate-pass dashboard counters for one branch through
        /// GatePass.GatePassusp_BindGatePassDashboard.
        /// </summary>
        public ResponseAppointmentDashboard BindAppointmentDashboard(BO.Common objCommon)
        {
            try
            {
                Hashtable htSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)htSettings["ConnectionString"];
                CommandExecutor objclsExecuteQuery = new CommandExecutor(conn, true);
                DataSet objDataset = new DataSet();
                // Two names are supplied, so up to two result sets can be named "Dashboard" and
                // "tblAppointment".
                string[] tblNames = { "Dashboard", "tblAppointment" };
                SpParameters objSPParameter = new SpParameters(RdbmsType.SqlServer);
                //Input Params
                objSPParameter.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                //Output Params
                objSPParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objclsExecuteQuery.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.GatePassusp_BindGatePassDashboard", objDataset, tblNames, objSPParameter);
                string rcode = Convert.ToString(objSPParameter.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSPParameter.GetOutputParamValue("@Rmessage"));
                List<BO.AppointmentDashboard> objAppointmentDashboardList = new List<BO.AppointmentDashboard>();
                // Rows are mapped only when the DataSet holds exactly one table. Any other table
                // count leaves the list empty while the codes still come back.
                if (objDataset != null && objDataset.Tables.Count == 1)
                {
                    foreach (DataRow drow in objDataset.Tables[0].Rows)
                    {

                        // Each row becomes one dashboard entry of fourteen counters, seven for
                        // today and seven for all time. Every counter goes through
                        // Convert.ToInt32, so a DBNull in any of them throws and the catch returns
                        // code "0".
                        objAppointmentDashboardList.Add(new BO.AppointmentDashboard()
                        {
                            TodaysCount = Convert.ToInt32(drow["TodaysCount"]),
                            TodaysNonVIPCompletedCount = Convert.ToInt32(drow["TodaysNonVIPCompletedCount"]),
                            TodaysVIPCompletedCount = Convert.ToInt32(drow["TodaysVIPCompletedCount"]),
                            TodaysNonVIPActiveCount = Convert.ToInt32(drow["TodaysNonVIPActiveCount"]),
                            TodaysVIPActiveCount = Convert.ToInt32(drow["TodaysVIPActiveCount"]),
                            TodaysNonVIPPendingCount = Convert.ToInt32(drow["TodaysNonVIPPendingCount"]),
                            TodaysVIPPendingCount = Convert.ToInt32(drow["TodaysVIPPendingCount"]),
                            TotalCount = Convert.ToInt32(drow["TotalCount"]),
                            TotalNonVIPCompletedCount = Convert.ToInt32(drow["TotalNonVIPCompletedCount"]),
                            TotalVIPCompleted = Convert.ToInt32(drow["TotalVIPCompleted"]),
                            TotalMissedCount = Convert.ToInt32(drow["TotalMissedCount"]),
                            TotalFaultyCount = Convert.ToInt32(drow["TotalFaultyCount"]),
                            TotalNonVIPPendingCount = Convert.ToInt32(drow["TotalNonVIPPendingCount"]),
                            TotalVIPPendingCount = Convert.ToInt32(drow["TotalVIPPendingCount"]),
                           
                        });

                    }
                }

                return new ResponseAppointmentDashboard
                {
                    responseCode = rcode,
                    responseMessage = rmessage,
                    responseObject = objAppointmentDashboardList
                };

            }
            catch (Exception ex)
            {

                StackTrace TraceBackObj = new StackTrace();
                // A failure returns code "0", the exception text, and a null responseObject.
                return new ResponseAppointmentDashboard
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
    }
}
