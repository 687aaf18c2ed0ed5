/*
 * Sends parent-app notifications to the students on a transport round and records what was sent.
 * Each public method fetches student rows through a private helper that calls one stored
 * procedure. It builds one row per student in an eight-column table, hands that table to
 * CommonSMSFunction.CheckNotificationDetails, then passes the same table to
 * SaveNotificationsForTransport. The three public methods differ in the source procedure, the
 * columns read for branch and time, and the message text: a caller-supplied message, a
 * next-terminal arrival message, or a bus-start message. Every method builds its own objects per
 * call, and the class holds no field besides the lazily created shared instance.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.RALVINEX.API;

namespace BusinessLayer.Transport.API
{
    public class SendTransportNotification
    {
        /// <summary>
        /// Created on the first read of _getInstance and returned on every later read.
        /// </summary>
        private static SendTransportNotification objSendTransportNotification;
        public static SendTransportNotification _getInstance
        {
            get
            {
                if (objSendTransportNotification == null)
                {
                    objSendTransportNotification = new SendTransportNotification();
                }
                return objSendTransportNotification;
            }
        }



       
        #region private methods

        /// <summary>
        /// Runs GetStudentsByRoundId for the given round id and returns its DataSet, whose first
        /// table is named NextTwoTerminalStudents. Only the DataSet is returned, so callers judge
        /// the result by its rows.
        /// </summary>
        private DataSet returnNextTerminalStudentRecord(int trsRouteId)
        {
            System.Collections.Hashtable filters = new System.Collections.Hashtable();
            // Each helper builds its own executor from the application-wide "Setting" Hashtable on
            // the current HttpContext, so every method here needs a live web request.
            CommandExecutor cExec = new CommandExecutor(((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].
                    ToString(),
                    true);
            System.Data.DataSet ds = new System.Data.DataSet();

            string[] tableNames = { "NextTwoTerminalStudents" };
            SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
            objSpParameters.Add("@TrsRoundId", System.Data.DbType.Int32, trsRouteId, System.Data.ParameterDirection.Input);
            objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
            objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

            cExec.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GetStudentsByRoundId", ds, tableNames, objSpParameters);


            string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
            string Rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

            return ds;
        }

        private DataSet returnNextTerminalStudentRecordInEmergency(int trsRouteId, int delayTime)
        {
            System.Collections.Hashtable filters = new System.Collections.Hashtable();
            CommandExecutor cExec = new CommandExecutor(((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].
                    ToString(),
                    true);
            System.Data.DataSet ds = new System.Data.DataSet();

            string[] tableNames = { "NextTwoTerminalStudents" };
            SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
            objSpParameters.Add("@TrsRoundId", System.Data.DbType.Int32, trsRouteId, System.Data.ParameterDirection.Input);
            objSpParameters.Add("@DelayInMinute", System.Data.DbType.Int32, delayTime, System.Data.ParameterDirection.Input);
            objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
            objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

            cExec.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GetRemainingTerminalStudents", ds, tableNames, objSpParameters);


            string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
            string Rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

            return ds;

        }

        #endregion

        #region Manual Notification Sending

        /// <summary>
        /// Sends the caller's own Title and Message to the students returned by
        /// GetRemainingTerminalStudents for the round and delay in the request. It then saves one
        /// notification row per student.
        /// </summary>
        public ResponseSendTransportNotificationBO SendManualNotificationToNextTerminalStudents(SendTransportNotificationBO objSendNotificationBO)
        {
            ResponseSendTransportNotificationBO objResponseBO = new ResponseSendTransportNotificationBO();
            try
            {

                // Column order here is the order of values in the Rows.Add call below and of the
                // table sent as @ResponseList. A column added or moved here must be matched in
                // both places.
                DataTable objDtParameterList = new DataTable();
                DataSet dsResult = new DataSet();

                objDtParameterList.Columns.Add("StudentId");
                objDtParameterList.Columns.Add("StudentName");
                objDtParameterList.Columns.Add("PageUrl");
                objDtParameterList.Columns.Add("SentNotification");
                objDtParameterList.Columns.Add("NotificationResponse");
                objDtParameterList.Columns.Add("message");
                objDtParameterList.Columns.Add("Title");
                objDtParameterList.Columns.Add("ParentId");

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                DataSet dsNextTwoStudents = new DataSet();
                dsNextTwoStudents = returnNextTerminalStudentRecordInEmergency(objSendNotificationBO.TrsRoundId, objSendNotificationBO.DelayInMinute);

                // Tables[0] throws if the procedure returned no result set; that exception ends in
                // the catch block like any other failure.
                if (dsNextTwoStudents.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = new DataTable();
                    dt = dsNextTwoStudents.Tables[0];
                    // The branch for the whole batch comes from column 7 of the first row only,
                    // and every row is sent and saved under it.
                    int BranchId = Convert.ToInt32(dt.Rows[0][7]);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The text sent is the request's Message, unchanged for every student; the
                        // terminal name, location and estimated time read below are not inserted
                        // into it.
                        string msg = objSendNotificationBO.Message;

                        string terminalName = Convert.ToString(dt.Rows[i][3]);
                        string terminalLocation = Convert.ToString(dt.Rows[i][4]);
                        string estimatedTime = Convert.ToString(dt.Rows[i][6]);

                        string msg2 = msg;

                        // Row values in column order: student id, student name, the request's
                        // PageUrl, SentNotification "0", NotificationResponse "Not Sent", the
                        // message, the request's Title, and column 2 of the source row as
                        // ParentId.
                        objDtParameterList.Rows.Add(dt.Rows[i][0], dt.Rows[i][1], objSendNotificationBO.PageUrl, "0", "Not Sent", msg2, objSendNotificationBO.Title, dt.Rows[i][2]);
                    }

                    if (objDtParameterList.Rows.Count > 0)
                    {
                        CommonSMSFunction objSms = new CommonSMSFunction();
                        // Receives the full table with the title, the app name "ParentApp", the
                        // batch branch and the page URL. The first table of the returned DataSet
                        // supplies recordCount below.
                        dsResult = objSms.CheckNotificationDetails(objDtParameterList, objSendNotificationBO.Title, "ParentApp", BranchId, objSendNotificationBO.PageUrl);
                    }
                    // If the returned DataSet has no tables, this throws and the catch reports
                    // code "0". A recordCount set here stays in the response even if a later step
                    // fails.
                    objResponseBO.recordCount = dsResult.Tables[0].Rows.Count;
                    System.Collections.Hashtable filters = new System.Collections.Hashtable();
                    CommandExecutor cExec = new CommandExecutor(((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].
                            ToString(),
                            true);


                    //Inserting Notifications
                    objSpParameters.Add("@Action", System.Data.DbType.String, "Transport", System.Data.ParameterDirection.Input);
                    // The save procedure gets the same table that went to
                    // CheckNotificationDetails, with action "Transport", the caller's CreatedBy,
                    // the batch branch and an empty @PageUrl. The page URL travels per row inside
                    // the table.
                    objSpParameters.Add("@CreatedBy", System.Data.DbType.Int32, objSendNotificationBO.CreatedBy, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", System.Data.DbType.Int32, BranchId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@PageUrl", System.Data.DbType.String, "", System.Data.ParameterDirection.Input);
                    objSpParameters.AddSQL("@ResponseList", System.Data.SqlDbType.Structured, objDtParameterList, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                    objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);


                    // ExecuteDBQuery reads no result set, so the outcome comes only from the
                    // output parameters read next.
                    cExec.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SaveNotificationsForTransport]", objSpParameters);

                    string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                    string Rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                    // On code "1" the count is prefixed, e.g. recordCount 4 gives "4 " followed by
                    // @Rmessage. Any other code returns @Rmessage alone.
                    if (Rcode == "1")
                    {
                        objResponseBO.responseMessage = objResponseBO.recordCount.ToString() + " " + Rmsg;
                    }
                    else
                    {
                        objResponseBO.responseMessage = Rmsg;
                    }

                    objResponseBO.responseCode = Rcode;

                }
                else
                {
                    // Reached when the source procedure returns an empty first table; nothing is
                    // sent or saved.
                    objResponseBO.responseMessage = "Record Not Found";
                    objResponseBO.responseCode = "0";
                }

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Any exception replaces the code and message, but a recordCount already set
                // before the failure stays in the response.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }

            return objResponseBO;
        }

        #endregion

        /// <summary>
        /// Takes the round id and creator directly and fetches rows through GetStudentsByRoundId.
        /// Each student's message is built from that row's terminal name, location and estimated
        /// time under the fixed title "Parents App".
        /// </summary>
        public ResponseSendTransportNotificationBO SendNotificationToNextTerminalStudents(int TrsRoute, int CreatedBy)
        {
            ResponseSendTransportNotificationBO objResponseBO = new ResponseSendTransportNotificationBO();
            try
            {
             
                DataTable objDtParameterList = new DataTable();
                DataSet dsResult = new DataSet();

                objDtParameterList.Columns.Add("StudentId");
                objDtParameterList.Columns.Add("StudentName");
                objDtParameterList.Columns.Add("PageUrl");
                objDtParameterList.Columns.Add("SentNotification");
                objDtParameterList.Columns.Add("NotificationResponse");
                objDtParameterList.Columns.Add("message");
                objDtParameterList.Columns.Add("Title");
                objDtParameterList.Columns.Add("ParentId");

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                DataSet dsNextTwoStudents = new DataSet();
                dsNextTwoStudents = returnNextTerminalStudentRecord(TrsRoute);

                if (dsNextTwoStudents.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = new DataTable();
                    dt = dsNextTwoStudents.Tables[0];
                    int BranchId = Convert.ToInt32(dt.Rows[0][7]);

                    // Only the first row's terminal-name column is checked. A DBNull there becomes
                    // "" through Convert.ToString, and the literal text "NULL" is also matched.
                    // Either case returns code "0" without sending or saving anything.
                    if (Convert.ToString(dt.Rows[0][3]) == "NULL" || Convert.ToString(dt.Rows[0][3]) == "")
                    {
                        objResponseBO.responseMessage = "Last Terminal Not Found";
                        objResponseBO.responseCode = "0";
                    }
                    else
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            var terminalName = Convert.ToString(dt.Rows[i][3]);
                            var terminalLocation = Convert.ToString(dt.Rows[i][4]);
                            var estimatedTime = Convert.ToString(dt.Rows[i][6]);
                            // Example: terminal "T1", location "L1" and time "08:15" give "Dear
                            // User, The Bus has Reached T1 at (L1) and will be arriving to you at
                            // (08:15). If traffic smooth."
                            var msg = "Dear User, The Bus has Reached " + terminalName + " at ("+terminalLocation+") and will be arriving to you at ("+ estimatedTime + "). If traffic smooth.";

                            // Unlike the manual method, PageUrl is empty and the title is the
                            // fixed "Parents App", the same title later passed to
                            // CheckNotificationDetails.
                            objDtParameterList.Rows.Add(dt.Rows[i][0], dt.Rows[i][1], "", "0", "Not Sent", msg, "Parents App", dt.Rows[i][2]);
                        }

                        if (objDtParameterList.Rows.Count > 0)
                        {
                            CommonSMSFunction objSms = new CommonSMSFunction();
                            dsResult = objSms.CheckNotificationDetails(objDtParameterList, "Parents App", "ParentApp", BranchId, "");
                        }
                        objResponseBO.recordCount = dsResult.Tables[0].Rows.Count;
                        System.Collections.Hashtable filters = new System.Collections.Hashtable();
                        CommandExecutor cExec = new CommandExecutor(((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].
                                ToString(),
                                true);


                        //Inserting Notifications
                        objSpParameters.Add("@Action", System.Data.DbType.String, "Transport", System.Data.ParameterDirection.Input);
                        objSpParameters.Add("@CreatedBy", System.Data.DbType.Int32, CreatedBy, System.Data.ParameterDirection.Input);
                        objSpParameters.Add("@BranchId", System.Data.DbType.Int32, BranchId, System.Data.ParameterDirection.Input);
                        objSpParameters.Add("@PageUrl", System.Data.DbType.String, "", System.Data.ParameterDirection.Input);
                        objSpParameters.AddSQL("@ResponseList", System.Data.SqlDbType.Structured, objDtParameterList, System.Data.ParameterDirection.Input);
                        objSpParameters.Add("@ipAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                        objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                        objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);


                        cExec.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SaveNotificationsForTransport]", objSpParameters);

                        string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                        string Rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                        if (Rcode == "1")
                        {
                            objResponseBO.responseMessage = objResponseBO.recordCount.ToString() + " " + Rmsg;
                        }
                        else
                        {
                            objResponseBO.responseMessage = Rmsg;
                        }

                        objResponseBO.responseCode = Rcode;
                    }

                }
                else
                {
                    objResponseBO.responseMessage = "Record Not Found";
                    objResponseBO.responseCode = "0";
                }

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }

            return objResponseBO;
        }


        /// <summary>
        /// Runs GetAllStudentsByRoundId for the round and returns its DataSet, whose first table is
        /// also named NextTwoTerminalStudents. The bus-start method reads the branch from column 4
        /// of these rows, not column 7.
        /// </summary>
        private DataSet returnStudentRecordByRouteId(int trsRouteId)
        {
            System.Collections.Hashtable filters = new System.Collections.Hashtable();
            CommandExecutor cExec = new CommandExecutor(((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].
                    ToString(),
                    true);
            System.Data.DataSet ds = new System.Data.DataSet();

            string[] tableNames = { "NextTwoTerminalStudents" };
            SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
            objSpParameters.Add("@TrsRoundId", System.Data.DbType.Int32, trsRouteId, System.Data.ParameterDirection.Input);
            objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
            objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);


            cExec.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[GetAllStudentsByRoundId]", ds, tableNames, objSpParameters);

            string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
            string Rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

            return ds;

        }

        /// <summary>
        /// Notifies every student returned for the round that the bus has started, one message per
        /// row. It then counts, saves and reports exactly as the other two public methods do.
        /// </summary>
        public ResponseSendTransportNotificationBO SendBusStartNotificationToStudents(int TrsRoute, int CreatedBy)
        {
            ResponseSendTransportNotificationBO objResponseBO = new ResponseSendTransportNotificationBO();
            try
            {
                DataTable objDtParameterList = new DataTable();
                DataSet dsResult = new DataSet();

                objDtParameterList.Columns.Add("StudentId");
                objDtParameterList.Columns.Add("StudentName");
                objDtParameterList.Columns.Add("PageUrl");
                objDtParameterList.Columns.Add("SentNotification");
                objDtParameterList.Columns.Add("NotificationResponse");
                objDtParameterList.Columns.Add("message");
                objDtParameterList.Columns.Add("Title");
                objDtParameterList.Columns.Add("ParentId");

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                DataSet dsStudents = new DataSet();
                dsStudents = returnStudentRecordByRouteId(TrsRoute);

                if (dsStudents.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = new DataTable();
                    dt = dsStudents.Tables[0];
                    // The branch comes from column 4 of the first row here, not column 7 as in the
                    // terminal-based methods, because these rows come from
                    // GetAllStudentsByRoundId.
                    int BranchId = Convert.ToInt32(dt.Rows[0][4]);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var estimatedTime = Convert.ToString(dt.Rows[i][6]);

                        // Example: estimated time "07:40" gives "Dear User, The Bus on your route
                        // has started and will reach you at (07:40). If traffic smooth."; a DBNull
                        // time leaves the parentheses empty.
                        var msg = "Dear User, The Bus on your route has started and will reach you at (" + estimatedTime + "). If traffic smooth.";

                        objDtParameterList.Rows.Add(dt.Rows[i][0], dt.Rows[i][1], "", "0", "Not Sent", msg, "Parents App", dt.Rows[i][2]);
                    }

                    if (objDtParameterList.Rows.Count > 0)
                    {
                        CommonSMSFunction objSms = new CommonSMSFunction();
                        dsResult = objSms.CheckNotificationDetails(objDtParameterList, "Parents App", "ParentApp", BranchId, "");
                    }
                    // From here the steps match the next-terminal method: the count comes from
                    // CheckNotificationDetails, the rows are saved through
                    // SaveNotificationsForTransport, and the count is prefixed on code "1".
                    objResponseBO.recordCount = dsResult.Tables[0].Rows.Count;
                    System.Collections.Hashtable filters = new System.Collections.Hashtable();
                    CommandExecutor cExec = new CommandExecutor(((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].
                            ToString(),
                            true);


                    //Inserting Notifications
                    objSpParameters.Add("@Action", System.Data.DbType.String, "Transport", System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", System.Data.DbType.Int32, CreatedBy, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", System.Data.DbType.Int32, BranchId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@PageUrl", System.Data.DbType.String, "", System.Data.ParameterDirection.Input);
                    objSpParameters.AddSQL("@ResponseList", System.Data.SqlDbType.Structured, objDtParameterList, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@ipAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                    objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);


                    cExec.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SaveNotificationsForTransport]", objSpParameters);

                    string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                    string Rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                    if (Rcode == "1")
                    {
                        objResponseBO.responseMessage = objResponseBO.recordCount.ToString() + " " + Rmsg;
                    }
                    else
                    {
                        objResponseBO.responseMessage = Rmsg;
                    }

                    objResponseBO.responseCode = Rcode;

                }
                else
                {
                    // An empty first table returns "Record Not Found" with code "0" and sends
                    // nothing.
                    objResponseBO.responseMessage = "Record Not Found";
                    objResponseBO.responseCode = "0";
                }

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }

            return objResponseBO;
        }


    }
}
