/*
 * Saves a gate-pass appointment through a stored procedure. When the procedure reports both
 * success and a pending notification, the returned rows become a per-student notification table
 * that goes to CommonSMSFunction.CheckNotificationDetails, and the result is stored as message
 * history by a second procedure. A second method reads a student's gate passes for a branch and
 * returns them as a JSON string. Both methods read the connection string from the "Setting"
 * Hashtable held in web application state, so they need a live HttpContext. Both turn any
 * exception into a response with code "0" and the exception message.
 */
using BusinessLayer.GATEPASS.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Web;

namespace BusinessLayer.GATEPASS.API
{
    public partial class Appointment
    {
        public ResponseAppointment CreateUpdateAppointmentNewWithNotification2026(BusinessLayer.GATEPASS.BO.Appointment objAppointment, BusinessLayer.GATEPASS.BO.Common objCommon)
        {
            ResponseAppointment objResposeAppointment = new ResponseAppointment();
            try
            {
                Hashtable ht = new Hashtable();
                // The cast expects Application["Setting"] to hold a Hashtable. If the entry is
                // missing, reading ConnectionString throws, and the catch returns that as code
                // "0".
                ht = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string ConStr = (string)ht["ConnectionString"];
                CommandExecutor cmdExec = new CommandExecutor(ConStr, true);

                DataSet ds = new DataSet();
                // Passed to ExecuteDataSet together with ds as the names for the result tables;
                // only ds.Tables[0] is read later.
                string[] TableName = { "Appointment" };

                SpParameters SpParam = new SpParameters(RdbmsType.SqlServer);
                SpParam.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                SpParam.Add("@AppointmentFor", DbType.String, objAppointment.AppointmentFor, ParameterDirection.Input);
                // InTimeStr and, further down, the bus number go through GetStringOrDbNull, while
                // every other string field is sent as it is.
                SpParam.Add("@InTimeStr", DbType.String, GetStringOrDbNull(objAppointment.InTimeStr), ParameterDirection.Input);
                SpParam.Add("@ContactPerson", DbType.String, objAppointment.ContactPerson, ParameterDirection.Input);
                // A null or empty date is sent as DBNull so the procedure receives SQL NULL. Any
                // other text is passed unparsed as the DateTime value.
                if (objAppointment.AppointmentDate == "" || string.IsNullOrEmpty(objAppointment.AppointmentDate))
                    SpParam.Add("@AppointmentDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                else
                    SpParam.Add("@AppointmentDate", DbType.DateTime, objAppointment.AppointmentDate, ParameterDirection.Input);

                SpParam.Add("@AppointmentBy", DbType.String, objAppointment.AppointmentBy, ParameterDirection.Input);
                SpParam.Add("@ContactNumber", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                SpParam.Add("@EmailID", DbType.String, objAppointment.EmailID, ParameterDirection.Input);
                SpParam.Add("@Profession", DbType.String, objAppointment.Profession, ParameterDirection.Input);
                SpParam.Add("@Address", DbType.String, objAppointment.Address, ParameterDirection.Input);
                SpParam.Add("@Country", DbType.String, objAppointment.Country, ParameterDirection.Input);
                SpParam.Add("@State", DbType.String, objAppointment.State, ParameterDirection.Input);
                SpParam.Add("@City", DbType.String, objAppointment.City, ParameterDirection.Input);
                SpParam.Add("@PinCode", DbType.String, objAppointment.PinCode, ParameterDirection.Input);
                SpParam.Add("@Companion", DbType.String, objAppointment.Companion, ParameterDirection.Input);
                SpParam.Add("@Relation", DbType.String, objAppointment.Relation, ParameterDirection.Input);
                SpParam.Add("@Remarks", DbType.String, objAppointment.Remarks, ParameterDirection.Input);
                SpParam.Add("@Image", DbType.String, objAppointment.Image, ParameterDirection.Input);
                SpParam.Add("@StudentID", DbType.String, objAppointment.StudentID, ParameterDirection.Input);
                SpParam.Add("@IsGatePassGenerated", DbType.Boolean, objAppointment.IsGatePassGenerated, ParameterDirection.Input);
                SpParam.Add("@ID1Image", DbType.String, objAppointment.ID1Image, ParameterDirection.Input);
                SpParam.Add("@ID2Image", DbType.String, objAppointment.ID2Image, ParameterDirection.Input);
                SpParam.Add("@ID1Text", DbType.String, objAppointment.ID1Text, ParameterDirection.Input);
                SpParam.Add("@ID2Text", DbType.String, objAppointment.ID2Text, ParameterDirection.Input);
                SpParam.Add("@ID1Type", DbType.String, objAppointment.ID1Type, ParameterDirection.Input);
                SpParam.Add("@ID2Type", DbType.String, objAppointment.ID2Type, ParameterDirection.Input);
                SpParam.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                // @BranchID is sent here as text taken from Branch. The notification step below
                // reads the branch back from the result rows as an int instead.
                SpParam.Add("@BranchID", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                SpParam.Add("@BusNumber", DbType.String, GetStringOrDbNull(objAppointment.OutPassBusNo), ParameterDirection.Input);
                SpParam.Add("@IsLinkSend", DbType.Boolean, objAppointment.IsLinkSend, ParameterDirection.Input);
                SpParam.Add("@IsOTPSend", DbType.Boolean, objAppointment.IsOTPSend, ParameterDirection.Input);
                SpParam.Add("@IsWithoutApproval", DbType.Boolean, objAppointment.IsWithoutApproval, ParameterDirection.Input);
                
                // Outputs start at 0 and an empty string and can only be read after the execute
                // call.
                SpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SpParam.Add("@NotificationStatus", DbType.Int16, 0, ParameterDirection.Output);
                SpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SP_AddUpdateAppointmentNewWithNotificationNew2026", ds, TableName, SpParam);
                // Outputs are converted to strings, so the tests below compare against "1" rather
                // than numbers. A null or DBNull output becomes an empty string.
                string rCode = Convert.ToString(SpParam.GetOutputParamValue("@Rcode"));
                string rNotificationCode = Convert.ToString(SpParam.GetOutputParamValue("@NotificationStatus"));
                string rMsg = Convert.ToString(SpParam.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.GATEPASS.BO.Appointment> objAppointmentList = new List<BusinessLayer.GATEPASS.BO.Appointment>();
                objAppointmentList.Add(new BusinessLayer.GATEPASS.BO.Appointment { AppointmentID = 1 });

                objResposeAppointment.responseCode = rCode;
                objResposeAppointment.responseMessage = rMsg;

                // Notification work runs only when the save succeeded (@Rcode "1") and the
                // procedure flagged a notification (@NotificationStatus "1"). For example, Rcode
                // "1" with NotificationStatus "0" returns the save message alone.
                if (rCode == "1" && rNotificationCode == "1")
                {
                    DataTable tableData = new DataTable();
                    DataSet resutlData = new DataSet();

                    // Rows.Add below fills these columns by position, so its value order must
                    // follow this column order. This table is what CheckNotificationDetails
                    // receives.
                    tableData.Columns.Add("StudentId");
                    tableData.Columns.Add("StudentName");
                    tableData.Columns.Add("PageUrl");
                    tableData.Columns.Add("SentNotification");
                    tableData.Columns.Add("NotificationResponse");
                    tableData.Columns.Add("Message");
                    tableData.Columns.Add("Title");
                    tableData.Columns.Add("ParentId");

                    DataTable Dt11 = new DataTable();
                    Dt11 = ds.Tables[0];
                    // Branch, page name, page URL, app name and title are read from the first row
                    // only and reused for every student. The first result set therefore has to
                    // contain at least one row with these columns, and the cast requires BranchId
                    // to come back as an int.
                    int branchid = (int)Dt11.Rows[0]["BranchId"];
                    string PageName = Dt11.Rows[0]["PageName"].ToString();
                    string pageUrl = Dt11.Rows[0]["PageUrl"].ToString();
                    string appName = Dt11.Rows[0]["AppName"].ToString();
                    string LockTitle = Dt11.Rows[0]["Title"].ToString();
                    for (int index = 0; index < Dt11.Rows.Count; ++index)
                    {
                        // Each student row gets the shared page URL and title, SentNotification
                        // "0" and NotificationResponse "Not Sent" as starting values, plus its own
                        // id, name, message and parent id.
                        tableData.Rows.Add(Dt11.Rows[index]["StudentId"], Dt11.Rows[index]["StudentName"],
                            pageUrl, "0", "Not Sent",
                            Dt11.Rows[index]["Message"],
                            LockTitle,
                            Dt11.Rows[index]["ParentId"]);
                    }
                    if (tableData.Rows.Count > 0)
                    {
                        BusinessLayer.RALVINEX.API.CommonSMSFunction resultFunction = new BusinessLayer.RALVINEX.API.CommonSMSFunction();
                        // resutlData is replaced only here. Otherwise it stays the empty DataSet
                        // created above.
                        resutlData = resultFunction.CheckNotificationDetails(tableData, PageName, appName, branchid, pageUrl);
                    }

                    //insert history
                    if (resutlData.Tables[0].Rows.Count > 0)
                    {
                        // A fresh executor and parameter set are built because the earlier SpParam
                        // still holds the save procedure's parameters and outputs.
                        cmdExec = new CommandExecutor(ConStr, true);
                        SpParam = new SpParameters(RdbmsType.SqlServer);
                        SpParam.Add("@Category", DbType.String, "GatePass", ParameterDirection.Input);
                        SpParam.Add("@BranchId", DbType.Int32, branchid, ParameterDirection.Input);
                        SpParam.Add("@CreateBy", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                        SpParam.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                        // The whole first result table goes as a table-valued parameter
                        // (SqlDbType.Structured), so its columns must match the table type that
                        // dbo.SaveGatePassNotificationMessageHistory declares.
                        SpParam.AddSQL("@studentHistory", SqlDbType.Structured, resutlData.Tables[0], ParameterDirection.Input);
                        cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.SaveGatePassNotificationMessageHistory", SpParam);
                        // The suffix is added only after the history call returns without
                        // throwing. Example: "Saved" becomes "Saved and Notification Sent.".
                        objResposeAppointment.responseMessage += " and Notification Sent.";
                    }
                }
                objResposeAppointment.responseObject = objAppointmentList;
            }
            catch (Exception ex)
            {
                // A new response replaces the partly filled one. A failure during notification or
                // history therefore reports code "0" and the exception text, even though the save
                // procedure has already run.
                objResposeAppointment = new ResponseAppointment();
                objResposeAppointment.responseCode = "0";
                objResposeAppointment.responseMessage = ex.Message;
                objResposeAppointment.responseObject = null;

                return objResposeAppointment;
            }

            return objResposeAppointment;
        }

        /// <summary>
        /// Runs GatePass.usp_GetGatePassStudentWise for a branch and student. Returns the first
        /// result table as JSON in responseData, together with the procedure's code and message.
        /// </summary>
        public ResponseAppointment GetGatePassStudentWise(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            var _data = string.Empty;
            ResponseAppointment objResposeAppointment = new ResponseAppointment();
            try
            {
                Hashtable ht = new Hashtable();
                ht = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string ConStr = (string)ht["ConnectionString"];
                CommandExecutor cmdExec = new CommandExecutor(ConStr, true);

                DataSet ds = new DataSet();
                string[] TableName = { "Appointment" };

                SpParameters SpParam = new SpParameters(RdbmsType.SqlServer);
               
                SpParam.Add("@BranchID", DbType.Int16, objAppointment.BranchId, ParameterDirection.Input);
                SpParam.Add("@StudentID", DbType.String, objAppointment.StudentID, ParameterDirection.Input);
               
                SpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.usp_GetGatePassStudentWise", ds, TableName, SpParam);
                string rCode = Convert.ToString(SpParam.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(SpParam.GetOutputParamValue("@Rmessage"));
               

                // responseData stays an empty string when no table or no rows come back, so
                // callers get "" rather than "[]".
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of objects, one per row, keyed
                        // by column name.
                        _data = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                }

                objResposeAppointment.responseCode = rCode;
                objResposeAppointment.responseMessage = rMsg;
                objResposeAppointment.responseData = _data;
            }
            catch (Exception ex)
            {
                // The catch nulls responseObject and leaves responseData unset, while the success
                // path reports its rows through responseData.
                objResposeAppointment = new ResponseAppointment();
                objResposeAppointment.responseCode = "0";
                objResposeAppointment.responseMessage = ex.Message;
                objResposeAppointment.responseObject = null;

                return objResposeAppointment;
            }

            return objResposeAppointment;
        }
    }
}
