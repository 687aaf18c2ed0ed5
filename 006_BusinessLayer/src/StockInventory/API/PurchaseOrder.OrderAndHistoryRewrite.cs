/*
 * Sends purchase-order requests to SQL Server stored procedures and turns the result sets they
 * return into response objects. AddSaveGetItemPurchaseOrder branches on the Action text. "save"
 * sends the order header plus the item rows as a table-valued parameter, "orderstatus" sends an
 * order id, a cancel reason and an active flag, and any other action sends nulls and leaves the
 * row choice to the procedure. AddPurchageOrderHisory sends an order id and remarks to a history
 * procedure. Both methods read the connection string from the application's "Setting" hashtable,
 * read @Rcode and @Rmessage back after execution, wrap the mapped rows in one PurchaseOrderBO, and
 * report any exception as code "0" with its message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.StockInventory.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
namespace BusinessLayer.StockInventory.API
{
    /// <summary>
    /// One shared instance serves every caller; the calls build their result lists locally
    /// instead of in the list fields below, so requests running at once keep their own lists.
    /// </summary>
    public class PurchaseOrder
    {
        private static PurchaseOrder objectIPurchaseOrder;
        public List<OrderItemList> objOrderItemList { get; set; }
        public List<OrderList> objOrderList { get; set; }
        public static PurchaseOrder _getInstance
        {
            get
            {
                // Creates the instance on the first read and hands back that same object on every
                // later read.
                if (objectIPurchaseOrder == null)
                {
                    objectIPurchaseOrder = new PurchaseOrder();
                }
                return objectIPurchaseOrder;
            }
        }


        #region "Add Update Get Purchase Order"

        /// <summary>
        /// Returns a response whose responseObject holds one PurchaseOrderBO carrying the order
        /// rows from the first result set and the item rows from the second. Action is lower-cased
        /// before each comparison, so "Save" and "SAVE" take the save branch. A null Action throws
        /// inside the try and comes back as code "0".
        /// </summary>
        public ResponsePurchaseOrderBO AddSaveGetItemPurchaseOrder(PurchaseOrderBO objPurchaseOrderBO)
        {
            DataSet dsRes = new DataSet();
          
            string rcode = "";
            string respMessage = "";

            // Column layout of the @ItemList table-valued parameter; the positional object arrays
            // added below must follow this column order. Every branch passes this table, and it
            // stays empty unless the action is save.
            DataTable tbl = new DataTable();
            tbl.Columns.Add("ItemBrandId");
            tbl.Columns.Add("Quantity");
            tbl.Columns.Add("Price");
            tbl.Columns.Add("TotalAmount");
            ResponsePurchaseOrderBO objResponseBO = new ResponsePurchaseOrderBO();


            try
            {
                Hashtable globalConfig = new Hashtable();
                // Expects application state to hold a Hashtable under "Setting" with a
                // "ConnectionString" entry. Outside an HTTP request HttpContext.Current is null,
                // so the call fails into the catch.
                globalConfig = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)globalConfig["ConnectionString"];
                string remakrs = "";
                int OrderId = 0;
                // Only the save action copies request items into the table. For two items, say
                // brand 7 with quantity 2 and brand 9 with quantity 1, two rows reach the
                // procedure in list order. A null item list throws and is reported as code "0".
                if (objPurchaseOrderBO.Action.ToLower() == "save")
                {
                    foreach (OrderItemList item in objPurchaseOrderBO.OrderItemList)
                    { 
                        tbl.Rows.Add(new Object[] { item.ItemBrandId, item.Quantity, item.Price, item.TotalAmount });             
                    }
                }
              
                CommandExecutor _objCmd = new CommandExecutor(strConnectionString, true);
                string[] tableName = new string[] { "OrderMaster", "OrderItemList" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                if (objPurchaseOrderBO.Action.ToLower() == "save")
                {
                    oSpParameters.Add("@OrderId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@FirmId", DbType.Int32, objPurchaseOrderBO.FirmId, ParameterDirection.Input);
                    // ParseExact accepts only the day-month-year pattern with dashes, and the
                    // value is re-sent as year-month-day text. Any other shape raises
                    // FormatException, which the catch turns into code "0" with that message.
                    DateTime date = DateTime.ParseExact(objPurchaseOrderBO.OrderDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    oSpParameters.Add("@OrderDate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    DateTime date1 = DateTime.ParseExact(objPurchaseOrderBO.OrderRecieveDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    oSpParameters.Add("@OrderRecieveDate", DbType.String, date1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    oSpParameters.Add("@TotalItem", DbType.Int32, objPurchaseOrderBO.TotalItem, ParameterDirection.Input);
                    oSpParameters.Add("@TotalAmount", DbType.Double, objPurchaseOrderBO.TotalAmount, ParameterDirection.Input);
                    // AddSQL with SqlDbType.Structured passes the DataTable as a table-valued
                    // parameter, so all item rows travel in the one procedure call.
                    oSpParameters.AddSQL("@ItemList", SqlDbType.Structured, tbl, ParameterDirection.Input);
                    oSpParameters.Add("@CancelRegion", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // IsActive arrives as text: exactly "1" sends true, and anything else sends
                    // false, including null or "true".
                    if (objPurchaseOrderBO.IsActive == "1")
                    {
                        oSpParameters.Add("@IsActive", DbType.String, true, ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@IsActive", DbType.String, false, ParameterDirection.Input);
                    }
                }
                else if(objPurchaseOrderBO.Action.ToLower() == "orderstatus") 
                {
                    // Only the last item's Id and CancelReason survive the loop. An empty list
                    // leaves the order id at 0 and the reason empty.
                    foreach (OrderItemList item in objPurchaseOrderBO.OrderItemList)
                    {
                        OrderId = item.Id;
                        remakrs = item.CancelReason;
                    }

                    // For a status change only the order id, cancel reason and active flag carry
                    // values; firm, dates and totals go as null, and the item table is empty.
                    oSpParameters.Add("@OrderId", DbType.Int32, OrderId, ParameterDirection.Input);
                    oSpParameters.Add("@FirmId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@OrderDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CancelRegion", DbType.String, remakrs, ParameterDirection.Input);
                    oSpParameters.Add("@OrderRecieveDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@TotalItem", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    if (objPurchaseOrderBO.IsActive == "1")
                    {
                        oSpParameters.Add("@IsActive", DbType.String, true, ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@IsActive", DbType.String, false, ParameterDirection.Input);
                    }
                    oSpParameters.Add("@TotalAmount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.AddSQL("@ItemList", SqlDbType.Structured, tbl, ParameterDirection.Input);
                }
                else
                {
                    // Any other action sends every order field as null, including IsActive, along
                    // with an empty item table. Only Action, user, branch and IP carry values, so
                    // the procedure decides which rows come back.
                    oSpParameters.Add("@OrderId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@FirmId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@OrderDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@OrderRecieveDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@TotalItem", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CancelRegion", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@TotalAmount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.AddSQL("@ItemList", SqlDbType.Structured, tbl, ParameterDirection.Input);
                }
                // These parameters are added for every action. @Rmessage and @Rcode are output
                // parameters and are read back only after the procedure has run.
                oSpParameters.Add("@Action", DbType.String, objPurchaseOrderBO.Action, ParameterDirection.Input);           
                oSpParameters.Add("@CreatedBy", DbType.Int32, objPurchaseOrderBO.CreatedBy, ParameterDirection.Input);               
                oSpParameters.Add("@BranchId", DbType.Int32, objPurchaseOrderBO.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The name array goes with the data set for the two expected result sets. The
                // mapping below reads them by index: Tables[0] for orders and Tables[1] for items.
                _objCmd.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.AddUpdateGetPurchaseOrder", dsRes, tableName, oSpParameters);
                // The lists are local to each call so no other call's rows are carried over.
                List<OrderList> objOrderList = new List<OrderList>();
                List<OrderItemList> objOrderItemList = new List<OrderItemList>();

                // Convert.ToString turns a null or DBNull output value into an empty string
                // instead of failing.
                rcode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                respMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                if (dsRes != null)
                {
                    // The item set is read only when at least one order row came back. With no
                    // orders, the response carries two empty lists and RecordCount 0.
                    if (dsRes.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drow in dsRes.Tables[0].Rows)
                        {
                            // Each row must supply every column named here, or a missing column
                            // throws. A DBNull in a numeric column also makes Convert throw, and
                            // both cases end in the catch with code "0". AddressLine2 is filled
                            // from the BranchAddress2 column.
                            objOrderList.Add(new OrderList
                            {
                                Id = Convert.ToInt32(drow["Id"]),

                                FirmId = Convert.ToInt32(drow["FirmId"]),
                                FirmName = Convert.ToString(drow["FirmName"]),
                                MobileNo = Convert.ToString(drow["MobileNo"]),
                                OtherContactNo = Convert.ToString(drow["OtherContactNo"]),
                                Address = Convert.ToString(drow["Address"]),

                                MailId = Convert.ToString(drow["MailId"]),
                                OwnerName = Convert.ToString(drow["OwnerName"]),
                                RegistrationNo = Convert.ToString(drow["RegistrationNo"]),
                                State = Convert.ToString(drow["State"]),
                                City = Convert.ToString(drow["City"]),
                                OrderDate = Convert.ToString(drow["OrderDate"]),
                                OrderRecieveDate = Convert.ToString(drow["OrderRecieveDate"]),
                                TotalAmount = Convert.ToDouble(drow["TotalAmount"]),
                                TotalItem = Convert.ToInt32(drow["TotalItem"]),
                                Remarks = Convert.ToString(drow["Remarks"]),
                               
                                BranchName = Convert.ToString(drow["BranchName"]),
                                BranchLogo = Convert.ToString(drow["BranchLogo"]),
                                BranchAddress = Convert.ToString(drow["BranchAddress"]),
                                AddressLine2 = Convert.ToString(drow["BranchAddress2"]),
                                OrderStatus = Convert.ToString(drow["OrderStatus"]),
                                OrderCompleteStatus = Convert.ToString(drow["OrderCompleteStatus"])
                            });

                        }
                        if (dsRes.Tables[1] != null)
                        {
                            foreach (DataRow drow in dsRes.Tables[1].Rows)
                            {

                                // Price takes the PurchasePrice column while SalePrice keeps the
                                // sale price, so callers get both prices for each item row.
                                objOrderItemList.Add(new OrderItemList
                                {
                                    Id = Convert.ToInt32(drow["Id"]),
                                    PurchaseOrderId = Convert.ToInt32(drow["PurchaseOrderId"]),
                                    ItemBrandId = Convert.ToInt32(drow["ItemBrandId"]),
                                    
                                    Quantity = Convert.ToInt32(drow["Quantity"]),
                                    SalePrice = Convert.ToDouble(drow["SalePrice"]),
                                    Price = Convert.ToDouble(drow["PurchasePrice"]),
                                    TotalAmount = Convert.ToDouble(drow["TotalAmount"]),
                                    OrderItemStatus = Convert.ToString(drow["OrderItemStatus"]),
                                    ItemName = Convert.ToString(drow["ItemName"]),
                                    ColorName = Convert.ToString(drow["ColorName"]),
                                    SIzeName = Convert.ToString(drow["SIzeName"]),
                                    WeightName = Convert.ToString(drow["WeightName"])

                                });
                            }
                        }
                        
                    }


                    // Both lists go back inside a single PurchaseOrderBO, so callers read the
                    // first element of responseObject to reach the orders and the items.
                    List<PurchaseOrderBO> objPurchaseOrderBOList = new List<PurchaseOrderBO>();
                    objPurchaseOrderBOList.Add(new PurchaseOrderBO
                    {
                        OrderItemList = objOrderItemList,
                        OrderList = objOrderList
                    });
                   
                    objResponseBO.responseCode = rcode;
                    // RecordCount counts order rows only; for example, two orders carrying five
                    // items give 2.
                    objResponseBO.RecordCount = dsRes.Tables[0].Rows.Count;
                    objResponseBO.responseObject = objPurchaseOrderBOList;
                    objResponseBO.responseMessage = respMessage;
                }
            }
            catch (Exception ex)
            {

                // Every failure comes back as code "0" with the exception message, from a missing
                // setting to a bad date or a database error. responseObject keeps whatever the new
                // response object held, because it is assigned only at the end of the try.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
            }


            return objResponseBO;

        }


        #endregion

        #region "Add Update Get Purchase Order History"
        /// <summary>
        /// The method below declares a local list with this same name, which shadows this property.
        /// That local list is what the response carries, so the method leaves this property unset.
        /// </summary>
        public List<PurchageOrderHisory> objPurchageOrderHisory { get; set; }

        /// <summary>
        /// Records a history entry for one purchase order. It returns the history rows sent back by
        /// the procedure inside one PurchaseOrderBO, whose PurchageOrderHisory list holds them.
        /// </summary>
        public ResponsePurchaseOrderBO AddPurchageOrderHisory(PurchaseOrderBO objPurchaseOrderBO)
        {
            DataSet dsRes = new DataSet();

            string rcode = "";
            string respMessage = "";
            ResponsePurchaseOrderBO objResponseBO = new ResponsePurchaseOrderBO();


            try
            {
                Hashtable globalConfig = new Hashtable();
                globalConfig = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)globalConfig["ConnectionString"];
              
                string remakrs ="";
                int OrderId = 0;

                // Only the last item's PurchaseOrderId is kept, and its Remarks is taken only for
                // the save action, so other actions send an empty remark. A null list throws and
                // is reported as code "0"; an empty list sends order id 0.
                foreach (PurchageOrderHisory item in objPurchaseOrderBO.PurchageOrderHisory)
                {
                    if (objPurchaseOrderBO.Action.ToLower() == "save")
                    {
                        OrderId = item.PurchaseOrderId;
                        remakrs = item.Remarks;
                    }
                    else
                    {
                        OrderId = item.PurchaseOrderId;
                    }
                }

                CommandExecutor _objCmd = new CommandExecutor(strConnectionString, true);
                // Only one result set is expected, and it is read below as Tables[0].
                string[] tableName = new string[] {  "OrderHistory" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Remarks", DbType.String, objPurchaseOrderBO.Action, ParameterDirection.Input);
                oSpParameters.Add("@PurchaseOrderId", DbType.Int32, OrderId, ParameterDirection.Input);
                oSpParameters.Add("@Remarks", DbType.String, remakrs, ParameterDirection.Input);
                oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                _objCmd.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.AddPurchageOrderHisory", dsRes, tableName, oSpParameters);
                List<PurchageOrderHisory> objPurchageOrderHisory = new List<PurchageOrderHisory>();

                rcode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                respMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                if (dsRes != null)
                {
                    if (dsRes.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drow in dsRes.Tables[0].Rows)
                        {
                            // OrderNo goes through Convert.ToInt32, so a non-numeric or DBNull
                            // value fails the whole call. Createdate is kept as whatever text the
                            // column converts to.
                            objPurchageOrderHisory.Add(new PurchageOrderHisory
                            {
                                Id = Convert.ToInt32(drow["Id"]),
                                PurchaseOrderId = Convert.ToInt32(drow["PurchaseOrderId"]),
                                OrderNo = Convert.ToInt32(drow["OrderNo"]),
                                Createdate = Convert.ToString(drow["Createdate"]),
                                Remarks = Convert.ToString(drow["Remarks"])                               
                            });

                        }
                    }


                    List<PurchaseOrderBO> objPurchaseOrderBOList = new List<PurchaseOrderBO>();
                    objPurchaseOrderBOList.Add(new PurchaseOrderBO
                    {
                        PurchageOrderHisory = objPurchageOrderHisory
                    });

                    objResponseBO.responseCode = rcode;
                    // RecordCount is the number of history rows returned; it is 0 when the
                    // procedure sends none.
                    objResponseBO.RecordCount = dsRes.Tables[0].Rows.Count;
                    objResponseBO.responseObject = objPurchaseOrderBOList;
                    objResponseBO.responseMessage = respMessage;
                }
            }
            catch (Exception ex)
            {

                // Same failure reporting as the order method: code "0", the exception text and a
                // zero count.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
            }


            return objResponseBO;

        }

        #endregion
    }

    /// <summary>
    /// Has no members, and being internal it is visible only inside this assembly.
    /// </summary>
    internal class PurchaseOrderItemList
    {
    }
}
