/*
 * Runs one stored procedure for reminder records tied to an app access id, choosing which inputs
 * to send from the requested action, and turns the rows it returns into a response. A caller gets
 * the single shared instance through _getInstance and calls AddUpdateThoughtsReminder with a
 * filled ReminderCategoryBO. The method builds the parameters, runs the procedure, reads the two
 * output values and maps each row of the first result table. The same rows are also left in
 * objReminderDetailCategoryWiseBOList on the shared instance, so every call that reaches the
 * mapping step replaces what that property held.
 */
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace BusinessLayer.SuperAdmin.API
{
    public class ReminderCategory
    {
        /// <summary>
        /// Holds the one instance handed out by _getInstance; it stays null until first read and is
        /// kept in this static field afterwards.
        /// </summary>
        private static ReminderCategory reminderCategory;

        /// <summary>
        /// Creates the instance on first read and returns the same object on every later read, so
        /// state set on it, such as the row list property, is shared by all callers.
        /// </summary>
        public static ReminderCategory _getInstance
        {
            get
            {
                if (reminderCategory == null)
                {
                    reminderCategory = new ReminderCategory();
                }

                return reminderCategory;
            }
        }
        /// <summary>
        /// Gets a fresh list on each call once the procedure has run, and that list is then filled
        /// with the mapped rows; the same list object is also wrapped in the response.
        /// </summary>
        public List<ReminderDetailCategoryWiseBO> objReminderDetailCategoryWiseBOList { get; set; }
        public ResponseReminderCategoryBO AddUpdateThoughtsReminder(ReminderCategoryBO objReminderCategoryBO)
        {
            ResponseReminderCategoryBO response = new ResponseReminderCategoryBO();
            try
            {

                dal.CommandExecutor objCommandExecutor;
                // The connection string is read from the "Setting" table kept in application
                // state, so this needs a current web request; without one the lookup throws and
                // the catch returns code "0".
                objCommandExecutor = new dal.CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                // Name given to the result table; the rows are still read by index 0 below.
                String[] tableNames = new String[] { "tbl_ThoughtCategory" };
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                spParameters.Add("@Action", DbType.String, objReminderCategoryBO.Action, ParameterDirection.Input);
                if (objReminderCategoryBO.Action.ToLower() == "save")
                {
                    // Save has no existing record, so the id goes as a database null while every
                    // other field comes from the input object.
                    spParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objReminderCategoryBO.CategoryId, ParameterDirection.Input);
                    spParameters.Add("@AppAccessId", DbType.Int32, objReminderCategoryBO.AppAccessId, ParameterDirection.Input);
                    spParameters.Add("@PhotoId", DbType.Int32, objReminderCategoryBO.PhotoId, ParameterDirection.Input);
                    spParameters.Add("@Date", DbType.String, objReminderCategoryBO.Date, ParameterDirection.Input);
                    spParameters.Add("@TimeChoosen", DbType.String, objReminderCategoryBO.TimeChoosen, ParameterDirection.Input);
                    spParameters.Add("@Title", DbType.String, objReminderCategoryBO.Title, ParameterDirection.Input);
                    spParameters.Add("@BeforeDaysNotification", DbType.Int32, objReminderCategoryBO.BeforeDaysNotification, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objReminderCategoryBO.Action.ToLower() == "update")
                {
                    // Update sends the same fields as save, plus the id of the record to change.
                    spParameters.Add("@Id", DbType.Int32, objReminderCategoryBO.Id, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objReminderCategoryBO.CategoryId, ParameterDirection.Input);
                    spParameters.Add("@AppAccessId", DbType.Int32, objReminderCategoryBO.AppAccessId, ParameterDirection.Input);
                    spParameters.Add("@PhotoId", DbType.Int32, objReminderCategoryBO.PhotoId, ParameterDirection.Input);
                    spParameters.Add("@Date", DbType.String, objReminderCategoryBO.Date, ParameterDirection.Input);
                    spParameters.Add("@TimeChoosen", DbType.String, objReminderCategoryBO.TimeChoosen, ParameterDirection.Input);
                    spParameters.Add("@Title", DbType.String, objReminderCategoryBO.Title, ParameterDirection.Input);
                    spParameters.Add("@BeforeDaysNotification", DbType.Int32, objReminderCategoryBO.BeforeDaysNotification, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objReminderCategoryBO.Action.ToLower() == "deactivate")
                {
                    // Deactivate needs only the id and the app access id; the remaining fields go
                    // as nulls, so the parameter list keeps the same shape as for the other
                    // actions.
                    spParameters.Add("@Id", DbType.Int32, objReminderCategoryBO.Id, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppAccessId", DbType.Int32, objReminderCategoryBO.AppAccessId, ParameterDirection.Input);
                    spParameters.Add("@PhotoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@TimeChoosen", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Title", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BeforeDaysNotification", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objReminderCategoryBO.Action.ToLower() == "get" || objReminderCategoryBO.Action.ToLower() == "getupcoming")
                {
                    // Both read actions filter by app access id alone; the procedure tells get and
                    // getupcoming apart through @Action.
                    spParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppAccessId", DbType.Int32, objReminderCategoryBO.AppAccessId, ParameterDirection.Input);
                    spParameters.Add("@PhotoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@TimeChoosen", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Title", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BeforeDaysNotification", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // Output parameters filled by the procedure; they are read back after execution,
                // whatever the action.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, @"[examptc].[AddUpdateThoughtsReminder]", dataSet, tableNames, spParameters);

                // Convert.ToString turns a null output into an empty string rather than throwing.
                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<ReminderDetailCategoryWiseBO> rowList = new List<ReminderDetailCategoryWiseBO>();
                // Assigned before the rows are read, so the property holds an empty list when no
                // rows come back.
                objReminderDetailCategoryWiseBOList = rowList;
                if (dataSet != null)
                {
                    // If the procedure returns no table at all, indexing Tables[0] throws and the
                    // call ends in the catch with code "0".
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Each row becomes one detail object. A database null in any integer
                            // column makes Convert.ToInt32 throw and fails the whole call, while
                            // null text columns become empty strings.
                            rowList.Add(new ReminderDetailCategoryWiseBO()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                AppAccessId = Convert.ToInt32(dr["AppAccessId"]),
                                Date = Convert.ToString(dr["Date"]),
                                TimeChoosen = Convert.ToString(dr["TimeChoosen"]),
                                Title = Convert.ToString(dr["Title"]),
                                BeforeDaysNotification = Convert.ToInt32(dr["BeforeDaysNotification"]),
                                PhotoId = Convert.ToInt32(dr["PhotoId"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])
                            });
                        }


                        // The rows are not returned directly but sit inside a single
                        // ReminderCategoryBO, so callers read
                        // responseObject[0].ReminderDetailCategoryWiseBO. For example, three rows
                        // give a one-item list whose inner list has three entries.
                        List<ReminderCategoryBO> category = new List<ReminderCategoryBO>()
                        {
                            new ReminderCategoryBO
                                {
                               ReminderDetailCategoryWiseBO = rowList
                                }
                        };


                        response.responseObject = category;
                        response.responseCode = rcode;
                        // Equals the number of mapped rows, three in the example above.
                        response.RecordCount = dataSet.Tables[0].Rows.Count;
                        response.responseMessage = Rmessage;
                    }
                    else
                    {
                        // When no rows come back, the code, the message and a zero count are set.
                        response.responseCode = rcode;
                        response.responseMessage = Rmessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the connection lookup to a bad cast while mapping, is reported
                // as code "0" with the exception message and a zero count; responseObject is left
                // unset.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }



}
