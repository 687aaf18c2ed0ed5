/*
 * Sends SMS messages and mobile-app push notifications to lists of students, staff, parents or
 * quiz recipients held in DataTables, and reports an outcome for each recipient. Public entry
 * points pick a channel and call private senders, which load credentials and device keys through
 * stored procedures, hand the work to SendSMS, and write each recipient's result back into the
 * caller's rows by matching ids. The SMS and notification senders return a two-table DataSet: the
 * recipient rows, then a one-row Response/Message status table. Each database call builds its own
 * CommandExecutor from the connection string in application state, so these methods need an active
 * ASP.NET request.
 */
using System;
using System.Collections;
using System.Data;
using System.Net.Mail;
using System.Web;
using dal;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Keeps no fields. Each call works only on its arguments and on fresh stored-procedure reads.
    /// Most methods write results straight into the DataRows they are given, so callers should
    /// expect their input tables to change.
    /// </summary>
    public class CommonSMSFunction
    {
        /// <summary>
        /// Dispatches on actionResult: 'sms' sends text messages, 'app' sends student push
        /// notifications, 'both' sends SMS and then notifications, and any other value sends
        /// nothing. The result has two tables: the recipient rows with SMSResponse/SentSMS and
        /// NotificationResponse/sentNotification filled where a channel ran, then a response table.
        /// studentRecord must already have StudentId and those result columns, because the senders
        /// assign into them rather than adding them.
        /// </summary>
        public DataSet SendSMSAndNotification(DataTable studentRecord,string composeSMSOption, string pageName,string actionResult,int BranchId,string PageName1,string PageURL)
        {
            DataTable SMSdataTable = new DataTable();
            DataTable notificationDataTable = new DataTable();
            DataSet resultDataSet = new DataSet();
            DataTable myResponseTable = new DataTable();
            // actionResult is lowered before each comparison, so 'SMS' and 'Sms' both match. A
            // null actionResult throws here, before any sending starts.
            if(actionResult.ToLower()=="sms")
            {
                resultDataSet = sendSMS(studentRecord,composeSMSOption, pageName, BranchId);
                // sendSMS adds its status table at index 1 after its try/catch on every path, so
                // Tables[1] exists whenever Tables[0] does.
                if(resultDataSet.Tables.Count > 0)
                {
                    SMSdataTable = resultDataSet.Tables[0];myResponseTable = resultDataSet.Tables[1];
                }
            }
            else if(actionResult.ToLower()=="app")
            {
                //For sending notification
                resultDataSet = sendNotification(studentRecord, PageName1, PageURL);
                if(resultDataSet.Tables.Count > 0)
                {
                    // Both branches keep the same tables. Clone copies only the Response and
                    // Message columns of sendNotification's status table, not its row, so for
                    // 'app' the caller gets a response table with those columns and no rows.
                    if (resultDataSet.Tables[0].Rows.Count > 0)
                    {
                        string masterResponse = resultDataSet.Tables[1].Rows[0]["Response"].ToString();
                        notificationDataTable = resultDataSet.Tables[0];
                        myResponseTable = new DataTable();
                        myResponseTable = resultDataSet.Tables[1].Clone();
                    }
                    else
                    {
                        notificationDataTable = resultDataSet.Tables[0];
                        myResponseTable = new DataTable();
                        myResponseTable = resultDataSet.Tables[1].Clone();
                    }
                }
            }
            else if(actionResult.ToLower()=="both")
            {
                // For 'both', the SMS result decides the response table, and the notification pass
                // below only contributes recipient rows.
                myResponseTable = new DataTable();
                //for sending sms
                resultDataSet = sendSMS(studentRecord,composeSMSOption, pageName, BranchId);
                if (resultDataSet.Tables.Count > 0)
                {
                    SMSdataTable = resultDataSet.Tables[0];
                    myResponseTable = resultDataSet.Tables[1];
                }

                //for Notification
                resultDataSet = new DataSet();
                resultDataSet = sendNotification(studentRecord, PageName1, PageURL);
                // The notification table is kept only when it has more than one row. With a single
                // recipient, notificationDataTable stays empty, but sendNotification has already
                // written that recipient's notification fields into studentRecord in place.
                if (resultDataSet.Tables.Count > 0 && resultDataSet.Tables[0].Rows.Count>1)
                {
                    string masterResponse = resultDataSet.Tables[1].Rows[0]["Response"].ToString();
                    notificationDataTable = resultDataSet.Tables[0];
                    // myResponseTable was assigned a table above, so this test fails and the SMS
                    // status row stays what the caller gets back.
                    if (myResponseTable==null)
                    {
                        myResponseTable = resultDataSet.Tables[1].Clone();
                    }
                }
            }
            DataTable myResultDataTable = new DataTable();
            DataTable returnDataTable = new DataTable();
            resultDataSet = new DataSet();
            DataSet returnDataSet = new DataSet();
            
            // Decides what becomes table 0. Example: actionResult 'email' leaves both tables
            // empty, so studentRecord itself is returned with a response table that has no
            // columns. 'sms' with rows from sendSMS yields a merged copy plus the one-row SMS
            // status table.
            if (SMSdataTable.Rows.Count > 0 || notificationDataTable.Rows.Count>0)
            {
                // mergeSMSandNotificationRecord writes SMS results into studentRecord and returns
                // that same table. Copy gives a detached table the new DataSet can own, since a
                // DataTable belongs to at most one DataSet.
                myResultDataTable = mergeSMSandNotificationRecord(studentRecord, SMSdataTable, notificationDataTable).Copy();
                returnDataSet.Tables.Add(myResultDataTable);
                returnDataTable = new DataTable();
                // Copy keeps the rows of the response table, unlike the Clone used for 'app', so
                // the SMS status row survives into the result.
                returnDataTable = myResponseTable.Copy();
                returnDataSet.Tables.Add(returnDataTable);
            }
            else
            {
                myResultDataTable = studentRecord.Copy();
                // Here the caller's own table object becomes table 0, not the copy just made, so
                // later edits to the returned table are edits to studentRecord.
                returnDataSet.Tables.Add(studentRecord);
                returnDataTable = new DataTable();
                returnDataTable = myResponseTable.Copy();
                returnDataSet.Tables.Add(returnDataTable);
            }
            return returnDataSet;
        }

        /// <summary>
        /// Same dispatch and result shape as SendSMSAndNotification. Only the 'app' branch differs:
        /// it reads device keys through sendStaffNotification. The rows still need a StudentId
        /// column, whose ids the staff lookup compares against its EnrollmentNo column.
        /// </summary>
        public DataSet SendStaffSMSAndNotification(DataTable studentRecord, string composeSMSOption, string pageName, string actionResult, int BranchId, string PageName1, string PageURL)
        {
            DataTable SMSdataTable = new DataTable();
            DataTable notificationDataTable = new DataTable();
            DataSet resultDataSet = new DataSet();
            DataTable myResponseTable = new DataTable();
            if (actionResult.ToLower() == "sms")
            {
                resultDataSet = sendSMS(studentRecord, composeSMSOption, pageName, BranchId);
                if (resultDataSet.Tables.Count > 0)
                {
                    SMSdataTable = resultDataSet.Tables[0]; myResponseTable = resultDataSet.Tables[1];
                }
            }
            else if (actionResult.ToLower() == "app")
            {
                //For sending notification
                resultDataSet = sendStaffNotification(studentRecord, PageName1, PageURL);
                if (resultDataSet.Tables.Count > 0)
                {
                    // Both branches assign the same tables. The status row is dropped by Clone, as
                    // in the student method.
                    if (resultDataSet.Tables[0].Rows.Count > 0)
                    {
                        string masterResponse = resultDataSet.Tables[1].Rows[0]["Response"].ToString();
                        notificationDataTable = resultDataSet.Tables[0];
                        myResponseTable = new DataTable();
                        myResponseTable = resultDataSet.Tables[1].Clone();
                    }
                    else
                    {
                        notificationDataTable = resultDataSet.Tables[0];
                        myResponseTable = new DataTable();
                        myResponseTable = resultDataSet.Tables[1].Clone();
                    }
                }
            }
            else if (actionResult.ToLower() == "both")
            {
                myResponseTable = new DataTable();
                //for sending sms
                resultDataSet = sendSMS(studentRecord, composeSMSOption, pageName, BranchId);
                if (resultDataSet.Tables.Count > 0)
                {
                    SMSdataTable = resultDataSet.Tables[0];
                    myResponseTable = resultDataSet.Tables[1];
                }

                //for Notification
                resultDataSet = new DataSet();
                // 'both' sends notifications through sendNotification, the student path used by
                // SendSMSAndNotification, not through sendStaffNotification as the 'app' branch
                // does.
                resultDataSet = sendNotification(studentRecord, PageName1, PageURL);
                // As in the student method, a notification table with only one row is not kept;
                // its row results are still in studentRecord.
                if (resultDataSet.Tables.Count > 0 && resultDataSet.Tables[0].Rows.Count > 1)
                {
                    string masterResponse = resultDataSet.Tables[1].Rows[0]["Response"].ToString();
                    notificationDataTable = resultDataSet.Tables[0];
                    if (myResponseTable == null)
                    {
                        myResponseTable = resultDataSet.Tables[1].Clone();
                    }
                }
            }
            DataTable myResultDataTable = new DataTable();
            DataTable returnDataTable = new DataTable();
            resultDataSet = new DataSet();
            DataSet returnDataSet = new DataSet();

            // Same selection as in SendSMSAndNotification: a merged copy when either channel
            // returned rows, otherwise the caller's own table.
            if (SMSdataTable.Rows.Count > 0 || notificationDataTable.Rows.Count > 0)
            {
                myResultDataTable = mergeSMSandNotificationRecord(studentRecord, SMSdataTable, notificationDataTable).Copy();
                returnDataSet.Tables.Add(myResultDataTable);
                returnDataTable = new DataTable();
                returnDataTable = myResponseTable.Copy();
                returnDataSet.Tables.Add(returnDataTable);
            }
            else
            {
                myResultDataTable = studentRecord.Copy();
                returnDataSet.Tables.Add(studentRecord);
                returnDataTable = new DataTable();
                returnDataTable = myResponseTable.Copy();
                returnDataSet.Tables.Add(returnDataTable);
            }
            return returnDataSet;
        }
        //function to send sms
        private DataSet sendSMS(DataTable studentRecord, string composeSMSOption, string pageName, int BranchId)
        {
            // Sends one SMS per eligible row and returns two tables: the rows that were
            // considered, with SMSResponse and SentSMS set, and one Response/Message row holding
            // 's' on success or 'f' on failure. The branch's credential row gates everything.
            // Without it, every input row is marked unsent. If any of tokenKey, senderId, userName
            // or Password is blank, nothing is sent and table 0 comes back empty.
            DataTable SMSApiDetail = new DataTable();
            SMSApiDetail = returnSMSApiCredential(BranchId);
            DataTable returnStudentRecord = new DataTable();
            string responseMasterColor = "";
            string responseMasterMessage = "";
            DataTable myResponseTable = new DataTable();
            // The status table has two string columns and gets exactly one row at the end,
            // whichever path was taken.
            myResponseTable.Columns.Add("Response");
            myResponseTable.Columns.Add("Message");
            SendSMS sendSMSObj = new SendSMS();
            string senderId = "";
            string baseURL = "";
            string cId = "";
            System.Data.DataSet returnDataset = new System.Data.DataSet();
            // An exception that escapes the per-row handler lands in the outer catch. That catch
            // sets the status but leaves returnStudentRecord as it was, possibly still the empty
            // table created above.
            try
            {
                if (SMSApiDetail.Rows.Count>0)
                {
                    // Only the first credential row is read. The ApiKey column's value is what
                    // gets passed to sendMessage2 as the base URL.
                    string tokenKey = SMSApiDetail.Rows[0]["tokenKey"].ToString();
                    senderId = SMSApiDetail.Rows[0]["senderId"].ToString();
                    string userName = SMSApiDetail.Rows[0]["userName"].ToString();
                    string passwrd = SMSApiDetail.Rows[0]["Password"].ToString();
                    cId= SMSApiDetail.Rows[0]["ClientId"].ToString();
                    baseURL = SMSApiDetail.Rows[0]["ApiKey"].ToString();
                    // tokenKey, userName and Password are only checked for being non-empty. The
                    // send call itself receives baseURL, ClientId, senderId, the number, the text,
                    // composeSMSOption and BranchId.
                    if (tokenKey != "" && senderId != "" && userName != "" && passwrd != "")//allowed sms if token key,senderid userName and password are not empty in database otherwise give error
                    {
                        // The filter may return studentRecord itself or a new table of copied
                        // rows. Results written below therefore land either in the caller's rows
                        // or in copies, which mergeSMSandNotificationRecord later copies back by
                        // StudentId.
                        returnStudentRecord = ReturnStudentRecordBaseOnSMSorNotificationSetting(studentRecord, "sms", pageName);
                        if (returnStudentRecord.Rows.Count > 0)//sending sms if admin want to send sms(if admin select all menu) otherwise wont send sms
                        {
                            foreach (DataRow dr in returnStudentRecord.Rows)
                            {
                                try
                                {
                                    string mob = "";
                                    string message = "";
                                    // A row is sent only when both MobileNo1 and the prepared
                                    // SentMessageTemplate text are non-empty. Otherwise it is
                                    // marked unsent without calling the gateway.
                                    if (dr["MobileNo1"].ToString() != "" && dr["SentMessageTemplate"].ToString() != "")//if mobile no is not empty then sending sms
                                    {
                                        mob = dr["MobileNo1"].ToString();
                                        message = dr["SentMessageTemplate"].ToString();
                                        string response = sendSMSObj.sendMessage2(baseURL, cId, senderId, mob, message, composeSMSOption, BranchId);
                                        dr["SMSResponse"] = response;
                                        // Success is judged by finding 'success' in the gateway
                                        // reply, in any case. A reply such as 'Message SUCCESS id
                                        // 42' sets SentSMS to '1'; an empty reply or any other
                                        // text sets '0'. The raw reply is kept in SMSResponse
                                        // either way.
                                        if (response.ToLower().Contains("success"))
                                        {
                                            dr["SentSMS"] = "1";
                                        }
                                        else
                                        {
                                            dr["SentSMS"] = "0";
                                        }
                                    }
                                    else
                                    {
                                        dr["SMSResponse"] = "Mobile No. Not Exist";
                                        dr["SentSMS"] = "0";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure on one row is recorded as that row's SMSResponse
                                    // and does not stop the remaining rows.
                                    dr["SMSResponse"] = ex.Message;
                                    dr["SentSMS"] = "0";
                                }
                            }
                            // The status reports success once the loop has run, even if every row
                            // failed. Per-row outcomes are only in SentSMS.
                            responseMasterColor = "s";
                            responseMasterMessage = "SMS Sent Successfully";
                        }
                        else
                        {
                            // When the filter leaves no rows, every input row is marked unsent and
                            // the input table itself becomes table 0, so callers still see one
                            // result per recipient.
                            foreach (DataRow dr in studentRecord.Rows)
                            {
                                dr["SMSResponse"] = "Student has not taken SMS";
                                dr["SentSMS"] = "0";
                            }
                            responseMasterColor = "f";
                            responseMasterMessage = "Student hase not permission to send sms(Database Setting)";
                            returnStudentRecord = studentRecord;
                        }
                    }
                    else
                    {
                        // Blank credential fields mark no rows and leave returnStudentRecord
                        // empty. In 'sms' mode the dispatcher then finds no SMS rows and returns
                        // studentRecord unchanged.
                        responseMasterColor = "f";
                        responseMasterMessage = "Some of SMS API Field Not Found";
                    }
                }
                else
                {
                    // An empty credential result is reported as a missing API setup. This includes
                    // the empty table returnSMSApiCredential yields after a database error.
                    foreach (DataRow dr in studentRecord.Rows)
                    {
                        dr["SMSResponse"] = "SMS API Not Found. Please Check SMS API First";
                        dr["SentSMS"] = "0";
                    }
                    responseMasterColor = "f";
                    responseMasterMessage = "SMS API Not Found. Please Check SMS API First";
                    returnStudentRecord = studentRecord;
                }
            }
            catch (Exception)
            {
                responseMasterColor = "f";
                responseMasterMessage = "Exception while connecting database";
            }
            returnDataset = new DataSet();
            // Copy detaches the rows from studentRecord or from its filtered clone, so later
            // writes to the returned table do not reach the caller's rows.
            returnDataset.Tables.Add(returnStudentRecord.Copy());
            myResponseTable.Rows.Add(responseMasterColor,responseMasterMessage);
            returnDataset.Tables.Add(myResponseTable.Copy());
            return returnDataset;
        }

        //returning sms api credential
        private DataTable returnSMSApiCredential(int BranchId)
        {
            // Loads the SMS gateway settings for one branch through RALVINEX.prGetSMSApiCredential
            // with @BranchId. Any exception, including a missing request context or Setting entry,
            // is swallowed and a table with no columns or rows is returned, which sendSMS reads as
            // 'API not found'.
            DataTable APIDetail = new DataTable();
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string comes from the 'Setting' hashtable in application state,
                // so this only works while HttpContext.Current is set; every other database call
                // in this class reads it the same way.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                spParams.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                APIDetail = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.prGetSMSApiCredential", spParams);
            }
            catch (Exception)
            {
            }
            return APIDetail;
        }

        //function to send notification
        private DataSet sendNotification(DataTable studentRecord,string PageName, string PageURL)
        {
            // Sends push notifications to students. It loads the app credential, fetches device
            // keys for every input StudentId, hands them to SendSMS.ReturnNotificationSentRecord,
            // and copies each student's response and sentNotification back into studentRecord in
            // place. Every input row is offered; no UsedApp filtering is applied. Table 0 is a
            // copy of the full input and table 1 holds one Response/Message row.
            DataTable appCredentialDt = new DataTable();
            appCredentialDt = returnAPPCredential();
            string responseMasterColor = "";
            string responseMasterMessage = "";
            DataTable myResponseTable = new DataTable();
            myResponseTable.Columns.Add("Response");
            myResponseTable.Columns.Add("Message");
            DataTable returnDataTable = new DataTable();
            SendSMS sendSMSObj = new SendSMS();
            System.Data.DataSet returnDataset;
            try
            {
                // Only the presence of a credential row is checked here; the whole credential
                // table is passed on to the sender.
                if (appCredentialDt.Rows.Count > 0)
                {
                    string appSenderId = appCredentialDt.Rows[0]["AppSenderId"].ToString();
                    string appSenderAuthKey = appCredentialDt.Rows[0]["AppSenderAuthKey"].ToString();
                    // The device-key lookup runs inside the try, so a database failure there
                    // becomes the 'Exception while connecting database' status rather than an
                    // exception for the caller.
                    returnDataTable = returnStudentNotificationLIst(studentRecord);
                    if (returnDataTable.Rows.Count > 0)
                    {
                        returnDataTable = sendSMSObj.ReturnNotificationSentRecord(returnDataTable, PageName, PageURL, appCredentialDt);
                        if (returnDataTable.Rows.Count > 0)
                        {
                            // Matching is a nested scan of input rows against sent records,
                            // stopping at the first record with the same StudentId. Students
                            // without a device key keep whatever NotificationResponse and
                            // sentNotification values they came in with.
                            foreach (DataRow dr in studentRecord.Rows)
                            {
                                foreach (DataRow dr1 in returnDataTable.Rows)
                                {
                                    if (dr["StudentId"].ToString() == dr1["StudentId"].ToString())
                                    {
                                        dr["NotificationResponse"] = dr1["response"].ToString();
                                        dr["sentNotification"] = dr1["sentNotification"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // The success status is set whenever credentials exist, including when no
                    // student had a device key and nothing was sent.
                    responseMasterColor = "S";
                    responseMasterMessage = "Notification Sent successfully";
                }
                else
                {
                    // Without a credential row, every student is marked unsent with a fixed
                    // explanation.
                    foreach (DataRow dr in studentRecord.Rows)
                    { 
                        dr["NotificationResponse"] = "App Notification Setting Not Found";
                        dr["sentNotification"] = "0";
                    }
                    responseMasterColor = "f";
                    responseMasterMessage = "App Notification Record Not Found"; 
                }
            }
            catch (Exception)
            {
                responseMasterColor = "f";
                responseMasterMessage = "Exception while connecting database";
            }
            returnDataset = new DataSet();
            // Copy snapshots studentRecord after the in-place writes, so table 0 carries the
            // notification results and studentRecord keeps them too.
            returnDataset.Tables.Add(studentRecord.Copy());
            myResponseTable.Rows.Add(responseMasterColor, responseMasterMessage);
            returnDataset.Tables.Add(myResponseTable.Copy());
            return returnDataset;
        }

        //funciton to send notifiction to staff
        private DataSet sendStaffNotification(DataTable studentRecord, string PageName, string PageURL)
        {
            // Same flow as sendNotification, but device keys come from
            // returnStaffNotificationLIst, which looks staff up by the ids held in the StudentId
            // column. Sent records are matched back on a StudentId column, so the sender's result
            // table has to expose one for the lookup below to work.
            DataTable appCredentialDt = new DataTable();
            appCredentialDt = returnAPPCredential();
            string responseMasterColor = "";
            string responseMasterMessage = "";
            DataTable myResponseTable = new DataTable();
            myResponseTable.Columns.Add("Response");
            myResponseTable.Columns.Add("Message");
            DataTable returnDataTable = new DataTable();
            SendSMS sendSMSObj = new SendSMS();
            System.Data.DataSet returnDataset;
            try
            {
                if (appCredentialDt.Rows.Count > 0)
                {
                    string appSenderId = appCredentialDt.Rows[0]["AppSenderId"].ToString();
                    string appSenderAuthKey = appCredentialDt.Rows[0]["AppSenderAuthKey"].ToString();
                    returnDataTable = returnStaffNotificationLIst(studentRecord);
                    if (returnDataTable.Rows.Count > 0)
                    {
                        returnDataTable = sendSMSObj.ReturnNotificationSentRecord(returnDataTable, PageName, PageURL, appCredentialDt);
                        if (returnDataTable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in studentRecord.Rows)
                            {
                                foreach (DataRow dr1 in returnDataTable.Rows)
                                {
                                    // Rows are matched on StudentId here, while
                                    // returnStaffNotificationLIst matched the same ids against
                                    // EnrollmentNo when attaching titles.
                                    if (dr["StudentId"].ToString() == dr1["StudentId"].ToString())
                                    {
                                        dr["NotificationResponse"] = dr1["response"].ToString();
                                        dr["sentNotification"] = dr1["sentNotification"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // As in sendNotification, success is reported whenever a credential row
                    // exists, whether or not any device key was found.
                    responseMasterColor = "S";
                    responseMasterMessage = "Notification Sent successfully";
                }
                else
                {
                    foreach (DataRow dr in studentRecord.Rows)
                    {
                        dr["NotificationResponse"] = "App Notification Setting Not Found";
                        dr["sentNotification"] = "0";
                    }
                    responseMasterColor = "f";
                    responseMasterMessage = "App Notification Record Not Found";
                }
            }
            catch (Exception)
            {
                responseMasterColor = "f";
                responseMasterMessage = "Exception while connecting database";
            }
            returnDataset = new DataSet();
            returnDataset.Tables.Add(studentRecord.Copy());
            myResponseTable.Rows.Add(responseMasterColor, responseMasterMessage);
            returnDataset.Tables.Add(myResponseTable.Copy());
            return returnDataset;
        }

        //function to get app Credential
        private DataTable returnAPPCredential()
        {
            // Reads the app notification settings from RALVINEX.getAppSetting with no parameters.
            // Callers use AppSenderId and AppSenderAuthKey from its first row. Errors are
            // swallowed and give an empty table, which callers report as 'App Notification Setting
            // Not Found' on every row.
            DataTable appCredentialDt = new DataTable();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                appCredentialDt = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.getAppSetting");
            }
            catch (Exception)
            {
            }
            return appCredentialDt;
        }

        //function to check whether permission is given for the page to send sms
        private bool checkPagewiseSMSAllowed(string SMSTypeMaster)
        {
            // Asks [RALVINEX].[prGetpagewiseSMSSetting] about the page and treats any scalar above
            // zero as permission. Convert.ToInt32 maps a null scalar to 0, so no result means
            // false. A DBNull or non-numeric scalar throws and is caught, which also gives false.
            // Example: 3 gives true, 0 gives false.
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                spParams.Add("@pageName", DbType.String, SMSTypeMaster, ParameterDirection.Input);
                if (Convert.ToInt32(cmdExecutor.ExecuteScalar(CommandType.StoredProcedure, "[RALVINEX].[prGetpagewiseSMSSetting]", spParams)) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        //function to return student record base on student SMSorApp column if admin want to send sms(All menu) in any pages or base on page wise if page wise sms return and val in pagewise sms table
        private DataTable ReturnStudentRecordBaseOnSMSorNotificationSetting(DataTable studentDt,string actionResult, string pageName)
        {
            // Chooses which rows may receive a message. For 'sms', page permission returns
            // studentDt itself. Otherwise a schema clone gets copies of only the rows whose
            // RALVINEX value is 'y' in any case, so 'Y' qualifies and 'yes' does not. 'app'
            // filters the same way on UsedApp. Any other actionResult returns a table with no
            // columns.
            DataTable returnDt = new DataTable();
            if (actionResult == "sms")
            {
               if(checkPagewiseSMSAllowed(pageName))
                {
                    // Returning the same table object means sendSMS writes its results straight
                    // into the caller's rows.
                    returnDt = studentDt;
                }
               else
                {
                    returnDt = studentDt.Clone();
                    foreach (DataRow dr in studentDt.Rows)
                    {
                        if (dr["RALVINEX"].ToString().ToLower() == "y")
                        {
                            // ItemArray copies the values into a new row, so results written to
                            // the filtered table reach studentDt only when
                            // mergeSMSandNotificationRecord copies them back.
                            returnDt.Rows.Add(dr.ItemArray);
                        }
                    }
                }
            }
            else if (actionResult == "app")
            {
                returnDt = studentDt.Clone();
                foreach (DataRow dr in studentDt.Rows)
                {
                    if (dr["UsedApp"].ToString().ToLower() == "y")
                    {
                        returnDt.Rows.Add(dr.ItemArray);
                    }
                }
            }
            return returnDt;
        }

        //funtion to return studentlist for notification from the database
        private DataTable returnStudentNotificationLIst(DataTable studentDt)
        {
            // Builds the device-key table for student notifications. The input StudentIds are
            // packed into a one-column 'sid' table and sent as a table-valued parameter. The
            // returned rows gain title, message, SentMessageTemplate, sentNotification and
            // Response columns, filled from the input row with the same StudentId. Empty input
            // makes no database call and returns a table with no columns.
            DataTable studentDt1 = new DataTable();
            studentDt1.Columns.Add("sid");
            DataTable returnDt = new DataTable();
            returnDt.Clone();
            DataTable returnDt1 = new DataTable();
            foreach (DataRow dr in studentDt.Rows)
            {
                // Ids go in as strings, one per input row, so a repeated StudentId is passed as
                // repeated rows.
                studentDt1.Rows.Add(dr["StudentId"].ToString());
            }
            if (studentDt1.Rows.Count > 0)
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                // AddSQL with SqlDbType.Structured passes studentDt1 as a table-valued parameter,
                // so all ids reach the procedure in one call.
                spParams.AddSQL("@studentIdTable", SqlDbType.Structured, studentDt1, ParameterDirection.Input);
                returnDt1 = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.GetStudentNotificationDeviceKeyByStudentIdList", spParams);
                if (returnDt1.Rows.Count > 0)
                {
                    returnDt1.Columns.Add("title");
                    returnDt1.Columns.Add("message");
                    returnDt1.Columns.Add("SentMessageTemplate");
                    returnDt1.Columns.Add("sentNotification");
                    returnDt1.Columns.Add("Response");
                    foreach (DataRow dr in studentDt.Rows)
                    {
                        // The input must have a title column. The body comes from a 'message'
                        // column when the input has one, otherwise from SentMessageTemplate.
                        // Example: an input with only title and SentMessageTemplate sends the
                        // template text as both message and template.
                        string tittle = dr["title"].ToString();
                        string message;
                        if(studentDt.Columns.Contains("message"))
                        {
                            message = dr["message"].ToString();
                        }else
                        {
                            message = dr["SentMessageTemplate"].ToString();
                        }
                        string messageTemplate= dr["SentMessageTemplate"].ToString();
                        // There is no break, so a student with several device rows gets the same
                        // title and text on each of them. Device rows with no matching input row
                        // keep null values in the added columns.
                        foreach (DataRow dr1 in returnDt1.Rows)
                        {
                            // DataRow lookup by name falls back to a case-insensitive match when
                            // the name is unique, so 'studentId' also reaches a column spelled
                            // StudentId.
                            if (dr1["studentId"].ToString() == dr["StudentId"].ToString())
                            {
                                dr1["title"] = tittle;dr1["message"] = message;dr1["SentMessageTemplate"] = messageTemplate;
                            }
                        }
                    }
                }
            }
            return returnDt1;
        }

        //function to get app Credential
        private DataTable returnAPPCredentialNew()
        {
            // Like returnAPPCredential, but reads RALVINEX.getAppSettingWithName for
            // sendStaffNotificationNew. A failure gives an empty table, which that caller reports
            // as settings not found.
            DataTable appCredentialDt = new DataTable();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                appCredentialDt = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.getAppSettingWithName");
            }
            catch (Exception)
            {
            }
            return appCredentialDt;
        }

        //funtion to return stafflist for notification from the database
        private DataTable returnStaffNotificationLIst(DataTable studentDt)
        {
            // Staff counterpart of returnStudentNotificationLIst. The same StudentId column of the
            // input is sent as 'sid' to GetStaffNotificationDeviceKeyByAppAccessIdList, named
            // without a schema prefix. Returned rows are matched on EnrollmentNo instead of
            // studentId, and message falls back to SentMessageTemplate in the same way.
            DataTable studentDt1 = new DataTable();
            studentDt1.Columns.Add("sid");
            DataTable returnDt = new DataTable();
            returnDt.Clone();
            DataTable returnDt1 = new DataTable();
            foreach (DataRow dr in studentDt.Rows)
            {
                studentDt1.Rows.Add(dr["StudentId"].ToString());
            }
            if (studentDt1.Rows.Count > 0)
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                spParams.AddSQL("@studentIdTable", SqlDbType.Structured, studentDt1, ParameterDirection.Input);
                returnDt1 = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "GetStaffNotificationDeviceKeyByAppAccessIdList", spParams);
                if (returnDt1.Rows.Count > 0)
                {
                    returnDt1.Columns.Add("title");
                    returnDt1.Columns.Add("message");
                    returnDt1.Columns.Add("SentMessageTemplate");
                    returnDt1.Columns.Add("sentNotification");
                    returnDt1.Columns.Add("Response");
                    foreach (DataRow dr in studentDt.Rows)
                    {
                        string tittle = dr["title"].ToString();
                        string message;
                        if (studentDt.Columns.Contains("message"))
                        {
                            message = dr["message"].ToString();
                        }
                        else
                        {
                            message = dr["SentMessageTemplate"].ToString();
                        }
                        string messageTemplate = dr["SentMessageTemplate"].ToString();
                        foreach (DataRow dr1 in returnDt1.Rows)
                        {
                            // The staff procedure reports the id in EnrollmentNo, so each input
                            // StudentId is compared against that column.
                            if (dr1["EnrollmentNo"].ToString() == dr["StudentId"].ToString())
                            {
                                dr1["title"] = tittle; dr1["message"] = message; dr1["SentMessageTemplate"] = messageTemplate;
                            }
                        }
                    }
                }
            }
            return returnDt1;
        }

        //function to merge sms and notification record
        private DataTable mergeSMSandNotificationRecord(DataTable viewStudentRecord, DataTable SMSDt, DataTable NotificationDt)
        {
            // Copies SMSResponse and SentSMS from the SMS table into viewStudentRecord by
            // StudentId, first match wins, and returns viewStudentRecord itself rather than a new
            // table. NotificationDt only takes part in the guard. Notification results are already
            // in the rows, because the notification senders wrote them into the same input table.
            if (SMSDt.Rows.Count > 0 || NotificationDt.Rows.Count > 0)
            {
                foreach (DataRow myDr in viewStudentRecord.Rows)
                {
                    string studentId = myDr["StudentId"].ToString();
                    // Example: input rows for 101 and 102, with an SMS row only for 101 because
                    // 102 was filtered out. 101 receives its response and flag; 102 keeps its
                    // previous values.
                    foreach (DataRow dr in SMSDt.Rows)
                    {
                        if (dr["StudentId"].ToString() == studentId)
                        {
                            myDr["SMSResponse"] = dr["SMSResponse"].ToString();
                            myDr["SentSMS"] = dr["SentSMS"].ToString();
                            break;
                        }
                    }
                }
            }

            return viewStudentRecord;
        }


        /// <summary>
        /// Sends only app notifications to staff. Any actionResult other than 'app' returns an
        /// empty table shaped like staffRecord. The single result table holds just the rows whose
        /// SentNotification is not the string '0'; the sender's status table is dropped.
        /// </summary>
        public DataSet SendStaffSMSAndNotificationNew(DataTable staffRecord, string pageName,string actionResult, int BranchId, string PageURL)
        {
            DataTable SMSdataTable = new DataTable();
            DataTable NotificationdataTable = new DataTable();
            DataTable myResponseTable = new DataTable();
            // Clone gives the result the same columns as staffRecord without rows, so ImportRow
            // below can copy the sender's rows column by column.
            myResponseTable = staffRecord.Clone();
            DataSet resultDataSet = new DataSet();
            
            if (actionResult.ToLower() == "app")
            {
                //For sending notification
                resultDataSet = sendStaffNotificationNew(staffRecord,pageName, PageURL);
                if (resultDataSet.Tables.Count > 0 && resultDataSet.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < resultDataSet.Tables[0].Rows.Count; i++)
                    {
                        // Only the exact text '0' excludes a row. A row left empty or DBNull,
                        // because no device key matched it, is still returned. Example:
                        // SentNotification values '1', '0' and empty keep the first and third
                        // rows.
                        if (resultDataSet.Tables[0].Rows[i]["SentNotification"].ToString() != "0")
                        {
                            myResponseTable.ImportRow(resultDataSet.Tables[0].Rows[i]);
                        }
                    }
                }
            }
            DataSet returnDataSet = new DataSet();

            returnDataSet.Tables.Add(myResponseTable.Copy());
            return returnDataSet;
        }

        //function to send notification to staff
        private DataSet sendStaffNotificationNew(DataTable studentRecord, string PageName, string PageURL)
        {
            // Sends staff notifications using the credential from returnAPPCredentialNew and
            // SendSMS.ReturnNotificationSentRecordNew. The input needs StaffId,
            // NotificationResponse and SentNotification columns. Each row is matched to a sent
            // record whose EnrollmentNo equals its StaffId. Returns the same two-table shape as
            // sendNotification.
            DataTable appCredentialDt = new DataTable();
            appCredentialDt = returnAPPCredentialNew();
            string responseMasterColor = "";
            string responseMasterMessage = "";
            DataTable myResponseTable = new DataTable();
            myResponseTable.Columns.Add("Response");
            myResponseTable.Columns.Add("Message");
            DataTable returnDataTable = new DataTable();
            SendSMS sendSMSObj = new SendSMS();
            System.Data.DataSet returnDataset;
            try
            {
                if (appCredentialDt.Rows.Count > 0)
                {
                    string appSenderId = appCredentialDt.Rows[0]["AppSenderId"].ToString();
                    string appSenderAuthKey = appCredentialDt.Rows[0]["AppSenderAuthKey"].ToString();
                    returnDataTable = returnStaffNotificationLIstNew(studentRecord);
                    if (returnDataTable.Rows.Count > 0)
                    {
                        returnDataTable = sendSMSObj.ReturnNotificationSentRecordNew(returnDataTable, PageName, PageURL, appCredentialDt);
                        if (returnDataTable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in studentRecord.Rows)
                            {
                                foreach (DataRow dr1 in returnDataTable.Rows)
                                {
                                    // The first sent record with a matching EnrollmentNo wins;
                                    // later device rows for the same staff member are ignored.
                                    if (dr["StaffId"].ToString() == dr1["EnrollmentNo"].ToString())
                                    {
                                        dr["NotificationResponse"] = dr1["NotificationResponse"].ToString();
                                        dr["SentNotification"] = dr1["SentNotification"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    responseMasterColor = "S";
                    responseMasterMessage = "Notification Sent successfully";
                }
                else
                {
                    foreach (DataRow dr in studentRecord.Rows)
                    {
                        dr["NotificationResponse"] = "App Notification Setting Not Found";
                        // 'sentNotification' reaches the SentNotification column because name
                        // lookup falls back to a case-insensitive match when only one spelling
                        // exists.
                        dr["sentNotification"] = "0";
                    }
                    responseMasterColor = "f";
                    responseMasterMessage = "App Notification Record Not Found";
                }
            }
            catch (Exception)
            {
                responseMasterColor = "f";
                responseMasterMessage = "Exception while connecting database";
            }
            returnDataset = new DataSet();
            returnDataset.Tables.Add(studentRecord.Copy());
            myResponseTable.Rows.Add(responseMasterColor, responseMasterMessage);
            returnDataset.Tables.Add(myResponseTable.Copy());
            return returnDataset;
        }

        //funtion to return stafflist for notification from the database
        private DataTable returnStaffNotificationLIstNew(DataTable studentDt)
        {
            // Sends the input's StaffId values as 'sid' to
            // GetStaffNotificationDeviceKeyByAppAccessIdListForGreetingApp and adds Title,
            // Message, SentNotification and NotificationResponse to the returned rows. Title is
            // required on the input; Message is optional and defaults to an empty string. Rows are
            // matched by EnrollmentNo against StaffId.
            DataTable studentDt1 = new DataTable();
            studentDt1.Columns.Add("sid");
            DataTable returnDt = new DataTable();
            returnDt.Clone();
            DataTable returnDt1 = new DataTable();
            foreach (DataRow dr in studentDt.Rows)
            {
                studentDt1.Rows.Add(dr["StaffId"].ToString());
            }
            if (studentDt1.Rows.Count > 0)
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                spParams.AddSQL("@studentIdTable", SqlDbType.Structured, studentDt1, ParameterDirection.Input);
                returnDt1 = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "GetStaffNotificationDeviceKeyByAppAccessIdListForGreetingApp", spParams);
                if (returnDt1.Rows.Count > 0)
                {
                    returnDt1.Columns.Add("Title");
                    returnDt1.Columns.Add("Message");
                    returnDt1.Columns.Add("SentNotification");
                    returnDt1.Columns.Add("NotificationResponse");
                    foreach (DataRow dr in studentDt.Rows)
                    {
                        string tittle = dr["Title"].ToString();
                        string message="";
                        // There is no fallback to SentMessageTemplate here, so an input without a
                        // Message column sends an empty body.
                        if (studentDt.Columns.Contains("Message"))
                        {
                            message = dr["Message"].ToString();
                        }
                        foreach (DataRow dr1 in returnDt1.Rows)
                        {
                            if (dr1["EnrollmentNo"].ToString() == dr["StaffId"].ToString())
                            {
                                dr1["Title"] = tittle; 
                                dr1["Message"] = message;
                            }
                        }
                    }
                }
            }
            return returnDt1;
        }

        /// <summary>
        /// Same filtering wrapper as SendStaffSMSAndNotificationNew, but the notification goes
        /// through GetAppCredentialAndKeyForSchoolApp. The result has staffRecord's columns and
        /// only rows whose SentNotification is not '0'.
        /// </summary>
        public DataSet SendStaffNotificationOnSchoolAppPro(DataTable staffRecord, string pageName, string actionResult, int BranchId, string PageURL)
        {
            DataTable SMSdataTable = new DataTable();
            DataTable NotificationdataTable = new DataTable();
            DataTable myResponseTable = new DataTable();
            myResponseTable = staffRecord.Clone();
            DataSet resultDataSet = new DataSet();

            if (actionResult.ToLower() == "app")
            {
                //For sending notification
                resultDataSet = GetAppCredentialAndKeyForSchoolApp(staffRecord, pageName, PageURL);
                if (resultDataSet.Tables.Count > 0 && resultDataSet.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < resultDataSet.Tables[0].Rows.Count; i++)
                    {
                        if (resultDataSet.Tables[0].Rows[i]["SentNotification"].ToString() != "0")
                        {
                            myResponseTable.ImportRow(resultDataSet.Tables[0].Rows[i]);
                        }
                    }
                }
            }
            DataSet returnDataSet = new DataSet();

            returnDataSet.Tables.Add(myResponseTable.Copy());
            return returnDataSet;
        }

        /// <summary>
        /// Same wrapper as SendStaffNotificationOnSchoolAppPro, except that it calls
        /// GetAppCredentialAndKeyForSanskaramApp, which differs only in the credential procedure.
        /// </summary>
        public DataSet SendStaffNotificationOnSanskarmApp(DataTable staffRecord, string pageName, string actionResult, int BranchId, string PageURL)
        {
            DataTable SMSdataTable = new DataTable();
            DataTable NotificationdataTable = new DataTable();
            DataTable myResponseTable = new DataTable();
            myResponseTable = staffRecord.Clone();
            DataSet resultDataSet = new DataSet();

            if (actionResult.ToLower() == "app")
            {
                //For sending notification
                resultDataSet = GetAppCredentialAndKeyForSanskaramApp(staffRecord, pageName, PageURL);
                if (resultDataSet.Tables.Count > 0 && resultDataSet.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < resultDataSet.Tables[0].Rows.Count; i++)
                    {
                        if (resultDataSet.Tables[0].Rows[i]["SentNotification"].ToString() != "0")
                        {
                            myResponseTable.ImportRow(resultDataSet.Tables[0].Rows[i]);
                        }
                    }
                }
            }
            DataSet returnDataSet = new DataSet();

            returnDataSet.Tables.Add(myResponseTable.Copy());
            return returnDataSet;
        }

        /// <summary>
        /// Takes the credential from returnSchoolAPPCredential and device keys from
        /// returnNotificationDeviceKeyForSchoolAppPro, then sends through
        /// ReturnNotificationSentRecordNew. Results are matched StaffId to EnrollmentNo and written
        /// into the input rows. Returns the same two tables as the other notification senders.
        /// </summary>
        private DataSet GetAppCredentialAndKeyForSchoolApp(DataTable studentRecord, string PageName, string PageURL)
        {
            DataTable appCredentialDt = new DataTable();
            appCredentialDt = returnSchoolAPPCredential();
            string responseMasterColor = "";
            string responseMasterMessage = "";
            DataTable myResponseTable = new DataTable();
            myResponseTable.Columns.Add("Response");
            myResponseTable.Columns.Add("Message");
            DataTable returnDataTable = new DataTable();
            SendSMS sendSMSObj = new SendSMS();
            System.Data.DataSet returnDataset;
            try
            {
                if (appCredentialDt.Rows.Count > 0)
                {
                    string appSenderId = appCredentialDt.Rows[0]["AppSenderId"].ToString();
                    string appSenderAuthKey = appCredentialDt.Rows[0]["AppSenderAuthKey"].ToString();
                    returnDataTable = returnNotificationDeviceKeyForSchoolAppPro(studentRecord);
                    if (returnDataTable.Rows.Count > 0)
                    {
                        returnDataTable = sendSMSObj.ReturnNotificationSentRecordNew(returnDataTable, PageName, PageURL, appCredentialDt);
                        if (returnDataTable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in studentRecord.Rows)
                            {
                                foreach (DataRow dr1 in returnDataTable.Rows)
                                {
                                    // Only the first sent record per StaffId is copied; rows with
                                    // no matching record keep their incoming values.
                                    if (dr["StaffId"].ToString() == dr1["EnrollmentNo"].ToString())
                                    {
                                        dr["NotificationResponse"] = dr1["NotificationResponse"].ToString();
                                        dr["SentNotification"] = dr1["SentNotification"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    responseMasterColor = "S";
                    responseMasterMessage = "Notification Sent successfully";
                }
                else
                {
                    foreach (DataRow dr in studentRecord.Rows)
                    {
                        dr["NotificationResponse"] = "App Notification Setting Not Found";
                        dr["sentNotification"] = "0";
                    }
                    responseMasterColor = "f";
                    responseMasterMessage = "App Notification Record Not Found";
                }
            }
            catch (Exception)
            {
                responseMasterColor = "f";
                responseMasterMessage = "Exception while connecting database";
            }
            returnDataset = new DataSet();
            returnDataset.Tables.Add(studentRecord.Copy());
            myResponseTable.Rows.Add(responseMasterColor, responseMasterMessage);
            returnDataset.Tables.Add(myResponseTable.Copy());
            return returnDataset;
        }

        /// <summary>
        /// Same as GetAppCredentialAndKeyForSchoolApp except for the credential. Device keys still
        /// come from returnNotificationDeviceKeyForSchoolAppPro, so both apps share one recipient
        /// lookup and differ only in the sender settings passed on.
        /// </summary>
        private DataSet GetAppCredentialAndKeyForSanskaramApp(DataTable studentRecord, string PageName, string PageURL)
        {
            DataTable appCredentialDt = new DataTable();
            appCredentialDt = returnSanskaramAPPCredential();
            string responseMasterColor = "";
            string responseMasterMessage = "";
            DataTable myResponseTable = new DataTable();
            myResponseTable.Columns.Add("Response");
            myResponseTable.Columns.Add("Message");
            DataTable returnDataTable = new DataTable();
            SendSMS sendSMSObj = new SendSMS();
            System.Data.DataSet returnDataset;
            try
            {
                if (appCredentialDt.Rows.Count > 0)
                {
                    string appSenderId = appCredentialDt.Rows[0]["AppSenderId"].ToString();
                    string appSenderAuthKey = appCredentialDt.Rows[0]["AppSenderAuthKey"].ToString();
                    returnDataTable = returnNotificationDeviceKeyForSchoolAppPro(studentRecord);
                    if (returnDataTable.Rows.Count > 0)
                    {
                        returnDataTable = sendSMSObj.ReturnNotificationSentRecordNew(returnDataTable, PageName, PageURL, appCredentialDt);
                        if (returnDataTable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in studentRecord.Rows)
                            {
                                foreach (DataRow dr1 in returnDataTable.Rows)
                                {
                                    if (dr["StaffId"].ToString() == dr1["EnrollmentNo"].ToString())
                                    {
                                        dr["NotificationResponse"] = dr1["NotificationResponse"].ToString();
                                        dr["SentNotification"] = dr1["SentNotification"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    responseMasterColor = "S";
                    responseMasterMessage = "Notification Sent successfully";
                }
                else
                {
                    foreach (DataRow dr in studentRecord.Rows)
                    {
                        dr["NotificationResponse"] = "App Notification Setting Not Found";
                        dr["sentNotification"] = "0";
                    }
                    responseMasterColor = "f";
                    responseMasterMessage = "App Notification Record Not Found";
                }
            }
            catch (Exception)
            {
                responseMasterColor = "f";
                responseMasterMessage = "Exception while connecting database";
            }
            returnDataset = new DataSet();
            returnDataset.Tables.Add(studentRecord.Copy());
            myResponseTable.Rows.Add(responseMasterColor, responseMasterMessage);
            returnDataset.Tables.Add(myResponseTable.Copy());
            return returnDataset;
        }

        /// <summary>
        /// Reads RALVINEX.getSchoolAppProSetting. An error gives an empty table, which the caller
        /// reports as settings not found on every row.
        /// </summary>
        private DataTable returnSchoolAPPCredential()
        {
            DataTable appCredentialDt = new DataTable();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                appCredentialDt = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.getSchoolAppProSetting");
            }
            catch (Exception)
            {
            }
            return appCredentialDt;
        }

        /// <summary>
        /// Reads RALVINEX.getSanskaramAppSetting. An error gives an empty table, handled as in
        /// returnSchoolAPPCredential.
        /// </summary>
        private DataTable returnSanskaramAPPCredential()
        {
            DataTable appCredentialDt = new DataTable();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                appCredentialDt = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.getSanskaramAppSetting");
            }
            catch (Exception)
            {
            }
            return appCredentialDt;
        }

        /// <summary>
        /// Sends StaffId values to
        /// valbefen.GetStaffNotificationDeviceKeyByAppAccessIdListForSchoolAppPro. The rest mirrors
        /// returnStaffNotificationLIstNew: Title is required, Message is optional, and rows are
        /// matched on EnrollmentNo. There is no try here, so database errors reach the calling
        /// sender's catch.
        /// </summary>
        private DataTable returnNotificationDeviceKeyForSchoolAppPro(DataTable studentDt)
        {
            DataTable studentDt1 = new DataTable();
            studentDt1.Columns.Add("sid");
            DataTable returnDt = new DataTable();
            returnDt.Clone();
            DataTable returnDt1 = new DataTable();
            foreach (DataRow dr in studentDt.Rows)
            {
                studentDt1.Rows.Add(dr["StaffId"].ToString());
            }
            if (studentDt1.Rows.Count > 0)
            {
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                spParams.AddSQL("@studentIdTable", SqlDbType.Structured, studentDt1, ParameterDirection.Input);
                returnDt1 = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "valbefen.GetStaffNotificationDeviceKeyByAppAccessIdListForSchoolAppPro", spParams);
                if (returnDt1.Rows.Count > 0)
                {
                    returnDt1.Columns.Add("Title");
                    returnDt1.Columns.Add("Message");
                    returnDt1.Columns.Add("SentNotification");
                    returnDt1.Columns.Add("NotificationResponse");
                    foreach (DataRow dr in studentDt.Rows)
                    {
                        string tittle = dr["Title"].ToString();
                        string message = "";
                        if (studentDt.Columns.Contains("Message"))
                        {
                            message = dr["Message"].ToString();
                        }
                        foreach (DataRow dr1 in returnDt1.Rows)
                        {
                            if (dr1["EnrollmentNo"].ToString() == dr["StaffId"].ToString())
                            {
                                dr1["Title"] = tittle;
                                dr1["Message"] = message;
                            }
                        }
                    }
                }
            }
            return returnDt1;
        }

        /// <summary>
        /// Reads [RALVINEX].[getParentAppProSettingWithName], shared by the visitor notifications
        /// and sendToAllQuizNotification. Errors give an empty table.
        /// </summary>
        private DataTable returnParentAppProCredential()
        {
            DataTable appCredentialDt = new DataTable();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                appCredentialDt = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "[RALVINEX].[getParentAppProSettingWithName]");
            }
            catch (Exception)
            {
            }
            return appCredentialDt;
        }
        /// <summary>
        /// Same wrapper pattern, routing through VerifyVisitorNotificationCredentials. The input
        /// rows are keyed by ParentId rather than StaffId, and only rows whose SentNotification is
        /// not '0' are returned.
        /// </summary>
        public DataSet SendVisitorNotification(DataTable staffRecord, string pageName, string actionResult, int BranchId, string PageURL)
        {
            DataTable SMSdataTable = new DataTable();
            DataTable NotificationdataTable = new DataTable();
            DataTable myResponseTable = new DataTable();
            myResponseTable = staffRecord.Clone();
            DataSet resultDataSet = new DataSet();

            if (actionResult.ToLower() == "app")
            {
                //For sending notification
                resultDataSet = VerifyVisitorNotificationCredentials(staffRecord, pageName, PageURL);
                if (resultDataSet.Tables.Count > 0 && resultDataSet.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < resultDataSet.Tables[0].Rows.Count; i++)
                    {
                        if (resultDataSet.Tables[0].Rows[i]["SentNotification"].ToString() != "0")
                        {
                            myResponseTable.ImportRow(resultDataSet.Tables[0].Rows[i]);
                        }
                    }
                }
            }
            DataSet returnDataSet = new DataSet();

            returnDataSet.Tables.Add(myResponseTable.Copy());
            return returnDataSet;
        }
        /// <summary>
        /// Sends visitor notifications with the parent-app credential. ParentId values are looked
        /// up by returnVisitorNotificationList, and results come back matched on EnrollmentNo.
        /// Returns the usual two tables; unmatched rows keep their incoming NotificationResponse
        /// and SentNotification.
        /// </summary>
        private DataSet VerifyVisitorNotificationCredentials(DataTable studentRecord, string PageName, string PageURL)
        {
            DataTable appCredentialDt = new DataTable();
            appCredentialDt = returnParentAppProCredential();
            string responseMasterColor = "";
            string responseMasterMessage = "";
            DataTable myResponseTable = new DataTable();
            myResponseTable.Columns.Add("Response");
            myResponseTable.Columns.Add("Message");
            DataTable returnDataTable = new DataTable();
            SendSMS sendSMSObj = new SendSMS();
            System.Data.DataSet returnDataset;
            try
            {
                if (appCredentialDt.Rows.Count > 0)
                {
                    string appSenderId = appCredentialDt.Rows[0]["AppSenderId"].ToString();
                    string appSenderAuthKey = appCredentialDt.Rows[0]["AppSenderAuthKey"].ToString();
                    returnDataTable = returnVisitorNotificationList(studentRecord);
                    if (returnDataTable.Rows.Count > 0)
                    {
                        returnDataTable = sendSMSObj.ReturnNotificationSentRecordNew(returnDataTable, PageName, PageURL, appCredentialDt);
                        if (returnDataTable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in studentRecord.Rows)
                            {
                                foreach (DataRow dr1 in returnDataTable.Rows)
                                {
                                    if (dr["ParentId"].ToString() == dr1["EnrollmentNo"].ToString())
                                    {
                                        dr["NotificationResponse"] = dr1["NotificationResponse"].ToString();
                                        dr["SentNotification"] = dr1["SentNotification"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    responseMasterColor = "S";
                    responseMasterMessage = "Notification Sent successfully";
                }
                else
                {
                    foreach (DataRow dr in studentRecord.Rows)
                    {
                        dr["NotificationResponse"] = "App Notification Setting Not Found";
                        dr["sentNotification"] = "0";
                    }
                    responseMasterColor = "f";
                    responseMasterMessage = "App Notification Record Not Found";
                }
            }
            catch (Exception)
            {
                responseMasterColor = "f";
                responseMasterMessage = "Exception while connecting database";
            }
            returnDataset = new DataSet();
            returnDataset.Tables.Add(studentRecord.Copy());
            myResponseTable.Rows.Add(responseMasterColor, responseMasterMessage);
            returnDataset.Tables.Add(myResponseTable.Copy());
            return returnDataset;
        }

        /// <summary>
        /// Sends ParentId values to
        /// [valbefen].[GetStaffNotificationDeviceKeyByAppAccessIdListForParentAppPro]. Title is
        /// required and Message is optional. Device rows are matched on EnrollmentNo against
        /// ParentId.
        /// </summary>
        private DataTable returnVisitorNotificationList(DataTable studentDt)
        {
            DataTable studentDt1 = new DataTable();
            studentDt1.Columns.Add("sid");
            DataTable returnDt = new DataTable();
            returnDt.Clone();
            DataTable returnDt1 = new DataTable();
            foreach (DataRow dr in studentDt.Rows)
            {
                studentDt1.Rows.Add(dr["ParentId"].ToString());
            }
            if (studentDt1.Rows.Count > 0)
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                spParams.AddSQL("@studentIdTable", SqlDbType.Structured, studentDt1, ParameterDirection.Input);
                returnDt1 = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "[valbefen].[GetStaffNotificationDeviceKeyByAppAccessIdListForParentAppPro]", spParams);
                if (returnDt1.Rows.Count > 0)
                {
                    returnDt1.Columns.Add("Title");
                    returnDt1.Columns.Add("Message");
                    returnDt1.Columns.Add("SentNotification");
                    returnDt1.Columns.Add("NotificationResponse");
                    foreach (DataRow dr in studentDt.Rows)
                    {
                        string tittle = dr["Title"].ToString();
                        string message = "";
                        if (studentDt.Columns.Contains("Message"))
                        {
                            message = dr["Message"].ToString();
                        }
                        foreach (DataRow dr1 in returnDt1.Rows)
                        {
                            if (dr1["EnrollmentNo"].ToString() == dr["ParentId"].ToString())
                            {
                                dr1["Title"] = tittle;
                                dr1["Message"] = message;
                            }
                        }
                    }
                }
            }
            return returnDt1;
        }

        /// <summary>
        /// Sends through the app named by AppName with no channel check, then returns only rows
        /// whose SentNotification is not '0'. AppName selects the credential row. The returned
        /// table has tblRecord's columns.
        /// </summary>
        public DataSet CheckNotificationDetails(DataTable tblRecord, string pageName,string AppName, int BranchId, string PageURL)
        {
            DataTable SMSdataTable = new DataTable();
            DataTable NotificationdataTable = new DataTable();
            DataTable myResponseTable = new DataTable();
            myResponseTable = tblRecord.Clone();
            DataSet resultDataSet = new DataSet();

            resultDataSet = MatchCredentialOfNotification(tblRecord, pageName, PageURL, AppName);
            if (resultDataSet.Tables.Count > 0 && resultDataSet.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < resultDataSet.Tables[0].Rows.Count; i++)
                {
                    if (resultDataSet.Tables[0].Rows[i]["SentNotification"].ToString() != "0")
                    {
                        myResponseTable.ImportRow(resultDataSet.Tables[0].Rows[i]);
                    }
                }
            }
            DataSet returnDataSet = new DataSet();

            returnDataSet.Tables.Add(myResponseTable.Copy());
            return returnDataSet;
        }

        //function to send notification through the named app
        private DataSet MatchCredentialOfNotification(DataTable tblRecord, string PageName, string PageURL,string AppName)
        {
            // Loads the credential for AppName and gets device keys preset to unsent. It passes
            // them to ReturnNotificationFinalRecord and copies results back only from records
            // marked '1'. A student whose sends all failed therefore keeps the SentNotification
            // value it came in with, and CheckNotificationDetails keeps or drops it by that value.
            DataTable appCredentialDt = new DataTable();
            appCredentialDt = GetAPPCredential(AppName);
            string responseMasterColor = "";
            string responseMasterMessage = "";
            DataTable myResponseTable = new DataTable();
            myResponseTable.Columns.Add("Response");
            myResponseTable.Columns.Add("Message");
            DataTable returnDataTable = new DataTable();
            SendSMS sendSMSObj = new SendSMS();
            System.Data.DataSet returnDataset;
            try
            {
                if (appCredentialDt.Rows.Count > 0)
                {
                    string appSenderId = appCredentialDt.Rows[0]["AppSenderId"].ToString();
                    string appSenderAuthKey = appCredentialDt.Rows[0]["AppSenderAuthKey"].ToString();
                    returnDataTable = GetDeviceKeyByAppAccessId(tblRecord, AppName);
                    if (returnDataTable.Rows.Count > 0)
                    {
                        // No row-count check follows this call; an empty result just leaves every
                        // input row unchanged.
                        returnDataTable = sendSMSObj.ReturnNotificationFinalRecord(returnDataTable, PageName, PageURL, appCredentialDt);
                        foreach (DataRow dr in tblRecord.Rows)
                        {
                            foreach (DataRow dr1 in returnDataTable.Rows)
                            {
                                // Example: a student with two devices whose records read '0' then
                                // '1' takes the second record's response. If both read '0',
                                // nothing is copied.
                                if (dr1["UserId"].ToString() == dr["StudentId"].ToString() && dr1["SentNotification"].ToString()=="1")
                                {
                                    dr["SentNotification"] = dr1["SentNotification"].ToString();
                                    dr["NotificationResponse"] = dr1["NotificationResponse"].ToString();
                                    break;
                                }
                            }
                        }
                    }
                    responseMasterColor = "S";
                    responseMasterMessage = "Notification Sent successfully";
                }
                else
                {
                    foreach (DataRow dr in tblRecord.Rows)
                    {
                        dr["NotificationResponse"] = "App Notification Setting Not Found";
                        dr["sentNotification"] = "0";
                    }
                    responseMasterColor = "f";
                    responseMasterMessage = "App Notification Record Not Found";
                }
            }
            catch (Exception)
            {
                responseMasterColor = "f";
                responseMasterMessage = "Exception while connecting database";
            }
            returnDataset = new DataSet();
            returnDataset.Tables.Add(tblRecord.Copy());
            myResponseTable.Rows.Add(responseMasterColor, responseMasterMessage);
            returnDataset.Tables.Add(myResponseTable.Copy());
            return returnDataset;
        }


        //function to get app Credential
        private DataTable GetAPPCredential(string app)
        {
            // Reads RALVINEX.getAppSettingWithAppName with @AppName. An empty result or a database
            // error gives an empty table, which MatchCredentialOfNotification turns into 'not
            // found' on every row.
            DataTable appCredentialDt = new DataTable();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                spParams.Add("@AppName", DbType.String, app, ParameterDirection.Input);
                appCredentialDt = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.getAppSettingWithAppName", spParams);
            }
            catch (Exception)
            {
            }
            return appCredentialDt;
        }

        //funtion to return device keys of the records for notification from the database
        private DataTable GetDeviceKeyByAppAccessId(DataTable recordDt, string app)
        {
            // Sends StudentId values as @SIdTable to
            // [valbefen].[GetNotificationDeviceKeyByAppAccessIdListWithAppName] and matches
            // returned rows on UserId. Besides Title and Message, it sets SentNotification to '0'
            // and NotificationResponse to 'Not Sent' on every matched device row, so rows the
            // sender does not update read as unsent.
            DataTable studentDt1 = new DataTable();
            studentDt1.Columns.Add("sid");
            DataTable returnDt = new DataTable();
            returnDt.Clone();
            DataTable returnDt1 = new DataTable();
            foreach (DataRow dr in recordDt.Rows)
            {
                studentDt1.Rows.Add(dr["StudentId"].ToString());
            }
            if (studentDt1.Rows.Count > 0)
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                spParams.AddSQL("@SIdTable", SqlDbType.Structured, studentDt1, ParameterDirection.Input);
                returnDt1 = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "[valbefen].[GetNotificationDeviceKeyByAppAccessIdListWithAppName]", spParams);
                if (returnDt1.Rows.Count > 0)
                {
                    returnDt1.Columns.Add("Title");
                    returnDt1.Columns.Add("Message");
                    returnDt1.Columns.Add("SentNotification");
                    returnDt1.Columns.Add("NotificationResponse");
                    foreach (DataRow dr in recordDt.Rows)
                    {
                        string tittle = dr["Title"].ToString();
                        string message = "";
                        if (recordDt.Columns.Contains("Message"))
                        {
                            message = dr["Message"].ToString();
                        }
                        foreach (DataRow dr1 in returnDt1.Rows)
                        {
                            if (dr1["UserId"].ToString() == dr["StudentId"].ToString())
                            {
                                dr1["Title"] = tittle;
                                dr1["Message"] = message;
                                dr1["SentNotification"] = "0";
                                dr1["NotificationResponse"] = "Not Sent";
                            }
                        }
                    }
                }
            }
            return returnDt1;
        }



        /// <summary>
        /// Quiz variant of the filtered wrapper, with no actionResult. It always sends through
        /// sendStaffNotificationForQuiz and returns the rows whose SentNotification is not '0'.
        /// </summary>
        public DataSet SendQuizNotification(DataTable staffRecord, string pageName,string PageURL)
        {
            DataTable SMSdataTable = new DataTable();
            DataTable NotificationdataTable = new DataTable();
            DataTable myResponseTable = new DataTable();
            myResponseTable = staffRecord.Clone();
            DataSet resultDataSet = new DataSet();

            //For sending notification
            resultDataSet = sendStaffNotificationForQuiz(staffRecord, pageName, PageURL);
            if (resultDataSet.Tables.Count > 0 && resultDataSet.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < resultDataSet.Tables[0].Rows.Count; i++)
                {
                    if (resultDataSet.Tables[0].Rows[i]["SentNotification"].ToString() != "0")
                    {
                        myResponseTable.ImportRow(resultDataSet.Tables[0].Rows[i]);
                    }
                }
            }
            DataSet returnDataSet = new DataSet();

            returnDataSet.Tables.Add(myResponseTable.Copy());
            return returnDataSet;
        }

        /// <summary>
        /// Takes the credential from returnAPPCredentialforQuiz. Recipients are keyed by StudentId
        /// and matched against StudentMasterId in the sent records. Returns the usual two tables.
        /// </summary>
        private DataSet sendStaffNotificationForQuiz(DataTable studentRecord, string PageName, string PageURL)
        {
            DataTable appCredentialDt = new DataTable();
            appCredentialDt = returnAPPCredentialforQuiz();
            string responseMasterColor = "";
            string responseMasterMessage = "";
            DataTable myResponseTable = new DataTable();
            myResponseTable.Columns.Add("Response");
            myResponseTable.Columns.Add("Message");
            DataTable returnDataTable = new DataTable();
            SendSMS sendSMSObj = new SendSMS();
            System.Data.DataSet returnDataset;
            try
            {
                if (appCredentialDt.Rows.Count > 0)
                {
                    string appSenderId = appCredentialDt.Rows[0]["AppSenderId"].ToString();
                    string appSenderAuthKey = appCredentialDt.Rows[0]["AppSenderAuthKey"].ToString();
                    returnDataTable = returnStaffNotificationLIstForQuiz(studentRecord);
                    if (returnDataTable.Rows.Count > 0)
                    {
                        returnDataTable = sendSMSObj.ReturnNotificationSentRecordNew(returnDataTable, PageName, PageURL, appCredentialDt);
                        if (returnDataTable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in studentRecord.Rows)
                            {
                                foreach (DataRow dr1 in returnDataTable.Rows)
                                {
                                    // The list builder uses 'StudentmasterId' and this loop uses
                                    // 'StudentMasterId'. Case-insensitive name lookup sends both
                                    // to the same column when only one spelling exists.
                                    if (dr["StudentId"].ToString() == dr1["StudentMasterId"].ToString())
                                    {
                                        dr["NotificationResponse"] = dr1["NotificationResponse"].ToString();
                                        dr["SentNotification"] = dr1["SentNotification"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    responseMasterColor = "S";
                    responseMasterMessage = "Notification Sent successfully";
                }
                else
                {
                    foreach (DataRow dr in studentRecord.Rows)
                    {
                        dr["NotificationResponse"] = "App Notification Setting Not Found";
                        dr["sentNotification"] = "0";
                    }
                    responseMasterColor = "f";
                    responseMasterMessage = "App Notification Record Not Found";
                }
            }
            catch (Exception)
            {
                responseMasterColor = "f";
                responseMasterMessage = "Exception while connecting database";
            }
            returnDataset = new DataSet();
            returnDataset.Tables.Add(studentRecord.Copy());
            myResponseTable.Rows.Add(responseMasterColor, responseMasterMessage);
            returnDataset.Tables.Add(myResponseTable.Copy());
            return returnDataset;
        }
        //funtion to return quiz recipient list for notification from the database
        private DataTable returnStaffNotificationLIstForQuiz(DataTable studentDt)
        {
            // Sends StudentId values to
            // valbefen.GetStaffNotificationDeviceKeyByAppAccessIdListForQuiz. Title is required
            // and Message is optional. Rows are matched on StudentmasterId.
            DataTable studentDt1 = new DataTable();
            studentDt1.Columns.Add("sid");
            DataTable returnDt = new DataTable();
            returnDt.Clone();
            DataTable returnDt1 = new DataTable();
            foreach (DataRow dr in studentDt.Rows)
            {
                studentDt1.Rows.Add(dr["StudentId"].ToString());
            }
            if (studentDt1.Rows.Count > 0)
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                spParams.AddSQL("@studentIdTable", SqlDbType.Structured, studentDt1, ParameterDirection.Input);
                returnDt1 = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "valbefen.GetStaffNotificationDeviceKeyByAppAccessIdListForQuiz", spParams);
                if (returnDt1.Rows.Count > 0)
                {
                    returnDt1.Columns.Add("Title");
                    returnDt1.Columns.Add("Message");
                    returnDt1.Columns.Add("SentNotification");
                    returnDt1.Columns.Add("NotificationResponse");
                    foreach (DataRow dr in studentDt.Rows)
                    {
                        string tittle = dr["Title"].ToString();
                        string message = "";
                        if (studentDt.Columns.Contains("Message"))
                        {
                            message = dr["Message"].ToString();
                        }
                        foreach (DataRow dr1 in returnDt1.Rows)
                        {
                            if (dr1["StudentmasterId"].ToString() == dr["StudentId"].ToString())
                            {
                                dr1["Title"] = tittle;
                                dr1["Message"] = message;
                            }
                        }
                    }
                }
            }
            return returnDt1;
        }

        //function to get app Credential
        private DataTable returnAPPCredentialforQuiz()
        {
            // Reads [Quiz].[getAppSettingWithNameForQuiz]. An error gives an empty table, which
            // the quiz sender reports as settings not found.
            DataTable appCredentialDt = new DataTable();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                dal.SpParameters spParams = new dal.SpParameters(RdbmsType.SqlServer); //SpParameter object
                appCredentialDt = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "[Quiz].[getAppSettingWithNameForQuiz]");
            }
            catch (Exception)
            {
            }
            return appCredentialDt;
        }

        /// <summary>
        /// Sends one Title and Message to every row of studentRecord, using the parent-app
        /// credential and ReturnQuizNotificationSentRecord. Returns a single table of the rows
        /// whose SentNotification is not '0'. There is no device-key lookup and no status table.
        /// Exceptions are swallowed, so the result then holds only the rows imported before the
        /// failure.
        /// </summary>
        public DataSet sendToAllQuizNotification(DataTable studentRecord, string PageName, string Title, string Message, string PageURL)
        {
            DataTable appCredentialDt = new DataTable();
            appCredentialDt = returnParentAppProCredential();
            SendSMS sendSMSObjn = new SendSMS();
            DataTable returnDataTable = new DataTable();
            // The clone is taken before the send, so the result has the input's original columns.
            // ImportRow copies only the values whose column names exist there.
            returnDataTable = studentRecord.Clone();
            try
            {
                if (appCredentialDt.Rows.Count > 0)
                {
                    string appSenderId = appCredentialDt.Rows[0]["AppSenderId"].ToString();
                    string appSenderAuthKey = appCredentialDt.Rows[0]["AppSenderAuthKey"].ToString();
                    if (studentRecord.Rows.Count > 0)
                    {
                        // studentRecord is rebound to the sender's returned table. This assignment
                        // does not change the caller's own reference.
                        studentRecord = sendSMSObjn.ReturnQuizNotificationSentRecord(studentRecord, PageName, PageURL, appCredentialDt, Title, Message);
                        if (studentRecord.Rows.Count > 0)
                        {
                            foreach (DataRow dr in studentRecord.Rows)
                            {
                                // As in the other wrappers, only the exact text '0' excludes a
                                // row, so empty or DBNull values count as sent.
                                if (dr["SentNotification"].ToString() != "0")
                                {
                                    returnDataTable.ImportRow(dr);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            DataSet returnDataSet = new DataSet();
            returnDataSet.Tables.Add(returnDataTable.Copy());
            return returnDataSet;
        }
    }
}
