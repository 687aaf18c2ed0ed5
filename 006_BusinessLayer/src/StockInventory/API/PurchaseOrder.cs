/*
 * Wraps two SQL Server stored procedures for purchase orders behind a lazily created shared
 * PurchaseOrder instance. AddSaveGetItemPurchaseOrder builds one parameter set whose contents
 * depend on the action. A save sends the header fields and an item table, an order-status call
 * sends an order id and a cancel reason, and any other action sends most fields as null. It then
 * maps the first result table to orders and the second to order items. AddPurchageOrderHisory
 * sends an order id and remarks and maps its single result table to history entries. Both read the
 * connection string from ASP.NET application state and report failures through the response object
 * instead of throwing.
 */
using BusinessLayer.StockInventory.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;

namespace BusinessLayer.StockInventory.API
{
    /// <summary>
    /// Lazily created shared instance. The calls build their result lists locally and leave the
    /// list properties on this one object untouched.
    /// </summary>
    public class PurchaseOrder
    {
        /// <summary>
        /// Holds the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        static PurchaseOrder objectIPurchaseOrder;

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later read.
        /// </summary>
        public static PurchaseOrder _getInstance
        {
            get
            {
                if (objectIPurchaseOrder == null)
                {
                    objectIPurchaseOrder = new PurchaseOrder();
                }

                return objectIPurchaseOrder;
            }
        }

