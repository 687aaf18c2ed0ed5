/*
 * Saves notification permissions for a set of staff in one stored-procedure call and returns the
 * procedure's code and message. The caller's menu/status pairs and staff ids are copied into two
 * DataTables. These go to SaveStaffNotificationPermission as structured (table-valued) parameters,
 * along with the creator, school, branch and the caller's IP address. As on the read side, the
 * class is reached through a lazily created shared instance. Any exception becomes code "0" with
 * the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.School.BO;
using dal;
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.School.API
{
    public class SaveNotificationSetting
    {
        private static SaveNotificationSetting objSaveNotificationSetting = null;
        public static SaveNotificationSetting _getInstance
        {
            get
            {
                if (objSaveNotificationSetting == null)
                {
                    objSaveNotificationSetting = new SaveNotificationSetting();
                }
                return objSaveNotificationSetting;
            }
        }
        /// <summary>
        /// Only responseCode and responseMessage are ever set; responseObject and RecordCount keep
        /// their defaults of null and 0.
        /// </summary>
        public ResponseSaveNotificationSettingBO SaveStaffNotificationPermission(SaveNotificationSettingBO objSaveNotificationSettingBO)
        {
            ResponseSaveNotificationSettingBO objResponseSaveNotificationSettingBO = new ResponseSaveNotificationSettingBO();
            try
            {
                // Columns added by name only default to string, so each int value is held as text
                // in these tables. Table-valued parameter columns line up with the procedure's
                // table type by position, so MenuId must stay before NotificationStatus.
                DataTable dtStaffNotificationList = new DataTable();
                dtStaffNotificationList.Columns.Add("MenuId");
                dtStaffNotificationList.Columns.Add("NotificationStatus");
                DataTable dtStaffList = new DataTable();
                dtStaffList.Columns.Add("StaffId");
                // A null staffNotificationPermissionList or staffList throws here and is reported
                // through the catch as code "0". An empty list just sends an empty table.
                foreach (var staffNotificationPermissionList in objSaveNotificationSettingBO.staffNotificationPermissionList)
                {
                    dtStaffNotificationList.Rows.Add(staffNotificationPermissionList.MenuId, staffNotificationPermissionList.NotificationStatus);
                }
                foreach (var staffList in objSaveNotificationSettingBO.staffList)
                {
                    dtStaffList.Rows.Add(staffList.StaffId);
                }
                String RCode; String RMessage;
                Hashtable htAppSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ceInsert = new CommandExecutor((string)htAppSettings["ConnectionString"], true);
                SpParameters spPri = new SpParameters(RdbmsType.SqlServer);
                spPri.Add("@CreatedBy", DbType.Int32, objSaveNotificationSettingBO.CreatedBy, ParameterDirection.Input);
                spPri.Add("@SchoolId", DbType.Int32, objSaveNotificationSettingBO.SchoolId, ParameterDirection.Input);
                spPri.Add("@BranchId", DbType.Int32, objSaveNotificationSettingBO.BranchId, ParameterDirection.Input);
                spPri.AddSQL("@MenuList", SqlDbType.Structured, dtStaffNotificationList, ParameterDirection.Input);
                spPri.AddSQL("@StaffList", SqlDbType.Structured, dtStaffList, ParameterDirection.Input);
                spPri.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spPri.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spPri.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ceInsert.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SaveStaffNotificationPermission]", spPri);
                // Convert.ToString turns a null or DBNull output into an empty string rather than
                // null.
                RCode = Convert.ToString(spPri.GetOutputParamValue("@Rcode"));
                RMessage = Convert.ToString(spPri.GetOutputParamValue("@Rmessage"));
                objResponseSaveNotificationSettingBO.responseMessage = RMessage;
                objResponseSaveNotificationSettingBO.responseCode = RCode;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseSaveNotificationSettingBO.responseCode = "0";
                objResponseSaveNotificationSettingBO.responseMessage = ex.Message;
            }
            return objResponseSaveNotificationSettingBO;
        }
    }
}
