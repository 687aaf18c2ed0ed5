/*
 * Reads and saves staff leave permission settings for a branch through two SQL Server stored
 * procedures. Each method takes the connection string from the current HTTP context's
 * Application["Setting"] table and sends the action, branch and module name with output parameters
 * for a code and a message. It then maps the first result table into StaffLeavePermissionList
 * rows, wrapped in one StaffLeavePermissionBO. Callers reach the class through a lazily created
 * shared instance, whose objStaffLeavePermissionList each call replaces.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using BusinessLayer.School.BO;
using BusinessLayer.CommonClass;
using System.Diagnostics;


namespace BusinessLayer.School.API
{
   public class StaffLeavePermission
    {
        private static StaffLeavePermission objStaffLeavePermission;
        /// <summary>
        /// The instance is created on the first read and reused after that, so every caller of
        /// _getInstance shares objStaffLeavePermissionList.
        /// </summary>
        public static StaffLeavePermission _getInstance
        {
            get
            {
                if (objStaffLeavePermission == null)
                {
                    objStaffLeavePermission = new StaffLeavePermission();
                }
                return objStaffLeavePermission;

            }
        }
        /// <summary>
        /// Once a call reaches its mapping step, this property points at the same list the response
        /// carries, so a change through either one is seen by both.
        /// </summary>
        public List<StaffLeavePermissionList> objStaffLeavePermissionList { get; set; }
        /// <summary>
        /// Runs [SchoolApp].[GetStaffLeavePermission] and returns one StaffLeavePermissionBO
        /// holding a list item for each returned row; for example, three rows give RecordCount 3
        /// and a one-element responseObject whose list has three items.
        /// </summary>
        public ResponseStaffLeavePermissionBO GetStaffLeavePermission(StaffLeavePermissionBO objStaffLeavePermissionBO)
        {
            ResponseStaffLeavePermissionBO response = new ResponseStaffLeavePermissionBO();
            try
            {
                System.Collections.Hashtable setting = new System.Collections.Hashtable();

                // If there is no current HTTP context or no Setting entry, the code here throws,
                // and the catch reports that exception's message.
                setting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor ExObj = new dal.CommandExecutor(setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Leave Permissions" };
                dal.SpParameters ObjSqlParameter = new dal.SpParameters(dal.RdbmsType.SqlServer);

                ObjSqlParameter.Add("@Action", System.Data.DbType.String, objStaffLeavePermissionBO.Action, ParameterDirection.Input);
                ObjSqlParameter.Add("@BranchId", System.Data.DbType.Int32, objStaffLeavePermissionBO.BranchId, ParameterDirection.Input);
                ObjSqlParameter.Add("@ModuleName", System.Data.DbType.String, objStaffLeavePermissionBO.ModuleName, ParameterDirection.Input);
                ObjSqlParameter.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                ObjSqlParameter.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                ExObj.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[GetStaffLeavePermission]", ds, tableNames, ObjSqlParameter);
                string responseCode = Convert.ToString(ObjSqlParameter.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(ObjSqlParameter.GetOutputParamValue("@Rmessage"));
                List<StaffLeavePermissionList> staffList = objStaffLeavePermissionList = new List<StaffLeavePermissionList>();
                if (ds != null)
                {
                    
                    // If the procedure returns no result set, reading table 0 throws and the catch
                    // produces a code "0" response, while an empty table takes the else branch
                    // instead.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow row in ds.Tables[0].Rows)
                        {

                            // The ModuleName column fills PermissionType and IsApproveOrCancel
                            // fills IsApproved; a null IsView or IsApproveOrCancel makes
                            // Convert.ToInt32 throw, while a null text column becomes an empty
                            // string.
                            staffList.Add(new StaffLeavePermissionList
                            {
                                StaffId = Convert.ToInt32(row["StaffId"]),
                                StaffName = Convert.ToString(row["StaffName"]),
                                StaffCategory = Convert.ToString(row["StaffCategory"]),
                                DesignationName = Convert.ToString(row["DesignationName"]),
                                PermissionType = Convert.ToString(row["ModuleName"]),
                                IsView = Convert.ToInt32(row["IsView"]),
                                IsApproved = Convert.ToInt32(row["IsApproveOrCancel"]),
                                CreatedOn = Convert.ToString(row["CreatedOn"])
                            });
                        }
                        // In this branch the response list has exactly one element, and that
                        // element carries all the staff rows.
                        List<StaffLeavePermissionBO>AttendanceList = new List<StaffLeavePermissionBO>();
                        AttendanceList.Add(new StaffLeavePermissionBO
                        {
                            StaffLeavePermissionList = staffList
                        });
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = AttendanceList;



                    }
                    else
                    {
                        // An empty result is reported with the same code "0" as a failure, and
                        // responseObject is null, so the two cases differ only in their message.
                        response.responseCode = "0";
                        response.responseMessage = "record not exist in database";
                        response.RecordCount = 0;
                        response.responseObject = null;
                    }

                }



            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack
                
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message; ;
            }
            return response;
        }
        /// <summary>
        /// Sends the permission list to [SchoolApp].[SaveUpdateStaffLeavePermission] as a
        /// table-valued parameter, along with the action, branch, module, creator and caller IP. It
        /// then maps the returned rows as GetStaffLeavePermission does, also reading each row's Id,
        /// and handles the empty and failure cases the same way.
        /// </summary>
        public ResponseStaffLeavePermissionBO SaveUpdateStaffLeavePermission(StaffLeavePermissionBO objStaffLeavePermissionBO)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // The columns are untyped, so each value is stored as text, and their order StaffId,
            // IsView, IsApprove must match the table type, because a structured parameter's rows
            // are matched by column position.
            dt.Columns.Add("StaffId");
            dt.Columns.Add("IsView");
            dt.Columns.Add("IsApprove");
            ResponseStaffLeavePermissionBO response = new ResponseStaffLeavePermissionBO();
            try
            {
                System.Collections.Hashtable setting = new System.Collections.Hashtable();

                setting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor ExObj = new dal.CommandExecutor(setting["ConnectionString"].ToString(), true);
                string[] tableNames = { "Leave Permisssions" };
                dal.SpParameters ObjSqlParameter = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // Rows are added only when Action equals "save", ignoring case, and any other
                // action sends an empty table. A null Action throws here, and under "save" a null
                // StaffLeavePermissionList throws in the loop; both end in the catch.
                if (objStaffLeavePermissionBO.Action.ToLower()== "save")
                {
                    foreach (StaffLeavePermissionList Staff in objStaffLeavePermissionBO.StaffLeavePermissionList)
                    {
                        // Each list entry becomes one row, with IsApproved placed in the IsApprove
                        // column, so a list of two staff becomes a two-row table.
                        dt.Rows.Add(Staff.StaffId, Staff.IsView, Staff.IsApproved);
                    }
                }


                ObjSqlParameter.Add("@Action", System.Data.DbType.String, objStaffLeavePermissionBO.Action, ParameterDirection.Input);
                ObjSqlParameter.Add("@BranchId", System.Data.DbType.Int32, objStaffLeavePermissionBO.BranchId, ParameterDirection.Input);
                ObjSqlParameter.Add("@ModuleName", System.Data.DbType.String, objStaffLeavePermissionBO.ModuleName, ParameterDirection.Input);
                // This parameter goes through AddSQL with SqlDbType.Structured because DbType has
                // no structured member, which lets dt travel as a table-valued parameter.
                ObjSqlParameter.AddSQL("@LeaveStaffList", System.Data.SqlDbType.Structured, dt, ParameterDirection.Input);
                ObjSqlParameter.Add("@CreatedBy", System.Data.DbType.Int32, objStaffLeavePermissionBO.CreatedBy, ParameterDirection.Input);
                ObjSqlParameter.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                ObjSqlParameter.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                ObjSqlParameter.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                ExObj.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[SaveUpdateStaffLeavePermission]", ds, tableNames, ObjSqlParameter);
                string responseCode = Convert.ToString(ObjSqlParameter.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(ObjSqlParameter.GetOutputParamValue("@Rmessage"));
                List<StaffLeavePermissionList> staffList = objStaffLeavePermissionList = new List<StaffLeavePermissionList>();
                if (ds != null)
                {

                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow row in ds.Tables[0].Rows)
                        {

                            // Unlike the read path, each returned row must also carry an Id
                            // column, and a result without that column makes the indexer throw.
                            staffList.Add(new StaffLeavePermissionList
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                StaffId = Convert.ToInt32(row["StaffId"]),
                                StaffName = Convert.ToString(row["StaffName"]),
                                StaffCategory = Convert.ToString(row["StaffCategory"]),
                                DesignationName = Convert.ToString(row["DesignationName"]),
                                PermissionType = Convert.ToString(row["ModuleName"]),
                                IsView = Convert.ToInt32(row["IsView"]),
                                IsApproved = Convert.ToInt32(row["IsApproveOrCancel"]),
                                CreatedOn = Convert.ToString(row["CreatedOn"])
                            });
                        }
                        List<StaffLeavePermissionBO> AttendanceList = new List<StaffLeavePermissionBO>();
                        AttendanceList.Add(new StaffLeavePermissionBO
                        {
                            StaffLeavePermissionList = staffList
                        });
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = AttendanceList;



                    }
                    else
                    {
                        // After a save that returns no rows, the procedure's own @Rcode and
                        // @Rmessage are not passed back; the fixed code "0" and the not-found
                        // message replace them.
                        response.responseCode = "0";
                        response.responseMessage = "record not exist in database";
                        response.RecordCount = 0;
                        response.responseObject = null;
                    }

                }



            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack

                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message; ;
            }
            return response;
        }
    }
}
