/*
 * Looks up purchase price records by calling the stored procedure Mess.GetItemPrice and maps each
 * returned row into an ItemPriceBO inside a ResponseItemPriceBO. Only the get action adds the item
 * name and branch filters; any other action sends just @Action and the two outputs. The lazily
 * created static instance keeps the most recent result list in objItemPriceBOList. Errors inside
 * the try block come back as code "0" with the exception message.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using dal;
using System.Web;
using BusinessLayer.Mess.BO;

namespace BusinessLayer.Mess.API
{
    public class ItemPrice
    {
        private static ItemPrice itemPrice;
        /// <summary>
        /// Creates the instance on first read and returns it on every later read.
        /// </summary>
        public static ItemPrice _getInstance
        {
            get
            {
                if (itemPrice == null)
                {
                    itemPrice = new ItemPrice();
                }
                return itemPrice;
            }
        }

        public List<ItemPriceBO> objItemPriceBOList { get; set; }

        public ResponseItemPriceBO GetItemPriceMaster(ItemPriceBO objItemPriceBO)
        {
            ResponseItemPriceBO objResponse = new ResponseItemPriceBO();
            string spName = "";
            try
            {
                Hashtable HTable = new Hashtable();
                // The connection string comes from the Setting hashtable in ASP.NET application
                // state, so a call outside a request fails into the catch block.
                CommandExecutor objDatabase = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] Tablenames = {
                    "Item Price Master"
                };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objItemPriceBO.Action, ParameterDirection.Input);
                // The comparison is case-insensitive, so "GET" also adds the ItemName and BranchId
                // filters.
                if (objItemPriceBO.Action.ToLower() == "get")
                {
                    parameters.Add("@ItemName", DbType.String, objItemPriceBO.ItemName, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objItemPriceBO.BranchId, ParameterDirection.Input);
                }
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                spName = "Mess.GetItemPrice";
                objDatabase.ExecuteDataSet(CommandType.StoredProcedure, spName, ds, Tablenames, parameters);

                string isSucess = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string isErrorMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<ItemPriceBO> itemPriceList = new List<ItemPriceBO>();
                // Replaced on every call, before any rows are added.
                objItemPriceBOList = itemPriceList;
                if (ds != null)
                {
                    // An empty first table gives "Record not exist in database" and code "0",
                    // ignoring @Rmessage. Otherwise the procedure's code and message are copied
                    // through.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            itemPriceList.Add(new ItemPriceBO
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                PurchaseItemBillId = Convert.ToInt32(dr["PurchaseItemBillId"]),
                                ItemId = Convert.ToInt32(dr["ItemId"]),
                                ItemName = Convert.ToString(dr["ItemName"]),
                                UnitId = Convert.ToInt32(dr["UnitId"]),
                                UnitName = Convert.ToString(dr["UnitName"]),
                                Quantity = Convert.ToDouble(dr["Quantity"]),
                                VendorId = Convert.ToInt32(dr["VendorId"]),
                                VendorName = Convert.ToString(dr["VendorName"]),
                                PurchasePrice = Convert.ToDouble(dr["PurchasePrice"]),
                                PurchaseDate = Convert.ToString(dr["PurchaseDate"]),
                                
                            });
                        }
                        objResponse.responseObject = itemPriceList;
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
                // Every failure is reported here rather than thrown, with RecordCount set to 0.
                objResponse.responseCode = "0";
                objResponse.responseMessage = Ex.Message;
                objResponse.RecordCount = 0;
            }
            return objResponse;
        }
    }
}
