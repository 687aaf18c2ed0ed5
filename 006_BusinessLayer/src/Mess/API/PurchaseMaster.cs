/*
 * Sends mess purchase-bill requests to two stored procedures and turns their result sets into
 * ResponsePurchaseMasterBO objects. SaveGetMessPurchaseOrder serves both saving a bill with its
 * item lines and listing bills over a date range. It picks values by the Action text but always
 * calls Mess.SaveGetItemPurchaseBillDetail with the full parameter set.
 * GetPurchaseOrderReportByVendor calls Mess.GetItemPurchaseBillReportByVendor for flat per-item
 * rows of a vendor's bills. Both methods read the connection string from the application-wide
 * "Setting" table of the current HTTP context, treat any reply code except "0" as success, and
 * turn exceptions into code "0" responses.
 */
using System;
using System.Collections.Generic;
using dal;
using System.Web.UI;
using System.Collections;
using System.Web;
using System.Data;
using BusinessLayer.CommonClass;
using BusinessLayer.Mess.BO;
using System.Globalization;
using System.Data.SqlClient;

namespace BusinessLayer.Mess.API
{
    public class PurchaseMaster
    {
        /// <summary>
        /// Created on the first read of _getInstance and reused afterwards; the list properties
        /// live on this one object, so they hold whatever the latest call put there.
        /// </summary>
        private static PurchaseMaster objectPurchaseMaster;

        public static PurchaseMaster _getInstance
        {
            get
            {
                if (objectPurchaseMaster == null)
                {
                    objectPurchaseMaster = new PurchaseMaster();
                }
                return PurchaseMaster.objectPurchaseMaster;
            }
        }


        /// <summary>
        /// Replaced with a new list by each SaveGetMessPurchaseOrder call that gets past the
        /// procedure call.
        /// </summary>
        public List<ItemPurchaseOrderDetail> objItemPurchaseOrderDetail { get; set; }

        public List<PurchaseItemList> objPurchaseItemList { get; set; }