        public List<OrderItemList> objOrderItemList { get; set; }
        public List<OrderList> objOrderList { get; set; }
        public ResponsePurchaseOrderBO AddSaveGetItemPurchaseOrder(PurchaseOrderBO objPurchaseOrderBO)
        {
            DataSet result = new DataSet();
            string Rcode = "";
            string Message = "";
            // Item rows for the table-valued @ItemList parameter. The columns are given no type,
            // so DataTable stores each value as a string. SQL Server matches table-valued columns
            // by position, so the order ItemBrandId, Quantity, Price, TotalAmount matters.
            DataTable dt_item = new DataTable();
            dt_item.Columns.Add("ItemBrandId");
            dt_item.Columns.Add("Quantity");
            dt_item.Columns.Add("Price");
            dt_item.Columns.Add("TotalAmount");
            ResponsePurchaseOrderBO objresbo = new ResponsePurchaseOrderBO();
            try
            {
                System.Collections.Hashtable objhash = new System.Collections.Hashtable();
                // Reads the connection string from the Hashtable stored under
                // Application["Setting"]. Outside an HTTP request HttpContext.Current is null, so
                // this throws and the call ends in the catch.
                String strConnection = (string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[key: "ConnectionString"];
                string Remarks = "";
                int PurchaseOrderId = 0;
                // Only a save fills the item table; every other action sends @ItemList with zero
                // rows.
                if (objPurchaseOrderBO.Action.ToLower() == "save")
                {
                    foreach (OrderItemList objitemlist in objPurchaseOrderBO.OrderItemList)
                    {
                        dt_item.Rows.Add(objitemlist.ItemBrandId, objitemlist.Quantity, objitemlist.Price, objitemlist.TotalAmount);
                    }
                }
                CommandExecutor objCmd = new CommandExecutor(strConnection, true);
                string[] strTableNames = new string[2] { "OrderMaster", "OrderItemList" };
                SpParameters oParam = new SpParameters(RdbmsType.SqlServer);
                if (objPurchaseOrderBO.Action.ToLower() == "save")
                {
                    oParam.Add("@OrderId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    oParam.Add("@FirmId", DbType.Int32, objPurchaseOrderBO.FirmId, ParameterDirection.Input);
                    // The order date must arrive as day-month-year; ParseExact throws
                    // FormatException for any other layout. The parsed date is passed on as a
                    // year-month-day string.
                    System.DateTime Orderdate = System.DateTime.ParseExact(objPurchaseOrderBO.OrderDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    oParam.Add("@OrderDate", DbType.String, Orderdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    System.DateTime Orderreceivedate = System.DateTime.ParseExact(objPurchaseOrderBO.OrderRecieveDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    oParam.Add("@OrderRecieveDate", DbType.String, Orderreceivedate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    oParam.Add("@TotalItem", DbType.Int32, objPurchaseOrderBO.TotalItem, ParameterDirection.Input);
                    oParam.Add("@TotalAmount", DbType.Double, objPurchaseOrderBO.TotalAmount, ParameterDirection.Input);
                    oParam.AddSQL("@ItemList", SqlDbType.Structured, dt_item, ParameterDirection.Input);
                    oParam.Add("@CancelRegion", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    // Exactly "1" marks the order active; any other value, null included, sends
                    // false.
                    if (objPurchaseOrderBO.IsActive == "1")
                    {
                        oParam.Add("@IsActive", DbType.String, true, ParameterDirection.Input);
                    }
                    else
                    {
                        oParam.Add("@IsActive", DbType.String, false, ParameterDirection.Input);
                    }
                }
                else if (objPurchaseOrderBO.Action.ToLower() == "orderstatus")
                {
                    // Only the last item counts. With items whose Ids are 5 and then 9, @OrderId
                    // is 9 and the cancel reason is the second item's. An empty list sends order
                    // id 0 and an empty reason.
                    foreach (OrderItemList objitemlist in objPurchaseOrderBO.OrderItemList)
                    {
                        PurchaseOrderId = objitemlist.Id;
                        Remarks = objitemlist.CancelReason;
                    }
                    oParam.Add("@OrderId", DbType.Int32, PurchaseOrderId, ParameterDirection.Input);
                    oParam.Add("@FirmId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    oParam.Add("@OrderDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    // The cancel reason travels in @CancelRegion, the same parameter a save sends
                    // as null.
                    oParam.Add("@CancelRegion", DbType.String, Remarks, ParameterDirection.Input);
                    oParam.Add("@OrderRecieveDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    oParam.Add("@TotalItem", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    if (objPurchaseOrderBO.IsActive == "1")
                    {
                        oParam.Add("@IsActive", DbType.String, true, ParameterDirection.Input);
                    }
                    else
                    {
                        oParam.Add("@IsActive", DbType.String, false, ParameterDirection.Input);
                    }
                    oParam.Add("@TotalAmount", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    oParam.AddSQL("@ItemList", SqlDbType.Structured, dt_item, ParameterDirection.Input);
                }
                else
                {
                    // For any action other than save or orderstatus, every order field is null.
                    // Only @Action, @CreatedBy, @BranchId, @IpAddress and the empty item table
                    // carry values.
                    oParam.Add("@OrderId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    oParam.Add("@FirmId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    oParam.Add("@OrderDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    oParam.Add("@OrderRecieveDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    oParam.Add("@TotalItem", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    oParam.Add("@CancelRegion", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    oParam.Add("@IsActive", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    oParam.Add("@TotalAmount", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    oParam.AddSQL("@ItemList", SqlDbType.Structured, dt_item, ParameterDirection.Input);
                }
                // These parameters are added for all three branches. @Action keeps the caller's
                // casing even though the branch choice above ignored case.
                oParam.Add("@Action", DbType.String, objPurchaseOrderBO.Action, ParameterDirection.Input);
                oParam.Add("@CreatedBy", DbType.Int32, objPurchaseOrderBO.CreatedBy, ParameterDirection.Input);
                oParam.Add("@BranchId", DbType.Int32, objPurchaseOrderBO.BranchId, ParameterDirection.Input);
                oParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rmessage and @Rcode are output parameters and are read back only after
                // ExecuteDataSet returns.
                oParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.AddUpdateGetPurchaseOrder", result, strTableNames, oParam);

                // Both lists are created per call, even when the procedure returns no rows.
                List<OrderList> objOrderList = new List<OrderList>();
                List<OrderItemList> objOrderItemList = new List<OrderItemList>();

                Rcode = Convert.ToString(oParam.GetOutputParamValue("@Rcode"));
                Message = Convert.ToString(oParam.GetOutputParamValue("@Rmessage"));
                if (result != null)
                {
                    // Items are read only when the first table has at least one order. If it has
                    // none, the second table is ignored and both lists stay empty.
                    if (result.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in result.Tables[0].Rows)
                        {

                            
                            // Every column named here must exist in the first table. A missing
                            // column throws ArgumentException, and a DBNull in a numeric column
                            // makes Convert throw InvalidCastException; both end in the catch.
                            // AddressLine2 is filled from the BranchAddress2 column.
                            objOrderList.Add(new OrderList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                FirmId = Convert.ToInt32(dr["FirmId"]),
                                FirmName = Convert.ToString(dr["FirmName"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                OtherContactNo = Convert.ToString(dr["OtherContactNo"]),
                                Address = Convert.ToString(dr["Address"]),
                                MailId = Convert.ToString(dr["MailId"]),
                                OwnerName = Convert.ToString(dr["OwnerName"]),
                                RegistrationNo = Convert.ToString(dr["RegistrationNo"]),
                                State = Convert.ToString(dr["State"]),
                                City = Convert.ToString(dr["City"]),
                                OrderDate = Convert.ToString(dr["OrderDate"]),
                                OrderRecieveDate = Convert.ToString(dr["OrderRecieveDate"]),
                                TotalAmount = Convert.ToDouble(dr["TotalAmount"]),
                                TotalItem = Convert.ToInt32(dr["TotalItem"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                BranchAddress = Convert.ToString(dr["BranchAddress"]),
                                AddressLine2 = Convert.ToString(dr["BranchAddress2"]),
                                OrderStatus = Convert.ToString(dr["OrderStatus"]),
                                OrderCompleteStatus = Convert.ToString(dr["OrderCompleteStatus"])
                            });
                        }
                        if (result.Tables[1] != null)
                        {
                            foreach (DataRow dr in result.Tables[1].Rows)
                            {
                                // Price is filled from the PurchasePrice column, while SalePrice
                                // keeps its own column.
                                objOrderItemList.Add(new OrderItemList
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    PurchaseOrderId = Convert.ToInt32(dr["PurchaseOrderId"]),
                                    ItemBrandId = Convert.ToInt32(dr["ItemBrandId"]),
                                    Quantity = Convert.ToInt32(dr["Quantity"]),
                                    SalePrice = Convert.ToDouble(dr["SalePrice"]),
                                    Price = Convert.ToDouble(dr["PurchasePrice"]),
                                    TotalAmount = Convert.ToDouble(dr["TotalAmount"]),
                                    OrderItemStatus = Convert.ToString(dr["OrderItemStatus"]),
                                    ItemName = Convert.ToString(dr["ItemName"]),
                                    ColorName = Convert.ToString(dr["ColorName"]),
                                    SIzeName = Convert.ToString(dr["SIzeName"]),
                                    WeightName = Convert.ToString(dr["WeightName"]),
                                });
                            }
                        }
                    }
                    // The response always carries exactly one PurchaseOrderBO holding both lists,
                    // even when they are empty.
                    List<PurchaseOrderBO> listobj = new List<PurchaseOrderBO>();
                    listobj.Add(new PurchaseOrderBO
                    {
                        OrderItemList = objOrderItemList,
                        OrderList = objOrderList,
                    });
                    objresbo.responseCode = Rcode;
                    // RecordCount is the number of orders in the first table, not the number of
                    // item lines; three orders with ten items give 3.
                    objresbo.RecordCount = result.Tables[0].Rows.Count;
                    objresbo.responseObject = listobj;
                    objresbo.responseMessage = Message;
                }
            }
            catch (Exception ex)
            {
                // On failure responseObject is not assigned, and any code or message from the
                // procedure is replaced by "0" and the exception text.
                objresbo.responseCode = "0";
                objresbo.responseMessage = ex.Message;
                objresbo.RecordCount = 0;
            }
            return objresbo;

        }

        public List<PurchageOrderHisory> objPurchageOrderHisory { get; set; }
        /// <summary>
        /// Runs StockInventory.AddPurchageOrderHisory for one purchase order and returns the
        /// history rows from its single result table. They are wrapped in a response shaped like
        /// the one from AddSaveGetItemPurchaseOrder.
        /// </summary>
        public ResponsePurchaseOrderBO AddPurchageOrderHisory(PurchaseOrderBO objPurchaseOrderBO)
        {
            DataSet result = new DataSet();
            string Rcode = "";
            string Message = "";
            ResponsePurchaseOrderBO objresbo = new ResponsePurchaseOrderBO();
            try
            {
                System.Collections.Hashtable objhash = new System.Collections.Hashtable();
                String strConnection = (string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[key: "ConnectionString"];
                
                string Remarks="";
                int PurchaseOrderId = 0;
                // Only the last entry's PurchaseOrderId is used. Its Remarks are taken only when
                // Action is save in any casing; otherwise the remarks stay empty. A null list or
                // null Action throws and ends in the catch.
                foreach (PurchageOrderHisory objitemlist in objPurchaseOrderBO.PurchageOrderHisory)
                {
                    if (objPurchaseOrderBO.Action.ToLower() == "save")
                    {
                        PurchaseOrderId = objitemlist.PurchaseOrderId;
                        Remarks= objitemlist.Remarks;
                    }
                    else
                    {
                        PurchaseOrderId = objitemlist.PurchaseOrderId;
                    }
                }
                CommandExecutor objCmd = new CommandExecutor(strConnection, true);
                string[] strTableNames = new string[1] { "OrderHistory" };
                SpParameters oParam = new SpParameters(RdbmsType.SqlServer);

                oParam.Add("@Remarks", DbType.String, objPurchaseOrderBO.Action, ParameterDirection.Input);
                oParam.Add("@PurchaseOrderId", DbType.Int32, PurchaseOrderId, ParameterDirection.Input);
                oParam.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                oParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.AddPurchageOrderHisory", result, strTableNames, oParam);

                List<PurchageOrderHisory> objPurchageOrderHisory = new List<PurchageOrderHisory>();

                // The code and message returned in the response come straight from the procedure's
                // output parameters.
                Rcode = Convert.ToString(oParam.GetOutputParamValue("@Rcode"));
                Message = Convert.ToString(oParam.GetOutputParamValue("@Rmessage"));
                if (result != null)
                {
                    // With no rows the response still carries one PurchaseOrderBO with an empty
                    // history list.
                    if (result.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in result.Tables[0].Rows)
                        {


                            // OrderNo is converted with Convert.ToInt32, so that column must hold
                            // a number, while Createdate is kept as whatever text the row converts
                            // to.
                            objPurchageOrderHisory.Add(new PurchageOrderHisory
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                PurchaseOrderId = Convert.ToInt32(dr["PurchaseOrderId"]),
                                OrderNo = Convert.ToInt32(dr["OrderNo"]),
                                Createdate = Convert.ToString(dr["Createdate"]),
                                Remarks = Convert.ToString(dr["Remarks"])
                            });
                        }
                    }
                    List<PurchaseOrderBO> listobj = new List<PurchaseOrderBO>();
                    listobj.Add(new PurchaseOrderBO
                    {
                        PurchageOrderHisory = objPurchageOrderHisory
                    });
                    objresbo.responseCode = Rcode;
                    // RecordCount counts the history rows in the first result table.
                    objresbo.RecordCount = result.Tables[0].Rows.Count;
                    objresbo.responseObject = listobj;
                    objresbo.responseMessage = Message;
                }
            }
            catch (Exception ex)
            {
                // As in the order method, the failure response leaves responseObject unassigned.
                objresbo.responseCode = "0";
                objresbo.responseMessage = ex.Message;
                objresbo.RecordCount = 0;
            }
            return objresbo;

        }
    }

    class PurchaseOrderItemList
    {
    }
}
