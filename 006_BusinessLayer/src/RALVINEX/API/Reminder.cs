/*
 * Saves and lists reminders through two stored procedures, each call opening its own command with
 * the connection string from the "Setting" Hashtable in application state. SaveUpdateReminder
 * passes the request's fields plus the caller's IP to the procedure of the same name and returns
 * only its @Rcode and @Rmessage. GetReminder sends the action, branch and an optional active
 * filter, and turns the first result table into a list of ReminderBO only when the procedure
 * reports code "1". Both catch every exception and return code "0" with its message, and the
 * lazily created singleton is shared by all callers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
namespace BusinessLayer.RALVINEX.API
{
    public class Reminder
    {
        #region Private Members
        private static Reminder objReminder;
        #endregion
        #region Public Members
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static Reminder _getInstance
        {

            get
            {
                // Created on first read only; every later read gets the same object.
                if (objReminder == null)
                {
                    objReminder = new Reminder();

                }
                return objReminder;
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Saves or updates the reminder.
        /// </summary>
        /// <param name="objReminderBO">The object reminder bo.</param>
        /// <returns>ResponseReminderBO.</returns>
        public ResponseReminderBO SaveUpdateReminder(ReminderBO objReminderBO)
        {
            ResponseReminderBO objResponseReminderBO = null;
            try
            {
                Hashtable htPage = new Hashtable();
                // Throws outside an HTTP request or when "Setting" or its "ConnectionString" entry
                // is missing; the catch reports that as code "0".
                dal.CommandExecutor objcmd = new dal.CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);

                DataSet ds = new DataSet();


                dal.SpParameters spparam = new dal.SpParameters(dal.RdbmsType.SqlServer);


                // The inputs go through without checks here; any choice between insert and update
                // is made inside the procedure, since this method has no branch for it.
                spparam.Add("@Id", DbType.Int32, objReminderBO.Id, ParameterDirection.Input);
                spparam.Add("@IsActive", DbType.String, objReminderBO.IsActive, ParameterDirection.Input);
                spparam.Add("@ReminderMessage", DbType.String, objReminderBO.ReminderMessage, ParameterDirection.Input);
                spparam.Add("@ReminderDate", DbType.String, objReminderBO.ReminderDate, ParameterDirection.Input);
                spparam.Add("@AlretBeforeday", DbType.Int32, objReminderBO.AlretBeforeday, ParameterDirection.Input);
                spparam.Add("@BranchId", DbType.Int32, objReminderBO.BranchId, ParameterDirection.Input);
                spparam.Add("@CreatedBy", DbType.Int32, objReminderBO.CreatedBy, ParameterDirection.Input);
                // The caller's IP address is recorded with the reminder.
                spparam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                objcmd.ExecuteDBQuery(CommandType.StoredProcedure, "SaveUpdateReminder", spparam);

                string ReturnCode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));
                objResponseReminderBO = new ResponseReminderBO();
                objResponseReminderBO.responseCode = ReturnCode;
                objResponseReminderBO.responseMessage = ReturnMessage;

            }
            catch (Exception ex)
            {
                objResponseReminderBO = new ResponseReminderBO();
                objResponseReminderBO.responseCode = "0";
                objResponseReminderBO.responseMessage = ex.Message;
                objResponseReminderBO.responseObject = null;
                // Returning here gives the same result as falling through to the final return.
                return objResponseReminderBO;


            }
            return objResponseReminderBO;
        }

        /// <summary>
        /// Not written by GetReminder, which builds its own list on each call; shared by every
        /// caller of the singleton instance.
        /// </summary>
        private List<ReminderBO> objReminderList { get; set; }
     

        /// <summary>
        /// Gets the reminders.
        /// </summary>
        /// <param name="objReminderBO">The object reminder bo.</param>
        /// <returns>ResponseReminderBO.</returns>
        public ResponseReminderBO GetReminder(ReminderBO objReminderBO)
        {
            ResponseReminderBO objResponseReminderBO = new ResponseReminderBO();

            try
            {
                DataSet Reminder = new DataSet();
                Hashtable htPage = new Hashtable();
                dal.CommandExecutor objcmd = new dal.CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);

                string[] tablenames = new string[] { "Student Master" };
                dal.SpParameters spparam = new dal.SpParameters(dal.RdbmsType.SqlServer);

                spparam.Add("@Action", DbType.String, objReminderBO.Action, ParameterDirection.Input);
                spparam.Add("@BranchId", DbType.Int32, objReminderBO.BranchId, ParameterDirection.Input);
                // IsActive 2 is sent as a database NULL instead of a number; any other value, such
                // as 0 or 1, is passed as given.
                if (objReminderBO.IsActive==2)
                {
                    spparam.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spparam.Add("@IsActive", DbType.Int32, objReminderBO.IsActive, ParameterDirection.Input);
                }
                
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objcmd.ExecuteDataSet(CommandType.StoredProcedure, "GetReminder", Reminder, tablenames, spparam);
                string ReturnCode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));
                objResponseReminderBO.responseCode = ReturnCode;
                objResponseReminderBO.responseMessage = ReturnMessage;
  
                // Rows are read only when the procedure returns "1"; any other code leaves
                // responseObject unset and keeps the procedure's own code and message.
                if(ReturnCode == "1")
                {
                    if (Reminder != null)
                    {

                        // Tables[0] throws if the DAL added no table; that lands in the catch as
                        // code "0".
                        if (Reminder.Tables[0].Rows.Count > 0)
                        {

                            List<ReminderBO> objReminderList = new List<ReminderBO>();

                            foreach (DataRow dr in Reminder.Tables[0].Rows)
                            {
                                // A NULL in Id, BranchId, IsActive or AlretBeforeday makes
                                // Convert.ToInt32 throw, so the whole call returns code "0" with
                                // no list; the string columns turn NULL into "".
                                objReminderList.Add(new ReminderBO
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    ReminderMessage = Convert.ToString(dr["ReminderMessage"]),
                                    ReminderDate= Convert.ToString(dr["ReminderDate"]),
                                    Uploaddate= Convert.ToString(dr["Uploaddate"]),
                                    AlretBeforeday= Convert.ToInt32(dr["AlretBeforeday"]),



                                });
                            }
                            // Example: two rows give RecordCount 2 and a two-item list, with code
                            // and message as the procedure set them.
                            objResponseReminderBO.RecordCount = Reminder.Tables[0].Rows.Count;
                            objResponseReminderBO.responseObject = objReminderList;
                        }
                        else
                        {
                            // An empty table overrides the procedure's "1" with code "0" and a
                            // fixed message.
                            objResponseReminderBO.RecordCount = 0;
                            objResponseReminderBO.responseObject = null;
                            objResponseReminderBO.responseCode = "0";
                            objResponseReminderBO.responseMessage = "Record not exist in database";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // responseObject is not cleared here; it is assigned only after every row
                // converts, so it is still unset when a row fails.
                objResponseReminderBO.responseCode = "0";
                objResponseReminderBO.responseMessage = ex.Message;
                objResponseReminderBO.RecordCount = 0;
            }
            return objResponseReminderBO;
        }


        #endregion

    }
}
