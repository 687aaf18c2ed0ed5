/*
 * Two members of the partial Appointment class save a gate pass through a stored procedure and
 * then run optional follow-up steps driven by its outputs and its first result table. The out-pass
 * method and the optional-approval method build nearly the same parameter list, run the procedure,
 * and read @Rcode, @NotificationStatus and @Rmessage. When @Rcode is "1" and row 0's SMSStatus is
 * "1", the parent gets a text message with a permission link. When @NotificationStatus is also
 * "1", one notification row is built per result row, handed to CheckNotificationDetails, and the
 * returned table is saved as history by a second procedure call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using BusinessLayer.CommonClass;
using BusinessLayer.GATEPASS.BO;
using dal;

namespace BusinessLayer.GATEPASS.API
{
    public partial class Appointment
    {
        /// <summary>
        /// Saves an out-pass through the stored procedure, texts the parent an approval link when
        /// the procedure reports SMS status "1", then pushes app notifications and logs them in the
        /// database. Any exception, including bad date strings or missing result columns, returns
        /// responseCode "0" with the exception message.
        /// </summary>
        public ResponseAppointment CreateUpdateOutPassWithNotificationForInsNew(BO.Appointment objAppointment, BO.Common objCommon)
        {
            ResponseAppointment rs = new ResponseAppointment();
            List<BO.Appointment> objAppointmentList = null;
            try
            {

                // The connection string comes from the application-level "Setting" hashtable.
                // Outside an HTTP request, HttpContext.Current is null, so this line throws and
                // the outer catch returns code "0".
                Hashtable settings1 = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(settings1["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // The single result table of the procedure is loaded under this name into
                // ds.Tables[0], which every later step reads.
                string[] tablesname = { "Appointment" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                sp.Add("@AppointmentFor", DbType.String, objAppointment.AppointmentFor, ParameterDirection.Input);
                sp.Add("@ContactPerson", DbType.String, objAppointment.ContactPerson, ParameterDirection.Input);
                // A null or empty AppointmentDate is sent as DBNull. Any other string is passed
                // unchanged with DbType.DateTime, so its conversion is left to the data layer.
                if (objAppointment.AppointmentDate == "" || string.IsNullOrEmpty(objAppointment.AppointmentDate))
                {
                    sp.Add("@AppointmentDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@AppointmentDate", DbType.DateTime, objAppointment.AppointmentDate, ParameterDirection.Input);
                }
                sp.Add("@AppointmentBy", DbType.String, objAppointment.AppointmentBy, ParameterDirection.Input);
                sp.Add("@ContactNumber", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                sp.Add("@EmailID", DbType.String, objAppointment.EmailID, ParameterDirection.Input);
                sp.Add("@Profession", DbType.String, objAppointment.Profession, ParameterDirection.Input);
                sp.Add("@Address", DbType.String, objAppointment.Address, ParameterDirection.Input);
                sp.Add("@Country", DbType.String, objAppointment.Country, ParameterDirection.Input);
                sp.Add("@State", DbType.String, objAppointment.State, ParameterDirection.Input);
                sp.Add("@City", DbType.String, objAppointment.City, ParameterDirection.Input);
                sp.Add("@PinCode", DbType.String, objAppointment.PinCode, ParameterDirection.Input);
                sp.Add("@Companion", DbType.String, objAppointment.Companion, ParameterDirection.Input);
                sp.Add("@Relation", DbType.String, objAppointment.Relation, ParameterDirection.Input);
                sp.Add("@Remarks", DbType.String, objAppointment.Remarks, ParameterDirection.Input);
                sp.Add("@Image", DbType.String, objAppointment.Image, ParameterDirection.Input);
                sp.Add("@StudentID", DbType.String, objAppointment.StudentID, ParameterDirection.Input);
                sp.Add("@IsGatePassGenerated", DbType.Boolean, objAppointment.IsGatePassGenerated, ParameterDirection.Input);
                sp.Add("@ID1Image", DbType.String, objAppointment.ID1Image, ParameterDirection.Input);
                sp.Add("@ID2Image", DbType.String, objAppointment.ID2Image, ParameterDirection.Input);
                sp.Add("@ID1Text", DbType.String, objAppointment.ID1Text, ParameterDirection.Input);
                sp.Add("@ID2Text", DbType.String, objAppointment.ID2Text, ParameterDirection.Input);
                sp.Add("@ID1Type", DbType.String, objAppointment.ID1Type, ParameterDirection.Input);
                sp.Add("@ID2Type", DbType.String, objAppointment.ID2Type, ParameterDirection.Input);
                sp.Add("@OutPassIntime", DbType.String, objAppointment.OutPassIntime, ParameterDirection.Input);
                sp.Add("@OutPassOutTime", DbType.String, objAppointment.OutPassOutTime, ParameterDirection.Input);

                // ParseExact needs day-month-year with dashes, so "05-03-..." is read as the 5th
                // of March. It is then re-sent as year-month-day text. A null or differently
                // shaped string throws here, before the procedure runs, and the outer catch
                // returns code "0".
                DateTime FromDate = DateTime.ParseExact(objAppointment.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                DateTime ToDate = DateTime.ParseExact(objAppointment.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                sp.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                sp.Add("@BranchID", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                // The three output parameters start at 0, 0 and "" and are read back only after
                // ExecuteDataSet returns.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@NotificationStatus", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[GatePass].[SP_AddUpdateAppointmentNewWithNotificationforInsNew]", ds, tablesname, sp);
                // Convert.ToString turns the Int16 outputs into text, so an output of 1 becomes
                // "1". The checks below compare against that string.
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                String NotificationStatus = Convert.ToString(sp.GetOutputParamValue("@NotificationStatus"));
                String RMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // The first result row carries AppointmentID; with no rows the id is 0.
                string appid = (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) ? ds.Tables[0].Rows[0]["AppointmentID"].ToString() : "0";
                // appid must be numeric text. "0" from the empty case gives AppointmentID 0, while
                // a non-numeric value makes Convert.ToInt32 throw into the outer catch.
                objAppointmentList = new List<BO.Appointment>() { new BO.Appointment { AppointmentID = Convert.ToInt32(appid) } };

                DataTable dt = new DataTable();
                // Falling back to an empty table keeps the Rows.Count checks below valid when the
                // procedure returns no result set.
                dt = ds.Tables.Count > 0 ? ds.Tables[0] : dt;
                // SMSStatus is read from row 0 only when a row exists; a missing column gives "".
                string sms = dt.Rows.Count > 0 ? GetString(dt.Rows[0], "SMSStatus") : string.Empty;
                // The text message is sent only when the save succeeded (Rcode "1"), the procedure
                // flagged SMS for row 0, and that row exists.
                if (Rcode == "1" && sms == "1" && dt.Rows.Count > 0)
                {
                    // This inner try keeps a failure while building or sending the text message
                    // from aborting the notification step and the normal response.
                    try
                    {
                        if (dt.Columns.Contains("StudentName") || dt.Columns.Contains("AppointmentID") || dt.Columns.Contains("ParentContactNumber"))
                        {

                            // Student name, appointment id and parent number all come from row 0,
                            // so only the first student in the result gets a text message.
                            string StudentName = dt.Rows[0]["StudentName"].ToString();
                            string AppointmentID = dt.Rows[0]["AppointmentID"].ToString();
                            string Parentnumber = dt.Rows[0]["ParentContactNumber"].ToString();
                            // UrlEncode lets the whole message sit in one query-string value.
                            // Spaces become '+', and the link's ? and = are escaped so they do not
                            // split the outer query.
                            string Messages = System.Web.HttpUtility.UrlEncode("Dear Parents, Greeting ! This is to inform you that your ward " + StudentName + " request for gate pass to provide permission please click here https://gatepass.example/permission.aspx?gatepassid=" + AppointmentID + " Thank You Regards SCHOOL");
                            string sendrequest = "http://203.0.113.10/api/v2/SendSMS?SenderId=SCHOOL&DataCoding=0&Message=" + Messages + "&MobileNumbers=" + Parentnumber + "&ApiKey=YOUR_API_KEY&ClientId=YOUR_CLIENT_ID";
                            SendSMS objSms = new SendSMS();
                            objSms.sendMessage3(sendrequest);
                        }

                    }
                    catch (Exception Ex)
                    {
                        // A send failure is swallowed. The message set here is assigned again from
                        // RMessage after both blocks finish.
                        rs.responseMessage = RMessage;
                    }
                }

                // App notifications need a successful save, NotificationStatus "1", and at least
                // one result row, because row 0 supplies the shared fields below.
                if (Rcode == "1" && NotificationStatus == "1" && dt.Rows.Count > 0)
                {
                    DataTable dtDetails = new DataTable();
                    DataSet dsNotificationMsg = new DataSet();

                    // Rows are added by position at the loop below, so the argument order there
                    // must follow this column order.
                    dtDetails.Columns.Add("StudentId");
                    dtDetails.Columns.Add("StudentName");
                    dtDetails.Columns.Add("PageUrl");
                    dtDetails.Columns.Add("SentNotification");
                    dtDetails.Columns.Add("NotificationResponse");
                    dtDetails.Columns.Add("Message");
                    dtDetails.Columns.Add("Title");
                    dtDetails.Columns.Add("ParentId");

                    // The cast unboxes directly, so BranchId must come back as a SQL int. A null
                    // or other type throws InvalidCastException into the outer catch.
                    int BranchId = (int)dt.Rows[0]["BranchId"];
                    string PageName = dt.Rows[0]["PageName"].ToString();
                    string PageUrl = dt.Rows[0]["PageUrl"].ToString();
                    string AppName = dt.Rows[0]["AppName"].ToString();
                    string Title = dt.Rows[0]["Title"].ToString();
                    // There is one detail row per result row. PageUrl and Title are taken from row
                    // 0 for every row, and each row starts as SentNotification "0" with response
                    // "Not Sent".
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dtDetails.Rows.Add(dt.Rows[i]["StudentId"], dt.Rows[i]["StudentName"], PageUrl, "0", "Not Sent", dt.Rows[i]["Message"], Title, dt.Rows[i]["ParentId"]);
                    }

                    if (dtDetails.Rows.Count > 0)
                    {
                        RALVINEX.API.CommonSMSFunction objSendmsg = new RALVINEX.API.CommonSMSFunction();
                        // The table returned by CheckNotificationDetails, not dtDetails, is what
                        // the history step saves.
                        dsNotificationMsg = objSendmsg.CheckNotificationDetails(dtDetails, PageName, AppName, BranchId, PageUrl);
                    }

                    // Since dt has rows here, dtDetails does too, so dsNotificationMsg has been
                    // replaced by the helper's result before Tables[0] is read.
                    if (dsNotificationMsg.Tables[0].Rows.Count > 0)
                    {
                        // A fresh executor and parameter set are needed because sp still holds the
                        // first procedure's parameters.
                        cmd = new CommandExecutor(settings1["ConnectionString"].ToString(), true);
                        sp = new SpParameters(RdbmsType.SqlServer);
                        sp.Add("@Category", DbType.String, "GatePass", ParameterDirection.Input);
                        sp.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                        sp.Add("@CreateBy", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                        sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                        // A Structured parameter sends the whole DataTable as a SQL Server
                        // table-valued parameter. Its columns must line up with the table type the
                        // history procedure declares.
                        sp.AddSQL("@studentHistory", SqlDbType.Structured, dsNotificationMsg.Tables[0], ParameterDirection.Input);

                        cmd.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.SaveGatePassNotificationMessageHistory", sp);
                        rs.responseMessage = RMessage;
                    }
                }

                // These assignments run whether or not the texting or notification steps ran, so a
                // successful call always reports the procedure's own code and message.
                rs.responseObject = objAppointmentList;
                rs.responseMessage = RMessage;
                rs.responseCode = Rcode;

            }
            catch (Exception ex)
            {
                // A new response replaces anything set so far. objAppointmentList is still null if
                // the failure happened before the list was built, for example on a bad FromDate.
                rs = new BO.ResponseAppointment();
                rs.responseCode = "0";
                rs.responseMessage = ex.Message;
                rs.responseObject = objAppointmentList;
                return rs;
            }
            return rs;
        }

        public ResponseAppointment CreateGatePassWithNotificationForOptionalApproval(BO.Appointment objAppointment, BO.Common objCommon)
        {
            ResponseAppointment rs = new ResponseAppointment();
            List<BO.Appointment> objAppointmentList = null;
            try
            {

                Hashtable settings1 = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(settings1["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // The result table is named "Gate Pass" here, but later steps reach it only
                // through ds.Tables[0].
                string[] tablesname = { "Gate Pass" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                sp.Add("@AppointmentFor", DbType.String, objAppointment.AppointmentFor, ParameterDirection.Input);
                sp.Add("@ContactPerson", DbType.String, objAppointment.ContactPerson, ParameterDirection.Input);
                if (objAppointment.AppointmentDate == "" || string.IsNullOrEmpty(objAppointment.AppointmentDate))
                {
                    sp.Add("@AppointmentDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@AppointmentDate", DbType.DateTime, objAppointment.AppointmentDate, ParameterDirection.Input);
                }
                sp.Add("@AppointmentBy", DbType.String, objAppointment.AppointmentBy, ParameterDirection.Input);
                sp.Add("@ContactNumber", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                sp.Add("@EmailID", DbType.String, objAppointment.EmailID, ParameterDirection.Input);
                sp.Add("@Profession", DbType.String, objAppointment.Profession, ParameterDirection.Input);
                sp.Add("@Address", DbType.String, objAppointment.Address, ParameterDirection.Input);
                sp.Add("@Country", DbType.String, objAppointment.Country, ParameterDirection.Input);
                sp.Add("@State", DbType.String, objAppointment.State, ParameterDirection.Input);
                sp.Add("@City", DbType.String, objAppointment.City, ParameterDirection.Input);
                sp.Add("@PinCode", DbType.String, objAppointment.PinCode, ParameterDirection.Input);
                sp.Add("@Companion", DbType.String, objAppointment.Companion, ParameterDirection.Input);
                sp.Add("@Relation", DbType.String, objAppointment.Relation, ParameterDirection.Input);
                sp.Add("@Remarks", DbType.String, objAppointment.Remarks, ParameterDirection.Input);
                sp.Add("@Image", DbType.String, objAppointment.Image, ParameterDirection.Input);
                sp.Add("@StudentID", DbType.String, objAppointment.StudentID, ParameterDirection.Input);
                sp.Add("@IsGatePassGenerated", DbType.Boolean, objAppointment.IsGatePassGenerated, ParameterDirection.Input);
                // This parameter is the main input difference from the out-pass method. FromDate,
                // ToDate and the out-pass times are not sent.
                sp.Add("@IsWantsParentApproval", DbType.Boolean, objAppointment.IsWantsParentApproval, ParameterDirection.Input);
                sp.Add("@ID1Image", DbType.String, objAppointment.ID1Image, ParameterDirection.Input);
                sp.Add("@ID2Image", DbType.String, objAppointment.ID2Image, ParameterDirection.Input);
                sp.Add("@ID1Text", DbType.String, objAppointment.ID1Text, ParameterDirection.Input);
                sp.Add("@ID2Text", DbType.String, objAppointment.ID2Text, ParameterDirection.Input);
                sp.Add("@ID1Type", DbType.String, objAppointment.ID1Type, ParameterDirection.Input);
                sp.Add("@ID2Type", DbType.String, objAppointment.ID2Type, ParameterDirection.Input);

                sp.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                sp.Add("@BranchID", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@NotificationStatus", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The call is the same as in the out-pass method, but this procedure is expected
                // to return the same result columns (SMSStatus, BranchId, PageName and the others)
                // that the steps below read.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SP_AddGatePassWithNotificationAndOptionalSMS", ds, tablesname, sp);
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                String NotificationStatus = Convert.ToString(sp.GetOutputParamValue("@NotificationStatus"));
                String RMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // The returned list always holds one appointment with id 1. The procedure's result
                // is not read for the id.
                objAppointmentList = new List<BO.Appointment>() { new BO.Appointment { AppointmentID = (1) } };


                DataTable dt = new DataTable();
                dt = ds.Tables.Count > 0 ? ds.Tables[0] : dt;
                // As in the out-pass method, SMSStatus is read from row 0 only when a row exists.
                string sms = dt.Rows.Count > 0 ? GetString(dt.Rows[0], "SMSStatus") : string.Empty;
                // The conditions match the out-pass method: a successful save, SMSStatus "1" on
                // row 0, and a row to read from.
                if (Rcode == "1" && sms == "1" && dt.Rows.Count > 0)
                {
                    try
                    {
                        // Row 0 supplies every value in the message, so one text goes to one
                        // parent number per call.
                        if (dt.Columns.Contains("StudentName") || dt.Columns.Contains("AppointmentID") || dt.Columns.Contains("ParentContactNumber"))
                        {

                            string StudentName = dt.Rows[0]["StudentName"].ToString();
                            string AppointmentID = dt.Rows[0]["AppointmentID"].ToString();
                            string Parentnumber = dt.Rows[0]["ParentContactNumber"].ToString();
                            // The request URL is built here and sent to the parent as a text
                            // message.
                            string Messages = System.Web.HttpUtility.UrlEncode("Dear Parents, Greeting ! This is to inform you that your ward " + StudentName + " request for gate pass to provide permission please click here https://gatepass.example/permission.aspx?gatepassid=" + AppointmentID +" Thank You Regards");
                            string sendrequest = "http://203.0.113.10/api/v2/SendSMS?SenderId=SCHOOL&DataCoding=0&Message=" + Messages + "&MobileNumbers=" + Parentnumber + "&ApiKey=YOUR_API_KEY&ClientId=YOUR_CLIENT_ID";
                            SendSMS objSms = new SendSMS();
                            objSms.sendMessage3(sendrequest);
                        }

                    }
                    catch (Exception Ex)
                    {
                        // A failed send is swallowed so the gate pass still returns as saved. The
                        // message is set again below.
                        rs.responseMessage = RMessage;
                    }
                }

                // This check has no row-count guard. With no result rows, dt.Rows[0] throws at the
                // BranchId line and the outer catch returns code "0".
                if (Rcode == "1" && NotificationStatus == "1")
                {
                    DataTable dtDetails = new DataTable();
                    DataSet dsNotificationMsg = new DataSet();

                    dtDetails.Columns.Add("StudentId");
                    dtDetails.Columns.Add("StudentName");
                    dtDetails.Columns.Add("PageUrl");
                    dtDetails.Columns.Add("SentNotification");
                    dtDetails.Columns.Add("NotificationResponse");
                    dtDetails.Columns.Add("Message");
                    dtDetails.Columns.Add("Title");
                    dtDetails.Columns.Add("ParentId");

                    // The same direct unboxing applies here: BranchId must be a non-null SQL int.
                    int BranchId = (int)dt.Rows[0]["BranchId"];
                    string PageName = dt.Rows[0]["PageName"].ToString();
                    string PageUrl = dt.Rows[0]["PageUrl"].ToString();
                    string AppName = dt.Rows[0]["AppName"].ToString();
                    string Title = dt.Rows[0]["Title"].ToString();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The columns are filled in the same positional order as the out-pass
                        // method: shared PageUrl and Title, initial status "0" and "Not Sent".
                        dtDetails.Rows.Add(dt.Rows[i]["StudentId"], dt.Rows[i]["StudentName"], PageUrl, "0", "Not Sent", dt.Rows[i]["Message"], Title, dt.Rows[i]["ParentId"]);
                    }

                    if (dtDetails.Rows.Count > 0)
                    {
                        RALVINEX.API.CommonSMSFunction objSendmsg = new RALVINEX.API.CommonSMSFunction();
                        // The helper's returned DataSet becomes the history source. Only its first
                        // table is used.
                        dsNotificationMsg = objSendmsg.CheckNotificationDetails(dtDetails, PageName, AppName, BranchId, PageUrl);
                    }

                    if (dsNotificationMsg.Tables[0].Rows.Count > 0)
                    {
                        // A new executor and parameter list isolate the history call from the
                        // first procedure's parameters.
                        cmd = new CommandExecutor(settings1["ConnectionString"].ToString(), true);
                        sp = new SpParameters(RdbmsType.SqlServer);
                        sp.Add("@Category", DbType.String, "GatePass", ParameterDirection.Input);
                        sp.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                        sp.Add("@CreateBy", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                        sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                        // The first returned table is passed whole as a table-valued parameter.
                        // Its column layout must match the procedure's table type.
                        sp.AddSQL("@studentHistory", SqlDbType.Structured, dsNotificationMsg.Tables[0], ParameterDirection.Input);

                        cmd.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.SaveGatePassNotificationMessageHistory", sp);
                        // This appends to whatever responseMessage holds at this point, which is
                        // empty unless the text-message block failed.
                        rs.responseMessage += " and Notification Sent.";
                    }
                }
                // responseMessage is assigned RMessage after the blocks above, so the final
                // message is the procedure's text whatever was written or appended earlier.
                rs.responseCode = Rcode;
                rs.responseMessage = RMessage;
                rs.responseObject = objAppointmentList;

            }
            catch (Exception ex)
            {
                // Unlike the out-pass method, the failure response sets responseObject to null
                // instead of returning a partly built list.
                rs = new BO.ResponseAppointment();
                rs.responseCode = "0";
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
            return rs;
        }
    }
}
