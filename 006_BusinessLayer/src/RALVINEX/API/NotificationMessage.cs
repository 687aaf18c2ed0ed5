/*
 * Sends school notifications and SMS one-time passwords, and checks those passwords, through
 * stored procedures and the shared SMS helper. Callers get the single shared instance from
 * _getInstance, and each public method returns a ResponseNotificationMessageBO: responseCode "1"
 * for success and "0" for failure, or the procedure's own Rcode. Notification methods fill a fixed
 * 17-column recipient table and pass it to CommonSMSFunction; the fee path then copies the send
 * results into an 8-column table and saves them as history. OTP senders get a gateway credential
 * row, make a four-digit code, send it, and store it through SaveOTP only when the gateway reply
 * contains "success". Every method catches its own exceptions and turns them into a "0" response
 * carrying the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Holds no per-request state apart from the public list at the bottom, so one shared instance
    /// can serve every caller; each method reads the connection string again on every call.
    /// </summary>
    public class NotificationMessage
    {
        /// <summary>
        /// Backing field for _getInstance; it is static, so one object is shared across the whole
        /// application domain once it is created.
        /// </summary>
        private static NotificationMessage objectNotificationMessage;

        /// <summary>
        /// Creates the instance the first time it is read and returns that same object on every
        /// later read.
        /// </summary>
        public static NotificationMessage _getInstance

        {
            get
            {
                // Only the first access finds null; after that the stored instance is reused and
                // the constructor never runs again.
                if (objectNotificationMessage == null)
                {
                    objectNotificationMessage = new NotificationMessage();
                }
                return objectNotificationMessage;
            }
        }
        /// <summary>
        /// Collects fee-balance recipients, sends them SMS and app notifications, and records each
        /// result as history under category "Fee". Recipients come either from the request (Action
        /// "student", in any letter case) or from the GetFeeBalanceStudentToSendNotification
        /// procedure. Send results are turned into the history layout and passed to
        /// AddNotificationMessageHistory as one structured parameter, and that procedure's Rcode
        /// and Rmessage become the response. If nothing qualifies, the response is code "0" with no
        /// database write. Any exception, including a null send result, also gives code "0" with
        /// the exception message.
        /// </summary>
        public ResponseNotificationMessageBO SaveGetFeeNotificationMessageAutomatically(NotificationMessageBO objNotificationMessageBO)
        {
            ResponseNotificationMessageBO responseNotificationMessageBO = new ResponseNotificationMessageBO();
            try
            {
                DataTable dtStudent = new DataTable();
                DataSet ds = new DataSet();
                // dt is the history layout whose rows are filled by returnDatabaseStructureType;
                // its eight columns are matched by position, so this order must stay in step with
                // the Rows.Add call there.
                DataTable dt = new DataTable();
                // Column order is StudentId, Title, message, SentMessageTemplate, SMSResponse,
                // SentSMS, SentNotification, NotificationResponse; the structured parameter
                // @studentHistory is filled from these columns in this order.
                dt.Columns.Add("StudentId");
                dt.Columns.Add("Title");
                dt.Columns.Add("message");
                dt.Columns.Add("SentMessageTemplate");
                dt.Columns.Add("SMSResponse");
                dt.Columns.Add("SentSMS");
                dt.Columns.Add("SentNotification");
                dt.Columns.Add("NotificationResponse");
                // The 17-column recipient layout handed to CommonSMSFunction; every Rows.Add below
                // supplies values by position, so inserting or moving a column here shifts every
                // value after it.
                dtStudent.Columns.Add("StudentId");
                dtStudent.Columns.Add("StudentName");
                dtStudent.Columns.Add("fatherName");
                dtStudent.Columns.Add("ClassName");
                dtStudent.Columns.Add("SectionName");
                dtStudent.Columns.Add("MobileNo1");
                dtStudent.Columns.Add("MobileNo2");
                dtStudent.Columns.Add("UsedApp");
                dtStudent.Columns.Add("UsedSMS");
                dtStudent.Columns.Add("RALVINEX");
                dtStudent.Columns.Add("SentSMS");
                dtStudent.Columns.Add("SMSResponse");
                dtStudent.Columns.Add("SentNotification");
                dtStudent.Columns.Add("NotificationResponse");
                dtStudent.Columns.Add("message");
                dtStudent.Columns.Add("SentMessageTemplate");
                dtStudent.Columns.Add("Title");

                Hashtable hashtable = new Hashtable();
                // The connection string comes from the application-level "Setting" hashtable,
                // which needs a live HttpContext; outside a request this line throws and the catch
                // below returns code "0".
                string dbConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                CommandExecutor cmdExecutor;


                SpParameters spParam;

                // ToLower makes the "student" match case-insensitive, and any other Action value,
                // including a misspelled one, falls to the stored-procedure branch. A null Action
                // throws here and ends up in the catch.
                if (objNotificationMessageBO.Action.ToLower() == "student")
                {
                    foreach (var item in objNotificationMessageBO.StudentFeeBalanceDetails)
                    {


                        // Positional values: the request supplies id, names, class, section,
                        // MobileNo1, Message, SentMessageTemplate and Title; MobileNo2 is blank,
                        // UsedApp is "Y", UsedSMS and RALVINEX are "N", and the four result
                        // columns start empty for the sender to fill.
                        dtStudent.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.Class, item.Section, item.MobileNo1, "", "Y", "N", "N", "", "", "", "",item.Message,item.SentMessageTemplate, item.Title);
                    }
                }
                else
                {
                    // The DataSet name and the one-element table-name array are passed together,
                    // so the procedure's first result set is loaded as the table named "Student
                    // Master".
                    DataSet birthDayStudentDS = new DataSet();
                    string[] Students = new string[] { "Student Master" };

                    spParam = new SpParameters(RdbmsType.SqlServer);




                    // Branch, school, class and section ids together with the MonthOrderFrom to
                    // MonthOrderTo range select which students' fee balances the procedure
                    // returns.
                    spParam.Add("@BranchId", DbType.Int32, objNotificationMessageBO.BranchId, ParameterDirection.Input);
                    spParam.Add("@SchoolId", DbType.Int32, objNotificationMessageBO.SchoolId, ParameterDirection.Input);
                    spParam.Add("@ClassId", DbType.Int32, objNotificationMessageBO.ClassId, ParameterDirection.Input);
                    spParam.Add("@SecId", DbType.Int32, objNotificationMessageBO.SectionId, ParameterDirection.Input);
                    spParam.Add("@MonthOrderFrom", DbType.Int32, objNotificationMessageBO.MonthOrderFrom, ParameterDirection.Input);
                    spParam.Add("@MonthOrderTo", DbType.Int32, objNotificationMessageBO.MonthOrderTo, ParameterDirection.Input);

                    // The Rcode and Rmessage outputs of this lookup are read below, but only the
                    // later history procedure's outputs go into the response.
                    spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    cmdExecutor = new CommandExecutor(dbConnectionString, true);
                    cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetFeeBalanceStudentToSendNotification", birthDayStudentDS, Students, spParam);
                    string Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                    string Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                    // Tables[0] is indexed directly, so a procedure that returns no result set
                    // throws here and the whole call ends in the catch with code "0".
                    if (birthDayStudentDS != null && birthDayStudentDS.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in birthDayStudentDS.Tables[0].Rows)
                        {
                            // A row is kept only if its SentMessageTemplate is non-empty and its
                            // BalanceAmt text is not exactly "0"; the check compares strings, so
                            // it excludes only a value whose text form is "0".
                            if (Convert.ToString(dr["SentMessageTemplate"]) != "" && Convert.ToString(dr["BalanceAmt"]) != "0")
                            {
                                // Same 17-column positional layout as the request branch, except
                                // that UsedApp comes from the procedure's row instead of being
                                // fixed to "Y".
                                dtStudent.Rows.Add(Convert.ToString(dr["StudentId"]), Convert.ToString(dr["StudentName"]), Convert.ToString(dr["FatherName"]), Convert.ToString(dr["Class"]), Convert.ToString(dr["Section"]), Convert.ToString(dr["MobileNo1"]), "", Convert.ToString(dr["UsedApp"]), "N", "N", "", "", "", "",Convert.ToString(dr["Message"]), Convert.ToString(dr["SentMessageTemplate"]), Convert.ToString(dr["Title"]));
                            }
                        }
                    }
                }





                // With no qualifying rows, the method skips sending and history and returns the
                // not-found response below.
                if (dtStudent.Rows.Count > 0)
                {

                    ////if student record found, sent SMS and Notification method calling
                    DataSet studentRecordAfterSendSMSAndNotificationDs = new DataSet();
                    // The helper returns null when sending throws; in that case the Tables[0]
                    // access on the next line throws and the outer catch returns code "0", so no
                    // history is saved for a failed send.
                    studentRecordAfterSendSMSAndNotificationDs = sendSMSandNotification(dtStudent, objNotificationMessageBO.ComposeSMSOption, objNotificationMessageBO.PageName, objNotificationMessageBO.SentType, objNotificationMessageBO.BranchId);
                    // Reassigning dtStudent replaces the 17-column send table with the 8-column
                    // history table that was built from the helper's first result table.
                    dtStudent = returnDatabaseStructureType(studentRecordAfterSendSMSAndNotificationDs.Tables[0], dt);

                    //////After getting all response from SMS and Notification database inserting record
                    cmdExecutor = new CommandExecutor(dbConnectionString, true);
                    spParam = new SpParameters(RdbmsType.SqlServer);
                    // "Fee" labels the history rows; the user id from CreatedBy and the caller's
                    // IP address from CommonMethods.GetIPAddress are stored with them.
                    spParam.Add("@Category", DbType.String, "Fee", ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, objNotificationMessageBO.BranchId, ParameterDirection.Input);
                    spParam.Add("@createBy", DbType.Int32, objNotificationMessageBO.CreatedBy, ParameterDirection.Input);
                    spParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // AddSQL is used because a Structured value needs SqlDbType rather than
                    // DbType; the DataTable is sent as a table-valued parameter and its columns
                    // are matched by position.
                    spParam.AddSQL("@studentHistory", System.Data.SqlDbType.Structured, dtStudent, ParameterDirection.Input);

                    spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "AddNotificationMessageHistory", spParam);

                    ////Getting result from database
                    string Rcode1 = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                    // The history procedure's Rcode and Rmessage are passed straight to the
                    // caller, so success here depends on the procedure's own code.
                    string Rmessage1 = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                    responseNotificationMessageBO.responseCode = Rcode1;
                    responseNotificationMessageBO.responseMessage = Rmessage1;
                }
                else
                {
                    // "0" here means nothing qualified for sending; it is the same code that an
                    // exception produces, so only responseMessage tells the two apart.
                    responseNotificationMessageBO.RecordCount = 0;
                    responseNotificationMessageBO.responseMessage = "Recotd not exists";
                    responseNotificationMessageBO.responseCode = "0";
                    responseNotificationMessageBO.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                // Catches everything from reading the configuration to the history insert, so a
                // caller never sees an exception, only code "0" and ex.Message.
                responseNotificationMessageBO.RecordCount = 0;
                responseNotificationMessageBO.responseMessage = ex.Message;
                responseNotificationMessageBO.responseCode = "0";
            }
            return responseNotificationMessageBO;
        }

        /// <summary>
        /// Sends an app notification with free text to each student listed in
        /// StudentNotificationDetails, using fixed options "primary", "Mannual_Notification" and
        /// "app". Nothing is saved; success means only that the helper did not throw. The result is
        /// code "1" when sending ran, "0" for an empty list, or "0" with "Notification sending
        /// fail" when the helper returned null.
        /// </summary>
        public ResponseNotificationMessageBO SendMannualNotification(NotificationMessageBO objNotificationMessageBO)
        {
            ResponseNotificationMessageBO responseNotificationMessageBO = new ResponseNotificationMessageBO();
            try
            {
                DataTable dtStudent = new DataTable();
                DataSet ds = new DataSet();
                dtStudent.Columns.Add("StudentId");
                dtStudent.Columns.Add("StudentName");
                dtStudent.Columns.Add("fatherName");
                dtStudent.Columns.Add("ClassName");
                dtStudent.Columns.Add("SectionName");
                dtStudent.Columns.Add("MobileNo1");
                dtStudent.Columns.Add("MobileNo2");
                dtStudent.Columns.Add("UsedApp");
                dtStudent.Columns.Add("UsedSMS");
                dtStudent.Columns.Add("RALVINEX");
                dtStudent.Columns.Add("SentSMS");
                dtStudent.Columns.Add("SMSResponse");
                dtStudent.Columns.Add("SentNotification");
                dtStudent.Columns.Add("NotificationResponse");
                dtStudent.Columns.Add("message");
                dtStudent.Columns.Add("SentMessageTemplate");
                dtStudent.Columns.Add("Title");

                Hashtable hashtable = new Hashtable();
                string dbConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();


                // A null StudentNotificationDetails throws here and is reported through the catch
                // as code "0".
                foreach (var item in objNotificationMessageBO.StudentNotificationDetails)
                {
                    // Only StudentId, Message and Title come from the request; the message text
                    // fills both the message and SentMessageTemplate columns, and UsedApp is fixed
                    // to "Y".
                    dtStudent.Rows.Add(item.StudentId, "", "", "", "", "", "", "Y", "N", "N", "", "", "", "", item.Message, item.Message,item.Title);
                }
                if (dtStudent.Rows.Count > 0)
                {
                    ////if student record found, sent SMS and Notification method calling
                    if (sendSMSandNotification(dtStudent, "primary", "Mannual_Notification", "app", objNotificationMessageBO.BranchId) == null)
                    {
                        // The thrown exception is caught just below, so this message becomes
                        // responseMessage with code "0".
                        throw new Exception("Notification sending fail");
                    }
                    // Success is reported as soon as the helper returns a non-null DataSet; the
                    // per-recipient send results in that DataSet are not inspected.
                    responseNotificationMessageBO.RecordCount = 0;
                    responseNotificationMessageBO.responseMessage = "Notification sent successfully";
                    responseNotificationMessageBO.responseCode = "1";
                    responseNotificationMessageBO.responseObject = null;
                }
                else
                {
                    // Reached when the request list is empty; no send call is made.
                    responseNotificationMessageBO.RecordCount = 0;
                    responseNotificationMessageBO.responseMessage = "Recotd not exists";
                    responseNotificationMessageBO.responseCode = "0";
                    responseNotificationMessageBO.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                // Same failure shape as the other methods: RecordCount 0, code "0", and the
                // exception text.
                responseNotificationMessageBO.RecordCount = 0;
                responseNotificationMessageBO.responseMessage = ex.Message;
                responseNotificationMessageBO.responseCode = "0";
            }
            return responseNotificationMessageBO;
        }

        /// <summary>
        /// Works like SendMannualNotification but routes through the staff sender and passes the
        /// request's PageUrl. The table keeps the student column names and fills StudentId from
        /// each StudentNotificationDetails entry. The result is code "1" once the staff helper
        /// returns non-null, and "0" for an empty list or a failed send.
        /// </summary>
        public ResponseNotificationMessageBO SendStaffNotification(NotificationMessageBO objNotificationMessageBO)
        {
            ResponseNotificationMessageBO responseNotificationMessageBO = new ResponseNotificationMessageBO();
            try
            {
                DataTable dtStudent = new DataTable();
                DataSet ds = new DataSet();
                dtStudent.Columns.Add("StudentId");
                dtStudent.Columns.Add("StudentName");
                dtStudent.Columns.Add("fatherName");
                dtStudent.Columns.Add("ClassName");
                dtStudent.Columns.Add("SectionName");
                dtStudent.Columns.Add("MobileNo1");
                dtStudent.Columns.Add("MobileNo2");
                dtStudent.Columns.Add("UsedApp");
                dtStudent.Columns.Add("UsedSMS");
                dtStudent.Columns.Add("RALVINEX");
                dtStudent.Columns.Add("SentSMS");
                dtStudent.Columns.Add("SMSResponse");
                dtStudent.Columns.Add("SentNotification");
                dtStudent.Columns.Add("NotificationResponse");
                dtStudent.Columns.Add("message");
                dtStudent.Columns.Add("SentMessageTemplate");
                dtStudent.Columns.Add("Title");

                Hashtable hashtable = new Hashtable();
                string dbConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();


                // The ids go into the StudentId column because the layout is the same 17 columns
                // the student sender uses.
                foreach (var item in objNotificationMessageBO.StudentNotificationDetails)
                {
                    dtStudent.Rows.Add(item.StudentId, "", "", "", "", "", "", "Y", "N", "N", "", "", "", "", item.Message, item.Message, item.Title);
                }
                if (dtStudent.Rows.Count > 0)
                {
                    ////if student record found, sent SMS and Notification method calling
                    if (sendStaffSMSandNotification(dtStudent, "primary", "Mannual_Notification", "app", objNotificationMessageBO.BranchId, objNotificationMessageBO.PageUrl) == null)
                    {
                        // A null from sendStaffSMSandNotification means the helper threw; this
                        // turns it into code "0" with a fixed message.
                        throw new Exception("Notification sending fail");
                    }
                    // Code "1" here confirms only that the helper returned; per-recipient results
                    // are not checked.
                    responseNotificationMessageBO.RecordCount = 0;
                    responseNotificationMessageBO.responseMessage = "Notification sent successfully";
                    responseNotificationMessageBO.responseCode = "1";
                    responseNotificationMessageBO.responseObject = null;
                }
                else
                {
                    // Empty StudentNotificationDetails gives this response without calling the
                    // helper.
                    responseNotificationMessageBO.RecordCount = 0;
                    responseNotificationMessageBO.responseMessage = "Recotd not exists";
                    responseNotificationMessageBO.responseCode = "0";
                    responseNotificationMessageBO.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing HttpContext, produces code "0" with the
                // exception text.
                responseNotificationMessageBO.RecordCount = 0;
                responseNotificationMessageBO.responseMessage = ex.Message;
                responseNotificationMessageBO.responseCode = "0";
            }
            return responseNotificationMessageBO;
        }
        /// <summary>
        /// Wraps CommonSMSFunction.SendSMSAndNotification so that any exception becomes a null
        /// return, which callers treat as a failed send. pageName is passed twice, and the last
        /// argument is always the fixed string "Birthdays", even for fee and manual sends.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {
            DataSet studentRecordAfterSendSMSAndNotification = new DataSet();
            DataTable dt = new DataTable();
            dt = studentRecord.Clone();
            try
            {

                CommonSMSFunction commonSMSFunction = new CommonSMSFunction();
                // On success the helper's DataSet is returned unchanged; the fee path expects its
                // first table to have the eight history columns read in
                // returnDatabaseStructureType.
                studentRecordAfterSendSMSAndNotification = commonSMSFunction.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, pageName, "Birthdays");
            }
            catch (Exception ex)
            {
                // The exception itself is dropped, so callers can only see that sending failed,
                // not why.
                studentRecordAfterSendSMSAndNotification = null;
            }
            return studentRecordAfterSendSMSAndNotification;
        }

        /// <summary>
        /// Staff counterpart of sendSMSandNotification: it calls SendStaffSMSAndNotification with
        /// pageName twice plus the page URL, and returns null if that call throws.
        /// </summary>
        private DataSet sendStaffSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId, string pageUrl)
        {
            DataSet studentRecordAfterSendSMSAndNotification = new DataSet();
            DataTable dt = new DataTable();
            dt = studentRecord.Clone();
            try
            {

                CommonSMSFunction commonSMSFunction = new CommonSMSFunction();
                // Returns the helper's DataSet as is; SendStaffNotification checks only that it is
                // not null.
                studentRecordAfterSendSMSAndNotification = commonSMSFunction.SendStaffSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, pageName, pageUrl);
            }
            catch (Exception ex)
            {
                // A null return is the only failure signal; the exception detail is not kept.
                studentRecordAfterSendSMSAndNotification = null;
            }
            return studentRecordAfterSendSMSAndNotification;
        }
        
        /// <summary>
        /// Appends one row to structureDt for each row of the send results, converting eight named
        /// columns to strings in the order structureDt's columns were declared. It then returns the
        /// same structureDt object, now holding the added rows.
        /// </summary>
        public DataTable returnDatabaseStructureType(DataTable birthdayHistory, DataTable structureDt)
        {
            foreach (DataRow dr in birthdayHistory.Rows)
            {
                // Values are placed by position, so the list order here must match the column
                // order of structureDt; a missing column name in the send results throws an
                // ArgumentException, which reaches the caller's catch.
                structureDt.Rows.Add(
                     dr["StudentId"].ToString(),
                   dr["Title"].ToString(),
                   dr["message"].ToString(),
                    dr["SentMessageTemplate"].ToString(),
                     dr["SMSResponse"].ToString(),
                   dr["SentSMS"].ToString(),
                   dr["SentNotification"].ToString(),
                   dr["NotificationResponse"].ToString()
                     );
            }
            return structureDt;
        }

        /// <summary>
        /// Checks an OTP against a username, school code and mobile number through the IsOTPValid
        /// procedure. When the procedure sets Rcode to 1, every returned row is mapped into a
        /// NotificationMessageBO and returned with RecordCount equal to the row count. Any other
        /// Rcode is passed back with its Rmessage and no object, and exceptions give code "0".
        /// </summary>
        public ResponseNotificationMessageBO IsOTPValid(NotificationMessageBO objNotificationMessageBO)
        {
            ResponseNotificationMessageBO responseNotificationMessageBO = new ResponseNotificationMessageBO();
            try
            {
                Hashtable hashtable = new Hashtable();
                // Reads the connection string from the application's "Setting" hashtable, which
                // works only while an HTTP request is active.
                string dbConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                CommandExecutor cmdExecutor = new CommandExecutor(dbConnectionString, true);
                DataSet dsNotificationMessage = new DataSet();
                string[] NotificationMessagetArray = new string[] { "UserRecord" };
                string mobileNo = objNotificationMessageBO.MobileNo1;
                string Username = objNotificationMessageBO.Username;
                string SchoolCode = objNotificationMessageBO.SchoolCode;
                string Usertype = objNotificationMessageBO.Usertype;
                // All inputs are passed as strings; the order of the Add calls does not matter to
                // the procedure because the parameters are named.
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Username", DbType.String, objNotificationMessageBO.Username, ParameterDirection.Input);
                spParam.Add("@SchoolCode", DbType.String, objNotificationMessageBO.SchoolCode, ParameterDirection.Input);
                spParam.Add("@OTP", DbType.String, objNotificationMessageBO.OTP, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@MobileNo1", DbType.String, objNotificationMessageBO.MobileNo1, ParameterDirection.Input);
                // The first result set is loaded into a table named "UserRecord"; Rcode and
                // Rmessage can be read only after this call has finished.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "IsOTPValid", dsNotificationMessage, NotificationMessagetArray, spParam);
                List<NotificationMessageBO> objNotificationMessageList;

                string Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                // Rcode is an Int16 output converted to text, so success is the string "1"; a null
                // output converts to "" and takes the else branch.
                if (Rcode == "1")
                {
                    objNotificationMessageList = new List<NotificationMessageBO>();
                    if (dsNotificationMessage != null)
                    {

                        // The row check only decides whether the list is filled; when there are no
                        // rows the response still gets code "1" with an empty list and RecordCount
                        // 0.
                        if (dsNotificationMessage.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsNotificationMessage.Tables[0].Rows)
                            {
                                // Convert.ToInt32 on a DBNull Id throws InvalidCastException and
                                // sends the whole call to the catch; the string fields turn DBNull
                                // into "".
                                objNotificationMessageList.Add(new NotificationMessageBO(){
                                    Id = Convert.ToInt32(dr["Id"]),
                                    MobileNO = Convert.ToString(dr["MobileNO"]),
                                    Username = Convert.ToString(dr["UserName"]),
                                    SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                    OTP = Convert.ToString(dr["OTP"]),
                                    BRID = Convert.ToString(dr["BRID"]),
                                    SendDate = Convert.ToString(dr["SendDate"]),
                                    AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                });

                            }
                        }
                        // RecordCount equals the number of rows the procedure returned, which is
                        // also the length of the list.
                        responseNotificationMessageBO.RecordCount = dsNotificationMessage.Tables[0].Rows.Count;
                        responseNotificationMessageBO.responseObject = objNotificationMessageList;
                        responseNotificationMessageBO.responseCode = Rcode;
                        responseNotificationMessageBO.responseMessage = Rmessage;
                    }
                }
                else
                {
                    // Failure codes and messages come straight from the procedure, so the caller
                    // sees its exact wording.
                    responseNotificationMessageBO.responseCode = Rcode;
                    responseNotificationMessageBO.responseMessage = Rmessage;
                    responseNotificationMessageBO.responseObject = null;

                }

            }
            catch (Exception Ex)
            {
                // Exceptions replace whatever was set before with code "0" and the exception
                // message.
                responseNotificationMessageBO.RecordCount = 0;
                responseNotificationMessageBO.responseMessage = Ex.Message;
                responseNotificationMessageBO.responseCode = "0";
            }
            return responseNotificationMessageBO;
        }
        /// <summary>
        /// Same flow as IsOTPValid, but the IsOTPValidGatePass procedure is keyed only on mobile
        /// number, school code and OTP, with no username. Rcode 1 returns the mapped rows, any
        /// other Rcode is passed back, and exceptions give code "0".
        /// </summary>
        public ResponseNotificationMessageBO IsOTPValidGatePass(NotificationMessageBO objNotificationMessageBO)
        {
            ResponseNotificationMessageBO responseNotificationMessageBO = new ResponseNotificationMessageBO();
            try
            {
                Hashtable hashtable = new Hashtable();
                string dbConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                CommandExecutor cmdExecutor = new CommandExecutor(dbConnectionString, true);
                DataSet dsNotificationMessage = new DataSet();
                string[] NotificationMessagetArray = new string[] { "UserRecord" };
                string mobileNo = objNotificationMessageBO.MobileNo1;
                string Username = objNotificationMessageBO.Username;
                string SchoolCode = objNotificationMessageBO.SchoolCode;
                string Usertype = objNotificationMessageBO.Usertype;
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // Without a username, the mobile number is the only user identifier sent.
                spParam.Add("@MobileNo1", DbType.String, objNotificationMessageBO.MobileNo1, ParameterDirection.Input);
                spParam.Add("@SchoolCode", DbType.String, objNotificationMessageBO.SchoolCode, ParameterDirection.Input);
                spParam.Add("@OTP", DbType.String, objNotificationMessageBO.OTP, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure's first result set is loaded into the "UserRecord" table read
                // below.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "IsOTPValidGatePass", dsNotificationMessage, NotificationMessagetArray, spParam);
                List<NotificationMessageBO> objNotificationMessageList;

                string Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                // Compared as text because the Int16 output is converted with Convert.ToString.
                if (Rcode == "1")
                {
                    objNotificationMessageList = new List<NotificationMessageBO>();
                    if (dsNotificationMessage != null)
                    {

                        if (dsNotificationMessage.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsNotificationMessage.Tables[0].Rows)
                            {
                                objNotificationMessageList.Add(new NotificationMessageBO()
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    MobileNO = Convert.ToString(dr["MobileNO"]),
                                    Username = Convert.ToString(dr["UserName"]),
                                    SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                    OTP = Convert.ToString(dr["OTP"]),
                                    BRID = Convert.ToString(dr["BRID"]),
                                    SendDate = Convert.ToString(dr["SendDate"]),
                                    AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                });

                            }
                        }
                        // When Rcode is "1", the response carries the row count and the mapped
                        // list, even if the list is empty.
                        responseNotificationMessageBO.RecordCount = dsNotificationMessage.Tables[0].Rows.Count;
                        responseNotificationMessageBO.responseObject = objNotificationMessageList;
                        responseNotificationMessageBO.responseCode = Rcode;
                        responseNotificationMessageBO.responseMessage = Rmessage;
                    }
                }
                else
                {
                    // Non-success results pass the procedure's code and message back unchanged.
                    responseNotificationMessageBO.responseCode = Rcode;
                    responseNotificationMessageBO.responseMessage = Rmessage;
                    responseNotificationMessageBO.responseObject = null;

                }

            }
            catch (Exception Ex)
            {
                // Same catch-all failure response as the other methods.
                responseNotificationMessageBO.RecordCount = 0;
                responseNotificationMessageBO.responseMessage = Ex.Message;
                responseNotificationMessageBO.responseCode = "0";
            }
            return responseNotificationMessageBO;
        }
        /// <summary>
        /// Finds the user's mobile number with GetMobileNoToSendGreetingAppOTP, sends a four-digit
        /// code through the gateway credentials looked up with a fixed id, and records the code
        /// with SaveOTP only after the gateway reports success. The response carries BRID, the
        /// mobile number that was found, and the request's SchoolCode, Username and Usertype. If
        /// the lookup returns Rcode 1 but no rows, none of the inner branches run and the default
        /// response object is returned unchanged.
        /// </summary>
        public ResponseNotificationMessageBO SendOTPByGreetingApp(NotificationMessageBO objNotificationMessageBO)
        {
            ResponseNotificationMessageBO responseNotificationMessageBO = new ResponseNotificationMessageBO();
            try
            {
                Hashtable hashtable = new Hashtable();
                string dbConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                string moibleNo = "";
                string BRID = "";
                string username = "";
                CommandExecutor cmdExecutor = new CommandExecutor(dbConnectionString, true);
                DataSet dsNotificationMessage = new DataSet();
                string[] NotificationMessagetArray = new string[] { "UserGreetingRecord" };
                string mobileNo = objNotificationMessageBO.MobileNo1;
                string Username = objNotificationMessageBO.Username;
                string SchoolCode = objNotificationMessageBO.SchoolCode;
                string Usertype = objNotificationMessageBO.Usertype;
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Username", DbType.String, objNotificationMessageBO.Username, ParameterDirection.Input);
                spParam.Add("@MobileNo1", DbType.String, objNotificationMessageBO.MobileNo1, ParameterDirection.Input);
                spParam.Add("@SchoolCode", DbType.String, objNotificationMessageBO.SchoolCode, ParameterDirection.Input);
                spParam.Add("@Usertype", DbType.String, objNotificationMessageBO.Usertype, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Loads the lookup result into a table named "UserGreetingRecord"; the same name
                // array is used again for SaveOTP below.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetMobileNoToSendGreetingAppOTP", dsNotificationMessage, NotificationMessagetArray, spParam);
                string Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                // Any Rcode other than "1" skips the send entirely and returns the lookup's own
                // code and message.
                if (Rcode == "1")
                {

                    if (dsNotificationMessage != null)
                    {

                        if (dsNotificationMessage.Tables[0].Rows.Count > 0)
                        {
                            // Only the first row is used; username, mobile number and BRID from
                            // that row go to SaveOTP.
                            username = dsNotificationMessage.Tables[0].Rows[0]["username"].ToString();
                            moibleNo = dsNotificationMessage.Tables[0].Rows[0]["MobileNo1"].ToString();
                            BRID = dsNotificationMessage.Tables[0].Rows[0]["BRID"].ToString();
                            DataTable dtSmsAPICredential = new DataTable();
                            // The credential lookup returns an empty table on any database error,
                            // which leads to the "SMS API not found" branch.
                            dtSmsAPICredential = returnSMSApiCredential(1377);
                            List<NotificationMessageBO> objNotificationMessageList;
                            if (dtSmsAPICredential.Rows.Count > 0)
                            {
                                // Always a four-digit value from GenerateOPTRandomNo, in the range
                                // 1000 to 9998.
                                int otp = GenerateOPTRandomNo();
                                SendSMS sendSMS = new SendSMS();
                                // The text is already written with percent escapes and is passed
                                // to sendMessage unchanged, unlike SendOTP, which escapes its text
                                // with Uri.EscapeDataString.
                                string message = "R/Sir/Mam,%20%0aMyGreetings%20app%20verification%20code%20is%20" + otp + ".%20%0aMGREET";
                                // The credential row must have userName, Password and senderId
                                // columns; if one is missing, the lookup throws and the call ends
                                // in the catch.
                                string result = sendSMS.sendMessage(dtSmsAPICredential.Rows[0]["userName"].ToString(), dtSmsAPICredential.Rows[0]["Password"].ToString(), moibleNo, dtSmsAPICredential.Rows[0]["senderId"].ToString(), message, "Primary");
                                int SMSStatus = 0;
                                // Success is judged only by the reply text containing "success" in
                                // any letter case; a null reply throws here and ends in the catch.
                                if (result.ToLower().Contains("success"))
                                {
                                    dsNotificationMessage = new DataSet();
                                    SMSStatus = 1;
                                    spParam = new SpParameters(RdbmsType.SqlServer);
                                    spParam.Add("@Username", DbType.String, username, ParameterDirection.Input);
                                    spParam.Add("@SchoolCode", DbType.String, objNotificationMessageBO.SchoolCode, ParameterDirection.Input);
                                    spParam.Add("@OTP", DbType.String, otp, ParameterDirection.Input);
                                    spParam.Add("@MobileNo", DbType.String, moibleNo, ParameterDirection.Input);
                                    spParam.Add("@BRID", DbType.String, BRID, ParameterDirection.Input);
                                    spParam.Add("@SMSStatus", DbType.Int16, SMSStatus, ParameterDirection.Input);
                                    spParam.Add("@SMSResponse", DbType.String, result, ParameterDirection.Input);
                                    spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                                    spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                                    // Runs on the same executor as the lookup and loads into a
                                    // fresh DataSet, so AppAccessId is read from SaveOTP's first
                                    // result set, not from the lookup.
                                    cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveOTP", dsNotificationMessage, NotificationMessagetArray, spParam);
                                    Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                                    Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                                    objNotificationMessageList = new List<NotificationMessageBO>();
                                    string AppAccessId = "";
                                    if (dsNotificationMessage != null)
                                    {

                                        if (dsNotificationMessage.Tables[0].Rows.Count > 0)
                                        {
                                            // AppAccessId stays "" if SaveOTP returns no rows.
                                            AppAccessId = dsNotificationMessage.Tables[0].Rows[0]["AppAccessId"].ToString();
                                        }
                                    }
                                    // Username and Usertype come from the request, not from the
                                    // looked-up row, while MobileNO is the number found by the
                                    // lookup.
                                    objNotificationMessageList.Add(new NotificationMessageBO()
                                    {
                                        BRID = BRID,
                                        MobileNO = moibleNo,
                                        SchoolCode = SchoolCode,
                                        Username = Username,
                                        Usertype = Usertype,
                                        AppAccessId = AppAccessId

                                    });
                                    responseNotificationMessageBO = new ResponseNotificationMessageBO();
                                    responseNotificationMessageBO.RecordCount = 0;
                                    responseNotificationMessageBO.responseMessage = "OTP sent successfully";
                                    // Code "1" is fixed once the SMS reports success; the Rcode
                                    // and Rmessage read from SaveOTP do not change the response.
                                    responseNotificationMessageBO.responseCode = "1";
                                    responseNotificationMessageBO.responseObject = objNotificationMessageList;

                                }
                                else
                                {
                                    // The gateway reply is not saved on this path, because SaveOTP
                                    // is called only after a successful send.
                                    SMSStatus = 0;
                                    Rcode = "0";
                                    Rmessage = "Message sending fail";
                                    responseNotificationMessageBO = new ResponseNotificationMessageBO();
                                    responseNotificationMessageBO.RecordCount = 0;
                                    responseNotificationMessageBO.responseMessage = Rmessage;
                                    responseNotificationMessageBO.responseCode = Rcode;
                                }
                            }
                            else
                            {
                                // Reached when the credential table has no rows, either because
                                // none are configured or because the lookup failed.
                                Rcode = "0";
                                Rmessage = "SMS API not found";
                                responseNotificationMessageBO = new ResponseNotificationMessageBO();
                                responseNotificationMessageBO.RecordCount = 0;
                                responseNotificationMessageBO.responseMessage = Rmessage;
                                responseNotificationMessageBO.responseCode = Rcode;
                            }
                        }
                    }
                }
                else
                {
                    // Passes the lookup procedure's failure code and message straight back.
                    responseNotificationMessageBO = new ResponseNotificationMessageBO();
                    responseNotificationMessageBO.RecordCount = 0;
                    responseNotificationMessageBO.responseMessage = Rmessage;
                    responseNotificationMessageBO.responseCode = Rcode;
                }

            }
            catch (Exception Ex)
            {
                responseNotificationMessageBO.RecordCount = 0;
                responseNotificationMessageBO.responseMessage = Ex.Message;
                responseNotificationMessageBO.responseCode = "0";
            }
            return responseNotificationMessageBO;
        }
        /// <summary>
        /// Same flow as SendOTPByGreetingApp, with a different lookup procedure and credential id,
        /// and it uses the gateway call that takes ApiKey and ClientId. The message is escaped with
        /// Uri.EscapeDataString, and a 10-character number gets a "91" prefix before it is sent.
        /// The prefixed number is also the one saved by SaveOTP and returned in MobileNO. Success,
        /// failure and no-credential responses are the same as in the greeting variant.
        /// </summary>
        public ResponseNotificationMessageBO SendOTP(NotificationMessageBO objNotificationMessageBO)
        {
            ResponseNotificationMessageBO responseNotificationMessageBO = new ResponseNotificationMessageBO();
            try
            {
                Hashtable hashtable = new Hashtable();
                string dbConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                string moibleNo = "";
                string BRID = "";
                string username = "";
                CommandExecutor cmdExecutor = new CommandExecutor(dbConnectionString, true);
                DataSet dsNotificationMessage = new DataSet();
                string[] NotificationMessagetArray = new string[] { "UserRecord" };
                string mobileNo = objNotificationMessageBO.MobileNo1;
                string Username = objNotificationMessageBO.Username;
                string SchoolCode = objNotificationMessageBO.SchoolCode;
                string Usertype = objNotificationMessageBO.Usertype;
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Username", DbType.String, objNotificationMessageBO.Username, ParameterDirection.Input);
                spParam.Add("@MobileNo1", DbType.String, objNotificationMessageBO.MobileNo1, ParameterDirection.Input);
                spParam.Add("@SchoolCode", DbType.String, objNotificationMessageBO.SchoolCode, ParameterDirection.Input);
                spParam.Add("@Usertype", DbType.String, objNotificationMessageBO.Usertype, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is given schema-qualified with brackets, and its first result
                // set is loaded as "UserRecord".
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetMobileNoToSendOTPby20may]", dsNotificationMessage, NotificationMessagetArray, spParam);
                string Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                if (Rcode == "1")
                {

                    if (dsNotificationMessage != null)
                    {

                        if (dsNotificationMessage.Tables[0].Rows.Count > 0)
                        {
                            username = dsNotificationMessage.Tables[0].Rows[0]["username"].ToString();
                            moibleNo = dsNotificationMessage.Tables[0].Rows[0]["MobileNo1"].ToString();
                            BRID = dsNotificationMessage.Tables[0].Rows[0]["BRID"].ToString();
                            // Convert.ToInt32 throws if the row's BranchId is DBNull, which ends
                            // the call in the catch before any SMS is sent.
                            int BranchId = Convert.ToInt32(dsNotificationMessage.Tables[0].Rows[0]["BranchId"]);
                            DataTable dtSmsAPICredential = new DataTable();
                            // The gateway credentials come from a fixed id, not from the BranchId
                            // read above.
                            dtSmsAPICredential = returnSMSApiCredential(1724);
                            List<NotificationMessageBO> objNotificationMessageList;
                            if (dtSmsAPICredential.Rows.Count > 0)
                            {
                                int otp = GenerateOPTRandomNo();
                                SendSMS sendSMS = new SendSMS();
                                // EscapeDataString percent-encodes the whole text, so each space
                                // becomes %20 and each newline becomes %0A before it reaches the
                                // gateway.
                                string message = System.Uri.EscapeDataString("R/Sir/Mam, \nYour verification code is " + otp + ". \nRegards \nPTCERP");
                                // Only an exact length of 10 gets the prefix; for example, a
                                // 10-character number becomes 12 characters starting with "91",
                                // and a number that already has 12 characters is left unchanged.
                                if (moibleNo.Length == 10)
                                {
                                    moibleNo = "91" + moibleNo;
                                }
                                // The credential row for this path must have ApiKey, ClientId and
                                // senderId columns; the last two arguments are fixed at "Primary"
                                // and 0.
                                string result = sendSMS.sendMessage2(dtSmsAPICredential.Rows[0]["ApiKey"].ToString(), dtSmsAPICredential.Rows[0]["ClientId"].ToString(), dtSmsAPICredential.Rows[0]["senderId"].ToString(), moibleNo, message, "Primary", 0);
                                int SMSStatus = 0;
                                // Compared case-insensitively on the reply text; anything without
                                // "success" counts as a failed send and nothing is stored.
                                if (result.ToLower().Contains("success"))
                                {
                                    dsNotificationMessage = new DataSet();
                                    SMSStatus = 1;
                                    spParam = new SpParameters(RdbmsType.SqlServer);
                                    spParam.Add("@Username", DbType.String, username, ParameterDirection.Input);
                                    spParam.Add("@SchoolCode", DbType.String, objNotificationMessageBO.SchoolCode, ParameterDirection.Input);
                                    spParam.Add("@OTP", DbType.String, otp, ParameterDirection.Input);
                                    spParam.Add("@MobileNo", DbType.String, moibleNo, ParameterDirection.Input);
                                    spParam.Add("@BRID", DbType.String, BRID, ParameterDirection.Input);
                                    spParam.Add("@SMSStatus", DbType.Int16, SMSStatus, ParameterDirection.Input);
                                    spParam.Add("@SMSResponse", DbType.String, result, ParameterDirection.Input);
                                    spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                                    spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                                    // The stored mobile number is the possibly prefixed value, so
                                    // a later IsOTPValid check sees that same form only if the
                                    // caller supplies it.
                                    cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveOTP", dsNotificationMessage, NotificationMessagetArray, spParam);
                                    Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                                    Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                                    objNotificationMessageList = new List<NotificationMessageBO>();
                                    string AppAccessId = "";
                                    if (dsNotificationMessage != null)
                                    {

                                        if (dsNotificationMessage.Tables[0].Rows.Count > 0)
                                        {
                                            AppAccessId = dsNotificationMessage.Tables[0].Rows[0]["AppAccessId"].ToString();
                                        }
                                    }
                                    // As in the greeting variant, the identity fields come from
                                    // the request, except MobileNO, which is the possibly prefixed
                                    // lookup number.
                                    objNotificationMessageList.Add(new NotificationMessageBO()
                                    {
                                        BRID = BRID,
                                        MobileNO = moibleNo,
                                        SchoolCode = SchoolCode,
                                        Username = Username,
                                        Usertype = Usertype,
                                        AppAccessId = AppAccessId

                                    });
                                    responseNotificationMessageBO = new ResponseNotificationMessageBO();
                                    responseNotificationMessageBO.RecordCount = 0;
                                    responseNotificationMessageBO.responseMessage = "OTP sent successfully";
                                    // Fixed at "1" after a successful send, whatever SaveOTP
                                    // returned in its outputs.
                                    responseNotificationMessageBO.responseCode = "1";
                                    responseNotificationMessageBO.responseObject = objNotificationMessageList;

                                }
                                else
                                {
                                    // A failed send overwrites Rcode and Rmessage locally and
                                    // returns them without calling SaveOTP.
                                    SMSStatus = 0;
                                    Rcode = "0";
                                    Rmessage = "Message sending fail";
                                    responseNotificationMessageBO = new ResponseNotificationMessageBO();
                                    responseNotificationMessageBO.RecordCount = 0;
                                    responseNotificationMessageBO.responseMessage = Rmessage;
                                    responseNotificationMessageBO.responseCode = Rcode;
                                }
                            }
                            else
                            {
                                Rcode = "0";
                                Rmessage = "SMS API not found";
                                responseNotificationMessageBO = new ResponseNotificationMessageBO();
                                responseNotificationMessageBO.RecordCount = 0;
                                responseNotificationMessageBO.responseMessage = Rmessage;
                                responseNotificationMessageBO.responseCode = Rcode;
                            }
                        }
                    }
                }
                else
                {
                    responseNotificationMessageBO = new ResponseNotificationMessageBO();
                    responseNotificationMessageBO.RecordCount = 0;
                    responseNotificationMessageBO.responseMessage = Rmessage;
                    responseNotificationMessageBO.responseCode = Rcode;
                }

            }
            catch (Exception Ex)
            {
                responseNotificationMessageBO.RecordCount = 0;
                responseNotificationMessageBO.responseMessage = Ex.Message;
                responseNotificationMessageBO.responseCode = "0";
            }
            return responseNotificationMessageBO;
        }

        /// <summary>
        /// Sends an OTP straight to the mobile number in the request, with no user lookup, using
        /// the gateway credentials for a fixed id. On a successful send it calls SaveOTP with an
        /// empty username and BRID, and returns the number, the request's SchoolCode and the
        /// AppAccessId from SaveOTP. If the send fails or no credentials are found, it returns code
        /// "0"; exceptions are handled the same way.
        /// </summary>
        public ResponseNotificationMessageBO SendOTPBranchWise(NotificationMessageBO objNotificationMessageBO)
        {
            ResponseNotificationMessageBO responseNotificationMessageBO = new ResponseNotificationMessageBO();
            try
            {
                Hashtable hashtable = new Hashtable();
                string dbConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                // The request's MobileNo1 is used exactly as given; unlike SendOTP, no country
                // prefix is added.
                string moibleNo = objNotificationMessageBO.MobileNo1;
                string BRID = "";
                string username = "";
                CommandExecutor cmdExecutor = new CommandExecutor(dbConnectionString, true);
                DataSet dsNotificationMessage = new DataSet();
                string[] NotificationMessagetArray = new string[] { "UserRecord" };
                string mobileNo = objNotificationMessageBO.MobileNo1;
                string SchoolCode = objNotificationMessageBO.SchoolCode;
                int BranchId = objNotificationMessageBO.BranchId;
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                string Rcode = "0";
                string Rmessage = "";
                DataTable dtSmsAPICredential = new DataTable();
                // The fixed id passed here chooses which credential row is used; the request's
                // BranchId does not affect it.
                dtSmsAPICredential = returnSMSApiCredential(166);
                List<NotificationMessageBO> objNotificationMessageList;
                if (dtSmsAPICredential.Rows.Count > 0)
                {
                    int otp = GenerateOPTRandomNo();
                    SendSMS sendSMS = new SendSMS();
                    // Pre-encoded with %20 in place of spaces, as sendMessage expects in the
                    // greeting variant.
                    string message = "R/Sir/Mam,%20Your%20verification%20code%20is%20" + otp + ".%20Regards%20PTCERP";
                    string result = sendSMS.sendMessage(dtSmsAPICredential.Rows[0]["userName"].ToString(), dtSmsAPICredential.Rows[0]["Password"].ToString(), moibleNo, dtSmsAPICredential.Rows[0]["senderId"].ToString(), message, "Primary");
                    int SMSStatus = 0;
                    if (result.ToLower().Contains("success"))
                    {
                        dsNotificationMessage = new DataSet();
                        SMSStatus = 1;
                        spParam = new SpParameters(RdbmsType.SqlServer);
                        // username and BRID are still the empty strings set at the top, so SaveOTP
                        // always receives "" for both from this method.
                        spParam.Add("@Username", DbType.String, username, ParameterDirection.Input);
                        spParam.Add("@SchoolCode", DbType.String, objNotificationMessageBO.SchoolCode, ParameterDirection.Input);
                        spParam.Add("@OTP", DbType.String, otp, ParameterDirection.Input);
                        spParam.Add("@MobileNo", DbType.String, moibleNo, ParameterDirection.Input);
                        spParam.Add("@BRID", DbType.String, BRID, ParameterDirection.Input);
                        spParam.Add("@SMSStatus", DbType.Int16, SMSStatus, ParameterDirection.Input);
                        spParam.Add("@SMSResponse", DbType.String, result, ParameterDirection.Input);
                        spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                        cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveOTP", dsNotificationMessage, NotificationMessagetArray, spParam);
                        Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                        Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                        objNotificationMessageList = new List<NotificationMessageBO>();
                        string AppAccessId = "";
                        if (dsNotificationMessage != null)
                        {

                            if (dsNotificationMessage.Tables[0].Rows.Count > 0)
                            {
                                AppAccessId = dsNotificationMessage.Tables[0].Rows[0]["AppAccessId"].ToString();
                            }
                        }
                        // Username and Usertype are returned as empty strings because this path
                        // never identifies a user.
                        objNotificationMessageList.Add(new NotificationMessageBO()
                        {
                            BRID = BRID,
                            MobileNO = moibleNo,
                            SchoolCode = SchoolCode,
                            Username = "",
                            Usertype = "",
                            AppAccessId = AppAccessId

                        });
                        responseNotificationMessageBO = new ResponseNotificationMessageBO();
                        responseNotificationMessageBO.RecordCount = 0;
                        responseNotificationMessageBO.responseMessage = "OTP sent successfully";
                        responseNotificationMessageBO.responseCode = "1";
                        responseNotificationMessageBO.responseObject = objNotificationMessageList;

                    }
                    else
                    {
                        // The gateway reply is dropped on failure; only the fixed "Message sending
                        // fail" text reaches the caller.
                        SMSStatus = 0;
                        Rcode = "0";
                        Rmessage = "Message sending fail";
                        responseNotificationMessageBO = new ResponseNotificationMessageBO();
                        responseNotificationMessageBO.RecordCount = 0;
                        responseNotificationMessageBO.responseMessage = Rmessage;
                        responseNotificationMessageBO.responseCode = Rcode;
                    }
                }
                else
                {
                    // An empty credential table, including one left empty by a swallowed database
                    // error, ends here.
                    Rcode = "0";
                    Rmessage = "SMS API not found";
                    responseNotificationMessageBO = new ResponseNotificationMessageBO();
                    responseNotificationMessageBO.RecordCount = 0;
                    responseNotificationMessageBO.responseMessage = Rmessage;
                    responseNotificationMessageBO.responseCode = Rcode;
                }

            }
            catch (Exception Ex)
            {
                responseNotificationMessageBO.RecordCount = 0;
                responseNotificationMessageBO.responseMessage = Ex.Message;
                responseNotificationMessageBO.responseCode = "0";
            }
            return responseNotificationMessageBO;
        }
        /// <summary>
        /// Returns a four-digit code taken from the platform's cryptographic random generator.
        /// </summary>
        public int GenerateOPTRandomNo()
        {
            int _min = 1000;
            int _max = 9999;
            using (RandomNumberGenerator _rdm = RandomNumberGenerator.Create())
            {
                byte[] randomBytes = new byte[4];
                _rdm.GetBytes(randomBytes);
                uint randomValue = BitConverter.ToUInt32(randomBytes, 0);
                // The modulus is 9999 − 1000 = 8999, so the remainder is 0 to 8998 and the result
                // is 1000 to 9998; for example, a raw value of 9000 gives 9000 % 8999 = 1, and the
                // code is 1001.
                return _min + (int)(randomValue % (uint)(_max - _min));
            }
        }

        /// <summary>
        /// Loads gateway credential rows for the given id from RALVINEX.prGetSMSApiCredential. Any
        /// exception is swallowed and an empty, column-less table is returned, so callers see
        /// Rows.Count of 0 and report "SMS API not found".
        /// </summary>
        private DataTable returnSMSApiCredential(int BranchId)
        {
            DataTable dtSmsApiCredential = new DataTable();
            try
            {
                Hashtable hashtable = new Hashtable();
                string dbConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                CommandExecutor cmdExecutor;
                cmdExecutor = new CommandExecutor(dbConnectionString, true);
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                spParam.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                // The returned table must have the column names each caller reads: userName,
                // Password and senderId for sendMessage, or ApiKey, ClientId and senderId for
                // sendMessage2.
                dtSmsApiCredential = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.prGetSMSApiCredential", spParam);
            }
            catch (Exception)
            {
            }
            // Still the empty table created at the start if the query threw.
            return dtSmsApiCredential;
        }
        /// <summary>
        /// The methods above declare local lists with this same name, which hide this field inside
        /// them; because _getInstance hands out one shared object, anything placed in this field is
        /// seen by every caller.
        /// </summary>
        public List<NotificationMessageBO> objNotificationMessageList = new List<NotificationMessageBO>();
    }
}
