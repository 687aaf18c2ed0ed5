/*
 * Sends mess order requests to the stored procedure Mess.AddUpdateGetOrderMaster and turns its
 * replies into ResponseOrderMasterBO objects. The request's Action text picks the path.
 * SaveMessOrder either saves a new order with its item lines, passed as a table-valued parameter,
 * or updates an order's completion status; GetMessOrder lists a branch's orders and their item
 * lines. Both methods read the connection string from the application-wide "Setting" table of the
 * current HTTP context and read the procedure's @Rcode and @Rmessage output values after it runs.
 * Any exception comes back as code "0" with the exception's message instead of being thrown.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Mess.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.UI;

namespace BusinessLayer.Mess.API
{
    public class OrderMaster
    {
        /// <summary>
        /// Single instance, created on the first read of _getInstance; the list properties below
        /// live on it, so every caller of _getInstance sees the lists filled by the most recent
        /// GetMessOrder call.
        /// </summary>
        private static OrderMaster objectOrderMaster;

        public static OrderMaster _getInstance
        {
            get
            {
                // Built lazily: nothing is created until the first access, and later reads return
                // the same object.
                if (objectOrderMaster == null)
                {
                    objectOrderMaster = new OrderMaster();
                }
                return OrderMaster.objectOrderMaster;
            }
        }


        /// <summary>
        /// Replaced with a fresh list by each GetMessOrder call that gets past the procedure call;
        /// SaveMessOrder leaves it untouched.
        /// </summary>
        public List<OrderDetail> objOrderDetail { get; set; }

        public List<OrderItemList> objOrderItemList { get; set; }

        /// <summary>
        /// Handles Action "save" or "orderstatus" and returns only a code and message, never order
        /// data; the DataSet it fills is not read afterwards.
        /// </summary>
        public ResponseOrderMasterBO SaveMessOrder(OrderMasterBO objSaveOrderMasterBO)
        {
            DataSet ds = new System.Data.DataSet();
            string rCode = "";
            string rMessage = "";
            // Rows of this table go to the procedure as @ItemList; a DataTable table-valued
            // parameter is matched to the SQL table type by column position, so the column order
            // here and the value order in Rows.Add must stay in step with that type.
            DataTable dt = new DataTable();
            dt.Columns.Add("ItemId");
            dt.Columns.Add("UnitId");
            dt.Columns.Add("PurchasePrice", typeof(double));
            dt.Columns.Add("Quantity", typeof(double));
            dt.Columns.Add("TotalAmount", typeof(double));

            // Filled from the order detail in the save branch; the orderstatus branch sends
            // database nulls for these fields instead.
            int VendorId = 0;
            double TotalAmount = 0;
            string EstimateRecieveDate = "";

            ResponseOrderMasterBO responseResult = new ResponseOrderMasterBO();
            try
            {
                Hashtable ht = new Hashtable();

                // The connection string comes from the "Setting" Hashtable in application state;
                // with no current HTTP context or no such entry this line throws, and the catch
                // turns that into a code "0" response.
                CommandExecutor p_objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] tables = new String[] { "OrderMaster", "OrderItemList" };
                SpParameters p_objSpPara = new SpParameters(RdbmsType.SqlServer);
                // ToLower makes the match case-insensitive, so "Save" and "SAVE" both take this
                // branch; a null Action throws into the catch. Any other action adds none of the
                // branch parameters and reaches the procedure with only the common ones below.
                if (objSaveOrderMasterBO.Action.ToLower() == "save")
                {
                    // Each detail entry adds its own @IsActive, @VendorId, @TotalAmount,
                    // @EstimateRecieveDate and @OrderCompleteStatus parameters; @OrderNo is not
                    // sent on this path.
                    foreach (OrderDetail item in objSaveOrderMasterBO.OrderDetail)
                    {
                        VendorId = item.FirmId;
                        TotalAmount = item.TotalAmount;
                        EstimateRecieveDate = item.EstimateRecieveDate;
                        // Only the text "active", in any letter case, becomes 1; every other
                        // value, such as "inactive" or an empty string, becomes 0.
                        if (item.IsActive.ToLower() == "active")
                        {
                            p_objSpPara.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                        }
                        else
                        {
                            p_objSpPara.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                        }

                        p_objSpPara.Add("@VendorId", DbType.Int32, VendorId, ParameterDirection.Input);
                        p_objSpPara.Add("@TotalAmount", DbType.Double, TotalAmount, ParameterDirection.Input);

                        // The incoming date must be day-month-year with dashes and two-digit day
                        // and month; it is resent as year-month-day text. Any other shape, or a
                        // null string, throws, and the whole save returns code "0" with the parse
                        // error's message.
                        DateTime estimateRevieveDate = DateTime.ParseExact(EstimateRecieveDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        p_objSpPara.Add("@EstimateRecieveDate", DbType.String, estimateRevieveDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        // A newly saved order carries no completion status, so this is sent as
                        // database null.
                        p_objSpPara.Add("@OrderCompleteStatus", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }

                    foreach (OrderItemList itemList in objSaveOrderMasterBO.OrderItemList)
                    {
                        // The detail's Price goes into the PurchasePrice column; values follow the
                        // column order declared above.
                        dt.Rows.Add(itemList.ItemId, itemList.UnitId, itemList.Price, itemList.Quantity, itemList.TotalAmount);
                    }
                    // Added only on the save path; the orderstatus path sends no item list.
                    p_objSpPara.AddSQL("@ItemList", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                else if (objSaveOrderMasterBO.Action.ToLower() == "orderstatus")
                {
                    // Each entry adds @OrderNo and @OrderCompleteStatus; the fields that only the
                    // save path fills are sent as null below.
                    foreach (OrderDetail item in objSaveOrderMasterBO.OrderDetail)
                    {
                        p_objSpPara.Add("@OrderNo", DbType.Int32, item.OrderNo, ParameterDirection.Input);
                        p_objSpPara.Add("@OrderCompleteStatus", DbType.Int32, item.OrderCompleteStatus, ParameterDirection.Input);
                    }
                    p_objSpPara.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p_objSpPara.Add("@VendorId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p_objSpPara.Add("@TotalAmount", DbType.Double, DBNull.Value, ParameterDirection.Input);
                    p_objSpPara.Add("@EstimateRecieveDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                p_objSpPara.Add("@Action", DbType.String, objSaveOrderMasterBO.Action, ParameterDirection.Input);
                p_objSpPara.Add("@CreatedBy", DbType.Int32, objSaveOrderMasterBO.CreatedBy, ParameterDirection.Input);
                p_objSpPara.Add("@BranchId", DbType.Int32, objSaveOrderMasterBO.BranchId, ParameterDirection.Input);
                p_objSpPara.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Placeholders for the procedure's reply; their values are read back through
                // GetOutputParamValue after ExecuteDataSet returns.
                p_objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                p_objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                // The table names label the result sets in ds, but this method reads only the
                // output parameters.
                p_objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddUpdateGetOrderMaster", ds, tables, p_objSpPara);
                rCode = Convert.ToString(p_objSpPara.GetOutputParamValue("@Rcode"));
                rMessage = Convert.ToString(p_objSpPara.GetOutputParamValue("@Rmessage"));
                // Only "1" counts as success here, whereas GetMessOrder accepts any code except
                // "0". For any other code the procedure's own message is replaced with a fixed
                // text, so a returned @Rcode of 2 reaches the caller as "0".
                if (rCode == "1")
                {
                    responseResult.responseCode = rCode;
                    responseResult.responseMessage = rMessage;
                }
                else
                {
                    responseResult.responseMessage = "Record not exist in database";
                    responseResult.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Any failure from the settings lookup, date parsing or the database call ends
                // here, so callers get a response object rather than an exception.
                responseResult.responseCode = "0";
                responseResult.responseMessage = ex.Message;
                responseResult.RecordCount = 0;
            }
            return responseResult;
        }

        public ResponseOrderMasterBO GetMessOrder(OrderMasterBO objGetOrderMasterBO)
        {
            DataSet ds = new System.Data.DataSet();
            string rCode = "";
            string rMessage = "";
            ResponseOrderMasterBO responseResult = new ResponseOrderMasterBO();
            try
            {
                Hashtable ht = new Hashtable();

                CommandExecutor p_objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] tables = new String[] { "OrderMasters", "OrderItemList" };
                SpParameters p_objSpPara = new SpParameters(RdbmsType.SqlServer);

                if (objGetOrderMasterBO.Action.ToLower() == "get")
                {
                    p_objSpPara.Add("@BranchId", DbType.Int32, objGetOrderMasterBO.BranchId, ParameterDirection.Input);
                    p_objSpPara.Add("@VendorId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p_objSpPara.Add("@OrderNo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p_objSpPara.Add("@TotalAmount", DbType.Double, DBNull.Value, ParameterDirection.Input);
                    p_objSpPara.Add("@EstimateRecieveDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p_objSpPara.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p_objSpPara.Add("@OrderCompleteStatus", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                p_objSpPara.Add("@Action", DbType.String, objGetOrderMasterBO.Action, ParameterDirection.Input);
                p_objSpPara.Add("@CreatedBy", DbType.Int32, objGetOrderMasterBO.CreatedBy, ParameterDirection.Input);
                p_objSpPara.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                p_objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                p_objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                p_objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddUpdateGetOrderMaster", ds, tables, p_objSpPara);
                // Fresh lists are created on every call and also stored on the shared instance, so
                // the properties reflect this call even when it finds no rows.
                List<OrderDetail> objOrderDetail = new List<OrderDetail>();
                List<OrderItemList> objOrderItemList = new List<OrderItemList>();
                this.objOrderDetail = objOrderDetail;
                this.objOrderItemList = objOrderItemList;
                rCode = Convert.ToString(p_objSpPara.GetOutputParamValue("@Rcode"));
                rMessage = Convert.ToString(p_objSpPara.GetOutputParamValue("@Rmessage"));
                // Any code other than "0" is treated as success, including an empty string from a
                // null output value.
                if (rCode != "0")
                {
                    if (ds != null)
                    {
                        // With no order rows, the procedure's code and message are passed through,
                        // while RecordCount and responseObject keep their defaults.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objOrderDetail.Add(new OrderDetail
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    FirmId = Convert.ToInt32(dr["FirmId"]),
                                    FirmName = Convert.ToString(dr["VendorName"]),
                                    OwnerName = Convert.ToString(dr["OwnerName"]),
                                    MobileNo = Convert.ToString(dr["MobileNo"]),
                                    State = Convert.ToString(dr["State"]),
                                    StateName = Convert.ToString(dr["StateName"]),
                                    City = Convert.ToString(dr["City"]),
                                    CityName = Convert.ToString(dr["CityName"]),
                                    RegistrationNo = Convert.ToString(dr["RegistrationNo"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    IsActive = Convert.ToString(dr["IsActive"]),
                                    MailId = Convert.ToString(dr["MailId"]),
                                    FromAddress = Convert.ToString(dr["Address"]),
                                    ToAddress = Convert.ToString(dr["AddressLine1"]),
                                    OrderRecieveDate = Convert.ToString(dr["OrderRecieveDate"]),
                                    EstimateRecieveDate = Convert.ToString(dr["EstimateRecieveDate"]),
                                    OrderDate = Convert.ToString(dr["OrderDate"]),
                                    OrderNo = Convert.ToInt32(dr["OrderNo"]),
                                    TotalAmount = Convert.ToDouble(dr["TotalAmount"]),
                                    OrderCompleteStatus = Convert.ToInt32(dr["OrderCompleteStatus"])
                                });
                            }

                            // The second result set holds the item lines of all returned orders in
                            // one flat list; each line carries its OrderNo, and the code does no
                            // grouping by order.
                            if (ds.Tables[1] != null)
                            {
                                foreach (DataRow dr in ds.Tables[1].Rows)
                                {
                                    objOrderItemList.Add(new OrderItemList { OrderNo = Convert.ToInt32(dr["OrderNo"]), ItemId = Convert.ToInt32(dr["ItemId"]), ItemName = Convert.ToString(dr["ItemName"]), UnitId = Convert.ToInt32(dr["UnitId"]), UnitName = Convert.ToString(dr["UnitName"]), Quantity = Convert.ToDouble(dr["Quantity"]), Price = Convert.ToDouble(dr["Price"]), TotalAmount = Convert.ToDouble(dr["TotalAmount"]) });
                                }
                            }
                            // Both lists are wrapped in a single OrderMasterBO, so on success
                            // responseObject holds one element.
                            List<OrderMasterBO> OrderMasterBOs = new List<OrderMasterBO>();
                            OrderMasterBOs.Add(new OrderMasterBO { OrderItemList = objOrderItemList, OrderDetail = objOrderDetail });
                            responseResult.responseCode = rCode;
                            // RecordCount counts orders only, not item lines: 3 orders with 7 item
                            // lines give 3.
                            responseResult.RecordCount = ds.Tables[0].Rows.Count;
                            responseResult.responseObject = OrderMasterBOs;
                            responseResult.responseMessage = rMessage;
                        }
                        else
                        {
                            responseResult.responseCode = rCode;
                            responseResult.responseMessage = rMessage;
                        }
                    }
                }
                else
                {
                    responseResult.responseMessage = "Record not exist in database";
                    responseResult.RecordCount = 0;
                    responseResult.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                responseResult.responseCode = "0";
                responseResult.responseMessage = ex.Message;
                responseResult.RecordCount = 0;
            }
            return responseResult;

        }

    }
}
