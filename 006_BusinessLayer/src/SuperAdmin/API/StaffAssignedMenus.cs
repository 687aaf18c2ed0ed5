/*
 * Lists the menus for a staff member in a branch by calling [SuperAdmin].[GetAllMenusOfStaff].
 * Each row of the first result table becomes a StaffAssignedMenusBO that carries an integer
 * IsAssigned flag. The list is returned in the response and also stored on the shared instance.
 * Errors become a response with code "0" and the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class StaffAssignedMenus
    {
        private static StaffAssignedMenus staffAssignedMenus;
        /// <summary>
        /// Created on first access and reused, so objStaffAssignedMenusBOList is shared by every
        /// caller.
        /// </summary>
        public static StaffAssignedMenus _getInstance
        {
            get
            {
                if (staffAssignedMenus == null)
                {
                    staffAssignedMenus = new StaffAssignedMenus();
                }
                return staffAssignedMenus;
            }
        }
        public List<StaffAssignedMenusBO> objStaffAssignedMenusBOList { get; set; }

        public ResponseStaffAssignedMenusBO GetStaffAssignedMenus(StaffAssignedMenusBO objStaffAssignedMenusBO)
        {
            ResponseStaffAssignedMenusBO response = new ResponseStaffAssignedMenusBO();
            try
            {
                System.Collections.Hashtable hst = new System.Collections.Hashtable();
                CommandExecutor cmdExecuter = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], useStoredProcedure: true);
                DataSet dataSet = new DataSet();
                string[] TableName = { "StaffAssignedMenus" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objStaffAssignedMenusBO.Action, ParameterDirection.Input);
                // Only "getall", in any letter case, adds @BranchId and @StaffId. Other actions
                // send just @Action and the two outputs, and a null Action throws into the catch.
                if ((objStaffAssignedMenusBO.Action.ToLower()) == "getall")
                {
                    parameters.Add("@BranchId", DbType.Int32, objStaffAssignedMenusBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@StaffId", DbType.String, objStaffAssignedMenusBO.StaffId, ParameterDirection.Input);
                    
                }
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[SuperAdmin].[GetAllMenusOfStaff]", dataSet, TableName, parameters);
                // These outputs are read after the procedure has run. A code of 1 becomes the
                // string "1".
                var responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<StaffAssignedMenusBO> objStaffAssignedMenusBOList = new List<StaffAssignedMenusBO>();
                // The shared property gets the new list before it is filled, so after a successful
                // call it holds only that call's menus.
                this.objStaffAssignedMenusBOList = objStaffAssignedMenusBOList;

                if (dataSet != null)
                {
                    // If no result table comes back, Tables[0] throws and the catch returns code
                    // "0".
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // IsActive stays as text while IsAssigned is converted to an integer.
                            // A null MenuId or IsAssigned throws in Convert.ToInt32 and fails the
                            // call.
                            objStaffAssignedMenusBOList.Add(new StaffAssignedMenusBO()
                            {
                                MenuId = Convert.ToInt32(dr["MenuId"]),
                                MenuName = Convert.ToString(dr["MenuName"]),
                                MenuUrl = Convert.ToString(dr["MenuUrl"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                IsAssigned = Convert.ToInt32(dr["IsAssigned"])
                            });
                        }
                        response.responseObject = objStaffAssignedMenusBOList;
                        response.responseCode = responseCode;
                        // RecordCount is the menu row count, e.g. twelve menus give 12.
                        response.RecordCount = dataSet.Tables[0].Rows.Count;
                        response.responseMessage = responseMessage;
                    }
                    else
                    {
                        // An empty table keeps the procedure's code and message with RecordCount
                        // 0.
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures become code "0", RecordCount 0 and the exception message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
