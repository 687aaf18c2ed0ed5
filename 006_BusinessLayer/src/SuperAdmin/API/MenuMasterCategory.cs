/*
 * Two data calls for menu administration, each running a stored procedure and returning a
 * ResponseMenuMasterCategoryBO. Both read the connection string from the application's "Setting"
 * hashtable. SaveUpdateGetMenuMasterCategory sends a save, update or get action to
 * SuperAdmin.SaveUpdateGetMenuCategoryMaster, taking its field values from the request's
 * menuMasterCategoryList, and maps the returned rows into MenuMasterCategoryList items.
 * GetGetMenuDescriptionList runs dbo.GettblMenuDescription for a menu name and maps its rows into
 * MenuDescription items. Both wrap their results in a one-element MenuMasterCategoryBO list, and
 * each points a property of the lazily created shared instance at the list it builds.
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
    public class MenuMasterCategory
    {
        static MenuMasterCategory menuMasterCategory;
        /// <summary>
        /// Creates the instance on first read and returns the same object afterwards, so both list
        /// properties below are shared by every caller.
        /// </summary>
        public static MenuMasterCategory _getInstance
        {
            get
            {
                if (menuMasterCategory == null)
                {
                    menuMasterCategory = new MenuMasterCategory();
                }
                return menuMasterCategory;
            }
        }

        /// <summary>
        /// Set to the new category list on each SaveUpdateGetMenuMasterCategory call before any row
        /// is mapped.
        /// </summary>
        public List<MenuMasterCategoryList> objMenuMasterCategoryList { get; set; }
        /// <summary>
        /// Never throws to its caller: failures come back as responseCode "0" with the exception
        /// message.
        /// </summary>
        public ResponseMenuMasterCategoryBO  SaveUpdateGetMenuMasterCategory(MenuMasterCategoryBO objMenuMasterCategoryBO)
        {
            ResponseMenuMasterCategoryBO responseMenuMasterCategory = new ResponseMenuMasterCategoryBO();
            try
            {
                DataSet dsMenuMasterCategory = new DataSet();
                Hashtable mySettingss = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutorr = new CommandExecutor((string)mySettingss["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Student Master" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objMenuMasterCategoryBO.Action, ParameterDirection.Input);
                // These defaults apply when the request's list is empty. The call then sends an
                // empty name and icon, IsActive 0, and, for update, id 0.
                string MenuCategoryName = "";
                string Icon = "";
                string IsActive = "";
                int MenuCategoryMasterId = 0;

                if (objMenuMasterCategoryBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the same locals, so only the last item's values
                    // survive; a request with items A then B saves B alone. A null list throws
                    // here and is reported through the catch block.
                    foreach (var item in objMenuMasterCategoryBO.menuMasterCategoryList)
                    {
                        MenuCategoryName = item.MenuCategoryName;
                        Icon = item.Icon;
                        IsActive = item.IsActive;
                    }
                    
                    parameters.Add("@MenuCategoryMasterId", DbType.Int32,DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MenuCategoryName", DbType.String, MenuCategoryName, ParameterDirection.Input);
                    parameters.Add("@Icon", DbType.String, Icon, ParameterDirection.Input);
                    // IsActive is compared case-insensitively with "active". "Active" gives 1,
                    // while "inactive", "yes" or an empty string all give 0, and a null IsActive
                    // from the request throws here.
                    if (IsActive.ToLower() == "active")
                    {
                        parameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    
                }
                else if (objMenuMasterCategoryBO.Action.ToLower() == "update")
                {
                    // Same last-item-wins loop as save, but it also takes the category id.
                    foreach (var item in objMenuMasterCategoryBO.menuMasterCategoryList)
                    {
                        MenuCategoryName = item.MenuCategoryName;
                        Icon = item.Icon;
                        IsActive = item.IsActive;
                        MenuCategoryMasterId = item.MenuCategoryMasterId;
                    }
                    // Unlike save, update sends the category id from the request; with an empty
                    // list the id sent is 0.
                    parameters.Add("@MenuCategoryMasterId", DbType.Int32, MenuCategoryMasterId, ParameterDirection.Input);
                    parameters.Add("@MenuCategoryName", DbType.String, MenuCategoryName, ParameterDirection.Input);
                    parameters.Add("@Icon", DbType.String, Icon, ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    {
                        parameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    
                }
                else if (objMenuMasterCategoryBO.Action.ToLower() == "get")
                {
                    // Get sends all four inputs as NULL, so this layer passes no filter from the
                    // request.
                    parameters.Add("@MenuCategoryMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MenuCategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Icon", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32,DBNull.Value , ParameterDirection.Input);
                }

                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // One call fills both the output parameters and dsMenuMasterCategory, which is the
                // DataSet examined below; the outputs are read only after it returns.
                cmdExecutorr.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SaveUpdateGetMenuCategoryMaster", dsMenuMasterCategory, tableNames, parameters);
                string respCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<MenuMasterCategoryList> categoryList = new List<MenuMasterCategoryList>();
                objMenuMasterCategoryList = categoryList;
                if (dsMenuMasterCategory != null)
                {
                    // Tables[0] throws if the procedure returned no result set, which ends in the
                    // catch block with code "0".
                    if (dsMenuMasterCategory.Tables[0].Rows.Count > 0)
                    {
                       
                        foreach (DataRow dr in dsMenuMasterCategory.Tables[0].Rows)
                        {

                            // MenuCategoryMasterId is converted straight to int, so a DBNull id
                            // throws and the whole response becomes an error. IsActive comes back
                            // as the column's text form, without the "active" to 1/0 mapping used
                            // on input.
                            categoryList.Add(new MenuMasterCategoryList()
                            {
                                MenuCategoryName = Convert.ToString(dr["MenuCategoryName"]),
                                MenuCategoryMasterId = Convert.ToInt32(dr["MenuCategoryMasterId"]),
                                Icon = Convert.ToString(dr["Icon"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                            });
                        }

                        // Rows are returned nested as menuMasterCategoryList inside a single
                        // MenuMasterCategoryBO.
                        List<MenuMasterCategoryBO> ActiveSchoollist = new List<MenuMasterCategoryBO>();
                        ActiveSchoollist.Add(new MenuMasterCategoryBO()
                        {
                            menuMasterCategoryList = categoryList
                        });
                        responseMenuMasterCategory.responseCode = respCode;
                        responseMenuMasterCategory.responseMessage = respMessage;
                        responseMenuMasterCategory.RecordCount = dsMenuMasterCategory.Tables[0].Rows.Count;
                        responseMenuMasterCategory.responseObject = ActiveSchoollist;
                        
                    }
                    else
                    {
                        // An empty result replaces the procedure's code and message with this
                        // fixed text and code "0" and leaves responseObject unset. A save or
                        // update whose procedure returns no rows is therefore also reported with
                        // code "0".
                        responseMenuMasterCategory.responseMessage = "Recorc not exist in database";
                        responseMenuMasterCategory.RecordCount = 0;
                        responseMenuMasterCategory.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                responseMenuMasterCategory.responseCode = "0";
                responseMenuMasterCategory.responseMessage = ex.Message;
            }
            return responseMenuMasterCategory;
        }

        public ResponseMenuMasterCategoryBO GetGetMenuDescriptionList(MenuMasterCategoryBO objMenuMasterCategoryBO)
        {
            ResponseMenuMasterCategoryBO responseMenu = null;
            try
            {
                Hashtable mySettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)mySettings["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "MenuDescriptionList" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // MenuName is the procedure's only input besides the two outputs.
                parameters.Add("@MenuName", DbType.String, objMenuMasterCategoryBO.MenuName, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GettblMenuDescription", ds, tableNames, parameters);
                string respCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // Rows are collected in a local list; the shared instance property only receives
                // a reference to it.
                List<MenuDescription> descriptionList = new List<MenuDescription>();
                objMenuDescription = descriptionList;
                if (ds != null)
                {
                    // Tables[0] throws if no result set came back, which is handled by the catch
                    // block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            descriptionList.Add(new MenuDescription()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                MenuName = Convert.ToString(dr["MenuName"]),
                                Description = Convert.ToString(dr["Description"]),
                            });
                        }
                    }
                    // The wrapper is built even when no rows were found, so in that case
                    // responseObject holds one MenuMasterCategoryBO with an empty menuDescription
                    // list. SaveUpdateGetMenuMasterCategory instead leaves responseObject unset
                    // when nothing comes back.
                    List<MenuMasterCategoryBO> MenuMasterCategorylist = new List<MenuMasterCategoryBO>();
                    MenuMasterCategorylist.Add(new MenuMasterCategoryBO()
                    {
                        menuDescription = descriptionList
                    });
                    responseMenu = new ResponseMenuMasterCategoryBO();
                    responseMenu.responseObject = MenuMasterCategorylist;
                    // Example: 3 rows give code "1", "Show Record" and RecordCount 3, while 0 rows
                    // give code "0", "Record not found" and RecordCount 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        responseMenu.responseCode = "1";
                        responseMenu.responseMessage = "Show Record";
                        responseMenu.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        responseMenu.responseCode = "0";
                        responseMenu.responseMessage = "Record not found";
                        responseMenu.RecordCount = 0;
                    }


                }
                else
                {
                    // Returns straight away with its own response, since responseMenu is still
                    // null on this path.
                    responseMenu = new ResponseMenuMasterCategoryBO();
                    responseMenu.responseCode = "0";
                    responseMenu.responseMessage = "Returning value is null";
                    responseMenu.responseObject = null;
                    return responseMenu;
                }


            }
            catch (Exception ex)
            {
                // responseMenu is usually still null when mapping throws, so the catch block
                // builds a fresh response, replacing any response made so far.
                responseMenu = new ResponseMenuMasterCategoryBO();
                responseMenu.responseCode = "0";
                responseMenu.responseMessage = ex.Message;
                responseMenu.responseObject = null;
                return responseMenu;
            }
            return responseMenu;

        }

        /// <summary>
        /// Pointed at the description list of each GetGetMenuDescriptionList call before its rows
        /// are added.
        /// </summary>
        public List<MenuDescription> objMenuDescription { get; set; }
    }
}
