/*
 * Reads a staff member's per-menu notification settings from SQL Server and returns them in a
 * response object with a code, message and row count. A single shared instance is handed out
 * through _getInstance. It is created on first access and reused afterwards. The read method takes
 * the connection string from the application-wide "Setting" hashtable and calls the
 * GetNotificationSetting stored procedure. It then maps each row of the first result table to a
 * NotificationSettingBO. Failures do not escape: an exception comes back as a response with code
 * "0" and the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.School.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.School.API
{
    public class NotificationSetting
    {
        private static NotificationSetting objNotificationSetting = null;
        /// <summary>
        /// Returns the one cached instance; the first call creates it and every later call gets
        /// that same object.
        /// </summary>
        public static NotificationSetting _getInstance
        {
            get
            {
                if (objNotificationSetting == null)
                {
                    objNotificationSetting = new NotificationSetting();
                }
                return objNotificationSetting;
            }
        }

        /// <summary>
        /// Instance state shared by every caller of the singleton; the read method builds its
        /// list in a local variable instead, so concurrent requests do not share it.
        /// </summary>
        List<NotificationSettingBO> objNotificationSettingBOList { get; set; }
        /// <summary>
        /// Only SchoolId, BranchId, StaffId and CategoryId are sent from the argument. When rows
        /// come back, responseObject holds one item per row and RecordCount equals that row count.
        /// </summary>
        public ResponseNotificationSettingBO GetNotificationSettingByStaffId(NotificationSettingBO objNotificationSettingBO)
        {
            ResponseNotificationSettingBO objResponseNotificationSettingBO = new ResponseNotificationSettingBO();
            try
            {
                // The connection string is looked up on each call under "ConnectionString" in the
                // hashtable stored in application state as "Setting", so this needs a current
                // HttpContext. Without one, the exception is caught below and returned as a
                // response.
                Hashtable htAppSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ceSelect = new CommandExecutor((string)htAppSettings["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenames = { "Notification Setting" };
                SpParameters spPri = new SpParameters(RdbmsType.SqlServer);
                spPri.Add("@SchoolId", DbType.Int32, objNotificationSettingBO.SchoolId, ParameterDirection.Input);
                spPri.Add("@BranchId", DbType.Int32, objNotificationSettingBO.BranchId, ParameterDirection.Input);
                spPri.Add("@StaffId", DbType.Int32, objNotificationSettingBO.StaffId, ParameterDirection.Input);
                spPri.Add("@CategoryId", DbType.Int32, objNotificationSettingBO.CategoryId, ParameterDirection.Input);
                spPri.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spPri.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                ceSelect.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetNotificationSetting]", ds, tablenames, spPri);
                // The output values are read only after the call returns. When rows exist, they
                // become the response code and message unchanged.
                string RCode = Convert.ToString(spPri.GetOutputParamValue("@rcode"));
                string RMessage = Convert.ToString(spPri.GetOutputParamValue("@rmessage"));
                List<NotificationSettingBO> objNotificationSettingBOList = new List<NotificationSettingBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Missing database values become 0 for numbers and "" for text, so
                            // none of these fields is null. Fields not read from the row
                            // (SchoolId, BranchId, CategoryId, CreatedBy, Action) keep their
                            // defaults.
                            objNotificationSettingBOList.Add(new NotificationSettingBO
                            {
                                MenuId = dr["MenuID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["MenuID"]),
                                MenuName = dr["MenuName"] == DBNull.Value ? "" : Convert.ToString(dr["MenuName"]),
                                StaffId = dr["StaffId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["StaffId"]),
                                StaffName = dr["StaffName"] == DBNull.Value ? "" : Convert.ToString(dr["StaffName"]),
                                NotificationStatus = dr["NotificationStatus"] == DBNull.Value ? 0 : Convert.ToInt32(dr["NotificationStatus"]),
                            });
                        }
                        objResponseNotificationSettingBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseNotificationSettingBO.responseMessage = RMessage;
                        objResponseNotificationSettingBO.responseCode = RCode;
                        objResponseNotificationSettingBO.responseObject = objNotificationSettingBOList;
                    }
                    else
                    {
                        // An empty result ignores the procedure's rcode and rmessage and reports
                        // code "0", "Record not exists" and a null list, so callers must
                        // null-check responseObject.
                        objResponseNotificationSettingBO.RecordCount = 0;
                        objResponseNotificationSettingBO.responseMessage = "Record not exists";
                        objResponseNotificationSettingBO.responseCode = "0";
                        objResponseNotificationSettingBO.responseObject = null;
                    }
                }
                else
                {
                    objResponseNotificationSettingBO.RecordCount = 0;
                    objResponseNotificationSettingBO.responseMessage = "Record not exists";
                    objResponseNotificationSettingBO.responseCode = "0";
                    objResponseNotificationSettingBO.responseObject = null;
                }
                return objResponseNotificationSettingBO;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseNotificationSettingBO.RecordCount = 0;
                objResponseNotificationSettingBO.responseMessage = ex.Message;
                objResponseNotificationSettingBO.responseCode = "0";
                objResponseNotificationSettingBO.responseObject = null;
                return objResponseNotificationSettingBO;
            }
        }
    }
}
