/*
 * Assigns dashboard menus to a staff member through a SQL Server stored procedure and maps its
 * first result table into a response. Callers use the shared instance from _getInstance and pass a
 * BO whose Action chooses the parameters: on save the BO's DashBoardmenuList is copied into a
 * three-column DataTable sent as a structured parameter, update sends the caller's MenuAssignId,
 * and every action sends StaffId and BranchId. The connection string comes from the "Setting"
 * Hashtable in web application state. The procedure's output code and message go into the
 * response, and any exception becomes code "0" with the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;

namespace BusinessLayer.SuperAdmin.API
{
    public class MenuAssignToStaff
    {
        private static MenuAssignToStaff menuAssignToStaff;

        public static MenuAssignToStaff _getInstance
        {
            get
            {
                if (menuAssignToStaff == null)
                {
                    menuAssignToStaff = new MenuAssignToStaff();
                }
                return menuAssignToStaff;
            }

        }

        /// <summary>
        /// Reset at the start of each call and again after the procedure runs, then holds the same
        /// list returned in responseObject.
        /// </summary>
        public List<MenuAssignToStaffBO> objMenuAssignToStaffBOList { get; set; }

        public List<DashBoardmenuList> objDashBoardmenuList { get; set; }



        /// <summary>
        /// Always returns a response; the success path returns from inside the try, and the final
        /// return is reached only after the catch runs.
        /// </summary>
        public ResponseMenuAssignToStaffBO AddUpdateGetMenuAssignToStaff(MenuAssignToStaffBO objMenuAssignToStaffBO)
        {



            DataSet ds = new DataSet();


            // Columns added by name alone are string-typed, so menu ids and order numbers are
            // stored as strings in this table.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("itemNo");
            dataTable.Columns.Add("MenuId");
            dataTable.Columns.Add("OrderNo");


            ResponseMenuAssignToStaffBO obj = new ResponseMenuAssignToStaffBO();
            try
            {
                objMenuAssignToStaffBOList = new List<MenuAssignToStaffBO>();
                objDashBoardmenuList = new List<DashBoardmenuList>();

                Hashtable setting = System.Web.HttpContext.Current.Application["Setting"] as Hashtable;
                var conn_string = setting["ConnectionString"] as string;

                // Only save fills the table; update and every other action pass it with no rows. A
                // null DashBoardmenuList on save throws and is reported as code "0".
                if (objMenuAssignToStaffBO.Action.ToLower() == "save")
                {


                    for (int i = 0; i < objMenuAssignToStaffBO.DashBoardmenuList.Count; i++)
                    {
                        var item = objMenuAssignToStaffBO.DashBoardmenuList[i];
                        // itemNo is the list index, so items (MenuId 7, OrderNo 1) and (MenuId 4,
                        // OrderNo 2) become rows (0, 7, 1) and (1, 4, 2).
                        dataTable.Rows.Add(i, item.MenuId, item.OrderNo);
                    }

                }

                CommandExecutor commandExecutor = new CommandExecutor(conn_string, true);
                string[] tablesNames = { "TblMenuAssignToStaff" };

                SpParameters objSpPrameter = new SpParameters(RdbmsType.SqlServer);
                objSpPrameter.Add("@Action", DbType.String, objMenuAssignToStaffBO.Action, ParameterDirection.Input);


                // Added for every action as a SQL Server table-valued parameter, even when the
                // table has no rows.
                objSpPrameter.AddSQL("@DashBoardmenuList", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                if (objMenuAssignToStaffBO.Action.ToLower() == "save" || objMenuAssignToStaffBO.Action.ToLower() == "update")
                {

                    // Save sends no MenuAssignId and update sends the caller's; MenuId, OrderNo
                    // and IsActive are DBNull in both, while per-menu MenuId and OrderNo travel
                    // only in the table on save.
                    if (objMenuAssignToStaffBO.Action.ToLower() == "save")
                    {
                        objSpPrameter.Add("@MenuAssignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpPrameter.Add("@MenuAssignId", DbType.Int32, objMenuAssignToStaffBO.MenuAssignId, ParameterDirection.Input);
                    }
                    objSpPrameter.Add("@MenuId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@BranchId", DbType.Int32, objMenuAssignToStaffBO.BranchId, ParameterDirection.Input);
                    objSpPrameter.Add("@OrderNo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@StaffId", DbType.String, objMenuAssignToStaffBO.StaffId, ParameterDirection.Input);
                    objSpPrameter.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@CreatedBy", DbType.Int32, objMenuAssignToStaffBO.CreatedBy, ParameterDirection.Input);

                }
                else
                {
                    // Any other action sends StaffId and BranchId with everything else DBNull,
                    // besides Action, the empty table and the IP address.
                    objSpPrameter.Add("@MenuAssignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@StaffId", DbType.String, objMenuAssignToStaffBO.StaffId, ParameterDirection.Input);
                    objSpPrameter.Add("@MenuId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@BranchId", DbType.Int32, objMenuAssignToStaffBO.BranchId, ParameterDirection.Input);
                    objSpPrameter.Add("@OrderNo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                }


                objSpPrameter.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);


                objSpPrameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPrameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AssignMenuToStaff]", ds, tablesNames, objSpPrameter);

                // Rcode becomes a string, so a null or DBNull output yields an empty responseCode
                // rather than an error.
                string status = Convert.ToString(objSpPrameter.GetOutputParamValue("@Rcode"));

                string msg = Convert.ToString(objSpPrameter.GetOutputParamValue("@Rmessage"));





                // A fresh list is stored on the instance before filling, so the property and
                // responseObject share one list.
                List<MenuAssignToStaffBO> menuAssignToStaffBOList = new List<MenuAssignToStaffBO>();
                objMenuAssignToStaffBOList = menuAssignToStaffBOList;
                objDashBoardmenuList = new List<DashBoardmenuList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Unlike the frame mapping, most columns here go through
                            // Convert.ToInt32, so a DBNull in MenuAssignId, MenuId, BranchId,
                            // OrderNo, StaffId, IsActive or CreatedBy throws and the call reports
                            // code "0".
                            menuAssignToStaffBOList.Add(new MenuAssignToStaffBO
                            {
                                MenuAssignId = Convert.ToInt32(dr["MenuAssignId"]),
                                MenuId = Convert.ToInt32(dr["MenuId"]),
                                MenuUrl = Convert.ToString(dr["MenuUrl"]),
                                MenuName = Convert.ToString(dr["MenuName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                OrderNo = Convert.ToInt32(dr["OrderNo"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])
                            });
                        }




                    }

                    // RecordCount is the first table's row count even when zero; for example no
                    // rows gives 0 with an empty but assigned responseObject.
                    obj.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    obj.RecordCount = 0;
                }
                obj.responseCode = status;
                obj.responseMessage = msg;
                obj.responseObject = menuAssignToStaffBOList;
                return obj;

                

            }

            catch (Exception ex)
            {
                // Any exception, including a missing setting or a bad column value, yields code
                // "0", zero records and the exception text instead of the procedure's message.
                obj.responseCode = "0";

                obj.RecordCount = 0;
                obj.responseMessage = ex.Message;

            }



            return obj;
        }

    }
}
