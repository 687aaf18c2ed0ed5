/*
 * Handles save, update, status change, fetch and two purchase-order lookups for item brand and
 * price records through the StockInventory.AddUpdateGetItemBrandandPriceMaster stored procedure.
 * AddSaveGetItemBrandPriceMaster walks the request's list and copies into locals the fields that
 * the Action needs. For save and update, branch and category come from the outer request object;
 * for the other actions they come from the list entry. The procedure receives every parameter on
 * each call, and its first result table is mapped into ItemBrandandPriceMasterList rows. Callers
 * use the shared instance from _getInstance. Exceptions become response code "0" with the
 * exception message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using BusinessLayer.CommonClass;
using BusinessLayer.StockInventory.BO;

namespace BusinessLayer.StockInventory.API
{
    public class ItemBrandandPriceMaster
    {
        /// <summary>
        /// Backing field for _getInstance; null until the first read.
        /// </summary>
        private static ItemBrandandPriceMaster objectIItemBrandandPriceMaster;
        #region ServiceInstantiationMethod
        /// <summary>
        /// Creates the instance on the first read and returns it on every later read.
        /// </summary>
        public static ItemBrandandPriceMaster _getInstance
        {
            get
            {
                if (objectIItemBrandandPriceMaster == null)
                {
                    objectIItemBrandandPriceMaster = new ItemBrandandPriceMaster();
                }
                return objectIItemBrandandPriceMaster;
            }
        }
        #endregion ServiceInstantiationMethod

        /// <summary>
        /// Instance state on a shared instance; AddSaveGetItemBrandPriceMaster builds its rows in a
        /// local list and does not set it.
        /// </summary>
        public List<ItemBrandandPriceMasterList> objItemBrandandPriceMasterList { get; set; }

        public ResponseItemBrandandPriceMasterBO AddSaveGetItemBrandPriceMaster(ItemBrandandPriceMasterBO objItemBrandandPriceMasterBO)
        {
            DataSet dtout = new DataSet();
            string RCode = "";
            string Rmessage = "";
            ResponseItemBrandandPriceMasterBO objResponseItemBrandandPriceMasterBO = new ResponseItemBrandandPriceMasterBO();

            try
            {
                System.Collections.Hashtable appSetting = new System.Collections.Hashtable();
                // A missing "Setting" entry throws here and ends in the catch block with code "0".
                string ConnString = (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // Defaults for fields an Action does not set. For example, "get" sends SizeId,
                // ColorId, BrandId, WeightId and Price as 0.
                int ItemMasterId = 0;
                int BranchId = 0;
                int CategoryId = 0;
                int SizeId = 0;
                int ColorId = 0;
                int WeightId = 0;
                int BrandId = 0;
                int ItemBrandMasterId = 0;
                double Price = 0;
                string IsActive = "";
                // Used only by the two purchase-order actions; every other Action sends "".
                string CategoryIdList = "";

                // Action is tested inside the loop and the locals are overwritten on each pass, so
                // the last entry decides what is sent. An empty list skips the loop, and the
                // procedure runs with all defaults. A null list throws.
                foreach (ItemBrandandPriceMasterList objItemBrandandPriceMasterModel in objItemBrandandPriceMasterBO.ItemBrandandPriceMasterList)
                {
                    // ToLower runs on every pass, so a null Action with a non-empty list throws
                    // and ends in the catch block.
                    if (objItemBrandandPriceMasterBO.Action.ToLower() == "save" || objItemBrandandPriceMasterBO.Action.ToLower() == "update")
                    {
                        // A save always sends ItemBrandMasterId 0; an update sends the entry's
                        // value.
                        if (objItemBrandandPriceMasterBO.Action.ToLower() == "save")
                        {
                            ItemBrandMasterId = 0;
                        }
                        else
                        {
                            ItemBrandMasterId = objItemBrandandPriceMasterModel.ItemBrandMasterId;
                        }
                        ItemMasterId = objItemBrandandPriceMasterModel.ItemMasterId;
                        SizeId = objItemBrandandPriceMasterModel.SizeId;
                        ColorId = objItemBrandandPriceMasterModel.ColorId;
                        Price = objItemBrandandPriceMasterModel.Price;
                        IsActive = objItemBrandandPriceMasterModel.IsActive;
                        WeightId = objItemBrandandPriceMasterModel.WeightId;
                        BrandId = objItemBrandandPriceMasterModel.BrandId;
                        // Branch and category come from the outer request here. Any BranchId or
                        // CategoryId on the entry is ignored for save and update.
                        BranchId = objItemBrandandPriceMasterBO.BranchId;
                        CategoryId = objItemBrandandPriceMasterBO.CategoryId;
                    }
                    else if (objItemBrandandPriceMasterBO.Action.ToLower() == "get")
                    {
                        // For a fetch, branch and category come from the entry, and all other
                        // fields stay at their defaults.
                        BranchId = objItemBrandandPriceMasterModel.BranchId;
                        CategoryId = objItemBrandandPriceMasterModel.CategoryId;
                    }
                    else if (objItemBrandandPriceMasterBO.Action.ToLower() == "changestatus")
                    {
                        // A status change sends the entry's id, branch, category and IsActive;
                        // size, colour, weight, brand and price stay 0.
                        ItemBrandMasterId = objItemBrandandPriceMasterModel.ItemBrandMasterId;
                        BranchId = objItemBrandandPriceMasterModel.BranchId;
                        CategoryId = objItemBrandandPriceMasterModel.CategoryId;
                        IsActive = objItemBrandandPriceMasterModel.IsActive;
                    }
                    else if (objItemBrandandPriceMasterBO.Action.ToLower() == "forpurchaseorder")
                    {
                        // Only branch and the category list are set; ItemBrandMasterId and
                        // CategoryId stay 0.
                        BranchId = objItemBrandandPriceMasterModel.BranchId;
                        CategoryIdList = objItemBrandandPriceMasterModel.CategoryIdList;
                    }
                    else if (objItemBrandandPriceMasterBO.Action.ToLower() == "forpurchaseorderwithcode")
                    {
                        // Sets the same fields as "forpurchaseorder", so the two actions differ
                        // only in the Action text sent to the procedure.
                        BranchId = objItemBrandandPriceMasterModel.BranchId;
                        CategoryIdList = objItemBrandandPriceMasterModel.CategoryIdList;
                    }
                }

                // The executor uses the connection string read above; the second argument is
                // passed as true.
                dal.CommandExecutor objCmdExecutor = new dal.CommandExecutor(ConnString, true);
                // Name for the result table; it is read back by index 0.
                string[] tableNames = { "ItemPriceMaster" };
                dal.SpParameters objcol = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // Action and CreatedBy come straight from the request object; the rest come from
                // the locals set in the loop.
                objcol.Add("@Action", DbType.String, objItemBrandandPriceMasterBO.Action, ParameterDirection.Input);
                objcol.Add("@CreatedBy", DbType.Int32, objItemBrandandPriceMasterBO.CreatedBy, ParameterDirection.Input);
                // Every parameter is added for every Action, so unset ones reach the procedure as
                // 0 or "".
                objcol.Add("@SizeId", DbType.Int32, SizeId, ParameterDirection.Input);
                objcol.Add("@ColorId", DbType.Int32, ColorId, ParameterDirection.Input);
                // Price is a double and is passed as Double so its fraction is kept.
                objcol.Add("@Price", DbType.Double, Price, ParameterDirection.Input);
                objcol.Add("@WeightId", DbType.Int32, WeightId, ParameterDirection.Input);
                objcol.Add("@ItemMasterId", DbType.Int32, ItemMasterId, ParameterDirection.Input);
                objcol.Add("@BrandId", DbType.Int32, BrandId, ParameterDirection.Input);
                objcol.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                objcol.Add("@CategoryId", DbType.Int32, CategoryId, ParameterDirection.Input);
                objcol.Add("@CategoryIdList", DbType.String, CategoryIdList, ParameterDirection.Input);
                // Holds 0 for save and for the fetch and purchase-order actions; only update and
                // changestatus send an entry's id.
                objcol.Add("@ItemBrandMasterId", DbType.Int32, ItemBrandMasterId, ParameterDirection.Input);
                // Only the exact text "1" sends true. Every other value, including null and "",
                // sends false.
                if (IsActive == "1")
                {
                    objcol.Add("@IsActive", DbType.String, true, ParameterDirection.Input);
                }
                else
                {
                    objcol.Add("@IsActive", DbType.String, false, ParameterDirection.Input);
                }

                // The request's IP address, taken from CommonMethods, is sent with the call.
                objcol.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objcol.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objcol.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Runs the procedure and fills dtout with its result sets; the output parameters
                // are read after this call returns.
                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.AddUpdateGetItemBrandandPriceMaster", dtout, tableNames, objcol);

                // A new local list per call holds the rows. The objItemBrandandPriceMasterList
                // property is left untouched.
                List<ItemBrandandPriceMasterList> objItemBrandandPriceMasterList = new List<ItemBrandandPriceMasterList>();
                RCode = Convert.ToString(objcol.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(objcol.GetOutputParamValue("@Rmessage"));

                // dtout is created at the top of the method, so this branch is taken. Tables[0]
                // throws if no table came back, which leads to the catch block.
                if (dtout != null)
                {
                    // With zero rows the list stays empty, but the response is still filled with
                    // the codes and a record count of 0.
                    if (dtout.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow data in dtout.Tables[0].Rows)
                        {
                            objItemBrandandPriceMasterList.Add(new ItemBrandandPriceMasterList
                            {
                                ItemBrandMasterId = Convert.ToInt32(data["ItemBrandMasterId"]),
                                BrandId = Convert.ToInt32(data["BrandId"]),
                                BrandName = Convert.ToString(data["BrandName"]),
                                WeightId = Convert.ToInt32(data["WeightId"]),
                                WeightName = Convert.ToString(data["WeightName"]),
                                ColorId = Convert.ToInt32(data["ColorId"]),
                                ColorName = Convert.ToString(data["ColorName"]),
                                SizeId = Convert.ToInt32(data["SizeId"]),
                                SIzeName = Convert.ToString(data["SIzeName"]),
                                ItemMasterId = Convert.ToInt32(data["ItemMasterId"]),
                                ItemName = Convert.ToString(data["ItemName"]),
                                CategoryId = Convert.ToInt32(data["CategoryId"]),
                                CategoryName = Convert.ToString(data["CategoryName"]),
                                BranchId = Convert.ToInt32(data["BranchId"]),
                                BranchName = Convert.ToString(data["BranchName"]),
                                Price = Convert.ToDouble(data["Price"]),
                                IsActive = Convert.ToString(data["IsActive"])
                            });
                        }
                    }

                    // The rows are wrapped in a one-element list of ItemBrandandPriceMasterBO so
                    // responseObject keeps its list shape.
                    List<ItemBrandandPriceMasterBO> objItemBrandandPriceMasterBOUDAE = new List<ItemBrandandPriceMasterBO>();
                    objItemBrandandPriceMasterBOUDAE.Add(new ItemBrandandPriceMasterBO { ItemBrandandPriceMasterList = objItemBrandandPriceMasterList });

                    objResponseItemBrandandPriceMasterBO.responseCode = RCode;
                    // RecordCount is the row count of the first table for every Action, save and
                    // update included.
                    objResponseItemBrandandPriceMasterBO.RecordCount = dtout.Tables[0].Rows.Count;
                    objResponseItemBrandandPriceMasterBO.responseObject = objItemBrandandPriceMasterBOUDAE;
                    objResponseItemBrandandPriceMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Code "0" marks a caught failure; responseObject is left unset and RecordCount is
                // 0.
                objResponseItemBrandandPriceMasterBO.responseCode = "0";
                objResponseItemBrandandPriceMasterBO.responseMessage = ex.Message;
                objResponseItemBrandandPriceMasterBO.RecordCount = 0;
            }
            return objResponseItemBrandandPriceMasterBO;
        }
    }
}
