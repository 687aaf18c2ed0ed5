/*
 * Saves a stock purchase bill with its item lines, or fetches bill data, through one stored
 * procedure, then maps the returned rows into a response object. AddSaveGetStockOrder builds bill
 * header values and a DataTable of item lines only when the action is "save". It sends both, with
 * the action, user, branch, discount and caller IP, to
 * StockInventory.SaveGetItemPurchageBillDetails. The procedure's output code decides whether the
 * result sets are read: any code other than "0" yields a response holding bill rows and item rows,
 * while "0" yields only the code and message. An exception anywhere becomes a response with code
 * "0" and the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlTypes;
using System.Web;
using System.Web.UI.WebControls;
using BusinessLayer.CommonClass;
using BusinessLayer.StockInventory.BO;
using dal;

namespace BusinessLayer.StockInventory.API
{
    /// <summary>
    /// Callers reach this class through _getInstance, so one object serves every call, and the
    /// method keeps its working data in locals rather than on that object.
    /// </summary>
    public class StockMaster
    {

        private static StockMaster objectStockMaster;

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// </summary>
        public static StockMaster _getInstance
        {
            get
            {
                if (objectStockMaster == null)
                {
                    objectStockMaster = new StockMaster();
                }

                return objectStockMaster;
            }
        }

        public List<ItemPurchaseOrderDetail> objItemPurchaseOrderDetail { get; set; }
        public List<PurchageItemList> objPurchageItemList { get; set; }

        /// <summary>
        /// Action chooses the path. For "save" (any letter case), header values and item lines come
        /// from the request. For any other action the header stays at its defaults (0 and empty
        /// strings), the item table is empty, and the action text goes to the procedure unchanged.
        /// A null Action throws at the first ToLower and ends in the catch.
        /// </summary>
        public ResponseStockMasterBO AddSaveGetStockOrder(StockMasterBO objStockMasterBO)
        {
            DataSet objDataSet = new DataSet();

            string code = "";
            string msg = "";

            // Column order must match the table type behind @ItelList, because SQL Server maps a
            // DataTable to a table-valued parameter by column position, not by name. Columns are
            // added without a type, so they hold strings and the server converts them.
            DataTable dt = new DataTable();
            dt.Columns.Add("ItemBrandMasterId");
            dt.Columns.Add("PurchasePrice");
            dt.Columns.Add("noofSet");
            dt.Columns.Add("OpenSet");
            dt.Columns.Add("PieceInSet");
            dt.Columns.Add("price");
            dt.Columns.Add("TotalAmount");
            dt.Columns.Add("Remarks");

            // These defaults are sent when the action is not "save" or when the request carries no
            // purchase-order detail.
            int FirmId = 0;
            string BillNo = "";
            string BillImage = "";
            string BillDate = "";
            string PaidMode = "";
            string Remarks = "";
            double TotalPaidAmount = 0.00;
            double PaidAmount = 0.00;
            double balace = 0.00;

            ResponseStockMasterBO objResponseMaster = new ResponseStockMasterBO();

            try
            {
                Hashtable objSettings = new Hashtable();
                string dbConnectionSting = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                
                if (objStockMasterBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the header fields, so with several detail entries only
                    // the last one's values reach the procedure. With none, BillDate stays empty
                    // and the ParseExact below throws, which the catch turns into code "0".
                    foreach (ItemPurchaseOrderDetail obj in objStockMasterBO.ItemPurchaseOrderDetail)
                    {
                        FirmId = obj.FirmId;
                        BillNo = obj.BillNo;
                        BillImage = obj.BillImage;
                        BillDate = obj.BillDate;
                        PaidMode = obj.PaidMode;
                        Remarks = obj.Remarks;
                        TotalPaidAmount = obj.TotalPaidAmount;
                        PaidAmount = obj.PaidAmount;
                        balace = obj.Balance;
                    }

                    // One row per item, with values in the same order as the columns defined
                    // above.
                    foreach (PurchageItemList obj in objStockMasterBO.PurchageItemList)
                    {
                        dt.Rows.Add(obj.ItemBrandMasterId, obj.PurchasePrice, obj.noofSet, obj.OpenSet, obj.PieceInSet, obj.price, obj.TotalAmount, obj.Remarks);
                    }
                }
                
                CommandExecutor cmdSPExecute = new CommandExecutor(dbConnectionSting, true);
                string[] tableName = { "OrderMaster", "OrderItemList" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                spParams.Add("@FirmId", DbType.Int32, FirmId, ParameterDirection.Input);
                spParams.Add("@BillNo", DbType.String, BillNo, ParameterDirection.Input);
                spParams.Add("@BillImage", DbType.String, BillImage, ParameterDirection.Input);

                if (objStockMasterBO.Action.ToLower() == "save")
                {
                    // Only the save path reformats the date. It must arrive as two-digit day,
                    // two-digit month and four-digit year joined by dashes, and it is sent as
                    // year-month-day text. Any other shape throws FormatException, which is caught
                    // below.
                    DateTime dateOfbirth = DateTime.ParseExact(BillDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    spParams.Add("@BillDate", DbType.String, dateOfbirth.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // Non-save actions send BillDate as it stands, which on this path is always
                    // the empty default.
                    spParams.Add("@BillDate", DbType.String, BillDate, ParameterDirection.Input);
                }

                spParams.Add("@TotalPaidAmount", DbType.Double, TotalPaidAmount, ParameterDirection.Input);
                spParams.Add("@Balance", DbType.Double, balace, ParameterDirection.Input);
                spParams.Add("@PaidMode", DbType.String, PaidMode, ParameterDirection.Input);
                spParams.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                spParams.Add("@PaidAmount", DbType.Double, PaidAmount, ParameterDirection.Input);
                spParams.AddSQL("@ItelList", SqlDbType.Structured, dt, ParameterDirection.Input);

                spParams.Add("@Action", DbType.String, objStockMasterBO.Action, ParameterDirection.Input);
                spParams.Add("@CreatedBy", DbType.Int32, objStockMasterBO.CreatedBy, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objStockMasterBO.BranchId, ParameterDirection.Input);
                spParams.Add("@Discount", DbType.Int32, objStockMasterBO.Discount, ParameterDirection.Input);

                spParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The procedure reports its outcome through these two output parameters, which are
                // read after the call returns.
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                
                cmdSPExecute.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.SaveGetItemPurchageBillDetails", objDataSet, tableName, spParams);
                // These lists are local to each call, so calls on the one shared instance do not
                // share them.
                List<PurchageItemList> objPurchageItemList = new List<PurchageItemList>();
                List<ItemPurchaseOrderDetail> objItemPurchaseOrderDetail = new List<ItemPurchaseOrderDetail>();

                // Convert.ToString turns a null or DBNull output into an empty string, which is
                // not "0", so that case also takes the result-reading branch.
                code = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                msg = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                // A code of "0" skips the result sets. The catch also uses "0", so a caller can
                // tell a procedure-reported "0" from an exception only by the message.
                if (code != "0")
                {
                    if (objDataSet != null)
                    {
                        // The first result set holds bill header rows and the second holds item
                        // rows. Both are read by index here, not by the names passed in tableName.
                        if (objDataSet.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in objDataSet.Tables[0].Rows)
                            {
                                objItemPurchaseOrderDetail.Add(new ItemPurchaseOrderDetail
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    FirmId = Convert.ToInt32(dr["FirmId"]),
                                    FirmName = Convert.ToString(dr["FirmName"]),
                                    BillNo = Convert.ToString(dr["BillNo"]),
                                    BillImage = Convert.ToString(dr["BillImage"]),
                                    BillDate = Convert.ToString(dr["BillDate"]),
                                    TotalPaidAmount = Convert.ToDouble(dr["TotalPaidAmount"]),
                                    PaidAmount = Convert.ToDouble(dr["PaidAmount"]),
                                    Balance = Convert.ToDouble(dr["Balance"]),
                                    PaidMode = Convert.ToString(dr["PaidMode"]),
                                    Remarks = Convert.ToString(dr["Remarks"]),
                                    Discount = Convert.ToString(dr["Discount"]),
                                });
                            }

                            // Item rows are read only when the first result set has at least one
                            // row.
                            if (objDataSet.Tables[1] != null)
                            {
                                foreach (DataRow drItem in objDataSet.Tables[1].Rows)
                                {
                                    objPurchageItemList.Add(new PurchageItemList
                                    {
                                        Id = Convert.ToInt32(drItem["Id"]),
                                        ItemBrandMasterId = Convert.ToInt32(drItem["ItemBrandMasterId"]),
                                        PurchageItemBillId = Convert.ToInt32(drItem["PurchageItemBillId"]),
                                        PurchasePrice = Convert.ToInt32(drItem["PurchasePrice"]),
                                        noofSet = Convert.ToInt32(drItem["noofSet"]),
                                        TotalAmount = Convert.ToDouble(drItem["TotalAmount"]),
                                        OpenSet = Convert.ToInt32(drItem["OpenSet"]),
                                        PieceInSet = Convert.ToInt32(drItem["PieceInSet"]),
                                        Remarks = Convert.ToString(drItem["Remarks"]),
                                        ItemName = Convert.ToString(drItem["ItemName"]),
                                        ColorName = Convert.ToString(drItem["ColorName"]),
                                        SIzeName = Convert.ToString(drItem["SIzeName"]),
                                        WeightName = Convert.ToString(drItem["WeightName"]),
                                        price = Convert.ToDouble(drItem["Price"]),
                                    });
                                }

                            }
                        }

                        // The response wraps both lists in one StockMasterBO inside a
                        // single-element list. When the first set is empty, both lists are empty,
                        // but code, count and message are still filled.
                        List<StockMasterBO> objProductFilterList = new List<StockMasterBO>();

                        objProductFilterList.Add(new StockMasterBO
                        {
                            PurchageItemList = objPurchageItemList,
                            ItemPurchaseOrderDetail = objItemPurchaseOrderDetail,
                        });

                        objResponseMaster.responseCode = code;
                        // RecordCount counts header rows only, not item rows.
                        objResponseMaster.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseMaster.responseObject = objProductFilterList;
                        objResponseMaster.responseMessage = msg;

                    }
                }
                else
                {
                    objResponseMaster.responseCode = code;
                    objResponseMaster.responseMessage = msg;
                }
                    

            }
            catch (Exception objException)
            {
                // Any failure, including a bad date, a null action or a missing result set, gives
                // code "0", the exception message and a zero count. responseObject is left unset.
                objResponseMaster.responseCode = "0";
                objResponseMaster.responseMessage = objException.Message;
                objResponseMaster.RecordCount = 0;
            }

            return objResponseMaster;
        }
    }
}
