/*
 * Sends item master requests to the stored procedure Mess.AddUpdateGetItem and maps its first
 * result table into ItemMasterBO rows inside a ResponseItemMasterBO. The single method chooses
 * which inputs carry values from the Action text (get, getbylist, update or changestatus) and
 * fills the rest with DBNull. It then reads the @Rcode and @Rmessage outputs and copies them into
 * the response when rows come back. The static lazily created instance holds objItemMasterBOList,
 * which each call replaces with the list it is building. Exceptions inside the try block become
 * response code "0" with the exception message.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using dal;
using System.Web;
using BusinessLayer.Mess.BO;
using BusinessLayer.CommonClass;

namespace BusinessLayer.Mess.API
{
    public class ItemMaster
    {
        private static ItemMaster itemMaster;
        /// <summary>
        /// Returns the same ItemMaster on every read after the first, creating it only while the
        /// backing field is still null.
        /// </summary>
        public static ItemMaster _getInstance
        {
            get
            {
                if (itemMaster == null)
                {
                    itemMaster = new ItemMaster();
                }
                return itemMaster;
            }
        }

        /// <summary>
        /// Points at the list built by the latest AddUpdateGetMessItemMaster call on this instance;
        /// it is empty when no rows map.
        /// </summary>
        public List<ItemMasterBO> objItemMasterBOList { get; set; }

        public ResponseItemMasterBO AddUpdateGetMessItemMaster(ItemMasterBO objItemMasterBO)
        {
            ResponseItemMasterBO objResponse = new ResponseItemMasterBO();
            string spName = "";
            try
            {
                Hashtable HTable = new Hashtable();
                // Needs HttpContext.Current and a Setting hashtable holding ConnectionString in
                // application state; without them the lookup throws and the method reports code
                // "0".
                CommandExecutor objDatabase = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] Tablenames = {
                    "Item Master"
                };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objItemMasterBO.Action, ParameterDirection.Input);
                // Get filters by BranchId and a single CategoryId, leaving CategoryIdList and all
                // item fields as DBNull.
                if (objItemMasterBO.Action.ToLower() == "get")
                {
                    parameters.Add("@BranchId", DbType.Int32, objItemMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@CategoryId", DbType.String, objItemMasterBO.CategoryId, ParameterDirection.Input);
                    parameters.Add("@CategoryIdList", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@UnitId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input); 
                    parameters.Add("@ItemName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MinValue", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objItemMasterBO.Action.ToLower() == "getbylist")
                {
                    parameters.Add("@BranchId", DbType.Int32, objItemMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@CategoryIdList", DbType.String, objItemMasterBO.CategoryIdList, ParameterDirection.Input);
                    parameters.Add("@CategoryId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@UnitId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ItemName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MinValue", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objItemMasterBO.Action.ToLower() == "update")
                {
                    parameters.Add("@ItemId", DbType.String, objItemMasterBO.ItemId, ParameterDirection.Input);
                    parameters.Add("@CategoryId", DbType.String, objItemMasterBO.CategoryId, ParameterDirection.Input);
                    parameters.Add("@CategoryIdList", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@UnitId", DbType.Int32, objItemMasterBO.UnitId, ParameterDirection.Input);
                    parameters.Add("@ItemName", DbType.String, objItemMasterBO.ItemName, ParameterDirection.Input);
                    parameters.Add("@MinValue", DbType.String, objItemMasterBO.MinValue, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objItemMasterBO.BranchId, ParameterDirection.Input);
                    // Case-insensitive: "Active" or "ACTIVE" give 1, and anything else, including
                    // an empty string, gives 0. A null IsActive throws and is caught.
                    if (objItemMasterBO.IsActive.ToLower() == "active")
                    {
                        parameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    parameters.Add("@CreatedBy", DbType.Int32, objItemMasterBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objItemMasterBO.Action.ToLower() == "changestatus")
                {
                    parameters.Add("@BranchId", DbType.Int32, objItemMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@ItemId", DbType.Int32, objItemMasterBO.ItemId, ParameterDirection.Input);
                    parameters.Add("@CategoryId", DbType.String, objItemMasterBO.CategoryId, ParameterDirection.Input);
                    parameters.Add("@CategoryIdList", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@UnitId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ItemName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    
                    parameters.Add("@MinValue", DbType.String, DBNull.Value, ParameterDirection.Input);

                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Unlike update, this comparison is exact, so only "Active" becomes 1 and
                    // "active" becomes 0.
                    if (objItemMasterBO.IsActive == "Active")
                    {
                        parameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                spName = "Mess.AddUpdateGetItem";
                objDatabase.ExecuteDataSet(CommandType.StoredProcedure, spName, ds, Tablenames, parameters);

                // Convert.ToString gives "1" for a returned 1 and an empty string when the output
                // is DBNull.
                string isSucess = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string isErrorMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<ItemMasterBO> itemList = new List<ItemMasterBO>();
                objItemMasterBOList = itemList;
                if (ds != null)
                {
                    // With rows, @Rcode and @Rmessage pass through unchanged: five rows with
                    // @Rcode 1 give RecordCount 5 and responseCode "1". With none, a fixed message
                    // and code "0" replace whatever the procedure returned.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // All eleven columns must be present. ItemId, UnitId, CategoryId and
                            // BranchId go through Convert.ToInt32, so a DBNull in any of them
                            // throws and ends the mapping, while text columns such as MinValue
                            // turn DBNull into an empty string.
                            itemList.Add(new ItemMasterBO
                            {
                                ItemId = Convert.ToInt32(dr["ItemId"]),
                                UnitId = Convert.ToInt32(dr["UnitId"]),
                                UnitName = Convert.ToString(dr["UnitName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                ItemName = Convert.ToString(dr["ItemName"]),
                                MinValue = Convert.ToString(dr["MinValue"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                            });
                        }
                        objResponse.responseObject = itemList;
                        objResponse.responseCode = isSucess;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = isErrorMessage;
                    }
                    else
                    {
                        objResponse.responseMessage = "Record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                   
                }
                else
                {
                    objResponse.responseMessage = isErrorMessage;
                    objResponse.RecordCount = 0;
                    objResponse.responseCode = "0";
                }
            }
            catch (Exception Ex)
            {
                // Reached on connection, parameter or mapping failures; RecordCount is reset to 0
                // and the exception text becomes the message.
                objResponse.responseCode = "0";
                objResponse.responseMessage = Ex.Message;
                objResponse.RecordCount = 0;
            }
            return objResponse;
        }
    }
}
