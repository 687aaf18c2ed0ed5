/*
 * Saves, updates, switches the active flag of, or reads a mess menu through one stored procedure,
 * and the request's Action decides which parameters are sent. Header values (branch, mess, slot,
 * menu id, status) come from the request's MenuHeadList. The per-recipe weekday values from
 * MenuItemLists go in as a table-valued parameter. The procedure's first result set is read as
 * menu headers and its second as recipe rows, and both are wrapped in one MenuMasterBO inside the
 * response with the procedure's output code and message. An exception becomes a response with code
 * "0" and the exception text.
 */
using BusinessLayer.Mess.BO;
using System;
using System.Collections;
using dal;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;
using System.Collections.Generic;

namespace BusinessLayer.Mess.API
{
    public class MenuMaster
    {
        /// <summary>
        /// Backing field for the lazily created shared instance; it stays null until _getInstance
        /// is first read.
        /// </summary>
        private static MenuMaster menuMaster;
        /// <summary>
        /// The first read creates the instance, and every later read returns that same object, so
        /// all callers share one MenuMaster and its properties.
        /// </summary>
        public static MenuMaster _getInstance
        {
            get
            {
                if (menuMaster == null)
                {
                    menuMaster = new MenuMaster();
                }
                return menuMaster;
            }
        }
        /// <summary>
        /// These lists live on the shared instance; each call builds its own result lists instead,
        /// so concurrent requests do not overwrite each other's results.
        /// </summary>
        public List<MenuItemLists> objMenuItemLists { get; set; }
        public List<MenuHeadList> objMenuHeadList { get; set; }
        public ResponseMenuMasterBO AddUpdateGetMessMenuMaster(MenuMasterBO objMenuMasterBO)
        {
            DataSet dsRecords = new DataSet();
            // Rows are added by position in the Rows.Add call below, so this column order (recipe
            // id, then Sunday through Saturday) and that call's argument order must stay aligned.
            DataTable RecipetableList = new DataTable();
            //Table column defination
            RecipetableList.Columns.Add("RecipeId");
            RecipetableList.Columns.Add("Sunday");
            RecipetableList.Columns.Add("Monday");
            RecipetableList.Columns.Add("Tuesday");
            RecipetableList.Columns.Add("Wednesday");
            RecipetableList.Columns.Add("Thursday");
            RecipetableList.Columns.Add("Friday");
            RecipetableList.Columns.Add("Saturday");

            // These defaults are what reach the procedure when the request lists are empty. An
            // empty isActive falls through to the inactive value 0.
            int branchId = 0;
            int messId = 0;
            int menuId = 0;
            int slotId = 0;
            string isActive = "";
            ResponseMenuMasterBO objResponseMenuMasterBO = new ResponseMenuMasterBO();
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                // The connection string is read from the application-level "Setting" hashtable of
                // the current HTTP context. Without a request context or that entry, the exception
                // is caught below and returned as code "0".
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // These names label the returned result tables in order: menu headers first, then
                // recipe rows.
                string[] TableName = new string[] { "Menu Master", "Menu List" };
                SpParameters objParmMessage = new SpParameters(RdbmsType.SqlServer);
                objParmMessage.Add("@Action", DbType.String, objMenuMasterBO.Action, ParameterDirection.Input);
                // Save and update send the full menu: header ids, status, creator and caller IP,
                // plus the recipe table.
                if (objMenuMasterBO.Action.ToLower() == "save" || objMenuMasterBO.Action.ToLower() == "update")
                {
                    // Each head entry overwrites the locals, so only the last entry's branch,
                    // mess, slot and status reach the procedure.
                    foreach (var item in objMenuMasterBO.MenuHeadList)
                    {
                        // Save sends a null MenuId because the record has no id yet. Update passes
                        // the existing id from the head entry.
                        if (objMenuMasterBO.Action.ToLower() == "save")
                        {
                            objParmMessage.Add("@MenuId", DbType.String, DBNull.Value, ParameterDirection.Input);
                        }
                        else
                        {
                            objParmMessage.Add("@MenuId", DbType.String, item.MenuId, ParameterDirection.Input);
                        }

                        branchId = item.BranchId;
                        messId = item.MessId;
                        slotId = item.SlotId;
                        isActive = item.IsActive;
                    }
                    // Each menu item becomes one table row. For example, three recipes produce a
                    // three-row @ListItems table.
                    foreach (var item in objMenuMasterBO.MenuItemLists)
                    {
                        RecipetableList.Rows.Add(item.RecipeId, item.Sunday, item.Monday, item.Tuesday, item.Wednesday, item.Thursday, item.Friday, item.Saturday);
                    }

                    objParmMessage.Add("@MessId", DbType.Int32, messId, ParameterDirection.Input);
                    objParmMessage.Add("@SlotId", DbType.Int32, slotId, ParameterDirection.Input);
                    objParmMessage.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    // AddSQL with SqlDbType.Structured hands the DataTable to SQL Server as a
                    // table-valued parameter.
                    objParmMessage.AddSQL("@ListItems", SqlDbType.Structured, RecipetableList, ParameterDirection.Input);
                    // The comparison ignores case, so "Active" or "ACTIVE" gives 1. Anything else,
                    // including an empty string when no head entry was supplied, gives 0.
                    if (isActive.ToLower() == "active")
                    {
                        objParmMessage.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objParmMessage.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objParmMessage.Add("@CreatedBy", DbType.Int32, objMenuMasterBO.CreatedBy, ParameterDirection.Input);
                    objParmMessage.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objMenuMasterBO.Action.ToLower() == "changestatus")
                {
                    // As in the save path, the last head entry supplies the ids and status.
                    foreach (var item in objMenuMasterBO.MenuHeadList)
                    {
                        menuId = item.MenuId;
                        branchId = item.BranchId;
                        messId = item.MessId;
                        isActive = item.IsActive;
                    }

                    objParmMessage.Add("@MenuId", DbType.Int32, menuId, ParameterDirection.Input);
                    objParmMessage.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    if (isActive.ToLower() == "active")
                    {
                        objParmMessage.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objParmMessage.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objParmMessage.Add("@MessId", DbType.Int32, messId, ParameterDirection.Input);
                    objParmMessage.Add("@SlotId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMenuMasterBO.Action.ToLower() == "get")
                {

                    foreach (var item in objMenuMasterBO.MenuHeadList)
                    {
                        branchId = item.BranchId;
                        messId = item.MessId;
                    }
                    objParmMessage.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    objParmMessage.Add("@MessId", DbType.Int32, messId, ParameterDirection.Input);
                    objParmMessage.Add("@MenuId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@SlotId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);

                }

                // Both output parameters are declared on every path and are read back after
                // execution.
                objParmMessage.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParmMessage.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddUpdateGetMenu1", dsRecords, TableName, objParmMessage);

                // Convert.ToString turns a null output value into an empty string rather than
                // throwing.
                string Rcode = Convert.ToString(objParmMessage.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParmMessage.GetOutputParamValue("@Rmessage"));

                var objMenuHeadList = new List<MenuHeadList>();
                var objMenuItemLists = new List<MenuItemLists>();
                if (dsRecords != null)
                {
                    // Recipe rows are read only when at least one header row came back. With zero
                    // headers, both lists stay empty but are still returned.
                    if (dsRecords.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsRecords.Tables[0].Rows)
                        {
                            // The MessSlotName column feeds SlotName. A DBNull in any
                            // Convert.ToInt32 column throws InvalidCastException, which turns the
                            // whole response into code "0".
                            objMenuHeadList.Add(new MenuHeadList()
                            {
                                MenuId = Convert.ToInt32(dr["MenuId"]),
                                MessId = Convert.ToInt32(dr["MessId"]),
                                MessName = Convert.ToString(dr["MessName"]),
                                SlotId = Convert.ToInt32(dr["SlotId"]),
                                SlotName = Convert.ToString(dr["MessSlotName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });

                        }
                        if (dsRecords.Tables[1] != null)
                        {
                            // Recipe rows carry their MenuId, so callers can match them to headers
                            // when several menus are returned.
                            foreach (DataRow dr in dsRecords.Tables[1].Rows)
                            {
                                objMenuItemLists.Add(new MenuItemLists()
                                {
                                    MenuId = Convert.ToInt32(dr["MenuId"]),
                                    RecipeId = Convert.ToInt32(dr["RecipeId"]),
                                    RecipeName = Convert.ToString(dr["RecipeName"]),
                                    Sunday = Convert.ToInt32(dr["Sunday"]),
                                    Monday = Convert.ToInt32(dr["Monday"]),
                                    Tuesday = Convert.ToInt32(dr["Tuesday"]),
                                    Wednesday = Convert.ToInt32(dr["Wednesday"]),
                                    Thursday = Convert.ToInt32(dr["Thursday"]),
                                    Friday = Convert.ToInt32(dr["Friday"]),
                                    Saturday = Convert.ToInt32(dr["Saturday"]),
                                });
                            }
                        }
                    }

                    // Both lists are wrapped in one MenuMasterBO, so responseObject always holds
                    // exactly one element on this path.
                    var objMenuMasterBOList = new List<MenuMasterBO>();
                    objMenuMasterBOList.Add(new MenuMasterBO()
                    {
                        MenuItemLists = objMenuItemLists,
                        MenuHeadList = objMenuHeadList
                    });

                    objResponseMenuMasterBO.responseObject = objMenuMasterBOList;
                    objResponseMenuMasterBO.responseCode = Rcode;
                    // RecordCount sums both result sets. For example, 2 header rows and 7 recipe
                    // rows give 9.
                    objResponseMenuMasterBO.RecordCount = dsRecords.Tables[0].Rows.Count + dsRecords.Tables[1].Rows.Count;
                    objResponseMenuMasterBO.responseMessage = Rmessage;
                }
                else
                {
                    objResponseMenuMasterBO.responseMessage = "Record not exist in database";
                    objResponseMenuMasterBO.RecordCount = 0;
                    objResponseMenuMasterBO.responseCode = "0";
                }
            }
            catch (Exception e)
            {
                // Any failure in parameter building, execution or row mapping ends here. The
                // response carries no responseObject, code "0" and the exception message.
                objResponseMenuMasterBO.responseCode = "0";
                objResponseMenuMasterBO.responseMessage = e.Message;
                objResponseMenuMasterBO.RecordCount = 0;
            }
            return objResponseMenuMasterBO;
        }
    }
}
