/*
 * Runs the examptc.ManageNewMenu stored procedure for one of three actions, "new", "update" or
 * "get", and turns its outcome into a ResponseNewMenuBO. The action is matched case-insensitively
 * against the request's Action. The connection string comes from the application-wide "Setting"
 * hashtable on every call, so the method needs a current HttpContext. Each call builds its own
 * parameter set and runs the procedure. It then copies the @Rcode and @Rmessage outputs into the
 * response and maps each row of the first returned table into a WorkNewMenu, wrapped inside a
 * single ManageNewMenuBO. A lazily created shared instance is reached through _getInstance, and
 * its objNewMenulist is pointed at the list built by the latest call.
 */
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using dal;
using System.Web;
using System.Diagnostics;

namespace BusinessLayer.SuperAdmin.API
{
    public class ManageNewMenu
    {
        static ManageNewMenu createNewMenu;
        /// <summary>
        /// Creates the instance on first read and hands back that same object afterwards, so every
        /// caller shares it and its objNewMenulist.
        /// </summary>
        public static ManageNewMenu _getInstance
        {
            get
            {
                if (createNewMenu == null)
                {
                    createNewMenu = new ManageNewMenu();
                }
                return createNewMenu;
            }
        }


        /// <summary>
        /// Replaced on each ManageNewMenuPage call by the list being filled for that call, before
        /// any row is added, so if a row conversion throws it holds only the rows mapped up to that
        /// point.
        /// </summary>
        public List<WorkNewMenu> objNewMenulist { get; set; }
        /// <summary>
        /// Always returns a response instead of throwing: any exception is caught and reported as
        /// responseCode "0" with the exception message, so callers must inspect responseCode.
        /// </summary>
        public ResponseNewMenuBO ManageNewMenuPage(ManageNewMenuBO objNewMenu)
        {
            ResponseNewMenuBO ResBO = new ResponseNewMenuBO();
            try
            {
                Hashtable mySettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)mySettings["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Passed to ExecuteDataSet together with the DataSet, while the mapping below
                // reaches the result by index 0.
                string[] tableNames = { "tblMenuMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objNewMenu.Action, ParameterDirection.Input);
                // An Action other than new, update or get adds only @Action and the two outputs.
                // Because of ToLower, "NEW" and "New" take this branch too, and a null Action
                // throws here and ends in the catch block.
                if (objNewMenu.Action.ToLower() == "new")
                {
                    parameters.Add("@MenuName", DbType.String, objNewMenu.MenuName, ParameterDirection.Input);
                    parameters.Add("@URL", DbType.String, objNewMenu.URL, ParameterDirection.Input);
                    // No menu id is sent for a new menu: @MenuID and @CreatedBy both go to the
                    // procedure as database NULL.
                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MenuID", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CategoryId", DbType.String, objNewMenu.CategoryId, ParameterDirection.Input);
                    parameters.Add("@MenuIcon", DbType.String, objNewMenu.MenuIcon, ParameterDirection.Input);
                    parameters.Add("@Priority", DbType.Int32, objNewMenu.Priority, ParameterDirection.Input);
                    parameters.Add("@AppURL", DbType.String, objNewMenu.AppURL, ParameterDirection.Input);
                    parameters.Add("@MenuAppIcon", DbType.String, objNewMenu.MenuAppIcon, ParameterDirection.Input);
                    // @MenuAppIconNew is carried from the request only in the update branch; for
                    // new it is always NULL.
                    parameters.Add("@MenuAppIconNew", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objNewMenu.Action.ToLower() == "update")
                {
                    parameters.Add("@MenuName", DbType.String, objNewMenu.MenuName, ParameterDirection.Input);
                    parameters.Add("@URL", DbType.String, objNewMenu.URL, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CategoryId", DbType.String, objNewMenu.CategoryId, ParameterDirection.Input);
                    parameters.Add("@MenuIcon", DbType.String, objNewMenu.MenuIcon, ParameterDirection.Input);
                    parameters.Add("@Priority", DbType.Int32, objNewMenu.Priority, ParameterDirection.Input);
                    parameters.Add("@AppURL", DbType.String, objNewMenu.AppURL, ParameterDirection.Input);
                    parameters.Add("@MenuAppIcon", DbType.String, objNewMenu.MenuAppIcon, ParameterDirection.Input);
                    parameters.Add("@MenuAppIconNew", DbType.String, objNewMenu.MenuAppIconNew, ParameterDirection.Input);
                    // Update is the only branch that sends the request's MenuID.
                    parameters.Add("@MenuID", DbType.Int32, objNewMenu.MenuID, ParameterDirection.Input);
                }
                else if (objNewMenu.Action.ToLower() == "get")
                {
                    parameters.Add("@MenuName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@URL", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MenuIcon", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Get sends NULL for every input except @Action and @CategoryId, so the
                    // category is the only filter this layer supplies.
                    parameters.Add("@CategoryId", DbType.String, objNewMenu.CategoryId, ParameterDirection.Input);
                    parameters.Add("@Priority", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@AppURL", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MenuAppIcon", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MenuAppIconNew", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MenuID", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Both outputs are added after the action-specific inputs in every branch, and
                // their values are read back only after ExecuteDataSet returns.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.ManageNewMenu", ds, tableNames, parameters);
                // Convert.ToString turns a null or DBNull output into an empty string, so respCode
                // is "" rather than null when the procedure leaves it unset.
                string respCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // Set before the table is examined, so the procedure's code and message reach the
                // caller even when no rows come back.
                ResBO.responseMessage = respMessage;
                ResBO.responseCode = respCode;

                List<WorkNewMenu> menuList = new List<WorkNewMenu>();
                objNewMenulist = menuList;
                if (ds != null)
                {
                    // Tables[0] requires the procedure to return at least one result set; with
                    // none the indexer throws and the catch block reports code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                       
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Priority, CreatedBy and MenuID fall back to 0 for DBNull, but
                            // CategoryId is converted directly. A DBNull CategoryId therefore
                            // throws InvalidCastException and turns the whole call into an error
                            // response.
                            menuList.Add(new WorkNewMenu()
                            {
                                Priority = dr["Priority"] == DBNull.Value || dr["Priority"] == null ? 0 : Convert.ToInt32(dr["Priority"].ToString()),
                                MenuName = Convert.ToString(dr["MenuName"]),
                                URL=Convert.ToString(dr["URL"]),
                                CreatedBy = dr["CreatedBy"] == DBNull.Value || dr["CreatedBy"] == null ? 0 : Convert.ToInt32(dr["CreatedBy"].ToString()),
                                MenuID = dr["MenuID"] == DBNull.Value || dr["MenuID"] == null ? 0 : Convert.ToInt32(dr["MenuID"].ToString()),
                                MenuIcon= Convert.ToString(dr["MenuIcon"]),
                                AppURL= Convert.ToString(dr["AppURL"]),
                                MenuAppIcon =Convert.ToString(dr["MenuAppIcon"]),
                                MenuAppIconNew = Convert.ToString(dr["MenuAppIconNew"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"])
                            });
                        }
                        // The rows are nested as NewMenulist inside a one-element ManageNewMenuBO
                        // list, which is the shape responseObject carries; for example, 5 rows
                        // give RecordCount 5 and one wrapper object.
                        List<ManageNewMenuBO> NewMenuBOlist = new List<ManageNewMenuBO>();
                        NewMenuBOlist.Add(new ManageNewMenuBO()
                        {
                            NewMenulist = menuList
                        });

                        ResBO.responseCode = respCode;
                        ResBO.RecordCount = ds.Tables[0].Rows.Count;
                        ResBO.responseObject = NewMenuBOlist;
                    }
                    else
                    {
                        // With no rows, responseObject is null rather than an empty wrapper, and
                        // the procedure's own code and message are kept.
                        ResBO.responseObject = null;
                        ResBO.responseCode = respCode;
                        ResBO.RecordCount = 0;
                        ResBO.responseMessage = respMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any exception, such as a missing "Setting" entry or a failing database call,
                // overrides any code already set with "0" and the exception text.
                ResBO.responseCode = "0";
                ResBO.responseMessage = ex.Message;
            }
            return ResBO;
        }
    }
}
