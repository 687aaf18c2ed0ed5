/*
 * Reads and writes mess recipe records through the stored procedure Mess.AddUpdateGetRecipe.
 * AddUpdateGetMessRecipeMaster maps the request's Action to a parameter set, turns the IsActive
 * text into 1 or 0, runs the procedure, and maps returned rows into RecipeMasterBO items. The list
 * is also stored on the shared singleton's objRecipeMasterBOList, so that property holds the rows
 * of whichever call ran last. Errors come back as code "0" rather than as exceptions.
 */
using BusinessLayer.Mess.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Web;
using BusinessLayer.CommonClass;


namespace BusinessLayer.Mess.API
{
    public class RecipeMaster
    {
        private static RecipeMaster recipeMaster;
        /// <summary>
        /// Lazily creates one instance and hands back that same one afterwards, so its
        /// objRecipeMasterBOList is shared by all callers.
        /// </summary>
        public static RecipeMaster _getInstance
        {
            get
            {
                if (recipeMaster == null)
                {
                    recipeMaster = new RecipeMaster();
                }
                return recipeMaster;
            }
        }
        public List<RecipeMasterBO> objRecipeMasterBOList { get; set; }

        public ResponseRecipeMasterBO AddUpdateGetMessRecipeMaster(RecipeMasterBO objRecipeMasterBO)
        {
            ResponseRecipeMasterBO objResponseBO = new ResponseRecipeMasterBO();
            try
            {
                Hashtable htmlmessage = new Hashtable();
                CommandExecutor ie = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = { "Recipe Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objRecipeMasterBO.Action, ParameterDirection.Input);
                // A null Action throws at this ToLower and ends in the catch block.
                if (objRecipeMasterBO.Action.ToLower() == "save")
                {
                    sp.Add("@RecipeId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.String, objRecipeMasterBO.MessId, ParameterDirection.Input);
                    sp.Add("@RecipeName", DbType.String, objRecipeMasterBO.RecipeName, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objRecipeMasterBO.BranchId, ParameterDirection.Input);
                    // Status text is compared case-insensitively, so "active" or "ACTIVE" sends 1
                    // and any other text sends 0. A null IsActive throws here.
                    if (objRecipeMasterBO.IsActive.ToLower() == "active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    sp.Add("@CreatedBy", DbType.Int16, objRecipeMasterBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objRecipeMasterBO.Action.ToLower() == "get")
                {
                    // Get filters only by branch and mess; RecipeId, name, status and audit fields
                    // are sent as NULL.
                    sp.Add("@BranchId", DbType.Int32, objRecipeMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.String, objRecipeMasterBO.MessId, ParameterDirection.Input);
                    sp.Add("@RecipeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@RecipeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objRecipeMasterBO.Action.ToLower() == "update")
                {
                    // Update identifies the row by RecipeId and sends name, branch, mess and
                    // status as given, with the address from CommonMethods.GetIPAddress.
                    sp.Add("@RecipeId", DbType.String, objRecipeMasterBO.RecipeId, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.String, objRecipeMasterBO.MessId, ParameterDirection.Input);
                    sp.Add("@RecipeName", DbType.String, objRecipeMasterBO.RecipeName, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objRecipeMasterBO.BranchId, ParameterDirection.Input);
                    if (objRecipeMasterBO.IsActive.ToLower() == "active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    sp.Add("@CreatedBy", DbType.Int16, objRecipeMasterBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objRecipeMasterBO.Action.ToLower() == "changestatus")
                {
                   
                    // Changestatus sends only the keys and the new status, with the descriptive
                    // and audit fields as NULL.
                    sp.Add("@BranchId", DbType.Int32, objRecipeMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@RecipeId", DbType.Int32, objRecipeMasterBO.RecipeId, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.String, objRecipeMasterBO.MessId, ParameterDirection.Input);
                    sp.Add("@RecipeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // This comparison is case-sensitive, unlike the one in save and update. Only
                    // exactly "Active" sends 1, so "active" sends 0, and a null IsActive sends 0
                    // without throwing.
                    if (objRecipeMasterBO.IsActive == "Active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ie.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddUpdateGetRecipe", ds, TableName, sp);
                string rCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<RecipeMasterBO> objRecipeMasterBOList = new List<RecipeMasterBO>();
                // The same list object is assigned to the shared property before rows are added,
                // so the property ends up holding the filled list. It is replaced on every call
                // that gets this far, even when no rows return.
                this.objRecipeMasterBOList = objRecipeMasterBOList;
                if (ds != null)
                {
                    // Rows map by column name from the first table. A missing column, or a NULL in
                    // RecipeId, MessId or BranchId, makes Convert throw and ends in the catch
                    // block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objRecipeMasterBOList.Add(new RecipeMasterBO
                            {
                                RecipeId = Convert.ToInt32(dr["RecipeId"]),
                                MessId = Convert.ToInt32(dr["MessId"]),
                                MessName  =Convert.ToString(dr["MessName"]),
                                RecipeName = Convert.ToString(dr["RecipeName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                
                            });
                        }
                        objResponseBO.responseObject = objRecipeMasterBOList;
                        // The procedure's code and message reach the caller only when rows return,
                        // and RecordCount is set to the row count.
                        objResponseBO.responseCode = rCode;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseMessage = rMessage;
                    }
                    else
                    {
                        // No rows means code "0" and a fixed message, whatever @Rcode held.
                        objResponseBO.responseMessage = "Record not exist in database";
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseBO.responseMessage = rMessage;
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // The exception message is returned as responseMessage with code "0".
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
            }
            return objResponseBO;
        }
    }
}
