/*
 * Reads the recipes and menu rows for one branch, mess and menu through a stored procedure and
 * returns them together in one MenuUpdateBO. For a "get" action, the filter ids come from the last
 * entries of the request's RecipeList and MenuLists. For any other action they stay 0, but the
 * procedure is still called. The first result set becomes RecipeList items and the second becomes
 * MenuLists items. The same lists are also stored on the shared instance, so its properties hold
 * the result of the most recent call.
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
    public class MenuUpdate
    {
        /// <summary>
        /// Backing field for the lazily created shared instance.
        /// </summary>
        private static MenuUpdate menuUpdate;
        /// <summary>
        /// The first read creates the instance, and every later read returns that same object.
        /// </summary>
        public static MenuUpdate _getInstance
        {
            get
            {
                if (menuUpdate == null)
                {
                    menuUpdate = new MenuUpdate();
                }
                return menuUpdate;
            }
        }
        /// <summary>
        /// These two properties are null until a call succeeds, and each successful call replaces
        /// them with that call's lists.
        /// </summary>
        public List<MenuLists> objMenuLists { get; set; }
        public List<RecipeList> objRecipeList { get; set; }
        public ResponseMenuUpdateBO GetRecipeAndMenuListMaster(MenuUpdateBO objMenuUpdateBO)
        {

            DataSet dsRecords = new DataSet();
            int branchId = 0;
            int messId = 0;
            int menuId = 0;
            ResponseMenuUpdateBO objResponseMenuUpdateBO = new ResponseMenuUpdateBO();
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TableName = new string[] { "Recipe List", "Menu List" };
                SpParameters objParmMessage = new SpParameters(RdbmsType.SqlServer);
                objParmMessage.Add("@Action", DbType.String, objMenuUpdateBO.Action, ParameterDirection.Input);
                // The comparison ignores case. For any other action, all three ids remain 0 and
                // are still sent below.
                if (objMenuUpdateBO.Action.ToLower() == "get")
                {
                    // Each entry overwrites the locals, so the last RecipeList entry supplies
                    // branch and mess, and the last MenuLists entry supplies the menu id.
                    foreach (var item in objMenuUpdateBO.RecipeList)
                    {
                        branchId = item.BranchId;
                        messId = item.MessId;
                    }
                    foreach (var item in objMenuUpdateBO.MenuLists)
                    {
                        menuId = item.MenuId;
                    }
                }
                // These three inputs and both outputs are added for every action, not only "get".
                objParmMessage.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                objParmMessage.Add("@MessId", DbType.Int32, messId, ParameterDirection.Input);
                objParmMessage.Add("@MenuId", DbType.Int32, menuId, ParameterDirection.Input);
                objParmMessage.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParmMessage.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GetRecipeAndMenuList", dsRecords, TableName, objParmMessage);

                string Rcode = Convert.ToString(objParmMessage.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParmMessage.GetOutputParamValue("@Rmessage"));

                // The response is built from these new lists and then copied onto the shared
                // properties.
                var recipeList = new List<RecipeList>();
                var menuLists = new List<MenuLists>();
                if (dsRecords != null)
                {
                    // Menu rows are read only when at least one recipe row came back. Zero recipe
                    // rows leave both lists empty.
                    if (dsRecords.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsRecords.Tables[0].Rows)
                        {
                            recipeList.Add(new RecipeList()
                            {
                                MessId = Convert.ToInt32(dr["MessId"]),
                                MessName = Convert.ToString(dr["MessName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                RecipeId = Convert.ToInt32(dr["RecipeId"]),
                                RecipeName = Convert.ToString(dr["RecipeName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                            });

                        }
                        // Menu rows map the weekday columns with Convert.ToInt32, so a DBNull
                        // value throws and the call returns code "0".
                        if (dsRecords.Tables[1] != null)
                        {
                            foreach (DataRow dr in dsRecords.Tables[1].Rows)
                            {
                                menuLists.Add(new MenuLists()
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

                    var objMenuUpdateBOList = new List<MenuUpdateBO>();
                    objMenuUpdateBOList.Add(new MenuUpdateBO()
                    {
                        MenuLists = menuLists,
                        RecipeList = recipeList
                    });
                    // Stores this call's lists on the singleton, overwriting the previous call's
                    // lists.
                    objRecipeList = recipeList;
                    objMenuLists = menuLists;

                    objResponseMenuUpdateBO.responseObject = objMenuUpdateBOList;
                    objResponseMenuUpdateBO.responseCode = Rcode;
                    // RecordCount sums both result sets. For example, 12 recipes and 5 menu rows
                    // give 17.
                    objResponseMenuUpdateBO.RecordCount = dsRecords.Tables[0].Rows.Count + dsRecords.Tables[1].Rows.Count;
                    objResponseMenuUpdateBO.responseMessage = Rmessage;
                }
                else
                {
                    objResponseMenuUpdateBO.responseMessage = "Record not exist in database";
                    objResponseMenuUpdateBO.RecordCount = 0;
                    objResponseMenuUpdateBO.responseCode = "0";
                }
            }
            catch (Exception e)
            {
                // On any exception, the shared properties keep whatever the previous successful
                // call left there.
                objResponseMenuUpdateBO.responseCode = "0";
                objResponseMenuUpdateBO.responseMessage = e.Message;
                objResponseMenuUpdateBO.RecordCount = 0;
            }
            return objResponseMenuUpdateBO;
        }
    }
}
