/*
 * Fetches the birthday notification screen data for a parent app request. It runs one stored
 * procedure and turns the first result set into a list of business objects wrapped in a response
 * object. The caller reaches the class through the lazily created shared instance, passes a filled
 * request object, and reads the code, message, record count and list from the response. The
 * procedure's @Rcode output decides the path: "0" gives a fixed not-found reply, and any other
 * value lets the rows through. Any exception, including a missing request context or settings
 * table, comes back as code "0" with the exception text.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class ParentAppBirthdayNotificationScreen
    {
        static ParentAppBirthdayNotificationScreen parentAppNotificationScreen;
        /// <summary>
        /// Created on first access with no lock, so two threads reaching the null check together
        /// may each construct one. After that, every caller gets the same object and so shares its
        /// list property.
        /// </summary>
        public static ParentAppBirthdayNotificationScreen _getInstance
        {
            get{
                if (parentAppNotificationScreen == null)
                {
                    parentAppNotificationScreen = new ParentAppBirthdayNotificationScreen();
                }
                return parentAppNotificationScreen;
            }
        }

        /// <summary>
        /// Replaced with a new list on every call before any row is read. It holds the rows of the
        /// most recent call that got past the database step, or an empty list when that call's code
        /// was "0" or it returned no rows.
        /// </summary>
        public List<ParentAppBirthdayNotificationScreenBO> objParentAppBirthdayNotificationList { get; set; }
        public ResponseParentAppBirthdayNotificationScreenBO GetParentAppBirthdayNotificationScreenImage(ParentAppBirthdayNotificationScreenBO objParentAppBirthdayNotificationScreenBO)
        {
            ResponseParentAppBirthdayNotificationScreenBO objResponseParentAppNotificationScreenBO = new ResponseParentAppBirthdayNotificationScreenBO();
            try
            {
                Hashtable HTBO = new Hashtable();

                // The connection string comes from the application-wide "Setting" table. Outside a
                // web request HttpContext.Current is null, and the resulting exception lands in
                // the catch below.
                Hashtable hdn = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(hdn["ConnectionString"]), true);

                DataSet ds = new System.Data.DataSet();
                // Names the first returned result set; only table index 0 is read below.
                string[] strMasterTables = { "Birthday Screen" };
                SpParameters _objSPParams = new SpParameters(RdbmsType.SqlServer);

                _objSPParams.Add("@Action", DbType.String, objParentAppBirthdayNotificationScreenBO.Action, ParameterDirection.Input);
                _objSPParams.Add("@NotificationDate", DbType.String, objParentAppBirthdayNotificationScreenBO.NotificationDate, ParameterDirection.Input);
                _objSPParams.Add("@BranchId", DbType.String, objParentAppBirthdayNotificationScreenBO.BranchId, ParameterDirection.Input);
                _objSPParams.Add("@ParentId", DbType.String, objParentAppBirthdayNotificationScreenBO.ParentId, ParameterDirection.Input);
                // Declared Int16 with 0 as a placeholder. After execution its value is turned into
                // a string, so a code of 0 becomes "0", the text the branch below compares
                // against.
                _objSPParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _objSPParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[OpenBirthdayNotificationScreen]", ds, strMasterTables, _objSPParams);

                string strRecResult = Convert.ToString(_objSPParams.GetOutputParamValue("@Rcode"));
                string strRecResultMessage = Convert.ToString(_objSPParams.GetOutputParamValue("@Rmessage"));

                List<ParentAppBirthdayNotificationScreenBO> objParentAppBirthdayNotificationList = new List<ParentAppBirthdayNotificationScreenBO>();
                this.objParentAppBirthdayNotificationList = objParentAppBirthdayNotificationList;
                // Example: @Rcode 1 with three rows gives three items, RecordCount 3 and code "1".
                // @Rcode 1 with no rows sets only the code and message, leaving the list and count
                // unset.
                if (strRecResult != "0")
                {
                    if (ds != null)
                    {
                        // Indexing Tables[0] throws if the DataSet holds no table, and that is
                        // reported through the catch.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Convert.ToString turns a DBNull column into an empty string, so
                                // missing image paths arrive as "" rather than null; MergedImage
                                // is always set empty here.
                                objParentAppBirthdayNotificationList.Add(new ParentAppBirthdayNotificationScreenBO()
                                {
                                    StudentId = Convert.ToString(dr["StudentMasterId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    StudentImage = Convert.ToString(dr["ImagePath"]),
                                    BirthdayFrame = Convert.ToString(dr["FrameImage"]),
                                    MergedImage = "",
                                });
                            }

                            objResponseParentAppNotificationScreenBO.responseCode = strRecResult;
                            objResponseParentAppNotificationScreenBO.RecordCount = ds.Tables[0].Rows.Count;
                            objResponseParentAppNotificationScreenBO.responseObject = objParentAppBirthdayNotificationList;
                            objResponseParentAppNotificationScreenBO.responseMessage = strRecResultMessage;
                        }
                        else
                        {
                            objResponseParentAppNotificationScreenBO.responseCode = strRecResult;
                            objResponseParentAppNotificationScreenBO.responseMessage = strRecResultMessage;
                        }
                    }
                }
                else
                {
                    objResponseParentAppNotificationScreenBO.responseMessage= "Record not exist in database";
                    objResponseParentAppNotificationScreenBO.RecordCount = 0;
                    objResponseParentAppNotificationScreenBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                objResponseParentAppNotificationScreenBO.responseCode = "0";
                objResponseParentAppNotificationScreenBO.RecordCount = 0;
                objResponseParentAppNotificationScreenBO.responseMessage = ex.Message;
            }

            return objResponseParentAppNotificationScreenBO;
        }
    }
}