        /// <summary>
        /// Handles Action "save" and "get", in any case, in one pass. The save branch copies bill
        /// fields into locals and item lines into dt, and the get branch parses the date range.
        /// Every parameter is then added whatever the action, with unset fields sent as 0 or empty
        /// strings. Any rows the procedure returns are mapped back, so a save can return data too.
        /// </summary>
        public ResponsePurchaseMasterBO SaveGetMessPurchaseOrder(PurchaseMasterBO objPurchaseMasterBO)
        {
            DataSet ds = new System.Data.DataSet();
            string rCode = "";
            string rMessage = "";

            // Sent as the @ItemList table-valued parameter, which is matched to the SQL table type
            // by column position. Only Quantity has a declared type; the other columns are string
            // columns, so the values added to them are held as text. For a get request the table
            // goes out with no rows.
            DataTable dt = new DataTable();
            dt.Columns.Add("CategoryId");
            dt.Columns.Add("ItemId");
            dt.Columns.Add("PurchasePrice");
            dt.Columns.Add("Quantity", typeof(double));
            dt.Columns.Add("UnitId");
            dt.Columns.Add("TotalAmount");
            dt.Columns.Add("Remarks");

            // Defaults that reach the procedure unchanged for any action other than save, so a get
            // request sends @VendorId 0 and an empty @BillNo.
            int VendorId = 0;
            string BillNo = "";
            string BillImage = "";
            string BillDate = "";
            string PaidMode = "";
            string Remarks = "";
            double TotalPaidAmount = 0;
            double PaidAmount = 0;
            double Balance = 0;
            ResponsePurchaseMasterBO responseResult = new ResponsePurchaseMasterBO();
            try
            {
                Hashtable ht = new Hashtable();

                CommandExecutor p_objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] tables = new String[] { "MessOrderMaster", "MessOrderItemList" };
                SpParameters p_objSpPara = new SpParameters(RdbmsType.SqlServer);
                if (objPurchaseMasterBO.Action.ToLower() == "save")
                {
                    // Each detail overwrites the locals, so with several entries only the last
                    // one's values are sent; the parameters themselves are added once, after the
                    // branches.
                    foreach (ItemPurchaseOrderDetail item in objPurchaseMasterBO.ItemPurchaseOrderDetail)
                    {
                        VendorId = item.VendorId;
                        BillNo = item.BillNo;
                        BillImage = item.BillImage;
                        BillDate = item.BillDate;
                        PaidMode = item.PaidMode;
                        Remarks = item.Remarks;
                        TotalPaidAmount = item.TotalPaidAmount;
                        PaidAmount = item.PaidAmount;
                        Balance = item.Balance;
                    }
                    // Row values follow the column order declared above.
                    foreach (PurchaseItemList itemList in objPurchaseMasterBO.PurchaseItemList)
                    {
                        dt.Rows.Add(itemList.CategoryId, itemList.ItemId, itemList.PurchasePrice, itemList.Quantity, itemList.UnitId, itemList.TotalAmount, itemList.Remarks);
                    }
                }

                // The range arrives as day-month-year text with dashes and is resent as
                // year-month-day; a wrong shape or a null string throws, and the call returns code
                // "0". Other actions send both dates as database null.
                if (objPurchaseMasterBO.Action.ToLower() == "get")
                {
                    DateTime fromDate = DateTime.ParseExact(objPurchaseMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime toDate = DateTime.ParseExact(objPurchaseMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    p_objSpPara.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    p_objSpPara.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    p_objSpPara.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p_objSpPara.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                p_objSpPara.Add("@VendorId", DbType.Int32, VendorId, ParameterDirection.Input);
                p_objSpPara.Add("@BillNo", DbType.String, BillNo, ParameterDirection.Input);
                p_objSpPara.Add("@BillImage", DbType.String, BillImage, ParameterDirection.Input);

                // On save the bill date is reformatted in the same way; on any other action the
                // local is still empty, so an empty string is sent.
                if (objPurchaseMasterBO.Action.ToLower() == "save")
                {
                    DateTime billDate = DateTime.ParseExact(BillDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    p_objSpPara.Add("@BillDate", DbType.String, billDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    p_objSpPara.Add("@BillDate", DbType.String, BillDate, ParameterDirection.Input);
                }

                p_objSpPara.Add("@TotalPaidAmount", DbType.Double, TotalPaidAmount, ParameterDirection.Input);
                p_objSpPara.Add("@Balance", DbType.Double, Balance, ParameterDirection.Input);
                p_objSpPara.Add("@PaidMode", DbType.String, PaidMode, ParameterDirection.Input);
                p_objSpPara.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                p_objSpPara.Add("@PaidAmount", DbType.Int32, PaidAmount, ParameterDirection.Input);
                // Always sent, holding rows only when the action was save.
                p_objSpPara.AddSQL("@ItemList", SqlDbType.Structured, dt, ParameterDirection.Input);
                p_objSpPara.Add("@Action", DbType.String, objPurchaseMasterBO.Action, ParameterDirection.Input);
                p_objSpPara.Add("@CreatedBy", DbType.Int32, objPurchaseMasterBO.CreatedBy, ParameterDirection.Input);
                p_objSpPara.Add("@BranchId", DbType.Int32, objPurchaseMasterBO.BranchId, ParameterDirection.Input);
                p_objSpPara.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                p_objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                p_objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The tables array only names the result sets in ds; table 0 is read as bill
                // headers and table 1 as item lines.
                p_objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.SaveGetItemPurchaseBillDetail", ds, tables, p_objSpPara);
                List<PurchaseItemList> objPurchaseItemList = new List<PurchaseItemList>();
                List<ItemPurchaseOrderDetail> objItemPurchaseOrderDetail = new List<ItemPurchaseOrderDetail>();
                this.objPurchaseItemList = objPurchaseItemList;
                this.objItemPurchaseOrderDetail = objItemPurchaseOrderDetail;
                rCode = Convert.ToString(p_objSpPara.GetOutputParamValue("@Rcode"));
                rMessage = Convert.ToString(p_objSpPara.GetOutputParamValue("@Rmessage"));
                // Any code except "0" counts as success, including an empty string from a null
                // output value.
                if (rCode != "0")
                {
                    if (ds != null)
                    {
                        // With no bill rows, the procedure's code and message are passed through
                        // and responseObject stays unset.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objItemPurchaseOrderDetail.Add(new ItemPurchaseOrderDetail
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    VendorId = Convert.ToInt32(dr["VendorId"]),
                                    VendorName = Convert.ToString(dr["VendorName"]),
                                    BillNo = Convert.ToString(dr["BillNo"]),
                                    BillImage = Convert.ToString(dr["BillImage"]),
                                    BillDate = Convert.ToString(dr["BillDate"]),
                                    TotalPaidAmount = Convert.ToDouble(dr["TotalPaidAmount"]),
                                    PaidAmount = Convert.ToDouble(dr["PaidAmount"]),
                                    Balance = Convert.ToDouble(dr["Balance"]),
                                    PaidMode = Convert.ToString(dr["PaidMode"]),
                                    Remarks = Convert.ToString(dr["Remarks"])
                                });
                            }

                            // Item lines of all returned bills go into one flat list; each carries
                            // its PurchaseItemBillId, and the code does not group them by bill.
                            if (ds.Tables[1] != null)
                            {
                                foreach (DataRow dr in ds.Tables[1].Rows)
                                {
                                    objPurchaseItemList.Add(new PurchaseItemList
                                    {
                                        Id = Convert.ToInt32(dr["Id"]),
                                        ItemId = Convert.ToInt32(dr["ItemId"]),
                                        ItemName = Convert.ToString(dr["ItemName"]),
                                        UnitId = Convert.ToInt32(dr["UnitId"]),
                                        UnitName = Convert.ToString(dr["UnitName"]),
                                        PurchaseItemBillId = Convert.ToInt32(dr["PurchaseItemBillId"]),
                                        PurchasePrice = Convert.ToDouble(dr["PurchasePrice"]),
                                        Quantity = Convert.ToDouble(dr["Quantity"]),
                                        TotalAmount = Convert.ToDouble(dr["TotalAmount"]),
                                        Remarks = Convert.ToString(dr["Remarks"])
                                    });
                                }
                            }

                            // One PurchaseMasterBO holds both lists; RecordCount counts bills, not
                            // item lines.
                            List <PurchaseMasterBO> purchaseMasterBOs = new List<PurchaseMasterBO>();
                            purchaseMasterBOs.Add(new PurchaseMasterBO { PurchaseItemList = objPurchaseItemList, ItemPurchaseOrderDetail = objItemPurchaseOrderDetail });
                            responseResult.responseCode = rCode;
                            responseResult.RecordCount = ds.Tables[0].Rows.Count;
                            responseResult.responseObject = purchaseMasterBOs;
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
                // Exceptions from the settings lookup, date parsing or the database call all end
                // here as code "0" with the exception's message.
                responseResult.responseCode = "0";
                responseResult.responseMessage = ex.Message;
                responseResult.RecordCount = 0;
            }
            return responseResult;
        }

        /// <summary>
        /// Filled by GetPurchaseOrderReportByVendor with one entry per report row.
        /// </summary>
        public List<PurchaseReportList> objPurchaseReportList { get; set; }

        public ResponsePurchaseMasterBO GetPurchaseOrderReportByVendor(PurchaseMasterBO objPurchaseMasterBO)
        {
            ResponsePurchaseMasterBO responseResult = new ResponsePurchaseMasterBO();
            try
            {
                Hashtable ht = new Hashtable();

                CommandExecutor p_objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new System.Data.DataSet();

                // Only the first result set is read by this method.
                String[] tables = new String[] { "MessOrderMaster", "MessOrderItemList" };
                SpParameters p_objSpPara = new SpParameters(RdbmsType.SqlServer);
                if (objPurchaseMasterBO.Action.ToLower() == "get")
                {
                    DateTime fromDate = DateTime.ParseExact(objPurchaseMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime toDate = DateTime.ParseExact(objPurchaseMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    p_objSpPara.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    p_objSpPara.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    p_objSpPara.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p_objSpPara.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                p_objSpPara.Add("@Action", DbType.String, objPurchaseMasterBO.Action, ParameterDirection.Input);
                p_objSpPara.Add("@BranchId", DbType.Int32, objPurchaseMasterBO.BranchId, ParameterDirection.Input);
                p_objSpPara.Add("@VendorId", DbType.Int32, objPurchaseMasterBO.VendorId, ParameterDirection.Input);
                p_objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                p_objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                p_objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GetItemPurchaseBillReportByVendor", ds, tables, p_objSpPara);
                // The new list is stored on the shared instance before the reply code is checked,
                // so a call that reaches this point but gets code "0" leaves the property empty.
                List<PurchaseReportList> objPurchaseReportList = new List<PurchaseReportList>();
                this.objPurchaseReportList = objPurchaseReportList;
                string rCode = Convert.ToString(p_objSpPara.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(p_objSpPara.GetOutputParamValue("@Rmessage"));
                if (rCode != "0")
                {
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Each entry takes bill fields and item fields from the same row,
                                // so a bill returned with 4 item rows gives 4 entries that repeat
                                // its BillNo and BillDate.
                                objPurchaseReportList.Add(new PurchaseReportList
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    VendorId = Convert.ToInt32(dr["VendorId"]),
                                    VendorName = Convert.ToString(dr["VendorName"]),
                                    BillNo = Convert.ToString(dr["BillNo"]),
                                    BillImage = Convert.ToString(dr["BillImage"]),
                                    BillDate = Convert.ToString(dr["BillDate"]),
                                    ItemId = Convert.ToInt32(dr["ItemId"]),
                                    ItemName = Convert.ToString(dr["ItemName"]),
                                    UnitId = Convert.ToInt32(dr["UnitId"]),
                                    UnitName = Convert.ToString(dr["UnitName"]),
                                    PurchaseItemBillId = Convert.ToInt32(dr["PurchaseItemBillId"]),
                                    PurchasePrice = Convert.ToDouble(dr["PurchasePrice"]),
                                    Quantity = Convert.ToDouble(dr["Quantity"]),
                                    TotalAmount = Convert.ToDouble(dr["TotalAmount"])
                                });
                            }

                            // The rows are wrapped as purchaseReportList of a single
                            // PurchaseMasterBO; RecordCount is the number of report rows.
                            List<PurchaseMasterBO> purchaseMasterBOs = new List<PurchaseMasterBO>();
                            purchaseMasterBOs.Add(new PurchaseMasterBO { purchaseReportList = objPurchaseReportList });
                            responseResult.responseCode = rCode;
                            responseResult.RecordCount = ds.Tables[0].Rows.Count;
                            responseResult.responseObject = purchaseMasterBOs;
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
                    // A reply code of "0" replaces the procedure's message with this fixed text.
                    responseResult.responseMessage = "Record not exist in database";
                    responseResult.RecordCount = 0;
                    responseResult.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a date in the wrong format, ends here as code "0" with
                // the exception's message.
                responseResult.responseCode = "0";
                responseResult.responseMessage = ex.Message;
                responseResult.RecordCount = 0;
            }
            return responseResult;
        }
    }
}
