/*
 * Reads the dashboard menu through one stored procedure that receives only an Action and two
 * output parameters. Each row of the first result table becomes a DashBoardMenuBO with its id,
 * name, URL, order number and active flag. The procedure's code and message are returned whether
 * or not rows came back. Exceptions become code "0" with the exception message. The mapped list is
 * also stored on the shared instance.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Collections;
using dal;
using BusinessLayer.SuperAdmin.BO;
namespace BusinessLayer.SuperAdmin.API
{
   public class DashBoardMenu
    {
        public List<DashBoardMenuBO> objDashBoardMenuBOList { get; set; }
        public List<DashBoardMenuBO> objDashBoardMenuImagesList { get; set; }
        private static DashBoardMenu dashBoardMenu;
        /// <summary>
        /// The first access creates the instance; later accesses return it, so all callers share
        /// its list properties.
        /// </summary>
        public static DashBoardMenu _getInstance
        {
            get
            {
                if (dashBoardMenu == null)
                {
                    dashBoardMenu = new DashBoardMenu();
                }
                return dashBoardMenu;
            }
        }
        /// <summary>
        /// Runs the procedure with the caller's Action, maps the first table into menu objects, and
        /// returns them with the output code, message and count.
        /// </summary>
        public BusinessLayer.SuperAdmin.BO.ResponseDashBoardMenuBO AddUpdateGetDashBoardMenu(DashBoardMenuBO objDashBoardMenuBO)
        {
            ResponseDashBoardMenuBO loResponseDashBoardMenuBO = new ResponseDashBoardMenuBO();
            try
            {
                Hashtable ht = new Hashtable();
                var con = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(con, true);
                DataSet ds = new DataSet();
                string[] tableName = { "tblDashBoardMenu" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // Action is the only input, so the result depends solely on how the procedure
                // interprets it.
                sp.Add("@Action", DbType.String, objDashBoardMenuBO.Action, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[DashboardMenu]", ds, tableName, sp);
                string rCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<DashBoardMenuBO> loMenuList = new List<DashBoardMenuBO>();
                // Assigned before filling, so the property holds the same rows once the loop ends;
                // each call replaces the previous list.
                objDashBoardMenuBOList = loMenuList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A DBNull in MenuId, OrderNo or IsActive makes Convert.ToInt32 throw,
                            // sending the call to the catch with no rows.
                            loMenuList.Add(new DashBoardMenuBO()
                            {
                                MenuId = Convert.ToInt32(dr["MenuId"]),
                                MenuName = Convert.ToString(dr["MenuName"]),
                                MenuUrl = Convert.ToString(dr["MenuUrl"]),
                                OrderNo = Convert.ToInt32(dr["OrderNo"]),
                                IsActive = Convert.ToInt32(dr["IsActive"])
                            });
                        }
                        loResponseDashBoardMenuBO.responseObject = loMenuList;
                        loResponseDashBoardMenuBO.responseCode = rCode;
                        loResponseDashBoardMenuBO.RecordCount = ds.Tables[0].Rows.Count;
                        loResponseDashBoardMenuBO.responseMessage = rMsg;
                    }
                    else
                    {
                        // Zero rows still carry the procedure's code and message back to the
                        // caller.
                        loResponseDashBoardMenuBO.responseCode = rCode;
                        loResponseDashBoardMenuBO.responseMessage = rMsg;
                        loResponseDashBoardMenuBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported with code "0", zero records and the exception's message.
                loResponseDashBoardMenuBO.responseCode = "0";
                loResponseDashBoardMenuBO.RecordCount = 0;
                loResponseDashBoardMenuBO.responseMessage = ex.Message;
            }
            return loResponseDashBoardMenuBO;
        }

    }
}
