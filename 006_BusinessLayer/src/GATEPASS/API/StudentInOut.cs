/*
 * Records student entry and exit events for the gate pass module through four stored procedures:
 * two keyed by appointment id and two by appointment GUID. Each method reads the connection string
 * from the application "Setting" hashtable, sends the Action and identifying fields as SQL Server
 * parameters and executes the procedure. The ResponseStudentInOut it returns carries the
 * procedure's output code and message. The gatekeeper entry method also reads the first returned
 * row. When the procedure reports code "1", it sends the parent an SMS describing the exit or
 * entry. All methods turn exceptions into a response with code "0", and the class is used through
 * the shared instance from _getInstance.
 */
using BusinessLayer.GATEPASS.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GATEPASS.API
{
    public class StudentInOut
    {

        /// <summary>
        /// Holds the single shared instance once _getInstance has created it.
        /// </summary>
        private static StudentInOut studentInOut;

        /// <summary>
        /// Creates the instance on first access and returns that same object to every caller
        /// afterwards.
        /// </summary>
        public static StudentInOut _getInstance
        {
            get
            {
                if (studentInOut == null)
                {
                    studentInOut = new StudentInOut();
                }

                return studentInOut;
            }
        }

        /// <summary>
        /// The instance is shared, so this list is shared by all callers. The two appointment-id
        /// methods replace it with a new empty list on each call.
        /// </summary>
        public List<StudentInOutBo> objStudentInOutList { get; set; }

        public ResponseStudentInOut StudentInOutIns(StudentInOutBo objStudentInOut)
        {
            ResponseStudentInOut objResponseStudentInOut = null;
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet Ds = new DataSet();
                string[] TableNames = { "StudentInOutList" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);


                spParam.Add("@Action", DbType.String, objStudentInOut.Action, ParameterDirection.Input);
                spParam.Add("@AppointmentID", DbType.Int32, objStudentInOut.AppointmentID, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objStudentInOut.BranchId, ParameterDirection.Input);
                spParam.Add("@AppointmentBy", DbType.String, objStudentInOut.AppointmentBy, ParameterDirection.Input);
                spParam.Add("@StudentId", DbType.String, objStudentInOut.StudentId, ParameterDirection.Input);


                // The output parameters must be in place before execution so the procedure can
                // fill them; they are read back only after ExecuteDataSet returns.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[StudentInOutFromIns]", Ds, TableNames, spParam);

                string respCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                objStudentInOutList = new List<StudentInOutBo>();


                // On success only the code and message are set; responseObject keeps the default
                // of the response type.
                objResponseStudentInOut = new ResponseStudentInOut();
                objResponseStudentInOut.responseCode = respCode;
                objResponseStudentInOut.responseMessage = respMessage;

            }
            catch (Exception ex)
            {
                // Any exception gives code "0", the exception text and a null responseObject. This
                // includes a missing Setting entry or a null objStudentInOut.
                objResponseStudentInOut = new ResponseStudentInOut();
                objResponseStudentInOut.responseCode = "0";
                objResponseStudentInOut.responseMessage = ex.Message;
                objResponseStudentInOut.responseObject = null;
                return objResponseStudentInOut;
            }
            finally
            {
            }
            return objResponseStudentInOut;
        }

        /// <summary>
        /// Same parameters and response handling as StudentInOutIns, but runs
        /// "[GatePass].[UpdateStudentInOutStatusByWarden]".
        /// </summary>
        public ResponseStudentInOut UpdateStudentInOutStatusByWardenIns(StudentInOutBo objStudentInOut)
        {
            ResponseStudentInOut objResponseStudentInOut = null;
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet Ds = new DataSet();
                string[] TableNames = { "StudentInOutList" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);


                spParam.Add("@Action", DbType.String, objStudentInOut.Action, ParameterDirection.Input);
                spParam.Add("@AppointmentID", DbType.Int32, objStudentInOut.AppointmentID, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objStudentInOut.BranchId, ParameterDirection.Input);
                spParam.Add("@AppointmentBy", DbType.String, objStudentInOut.AppointmentBy, ParameterDirection.Input);
                spParam.Add("@StudentId", DbType.String, objStudentInOut.StudentId, ParameterDirection.Input);


                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[GatePass].[UpdateStudentInOutStatusByWarden]", Ds, TableNames, spParam);

                string respCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                objStudentInOutList = new List<StudentInOutBo>();


                objResponseStudentInOut = new ResponseStudentInOut();
                objResponseStudentInOut.responseCode = respCode;
                objResponseStudentInOut.responseMessage = respMessage;

            }
            catch (Exception ex)
            {
                objResponseStudentInOut = new ResponseStudentInOut();
                objResponseStudentInOut.responseCode = "0";
                objResponseStudentInOut.responseMessage = ex.Message;
                objResponseStudentInOut.responseObject = null;
                return objResponseStudentInOut;
            }
            finally
            {
            }
            return objResponseStudentInOut;
        }
        /// <summary>
        /// Gatekeeper path keyed by AppointmentGUID and SchoolId instead of the numeric appointment
        /// id. The response is created up front, so the catch block fills the same object.
        /// </summary>
        public ResponseStudentInOut StudentInOutInsByGateKeeper(StudentInOutBo objStudentInOut)
        {
            ResponseStudentInOut objResponseStudentInOut = new ResponseStudentInOut();
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                DataSet Ds = new DataSet();
                string[] TableNames = { "Student Data" };

                spParam.Add("@Action", DbType.String, objStudentInOut.Action, ParameterDirection.Input);
                spParam.Add("@AppointmentGUID", DbType.String, objStudentInOut.AppointmentGUID, ParameterDirection.Input);
                spParam.Add("@SchoolId", DbType.Int32, objStudentInOut.SchoolId, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objStudentInOut.BranchId, ParameterDirection.Input);
                spParam.Add("@AppointmentBy", DbType.String, objStudentInOut.AppointmentBy, ParameterDirection.Input);

                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[GatePass].[StudentInOutFromInsForGatekeeper]", Ds, TableNames, spParam);

                string respCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                // The SMS step runs only when the procedure returns code 1 (read back as "1") and
                // at least one row. Otherwise the call just reports the code and message.
                if (respCode == "1" && Ds.Tables[0].Rows.Count > 0)
                {
                    // This inner try keeps a failure while building or sending the SMS from
                    // changing the result; the procedure's code and message are still returned.
                    try
                    {
                        // Only the first row is used. The student name goes straight into the
                        // query string, so Uri.EscapeDataString percent-encodes it, and the date
                        // has its spaces replaced by %20 for the same reason.
                        string StudentName = Uri.EscapeDataString(Ds.Tables[0].Rows[0]["StudentName"].ToString());
                        string MobileNo1 = Ds.Tables[0].Rows[0]["MobileNo1"].ToString();
                        string StudentGatePassDate = Ds.Tables[0].Rows[0]["StudentGatePassDate"].ToString();
                        string message = "";
                        string url = "";
                        // Action is lowercased, so "StudentOut" selects the leaving text and
                        // "StudentEnter" the entering text. Any other action leaves message empty.
                        if (objStudentInOut.Action.ToLower() == "studentout")
                        {
                            message = "Dear%20Parent,%20%0aYour%20ward%20" + StudentName + "%20has%20left%20the%20University%20campus%20on%20" + StudentGatePassDate.Replace(" ", "%20") + ",%20with%20your%20due%20consent.%20%0aCYTEVEL";
                        }
                        else if (objStudentInOut.Action.ToLower() == "studententer")
                        {
                            message = "Dear%20Parent,%20%0aYour%20ward%20" + StudentName + "%20has%20entered%20the%20University%20campus%20on%20" + StudentGatePassDate.Replace(" ", "%20") + ",%20with%20your%20due%20consent.%20%0aCYTEVEL";
                        }

                            // The URL is built whatever the action, but it is never sent when the
                            // message is empty. The recipient is MobileNo1 from the first row.
                            url = "https://sms.example/api/v2/SendSMS?"
                            + "ApiKey=YOUR_API_KEY&ClientId=YOUR_CLIENT_ID&SenderId=CYTEVEL"
                            + "&Message=" + message
                            + "&MobileNumbers=" + MobileNo1;

                        SendSMS objSendSMS = new SendSMS();
                        // Skips sending when no message text was chosen, for example for an action
                        // that is neither studentout nor studententer.
                        if (!string.IsNullOrWhiteSpace(message))
                        {
                            objSendSMS.sendMessage3(url);
                        }
                    }
                    catch (Exception ex)
                    {
                        // On an SMS error only the message is set here, and the lines below set it
                        // to the same value, so the result matches that of a successful send.
                        objResponseStudentInOut.responseMessage = respMessage;
                    }
                }

                // These assignments run whether or not an SMS was attempted, so the response
                // always reflects the procedure's outcome.
                objResponseStudentInOut.responseObject = null;
                objResponseStudentInOut.responseCode = respCode;
                objResponseStudentInOut.responseMessage = respMessage;

            }
            catch (Exception ex)
            {
                // An exception in the parameter setup or database call gives code "0" and the
                // exception message on the response created at the start.
                objResponseStudentInOut.responseCode = "0";
                objResponseStudentInOut.responseMessage = ex.Message;
                objResponseStudentInOut.responseObject = null;
            }
            finally
            {
            }
            return objResponseStudentInOut;
        }

        /// <summary>
        /// Uses the same GUID-based parameters as StudentInOutInsByGateKeeper but runs
        /// "[GatePass].[UpdateStudentInOutStatusByGateKeeperIns]" and sends no SMS. Only the code
        /// and message are returned.
        /// </summary>
        public ResponseStudentInOut UpdateStudentInOutStatusByGateKeeperIns(StudentInOutBo objStudentInOut)
        {
            ResponseStudentInOut objResponseStudentInOut = new ResponseStudentInOut();
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                DataSet Ds = new DataSet();
                string[] TableNames = { "Student Data" };

                spParam.Add("@Action", DbType.String, objStudentInOut.Action, ParameterDirection.Input);
                spParam.Add("@AppointmentGUID", DbType.String, objStudentInOut.AppointmentGUID, ParameterDirection.Input);
                spParam.Add("@SchoolId", DbType.Int32, objStudentInOut.SchoolId, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objStudentInOut.BranchId, ParameterDirection.Input);
                spParam.Add("@AppointmentBy", DbType.String, objStudentInOut.AppointmentBy, ParameterDirection.Input);

                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[GatePass].[UpdateStudentInOutStatusByGateKeeperIns]", Ds, TableNames, spParam);

                string respCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                objResponseStudentInOut.responseObject = null;
                objResponseStudentInOut.responseCode = respCode;
                objResponseStudentInOut.responseMessage = respMessage;

            }
            catch (Exception ex)
            {
                objResponseStudentInOut.responseCode = "0";
                objResponseStudentInOut.responseMessage = ex.Message;
                objResponseStudentInOut.responseObject = null;
            }
            finally
            {
            }
            return objResponseStudentInOut;
        }
    }
}
