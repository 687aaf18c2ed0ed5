/*
 * Wraps RALVINEX stored procedures that add and delete notification device keys and that read or
 * update a user's status for a device. Each procedure is exposed as a method on one lazily created
 * shared instance. Every method follows the same path: it reads the connection string from the
 * application-wide "Setting" hashtable, fills an SpParameters set from the incoming NotificationBO
 * plus the output parameters @Rcode and @Rmessage, and runs the procedure through CommandExecutor.
 * It then copies those outputs into a ResponseNotificationBO. The methods keep no state between
 * calls and need no call order, and any exception inside a call is returned as responseCode "0"
 * with the exception's message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Callers reach the methods through _getInstance. An instance built with new behaves the same,
    /// because no method reads instance state.
    /// </summary>
    public class NotificationSetting
    {
        /// <summary>
        /// Holds the shared instance and stays null until _getInstance is first read.
        /// </summary>
        static NotificationSetting notificationsetting;

        public static NotificationSetting _getInstance
        {
            get
            {
                // The instance is created on first access only, and later reads return the same
                // object.
                if (notificationsetting == null)
                {
                    notificationsetting = new NotificationSetting();
                }
                return notificationsetting;
            }
        }
        /// <summary>
        /// SaveNotificationSetting builds its own list on every call and does not assign this
        /// property.
        /// </summary>
        public List<NotificationList> objNotificationList { get; set; }
        /// <summary>
        /// Runs proc_AddNotificationDeviceKey for the user, device and notification key. The rows
        /// it returns are wrapped as a one-element list of NotificationBO whose notificationlist
        /// carries them.
        /// </summary>
        public ResponseNotificationBO SaveNotificationSetting(NotificationBO objNotificationBo)
        {
            ResponseNotificationBO objResult = new ResponseNotificationBO();
            try
            {
                Hashtable htblSetting = new Hashtable();
                // The cast expects application state to hold a Hashtable under "Setting" with a
                // "ConnectionString" entry. If either is missing, the next line throws and the
                // catch turns it into responseCode "0".
                htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCmdExe = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // Names the table the filled DataSet receives, but the code below reads it only by
                // index 0, so the name does not decide which rows are read.
                string[] strTables = { "Student Master" };
                SpParameters prms = new SpParameters(RdbmsType.SqlServer);
                // Every input comes from the incoming NotificationBO except the IP address, which
                // is taken from CommonMethods.GetIPAddress.
                prms.Add("@userId ", DbType.Int32, objNotificationBo.userId, ParameterDirection.Input);
                prms.Add("@NotificationKey", DbType.String, objNotificationBo.NotificationKey, ParameterDirection.Input);
                prms.Add("@DeviceType", DbType.String, objNotificationBo.DeviceType, ParameterDirection.Input);
                prms.Add("@DeviceKey", DbType.String, objNotificationBo.DeviceKey, ParameterDirection.Input);
                prms.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Both output parameters are read back after execution: @Rcode as the status and
                // @Rmessage as the text handed to the caller.
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExe.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_AddNotificationDeviceKey", ds, strTables, prms);

                // Convert.ToString turns the Int16 status into text, so an @Rcode of 1 becomes
                // "1". A null or DBNull output becomes an empty string.
                string responseStatus = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));
                List<NotificationList> objNotificationList = new List<NotificationList>();

                if (ds != null)
                {
                    // Reading ds.Tables[0] throws when the procedure returns no result set, and
                    // the call then ends in the catch with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each returned row becomes one NotificationList entry. DBNull in userId,
                        // UserNo or Id makes Convert.ToInt32 throw and ends the call through the
                        // catch, while DBNull in the string columns becomes an empty string.
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                                objNotificationList.Add(new NotificationList
                                {
                                    userId = Convert.ToInt32(row["userId"]),
                                    UserNo = Convert.ToInt32(row["UserNo"]),
                                    NotificationKey = Convert.ToString(row["NotificationKey"]),
                                    DeviceKey = Convert.ToString(row["DeviceKey"]),
                                    DeviceType = Convert.ToString(row["DeviceType"]),
                                    Id = Convert.ToInt32(row["Id"]),
                                    IsActive = Convert.ToString(row["IsActive"]),
                                });
                            
                          }                       
                    }
                    else
                    {
                        objResult.responseMessage = "Sometihing bed happend while add notification details";
                       }
                }
                // The response is a list holding a single NotificationBO. An empty row set still
                // yields that one element, with an empty notificationlist.
                List<NotificationBO> lstUserLoginBO=new List<NotificationBO>();
                lstUserLoginBO.Add(new NotificationBO
                {
                  notificationlist= objNotificationList
                });

                // The caller receives the procedure's @Rmessage and @Rcode here, and RecordCount
                // stays 0 however many rows came back.
                objResult.responseMessage = responseMessage;
                objResult.RecordCount = 0;
                objResult.responseCode = responseStatus;
                objResult.responseObject = lstUserLoginBO;


            }
            catch (Exception exception)
            {
                StackTrace T = new StackTrace();
                // Any failure, from missing settings to a database error or a bad column value, is
                // reported as code "0" with the exception text, and responseObject keeps whatever
                // a new ResponseNotificationBO holds.
                objResult.responseCode = "0";
                objResult.responseMessage = exception.Message;
            }
            return objResult;
        }
         
        /// <summary>
        /// Runs proc_deleteNotificationDeviceKey with userId, DeviceKey and UserNo, and reports
        /// only the procedure's status and message.
        /// </summary>
        public ResponseNotificationBO DeleteNotificationDetails(NotificationBO objNotificationBo)
        {
            ResponseNotificationBO objResult = new ResponseNotificationBO();
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCmdExe = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] strTables = { "Student Master" };
                SpParameters prms = new SpParameters(RdbmsType.SqlServer);
                prms.Add("@userId ", DbType.Int32, objNotificationBo.userId, ParameterDirection.Input);
                prms.Add("@DeviceKey", DbType.String, objNotificationBo.DeviceKey, ParameterDirection.Input);
                prms.Add("@userNo", DbType.Int32, objNotificationBo.UserNo, ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the output parameters shape the result here, and responseObject is not
                // assigned.
                objCmdExe.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_deleteNotificationDeviceKey", ds, strTables, prms);

                string responseStatus = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));
          
                objResult.responseMessage = responseMessage;
                objResult.RecordCount = 0;
                objResult.responseCode = responseStatus;
                      
            }
            catch (Exception exception)
            {
                StackTrace T = new StackTrace();
                objResult.responseCode = "0";
                // As in the other methods, an exception anywhere above returns code "0" with its
                // message.
                objResult.responseMessage = exception.Message;
            }
            return objResult;
        }
        /// <summary>
        /// The status and update methods build their own list on every call and do not assign
        /// this property.
        /// </summary>
        public List<NotificationBO> objNotificationBO { get; set; }
        /// <summary>
        /// Reads a user's status for a device through GetLoginuserOldorNewStatus. It returns one
        /// NotificationBO per result row, or a single "N" entry, with RecordCount set to the first
        /// table's row count.
        /// </summary>
        public ResponseNotificationBO GetLoginuserOldorNewStatus(NotificationBO objNotificationBo)
        {
            ResponseNotificationBO objResult = new ResponseNotificationBO();
            try
            {

                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCmdExe = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] strTables = { "Student Master" };
                SpParameters prms = new SpParameters(RdbmsType.SqlServer);
                prms.Add("@userId ", DbType.Int32, objNotificationBo.userId, ParameterDirection.Input);
                prms.Add("@DeviceKey", DbType.String, objNotificationBo.DeviceKey, ParameterDirection.Input);
                prms.Add("@NotificationKey", DbType.String, objNotificationBo.NotificationKey, ParameterDirection.Input);
                // A null DeviceDetails is sent as an empty string, so the procedure always
                // receives a value for this parameter.
                prms.Add("@DeviceDetails", DbType.String, objNotificationBo.DeviceDetails ?? "", ParameterDirection.Input);
                prms.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExe.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetLoginuserOldorNewStatus", ds, strTables, prms);

                string responseStatus = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));
                List<NotificationBO> objNotificationBO = new List<NotificationBO>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The first column of the first row decides the shape. When it is empty,
                        // which is also the case for DBNull, only that row is used and its status
                        // is set to "N"; otherwise every row is copied with its own User_Status.
                        // The check reads column 0 by position, so it depends on the procedure's
                        // column order.
                        if (ds.Tables[0].Rows[0][0].ToString() == "")
                        {
                            objNotificationBO.Add(new NotificationBO
                            {
                                UserStatus = "N",
                                userId = Convert.ToInt32(ds.Tables[0].Rows[0]["userId"]),
                                UserNo = Convert.ToInt32(ds.Tables[0].Rows[0]["UserNo"]),
                                DeviceKey = Convert.ToString(ds.Tables[0].Rows[0]["DeviceKey"]),
                                DeviceType = Convert.ToString(ds.Tables[0].Rows[0]["DeviceType"]),
                                NotificationKey =Convert.ToString(ds.Tables[0].Rows[0]["NotificationKey"]),
                            });
                        }
                        else {
                            // The User_Status column is read only in this branch, so a result
                            // whose first row has an empty column 0 need not include it.
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objNotificationBO.Add(new NotificationBO
                                {
                                    UserStatus = Convert.ToString(dr["User_Status"]),
                                    userId = Convert.ToInt32(dr["userId"]),
                                    UserNo = Convert.ToInt32(dr["UserNo"]),
                                    DeviceKey = Convert.ToString(dr["DeviceKey"]),
                                    DeviceType = Convert.ToString(dr["DeviceType"]),
                                    NotificationKey = Convert.ToString(dr["NotificationKey"]),
                                });
                            }
                        }
                      
                    }
                    else
                    {
                        // An empty result set forces responseCode to "0" even when @Rcode reported
                        // otherwise, and responseObject is then an empty list.
                        responseStatus = "0";
                        objResult.responseMessage = "Sometihing bed happend while fatching user status details";

                    }
                }
                else {
                    objResult.responseMessage = "Sometihing bed happend while fatching user status details";
                    responseStatus = "0";
                }


                // The returned message comes from @Rmessage in every branch, while the code keeps
                // the "0" chosen above for an empty result.
                objResult.responseMessage = responseMessage;
                // For example, two rows with a filled first column give two entries and
                // RecordCount 2. If the first row's first column were empty, the result would be
                // one "N" entry while RecordCount would still be 2.
                objResult.RecordCount = ds.Tables[0].Rows.Count;
                objResult.responseCode = responseStatus;
                objResult.responseObject = objNotificationBO;


            }
            catch (Exception exception)
            {
                StackTrace T = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = exception.Message;
            }
            return objResult;
        }
        /// <summary>
        /// Sends device details and a notification key keyed by AppAccessId rather than userId.
        /// ExecuteDBQuery takes no DataSet, so the result carries only the procedure's status, its
        /// message and an empty list.
        /// </summary>
        public ResponseNotificationBO UpdateDeviceDetailsNotificationKey(NotificationBO objNotificationBo)
        {
            ResponseNotificationBO objResult = new ResponseNotificationBO();
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCmdExe = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);             
                SpParameters prms = new SpParameters(RdbmsType.SqlServer);
                prms.Add("@AppAccessId", DbType.Int32, objNotificationBo.AppAccessId, ParameterDirection.Input);
                prms.Add("@DeviceKey", DbType.String, objNotificationBo.DeviceKey, ParameterDirection.Input);
                prms.Add("@NotificationKey", DbType.String, objNotificationBo.NotificationKey, ParameterDirection.Input);
                // A null DeviceDetails is again replaced with an empty string before the call.
                prms.Add("@DeviceDetails", DbType.String, objNotificationBo.DeviceDetails ?? "", ParameterDirection.Input);
                prms.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExe.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.UpdateDeviceDetailsNotificationKey", prms);

                string responseStatus = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));
                List<NotificationBO> objNotificationBO = new List<NotificationBO>();           
                objResult.responseMessage = responseMessage;
                objResult.RecordCount = 0;
                objResult.responseCode = responseStatus;
                // responseObject is always an empty list on success, so callers can read it
                // without a null check when the call does not throw.
                objResult.responseObject = objNotificationBO;

            }
            catch (Exception exception)
            {
                StackTrace T = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = exception.Message;
            }
            return objResult;
        }
        /// <summary>
        /// Follows the same steps as GetLoginuserOldorNewStatus against the GreetingApp procedure,
        /// sending only userId, DeviceKey and NotificationKey, with no device details or IP
        /// address. The "N" case, the empty-result code and RecordCount work the same way.
        /// </summary>
        public ResponseNotificationBO GetLoginuserOldorNewStatusForGreetingApp(NotificationBO objNotificationBo)
        {
            ResponseNotificationBO objResult = new ResponseNotificationBO();
            try
            {

                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCmdExe = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] strTables = { "Student Master" };
                SpParameters prms = new SpParameters(RdbmsType.SqlServer);
                prms.Add("@userId ", DbType.Int32, objNotificationBo.userId, ParameterDirection.Input);
                prms.Add("@DeviceKey", DbType.String, objNotificationBo.DeviceKey, ParameterDirection.Input);
                prms.Add("@NotificationKey", DbType.String, objNotificationBo.NotificationKey, ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExe.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetLoginuserOldorNewStatusForGreetingApp", ds, strTables, prms);

                string responseStatus = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));
                List<NotificationBO> objNotificationBO = new List<NotificationBO>();

                if (ds != null)
                {
                    // ds.Tables[0] throws when the procedure returns no result set, and the catch
                    // then reports code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // An empty column 0 in the first row yields one "N" entry built from that
                        // row alone, and any further rows are not copied.
                        if (ds.Tables[0].Rows[0][0].ToString() == "")
                        {
                            objNotificationBO.Add(new NotificationBO
                            {
                                UserStatus = "N",
                                userId = Convert.ToInt32(ds.Tables[0].Rows[0]["userId"]),
                                UserNo = Convert.ToInt32(ds.Tables[0].Rows[0]["UserNo"]),
                                DeviceKey = Convert.ToString(ds.Tables[0].Rows[0]["DeviceKey"]),
                                DeviceType = Convert.ToString(ds.Tables[0].Rows[0]["DeviceType"]),
                                NotificationKey = Convert.ToString(ds.Tables[0].Rows[0]["NotificationKey"]),
                            });
                        }
                        else
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objNotificationBO.Add(new NotificationBO
                                {
                                    UserStatus = Convert.ToString(dr["User_Status"]),
                                    userId = Convert.ToInt32(dr["userId"]),
                                    UserNo = Convert.ToInt32(dr["UserNo"]),
                                    DeviceKey = Convert.ToString(dr["DeviceKey"]),
                                    DeviceType = Convert.ToString(dr["DeviceType"]),
                                    NotificationKey = Convert.ToString(dr["NotificationKey"]),
                                });
                            }
                        }

                    }
                    else
                    {
                        // No rows means responseCode "0" and an empty responseObject list,
                        // whatever @Rcode said.
                        responseStatus = "0";
                        objResult.responseMessage = "Sometihing bed happend while fatching user status details";

                    }
                }
                else
                {
                    objResult.responseMessage = "Sometihing bed happend while fatching user status details";
                    responseStatus = "0";
                }


                objResult.responseMessage = responseMessage;
                objResult.RecordCount = ds.Tables[0].Rows.Count;
                objResult.responseCode = responseStatus;
                objResult.responseObject = objNotificationBO;


            }
            catch (Exception exception)
            {
                StackTrace T = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = exception.Message;
            }
            return objResult;
        }
        /// <summary>
        /// Runs UpdateLoginuserOldorNewStatus for a userId and DeviceKey and returns only the
        /// procedure's status and message, leaving responseObject unassigned.
        /// </summary>
        public ResponseNotificationBO UpdateLoginuserOldorNewStatus(NotificationBO objNotificationBo)
        {
            ResponseNotificationBO objResult = new ResponseNotificationBO();
            try
            {
                Hashtable htblSetting = new Hashtable();
                htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCmdExe = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                SpParameters prms = new SpParameters(RdbmsType.SqlServer);
                prms.Add("@userId ", DbType.Int32, objNotificationBo.userId, ParameterDirection.Input);
                prms.Add("@DeviceKey", DbType.String, objNotificationBo.DeviceKey, ParameterDirection.Input);
                prms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No DataSet is passed here, so @Rcode and @Rmessage are the only data read after
                // the call.
                objCmdExe.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.UpdateLoginuserOldorNewStatus", prms);

                string responseStatus = Convert.ToString(prms.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(prms.GetOutputParamValue("@Rmessage"));
                objResult.responseMessage = responseMessage;
                objResult.RecordCount = 0;
                objResult.responseCode = responseStatus;
            }
            catch (Exception exception)
            {
                StackTrace T = new StackTrace();
                objResult.responseCode = "0";
                // Failures, including a missing "Setting" entry or a database error, come back as
                // code "0" with the exception text.
                objResult.responseMessage = exception.Message;
            }
            return objResult;
        }

    }
}
