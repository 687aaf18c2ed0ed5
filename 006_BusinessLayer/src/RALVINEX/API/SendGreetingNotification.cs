/*
 * Sends app push notifications for greetings, birthdays and quizzes, and records each run in SQL
 * Server. Most public methods follow one path: a private helper or an inline stored procedure call
 * fetches recipients into a DataSet, and the method builds a DataTable with one row and one
 * message per recipient. It hands that table to a CommonSMSFunction or dal.SendSMS sender, then
 * saves the same table instance through a table-valued parameter. The connection string comes from
 * the Hashtable stored under "Setting" in the current HttpContext's application state, so every
 * method needs a live request context. Every public method turns exceptions into responseCode "0"
 * with the exception's message instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Web;
using System.Collections;
using System.Threading.Tasks;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// One shared instance, reached through _getInstance, serves every notification kind; each
    /// method builds its own command objects and tables on each call.
    /// </summary>
    public class SendGreetingNotification
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static SendGreetingNotification objSendGreetingNotification;

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// Because of this, instance members such as objStudentIdList are shared by everyone who
        /// goes through this property.
        /// </summary>
        public static SendGreetingNotification _getInstance
        {
            get
            {
                if (objSendGreetingNotification == null)
                {
                    objSendGreetingNotification = new SendGreetingNotification();
                }
                return objSendGreetingNotification;
            }
        }

        private DataSet returnStaffRecord(int branchId, string action)
        {
            Hashtable ht = new Hashtable();

            dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet ds = new DataSet();
            string[] strTableNames = new string[] { "Staff Master" };

            dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
            // @Action is passed through unchanged from the request object, so the caller chooses
            // which recipient set the procedure returns.
            objSpParameters.Add("@Action", DbType.String, action, ParameterDirection.Input);
            objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
            // The output parameters are declared so the call supplies @Rcode and @Rmessage. Their
            // values are read back after execution.
            objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

            // ExecuteDataSet fills ds in place, and the names in strTableNames label the returned
            // result sets in order.
            int iRecordsInDataSet = objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetAllGreetingAppMembers", ds, strTableNames, objSpParameters);
            string requestCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
            string requestMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

            return ds;
        }
        public BO.ResponseSendGreetingNotificationBO SendGreetingAppNotification(BO.SendGreetingNotificationBO objSendNotificationBO)
        {
            BO.ResponseSendGreetingNotificationBO objResponse = new BO.ResponseSendGreetingNotificationBO();
            try
            {
                DataTable dtStaffList = new DataTable();
                DataSet dsResponse = new DataSet();

                #region Send Notification

                // Columns are filled by position in Rows.Add and sent as the structured
                // @ResponseList parameter. SQL Server maps table-valued parameter columns by
                // ordinal, so this order must match the table type the save procedure expects.
                dtStaffList.Columns.Add("StaffId");
                dtStaffList.Columns.Add("StaffName");
                dtStaffList.Columns.Add("UsedApp");
                dtStaffList.Columns.Add("SentNotification");
                dtStaffList.Columns.Add("NotificationResponse");
                dtStaffList.Columns.Add("message");
                dtStaffList.Columns.Add("Title");

                // Created here but filled only after sending, so the save parameters are added in
                // one block below.
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                DataSet ds = new DataSet();
                DataSet dsNew = returnStaffRecord(objSendNotificationBO.BranchId, objSendNotificationBO.Action);
                DataTable dt2 = new DataTable();
                // Tables[0] throws if the procedure returned no result set. The catch below then
                // reports code "0" with the exception message.
                dt2 = dsNew.Tables[0];
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    // Each recipient gets their own copy of the template. For example, "Happy
                    // birthday {user}!" with a name column of "Alex" becomes "Happy birthday
                    // Alex!". A DBNull name converts to an empty string, and a null Message
                    // throws, which ends in the catch.
                    string Message = objSendNotificationBO.Message.Replace("{user}", Convert.ToString(dt2.Rows[i][1]));

                  // Each row starts as UsedApp "Y", SentNotification "0" and NotificationResponse
                  // "Not Sent". The sender gets this same DataTable object, so whatever state it
                  // leaves in these rows is what @ResponseList later carries.
                  dtStaffList.Rows.Add(dt2.Rows[i][0], dt2.Rows[i][1], "Y", "0", "Not Sent", Message, objSendNotificationBO.Title);
                }

                // With no recipients the sender is skipped and ds stays an empty DataSet with no
                // tables.
                if (dtStaffList.Rows.Count > 0)
                {
                    CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                    ds = objCommonSMSFunction.SendStaffSMSAndNotificationNew(dtStaffList, "Greeting App", "app", objSendNotificationBO.BranchId, objSendNotificationBO.PageUrl);
                }

                #endregion

                // When no one was fetched, ds has no tables, so Tables[0] throws. The response
                // becomes code "0" with that message, and the save procedure is not run.
                objResponse.recordCount = ds.Tables[0].Rows.Count;

                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                objSpParameters.Add("@CreatedBy", DbType.Int32, objSendNotificationBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objSendNotificationBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@PageUrl", DbType.String, objSendNotificationBO.PageUrl, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured passes the whole DataTable as one table-valued
                // parameter, so the database receives every recipient row in a single call.
                objSpParameters.AddSQL("@ResponseList", SqlDbType.Structured, dtStaffList, ParameterDirection.Input);
                // The client IP from CommonMethods.GetIPAddress is stored with the saved
                // notification batch.
                objSpParameters.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The save runs after sending, so it records the rows as the sender left them.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[SaveNotificationsForGreetingApp]", objSpParameters);

                string requestCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string requestMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // Only a "1" result prefixes the count. For example, recordCount 5 and @Rmessage
                // "Saved" give "5 Saved". Any other code passes @Rmessage through unchanged. A
                // null output converts to "", which falls to the else branch.
                if (requestCode == "1")
                {
                    objResponse.responseMessage = objResponse.recordCount.ToString() + " " + requestMessage;
                }
                else
                {
                    objResponse.responseMessage = requestMessage;
                }
                objResponse.responseCode = requestCode;
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs GetGreetingAppGroupMembers for one branch and action, with the result table named
        /// "GroupStaff". The caller reads columns 0 and 1 as the recipient's id and name, and
        /// column 3 as the name put into {member}.
        /// </summary>
        private DataSet returnGroupMemberstodaywishRecord(int branchId, string action)
        {
            Hashtable ht = new Hashtable();

            dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet ds = new DataSet();
            string[] strTableNames = new string[] { "GroupStaff" };

            dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
            objSpParameters.Add("@Action", DbType.String, action, ParameterDirection.Input);
            objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
            objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
            // The first result set becomes Tables[0] under the name "GroupStaff"; the caller
            // indexes only that table.
            int iRecordsInDataSet = objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetGreetingAppGroupMembers",
                                                          ds, strTableNames, objSpParameters);
            string requestCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
            string requestMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));


            return ds;
        }

        /// <summary>
        /// Works like SendGreetingAppNotification, but its recipients come from
        /// GetGreetingAppGroupMembers and each message also fills a {member} placeholder. Results
        /// are saved to the same SaveNotificationsForGreetingApp procedure, and the same empty-list
        /// behaviour applies.
        /// </summary>
        public BO.ResponseSendGreetingNotificationBO SendGreetingAppGroupMemberNotification(BO.SendGreetingNotificationBO objSendNotificationBO)
        {
            BO.ResponseSendGreetingNotificationBO objResponse = new BO.ResponseSendGreetingNotificationBO();
            try
            {


                DataTable dt = new DataTable();
                DataSet ds = new DataSet();

                #region Send Notification

                // Same column order as the staff greeting table, because both are saved through
                // SaveNotificationsForGreetingApp's @ResponseList.
                dt.Columns.Add("StaffId");
                dt.Columns.Add("StaffName");
                dt.Columns.Add("UsedApp");
                dt.Columns.Add("SentNotification");
                dt.Columns.Add("NotificationResponse");
                dt.Columns.Add("message");
                dt.Columns.Add("Title");

                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                DataSet dsNew = new DataSet();
                DataSet dsNew2 = returnGroupMemberstodaywishRecord(objSendNotificationBO.BranchId, objSendNotificationBO.Action);
                DataTable dt2 = new DataTable();
                dt2 = dsNew2.Tables[0];
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    // Both placeholders are replaced for each row. For example, "Hi {user}, wish
                    // {member} well" with column 1 "Alex" and column 3 "Sam" becomes "Hi Alex,
                    // wish Sam well". A template without a placeholder is left unchanged for that
                    // part.
                    string Message = objSendNotificationBO.Message.Replace("{user}", Convert.ToString(dt2.Rows[i][1])).Replace("{member}", Convert.ToString(dt2.Rows[i][3]));




                    // The recipient id and name come from columns 0 and 1. Column 3 feeds only the
                    // message text and is not stored in its own column.
                    dt.Rows.Add(dt2.Rows[i][0], dt2.Rows[i][1], "Y", "0", "Not Sent", Message, objSendNotificationBO.Title);

                }
                if (dt.Rows.Count > 0)
                {
                    CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                    ds = objCommonSMSFunction.SendStaffSMSAndNotificationNew(dt, "Greeting App", "app", objSendNotificationBO.BranchId, objSendNotificationBO.PageUrl);

                }
                #endregion

                // As in the staff greeting, an empty recipient list leaves ds without tables, and
                // this throws into the catch before anything is saved.
                objResponse.recordCount = ds.Tables[0].Rows.Count;
                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);


                objSpParameters.Add("@CreatedBy", DbType.Int32, objSendNotificationBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objSendNotificationBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@PageUrl", DbType.String, objSendNotificationBO.PageUrl, ParameterDirection.Input);
                objSpParameters.AddSQL("@ResponseList", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSpParameters.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[SaveNotificationsForGreetingApp]", objSpParameters);

                string requestCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string requestMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // responseCode ends up equal to @Rcode on every path that reaches here. Only code
                // "1" prefixes recordCount to the message.
                if (requestCode == "1")
                {
                    objResponse.responseMessage = objResponse.recordCount.ToString() + " " + requestMessage;
                    objResponse.responseCode = requestCode;
                }
                else
                {
                    objResponse.responseMessage = requestMessage;
                    objResponse.responseCode = requestCode;
                }
                objResponse.responseCode = requestCode;

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs GetAllStudentBirthdayByBranch for one branch and action, with the result table
        /// named "Student Master". The caller reads columns 0, 1 and 2 as student id, student name
        /// and parent id.
        /// </summary>
        private DataSet returnStudentBirthdayRecord(int branchId, string action)
        {
            Hashtable ht = new Hashtable();

            dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet ds = new DataSet();
            string[] strTableNames = new string[] { "Student Master" };

            dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
            objSpParameters.Add("@Action", DbType.String, action, ParameterDirection.Input);
            objSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
            objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

            int iRecordsInDataSet = objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetAllStudentBirthdayByBranch", ds, strTableNames, objSpParameters);
            string requestCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
            string requestMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

            return ds;
        }

        /// <summary>
        /// Sends a templated birthday message for each student the branch procedure returns. It
        /// uses CheckNotificationDetails with "Parents App" and "ParentAppPro", then saves through
        /// SaveNotificationsForParentsAppBirthday. Unlike the greeting methods, an empty student
        /// list is caught up front and answered with "Record Not Found" and code "0".
        /// </summary>
        public BO.ResponseSendGreetingNotificationBO SendStudentBirthdayNotification(BO.SendGreetingNotificationBO objSendNotificationBO)
        {
            BO.ResponseSendGreetingNotificationBO objResponse = new BO.ResponseSendGreetingNotificationBO();
            try
            {
                DataTable dtStudentList = new DataTable();
                DataSet dsResponse = new DataSet();

                #region Send Notification

                // This layout differs from the staff tables: PageUrl is the third column and
                // ParentId is the last. It must match the table type of
                // SaveNotificationsForParentsAppBirthday.
                dtStudentList.Columns.Add("StudentId");
                dtStudentList.Columns.Add("StudentName");
                dtStudentList.Columns.Add("PageUrl");
                dtStudentList.Columns.Add("SentNotification");
                dtStudentList.Columns.Add("NotificationResponse");
                dtStudentList.Columns.Add("message");
                dtStudentList.Columns.Add("Title");
                dtStudentList.Columns.Add("ParentId");

                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                DataSet ds = new DataSet();
                DataSet dsNew = returnStudentBirthdayRecord(objSendNotificationBO.BranchId, objSendNotificationBO.Action);
                // Checking here keeps an empty fetch away from Tables[0] on an empty response
                // DataSet further down.
                if (dsNew.Tables[0].Rows.Count > 0)
                {
                    DataTable dt2 = new DataTable();
                    dt2 = dsNew.Tables[0];
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {         
                        string Message = objSendNotificationBO.Message.Replace("{user}", Convert.ToString(dt2.Rows[i][1]));

                        // Every row carries the request's PageUrl. ParentId comes from column 2 of
                        // the fetched row, so a procedure that reorders its columns would put the
                        // wrong value here.
                        dtStudentList.Rows.Add(dt2.Rows[i][0], dt2.Rows[i][1], objSendNotificationBO.PageUrl, "0", "Not Sent", Message, objSendNotificationBO.Title,dt2.Rows[i][2]);
                    }

                    if (dtStudentList.Rows.Count > 0)
                    {
                        CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                        // The branch id and page URL are passed both at call level and, for the
                        // URL, in each row. The returned DataSet's first table decides
                        // recordCount.
                        ds = objCommonSMSFunction.CheckNotificationDetails(dtStudentList, "Parents App", "ParentAppPro", objSendNotificationBO.BranchId, objSendNotificationBO.PageUrl);
                    }
                    #endregion

                    objResponse.recordCount = ds.Tables[0].Rows.Count;
                    Hashtable ht = new Hashtable();
                    dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                    // This save procedure also takes @Action, which the greeting save does not, so
                    // the same action value reaches both the fetch and the save.
                    objSpParameters.Add("@Action", DbType.String, objSendNotificationBO.Action, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objSendNotificationBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objSendNotificationBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@PageUrl", DbType.String, objSendNotificationBO.PageUrl, ParameterDirection.Input);
                    objSpParameters.AddSQL("@ResponseList", SqlDbType.Structured, dtStudentList, ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                    objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                    // The save runs after sending, so it stores the per-student rows in the state
                    // the sender left them.
                    objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[SaveNotificationsForParentsAppBirthday]", objSpParameters);

                    string requestCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                    string requestMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                    // Same response rule as the greeting methods: code "1" gives "<count>
                    // <message>", and any other code gives @Rmessage alone.
                    if (requestCode == "1")
                    {
                        objResponse.responseMessage = objResponse.recordCount.ToString() + " " + requestMessage;
                    }
                    else
                    {
                        objResponse.responseMessage = requestMessage;
                    }
                    objResponse.responseCode = requestCode;
                }
                else
                {
                    objResponse.responseMessage = "Record Not Found";
                    objResponse.responseCode = "0";
                }
                
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs dbo.GetAllStudentBirthdayPermissionwise with no parameters, so the procedure alone
        /// decides whose birthdays are returned. Each row already carries its own text, title and
        /// page URL.
        /// </summary>
        private DataSet returnAllStudentBirthdayRecordOfToday()
        {
            Hashtable ht = new Hashtable();

            dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet ds = new DataSet();
            string[] strTableNames = new string[] { "Student Master" };

            // This overload takes no SpParameters, so there are no @Rcode or @Rmessage outputs to
            // read.
            int iRecordsInDataSet = objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetAllStudentBirthdayPermissionwise", 
                                                        ds, strTableNames);

            return ds;
        }

        /// <summary>
        /// Sends each student's prepared birthday text to parents and records a history row set
        /// when the sender reports rows. The message, title and page URL come from the fetched rows
        /// rather than from the request object. Success means the sender's first table was
        /// non-empty and the history save did not throw. No result code from the save is checked.
        /// </summary>
        public BO.ResponseSendGreetingNotificationBO SendAutomaticStudentBirthdayNotificationToAll(BO.SendGreetingNotificationBO objSendNotificationBO)
        {
            BO.ResponseSendGreetingNotificationBO objResponse = new BO.ResponseSendGreetingNotificationBO();
            try
            {
                DataTable dtStudentList = new DataTable();
                DataSet dsResponse = new DataSet();

                #region Send Notification

                dtStudentList.Columns.Add("StudentId");
                dtStudentList.Columns.Add("StudentName");
                dtStudentList.Columns.Add("PageUrl");
                dtStudentList.Columns.Add("SentNotification");
                dtStudentList.Columns.Add("NotificationResponse");
                dtStudentList.Columns.Add("message");
                dtStudentList.Columns.Add("Title");
                dtStudentList.Columns.Add("ParentId");

                DataSet ds = new DataSet();
                DataSet dsNew = returnAllStudentBirthdayRecordOfToday();
                if (dsNew.Tables[0].Rows.Count > 0)
                {
                    DataTable dt2 = new DataTable();
                    dt2 = dsNew.Tables[0];
                    // The first row's PageUrl is used for the whole call and for the history save,
                    // while each row keeps its own value in the PageUrl column. For example, rows
                    // with "a" and "b" send "a" at call level.
                    string PageUrl = dt2.Rows[0]["PageUrl"].ToString();
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        // Columns are read by name, so the procedure's column order does not
                        // matter. A missing column name throws ArgumentException, which ends in
                        // the catch with code "0".
                        dtStudentList.Rows.Add(dt2.Rows[i]["StudentId"], dt2.Rows[i]["StudentName"],dt2.Rows[i]["PageUrl"], "0", "Not Sent", dt2.Rows[i]["TextMessage"], dt2.Rows[i]["Title"], dt2.Rows[i]["ParentId"]);
                    }

                    if (dtStudentList.Rows.Count > 0)
                    {
                        CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                        // Branch id 0 is passed here because the rows can span branches.
                        ds = objCommonSMSFunction.CheckNotificationDetails(dtStudentList, "Parents App", "ParentAppPro", 0, PageUrl);
                    }
                    // An empty first table from the sender means nothing is saved, and the
                    // response is "Notification Not Sent".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Hashtable ht = new Hashtable();
                        dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                        // A fresh parameter set with no output parameters, so this save's outcome
                        // is known only by whether it throws.
                        dal.SpParameters objSpParameters1 = new dal.SpParameters(dal.RdbmsType.SqlServer);

                        // The fixed category "AutoStudentBirthdayWish" labels this batch in the
                        // shared history procedure.
                        objSpParameters1.Add("@Category", DbType.String, "AutoStudentBirthdayWish", ParameterDirection.Input);
                        objSpParameters1.Add("@PageUrl", DbType.String, PageUrl, ParameterDirection.Input);
                        objSpParameters1.AddSQL("@ResponseList", SqlDbType.Structured, dtStudentList, ParameterDirection.Input);
                        objSpParameters1.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                        objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.SaveAutoBirthdayNotificationMessageHistory", objSpParameters1);

                        objResponse.responseMessage = "Notification Sent Successfully";
                        objResponse.responseCode = "1";
                    }
                    else
                    {
                        objResponse.responseMessage = "Notification Not Sent";
                        objResponse.responseCode = "0";
                    }
                }
                else
                {
                    objResponse.responseMessage = "Record Not Found";
                    objResponse.responseCode = "0";
                }

                #endregion
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs dbo.GetAllStaffBirthdayPermissionwise with no parameters. The caller reads StaffId,
        /// StaffName, TextMessage, Title, BranchId and PageUrl from each row by name.
        /// </summary>
        private DataSet returnAllStaffBirthdayRecordOfToday()
        {
            Hashtable ht = new Hashtable();

            dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet ds = new DataSet();
            string[] strTableNames = new string[] { "Staff Master" };

            int iRecordsInDataSet = objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetAllStaffBirthdayPermissionwise", ds, strTableNames);
            return ds;
        }

        /// <summary>
        /// Staff counterpart of the automatic student birthday method. It fills the rows from the
        /// procedure and sends through SendStaffNotificationOnSchoolAppPro under "Birthday". When
        /// that returns rows, it saves history as "AutoStaffBirthdayWish". The request object's
        /// fields are not used to build the messages.
        /// </summary>
        public BO.ResponseSendGreetingNotificationBO SendAutomaticStaffBirthdayNotificationToAll(BO.SendGreetingNotificationBO objSendNotificationBO)
        {
            BO.ResponseSendGreetingNotificationBO objResponse = new BO.ResponseSendGreetingNotificationBO();
            try
            {
                DataTable dt = new DataTable();
                DataSet dsResponse = new DataSet();

                #region Send Notification

                // The staff layout adds a BranchId column at the end so each row keeps its own
                // branch; the send call itself passes branch 0.
                dt.Columns.Add("StaffId");
                dt.Columns.Add("StaffName");
                dt.Columns.Add("UsedApp");
                dt.Columns.Add("SentNotification");
                dt.Columns.Add("NotificationResponse");
                dt.Columns.Add("message");
                dt.Columns.Add("Title");
                dt.Columns.Add("BranchId");

                DataSet ds = new DataSet();
                DataSet dsNew = returnAllStaffBirthdayRecordOfToday();
                if (dsNew.Tables[0].Rows.Count > 0)
                {
                    DataTable dt2 = new DataTable();
                    dt2 = dsNew.Tables[0];
                    // As with students, the first row's PageUrl stands for the whole batch at call
                    // level and in the history save.
                    string PageUrl = dt2.Rows[0]["PageUrl"].ToString();
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        // A missing named column throws ArgumentException and ends in the catch.
                        // UsedApp is set to "Y" for every staff row.
                        dt.Rows.Add(dt2.Rows[i]["StaffId"], dt2.Rows[i]["StaffName"],  "Y", "0", "Not Sent", dt2.Rows[i]["TextMessage"], dt2.Rows[i]["Title"], dt2.Rows[i]["BranchId"]);
                    }

                    if (dt.Rows.Count > 0)
                    {
                        CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                        ds = objCommonSMSFunction.SendStaffNotificationOnSchoolAppPro(dt, "Birthday", "app", 0, PageUrl);
                    }
                    // Only a non-empty first table from the sender leads to the history save and
                    // code "1"; otherwise the response is "Notification Not Sent" with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Hashtable ht = new Hashtable();
                        dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                        dal.SpParameters objSpParameters1 = new dal.SpParameters(dal.RdbmsType.SqlServer);

                        objSpParameters1.Add("@Category", DbType.String, "AutoStaffBirthdayWish", ParameterDirection.Input);
                        objSpParameters1.Add("@PageUrl", DbType.String, PageUrl, ParameterDirection.Input);
                        objSpParameters1.AddSQL("@ResponseList", SqlDbType.Structured, dt, ParameterDirection.Input);
                        objSpParameters1.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                        // No output parameters are declared for this save, so success is assumed
                        // once it returns without an exception.
                        objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.SaveStaffAutoBirthdayNotificationMessageHistory", objSpParameters1);

                        objResponse.responseMessage = "Notification Sent Successfully";
                        objResponse.responseCode = "1";
                    }
                    else
                    {
                        objResponse.responseMessage = "Notification Not Sent";
                        objResponse.responseCode = "0";
                    }
                }
                else
                {
                    objResponse.responseMessage = "Record Not Found";
                    objResponse.responseCode = "0";
                }

                #endregion
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

       
        private DataSet returnStudentRecordForQuiz(string action)
        {
            Hashtable ht = new Hashtable();

            dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet ds = new DataSet();
            string[] strTableNames = new string[] { "Quiz Students" };

            dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
            objSpParameters.Add("@Action", DbType.String, action, ParameterDirection.Input);
          
            objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

            int iRecordsInDataSet = objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.GetAllSchoolStudentsForQuiz", ds, strTableNames, objSpParameters);
            string requestCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
            string requestMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

            return ds;
        }

        /// <summary>
        /// Sends one quiz notification, with the request's title, message and page URL, to every
        /// student the quiz procedure returns. The fetched table goes straight to
        /// sendToAllQuizNotification with no per-recipient rows built here. Nothing is saved to the
        /// database, and recordCount is the row count of the sender's first returned table.
        /// </summary>
        public BO.ResponseSendGreetingNotificationBO SendQuizNotificationToStudents(BO.SendGreetingNotificationBO objSendNotificationBO)
        {
            BO.ResponseSendGreetingNotificationBO objResponse = new BO.ResponseSendGreetingNotificationBO();
            try
            {
               

                DataSet ds = new DataSet();
                DataSet dsStudentList = new DataSet();
                DataSet dsNew = returnStudentRecordForQuiz(objSendNotificationBO.Action);
                DataTable dt2 = new DataTable();
                dt2 = dsNew.Tables[0];
                // An empty fetch skips sending and reports "Notification not Sent" with code "0".
                if (dt2.Rows.Count>0)
                {
                    CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();

                    dsStudentList = objCommonSMSFunction.sendToAllQuizNotification(dt2, "Parents App", objSendNotificationBO.Title, objSendNotificationBO.Message, objSendNotificationBO.PageUrl);

                    objResponse.recordCount = dsStudentList.Tables[0].Rows.Count;

                    // Code "1" is given only when the sender's first table has at least one row.
                    if (objResponse.recordCount > 0)
                    {
                        objResponse.responseMessage = objResponse.recordCount.ToString() + " Notification Sent Successfully";
                        objResponse.responseCode = "1";
                    }
                    else
                    {
                        objResponse.responseMessage = objResponse.recordCount.ToString() + " Notification Sent Successfully";
                        objResponse.responseCode = "0";
                    }
                }
                else
                {
                    objResponse.responseMessage = "Notification not Sent";
                    objResponse.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        public BO.ResponseSendGreetingNotificationBO SendQuizResultNotification(BO.SendGreetingNotificationBO objSendNotificationBO)
        {
            BO.ResponseSendGreetingNotificationBO objResponse = new BO.ResponseSendGreetingNotificationBO();

            try
            {
                #region Get List from Database

                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                DataSet dsStudentList = new DataSet();
                string[] strTableNames = new string[] { "Partcipated Quiz Students" };

                #region SpParameter

                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objSendNotificationBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objSendNotificationBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion

                // The procedure's first result set is labelled "Partcipated Quiz Students" and
                // read back below as Tables[0].
                int iRecordsInDataSet = objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.GetParticipatedStudentsOfQuiz", dsStudentList, strTableNames, objSpParameters);

                #endregion

                DataTable dt2 = new DataTable();
                dt2 = dsStudentList.Tables[0];
                // Only a non-empty participant list is sent. Otherwise the response is
                // "Notification not Sent" with code "0".
                if (dt2.Rows.Count > 0)
                {
                    CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                    ds = objCommonSMSFunction.sendToAllQuizNotification(dt2, "Parents App", objSendNotificationBO.Title, objSendNotificationBO.Message, objSendNotificationBO.PageUrl);
                    // recordCount reflects the sender's returned table, so it can differ from the
                    // number of participants fetched.
                    objResponse.recordCount = ds.Tables[0].Rows.Count;

                    if (objResponse.recordCount > 0)
                    {
                        objResponse.responseMessage = objResponse.recordCount.ToString() + " Notification Sent Successfully";
                        objResponse.responseCode = "1";
                    }
                    else
                    {
                        objResponse.responseMessage = objResponse.recordCount.ToString() + " Notification Sent Successfully";
                        objResponse.responseCode = "0";
                    }
                }
                else
                {
                    objResponse.responseMessage = "Notification not Sent";
                    objResponse.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }


        /// <summary>
        /// Async form of the quiz result notification. Quiz.GetParticipatedStudentsOfQuiz2 returns
        /// two result sets: participants first, then API credentials. Both go to
        /// dal.SendSMS.ReturnAutoQuizNotificationSentRecordNew, which is awaited.
        /// HttpContext.Current is read only before the await.
        /// </summary>
        public async Task<BO.ResponseSendGreetingNotificationBO> SendQuizResultNotification2(BO.SendGreetingNotificationBO objSendNotificationBO)
        {
            BO.ResponseSendGreetingNotificationBO response = new BO.ResponseSendGreetingNotificationBO();

            try
            {
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataTable studentList = new DataTable();
                DataTable apicredentialList = new DataTable();
                DataSet dsStudentList = new DataSet();
                // The tables are read back by index, 0 and 1, so the procedure must return
                // participants before credentials whatever names are given here.
                string[] strTableNames = new string[] { "Participated Quiz Students", " AppCredential" };

                #region SpParameter

                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objSendNotificationBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int32, objSendNotificationBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion

                int iRecordsInDataSet = objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.GetParticipatedStudentsOfQuiz2", dsStudentList, strTableNames, objSpParameters);

                studentList = dsStudentList.Tables[0];
                // Tables[1] throws if the procedure returns only one result set, and the catch
                // reports code "0" with the exception message.
                apicredentialList = dsStudentList.Tables[1];

                dal.SendSMS objSendSMS = new dal.SendSMS();
                if (studentList.Rows.Count > 0)
                {
                    // The returned record text is not stored. After the send, the count is the
                    // number of recipients fetched and the response reports success.
                    await objSendSMS.ReturnAutoQuizNotificationSentRecordNew(studentList, apicredentialList, "Parents App", objSendNotificationBO.PageUrl, objSendNotificationBO.Title, objSendNotificationBO.Message);
                    response.recordCount = studentList.Rows.Count;
                    response.responseMessage = response.recordCount.ToString() + " Notification Sent Successfully";
                    response.responseCode = "1";
                }
                else
                {
                    // With no participants nothing is sent, and recordCount stays at its default.
                    response.responseMessage = "No students found for notification.";
                    response.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }



        private DataSet returnStudentRecordForQuizAutomatically(string action)
        {
            Hashtable ht = new Hashtable();

            dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet ds = new DataSet();
            string[] strTableNames = new string[] { "Quiz Students", "App Credentials" };
            dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
            objSpParameters.Add("@Action", DbType.String, action, ParameterDirection.Input);

            objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

            int iRecordsInDataSet = objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.GetAllSchoolStudentsForQuizAutomatic", ds, strTableNames, objSpParameters);
            string requestCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
            string requestMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

            return ds;
        }

        /// <summary>
        /// Sends the automatic quiz notification and logs the run. It notes the start time, fetches
        /// students and credentials, and awaits ReturnAutoQuizNotificationSentRecordNew with the
        /// fixed title "ParentsApp Pro". Then it writes title, message, page URL, both times and a
        /// count summary to [Quiz].[SaveAutomaticNotificationsForQuiz]. The log write runs whether
        /// or not any student was found.
        /// </summary>
        public async Task<BO.ResponseSendGreetingNotificationBO> SendAutoQuizNotificationToStudents(BO.SendGreetingNotificationBO objSendNotificationBO)
        {
            BO.ResponseSendGreetingNotificationBO response = new BO.ResponseSendGreetingNotificationBO();

            try
            {
                // Local time in 12-hour form with no leading zero on the hour, for example
                // "3:05:09 PM". Both times are sent as strings, not dates.
                string ApiCallTime = DateTime.Now.ToString("h:mm:ss tt");
                DataTable studentList = new DataTable();
                DataSet dsStudentList = new DataSet();
                // HttpContext.Current is read in this helper and again just below, both before the
                // first await.
                dsStudentList = returnStudentRecordForQuizAutomatically(objSendNotificationBO.Action);
                
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                Hashtable ht = new Hashtable();
                string Connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor(Connectionstring, true);

                #region Student Notification

                
                DataTable dtStaffList = new DataTable();
                DataTable apicredentialList = new DataTable();
                dtStaffList = dsStudentList.Tables[0];
                apicredentialList = dsStudentList.Tables[1];

                // Holds the text the sender returns. It stays "" when there are no students, and
                // that empty value goes into the summary below.
                string recordCount = "";
                if (dtStaffList.Rows.Count > 0)
                {
                    dal.SendSMS objSendSMS = new dal.SendSMS();

                    // The request's Title is not used for the push itself; the fixed "ParentsApp
                    // Pro" title is sent, while the request's Title is still written to the log.
                    recordCount = await objSendSMS.ReturnAutoQuizNotificationSentRecordNew(dtStaffList, apicredentialList, "Parents App", objSendNotificationBO.PageUrl, "ParentsApp Pro", objSendNotificationBO.Message);
                }
                else
                {
                    response.responseMessage = "Notification not Sent";
                    response.responseCode = "0";
                }

                // The count is the number of students fetched, not a number confirmed by the
                // sender.
                response.recordCount = dtStaffList.Rows.Count;
                #endregion

                string ApiCallEndTime = DateTime.Now.ToString("h:mm:ss tt");
                // Combines the fetched count with the sender's text. For example, 40 students and
                // sender text T give "Total - 40, T", and no students give "Total - 0, ".
                string RecordCount = $"Total - {response.recordCount}, {recordCount}";
                objSpParameters.Add("@Title", DbType.String, objSendNotificationBO.Title, ParameterDirection.Input);
                objSpParameters.Add("@Message", DbType.String, objSendNotificationBO.Message, ParameterDirection.Input);
                objSpParameters.Add("@PageUrl", DbType.String, objSendNotificationBO.PageUrl, ParameterDirection.Input);
                objSpParameters.Add("@ApiCallTime", DbType.String, ApiCallTime, ParameterDirection.Input);
                objSpParameters.Add("@ApiCallEndTime", DbType.String, ApiCallEndTime, ParameterDirection.Input);
                objSpParameters.Add("@RecordCount", DbType.String, RecordCount, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The log row is written on every path that reaches here, including when no
                // students were fetched.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[Quiz].[SaveAutomaticNotificationsForQuiz]", objSpParameters);
                string requestCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string requestMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));


                // Code "1" only when at least one student was fetched. The same message format is
                // used for both codes, so the code is what tells them apart.
                if (response.recordCount > 0)
                {
                    response.responseMessage = response.recordCount.ToString() + " Notification Sent Successfully";
                    response.responseCode = "1";
                }
                else
                {
                    response.responseMessage = response.recordCount.ToString() + " Notification Sent Successfully";
                    response.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Public property on the instance that _getInstance shares, so a value set by one caller
        /// is visible to every other caller of that instance.
        /// </summary>
        public List<BO.StudentIdList> objStudentIdList { get; set; }

        /// <summary>
        /// Builds one row per item in the request's StudentAppNotificationList, each with its own
        /// message. It sends them through CheckNotificationDetails under the request's AppName,
        /// then saves the rows with SaveNotificationsForParentsAppBirthday. The method contains no
        /// await, so it runs synchronously and returns an already completed Task.
        /// </summary>
        public async Task<BO.ResponseSendGreetingNotificationBO> SendStudentAppNotification(BO.SendGreetingNotificationBO objSendNotificationBO)
        {
            BO.ResponseSendGreetingNotificationBO objResponse = new BO.ResponseSendGreetingNotificationBO();
            try
            {
                DataTable dtStudentList = new DataTable();
                DataSet dsResponse = new DataSet();

                #region create Column For Notification List

                // Same column layout as the birthday table, because the rows go to the same
                // SaveNotificationsForParentsAppBirthday table-valued parameter.
                dtStudentList.Columns.Add("StudentId");
                dtStudentList.Columns.Add("StudentName");
                dtStudentList.Columns.Add("PageUrl");
                dtStudentList.Columns.Add("SentNotification");
                dtStudentList.Columns.Add("NotificationResponse");
                dtStudentList.Columns.Add("message");
                dtStudentList.Columns.Add("Title");
                dtStudentList.Columns.Add("ParentId");

                #endregion

                #region Add Students details in datatable

                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // A null StudentAppNotificationList throws here and ends in the catch with code
                // "0".
                foreach (BO.StudentAppNotificationList dr in objSendNotificationBO.StudentAppNotificationList)
                {
                    // The student name is left empty and ParentId is "0". The request's AppName
                    // fills the Title column, and each item supplies its own Message.
                    dtStudentList.Rows.Add(dr.studentId, "", objSendNotificationBO.PageUrl, "0", "Not Sent", dr.Message, objSendNotificationBO.AppName,"0");
                }

                #endregion

                #region Send Notification

                DataSet ds = new DataSet();
                if (dtStudentList.Rows.Count > 0)
                {
                    CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                    // Indexing [0] is safe here because a non-empty table means the list had at
                    // least one item. The sender gets the first item's Branchid, while the save
                    // below uses the request's BranchId.
                    ds = objCommonSMSFunction.CheckNotificationDetails(dtStudentList, "Parents App", objSendNotificationBO.AppName, objSendNotificationBO.StudentAppNotificationList[0].Branchid, objSendNotificationBO.PageUrl);

                }
                #endregion

                // An empty list leaves ds with no tables, so this throws into the catch, and no
                // save runs.
                objResponse.recordCount = ds.Tables[0].Rows.Count;
                Hashtable ht = new Hashtable();
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);


                objSpParameters.Add("@Action", DbType.String, objSendNotificationBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objSendNotificationBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objSendNotificationBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@PageUrl", DbType.String, objSendNotificationBO.PageUrl, ParameterDirection.Input);
                objSpParameters.AddSQL("@ResponseList", SqlDbType.Structured, dtStudentList, ParameterDirection.Input);
                objSpParameters.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Reuses the birthday save procedure, with @Action taken from the request, to
                // record these per-student rows.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[SaveNotificationsForParentsAppBirthday]", objSpParameters);

                string requestCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string requestMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // Same response rule as the other save-backed methods: code "1" gives "<count>
                // <message>", and any other code returns @Rmessage alone.
                if (requestCode == "1")
                {
                    objResponse.responseMessage = objResponse.recordCount.ToString() + " " + requestMessage;
                }
                else
                {
                    objResponse.responseMessage = requestMessage;
                }
                objResponse.responseCode = requestCode;

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
