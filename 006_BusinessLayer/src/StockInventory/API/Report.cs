/*
 * Reads stock figures for reports through two SQL Server stored procedures behind a lazily created
 * shared Report instance. Each method reads the connection string from ASP.NET application state
 * and runs its procedure with a branch id. It maps the first result table to StockList entries and
 * wraps them in a single ReportBO. This code sets the response itself: "1" with "Show Record" when
 * there are entries, otherwise "0" with "Record not found". An exception gives "0" with its text
 * and a null responseObject.
 */
using BusinessLayer.StockInventory.BO;
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using dal;


namespace BusinessLayer.StockInventory.API
{
    public class Report
    {
        /// <summary>
        /// Holds the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        static Report objectReport;
        
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later read.
        /// </summary>
        public static Report _getInstance
        {
            get
            {
                if (objectReport == null)
                {
                    objectReport = new Report();
                }

                return objectReport;
            }
        }
        /// <summary>
        /// Stays null until GetItemStockList has once completed its mapping without an exception.
        /// </summary>
        public List<StockList> objStockList { get; set; }
        public ResponseReportBO GetItemStockList(ReportBO objReportBO)
        {
            ResponseReportBO objresbo = null;
            DataSet result = null;

            try
            {
                System.Collections.Hashtable objhash = new System.Collections.Hashtable();
                // Outside an HTTP request HttpContext.Current is null, so this throws and the call
                // ends in the catch.
                String strConnection = (string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[key: "ConnectionString"];
                CommandExecutor objCmd = new CommandExecutor(strConnection, true);
                result = new DataSet();
                string[] strTableNames = new string[1] { "StockList" };
                SpParameters oParam = new SpParameters(RdbmsType.SqlServer);
                oParam.Add("@BranchId", DbType.Int32, objReportBO.BranchId, ParameterDirection.Input);
                oParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.GetItemStockList", result, strTableNames, oParam);
                string Rcode = Convert.ToString(oParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oParam.GetOutputParamValue("@Rmessage"));
                // Built fresh on every call; the shared property is set to it once filled, so it
                // reflects the latest branch requested.
                List<StockList> localStockList = new List<StockList>();
                if (result != null)
                {
                    if (result.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in result.Tables[0].Rows)
                        {
                            // The three ids must convert to Int32, so a DBNull or missing id
                            // column throws and ends in the catch. The quantity columns TotalItem,
                            // TotalSaleItem and CurrentStock are kept as text.
                            localStockList.Add(new StockList
                            {
                                ItemBrandMasterId = Convert.ToInt32(dr["ItemBrandMasterId"]),
                                ItemMasterId = Convert.ToInt32(dr["ItemMasterId"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                ItemName = Convert.ToString(dr["ItemName"]),
                                Brand = Convert.ToString(dr["Brand"]),
                                Size = Convert.ToString(dr["Size"]),
                                Color = Convert.ToString(dr["Color"]),
                                Weight = Convert.ToString(dr["Weight"]),
                                TotalItem = Convert.ToString(dr["TotalItem"]),
                                TotalSaleItem = Convert.ToString(dr["TotalSaleItem"]),
                                CurrentStock = Convert.ToString(dr["CurrentStock"]),
                            });
                        }
                    }
                }

                objStockList = localStockList;
                List<ReportBO> reportBO = new List<ReportBO>();
                reportBO.Add(new ReportBO
                {
                    StockList = localStockList,
                });
                objresbo = new ResponseReportBO();
                objresbo.responseObject = reportBO;
                // A first table with 3 rows gives code "1", "Show Record" and RecordCount 3. With
                // no rows the list is empty and RecordCount is 0. A DataSet with no tables throws
                // here and ends in the catch.
                if (result.Tables[0].Rows.Count > 0)
                {
                    objresbo.responseCode = "1";
                    objresbo.responseMessage = "Show Record";
                    objresbo.RecordCount = result.Tables[0].Rows.Count;
                }
                else
                {
                    objresbo.responseCode = "0";
                    objresbo.responseMessage = "Record not found";
                    objresbo.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // The failure response drops the list and does not assign RecordCount.
                objresbo = new ResponseReportBO();
                objresbo.responseCode = "0";
                objresbo.responseMessage = ex.Message;
                objresbo.responseObject = null;
                return objresbo;
            }
            return objresbo;
        }
        /// <summary>
        /// Runs [dbo].[AssignInventoryStockItems] with Action, BranchId and ItemMasterId and maps
        /// the returned rows according to Action. Unlike GetItemStockList, it leaves the shared
        /// objStockList property untouched.
        /// </summary>
        public ResponseReportBO GetAssignItemStockList(ReportBO objReportBO)
        {
            ResponseReportBO objresbo = null;
            DataSet result = null;

            try
            {
                System.Collections.Hashtable objhash = new System.Collections.Hashtable();
                String strConnection = (string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[key: "ConnectionString"];
                CommandExecutor objCmd = new CommandExecutor(strConnection, true);
                result = new DataSet();
                string[] strTableNames = new string[1] { "StockList" };
                SpParameters oParam = new SpParameters(RdbmsType.SqlServer);
                oParam.Add("@Action", DbType.String, objReportBO.Action, ParameterDirection.Input);
                oParam.Add("@BranchId", DbType.Int32, objReportBO.BranchId, ParameterDirection.Input);
                oParam.Add("@ItemMasterId", DbType.Int32, objReportBO.ItemMasterId, ParameterDirection.Input);
                oParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AssignInventoryStockItems]", result, strTableNames, oParam);
                string Rcode = Convert.ToString(oParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(oParam.GetOutputParamValue("@Rmessage"));
                List<StockList> objStockList = new List<StockList>();
                // The Tables.Count check makes a procedure that returns no result set end as
                // "Record not found" instead of an exception.
                if (result != null && result.Tables.Count>0)
                {
                    if (result.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in result.Tables[0].Rows)
                        {
                            // Action is compared case-sensitively. "AssignDateWise" maps the item
                            // id and name, the student and staff sale quantities and the assign
                            // date. "Get" maps the stock columns together with the price. Any
                            // other value adds nothing, so rows returned for it still end as
                            // "Record not found".
                            if (objReportBO.Action == "AssignDateWise")
                            {
                                objStockList.Add(new StockList
                                {
                                    ItemMasterId = Convert.ToInt32(dr["ItemMasterId"]),
                                    ItemName = Convert.ToString(dr["ItemName"]),
                                    StudentSaleQty = Convert.ToString(dr["StudentSaleQty"]),
                                    StaffSaleQty = Convert.ToString(dr["StaffSaleQty"]),
                                    AssignDate = Convert.ToString(dr["AssignDate"])
                                });
                            }
                            else if(objReportBO.Action == "Get")
                            {
                                objStockList.Add(new StockList
                                {
                                    ItemBrandMasterId = Convert.ToInt32(dr["ItemBrandMasterId"]),
                                    ItemMasterId = Convert.ToInt32(dr["ItemMasterId"]),
                                    ItemName = Convert.ToString(dr["ItemName"]),
                                    Price = Convert.ToString(dr["Price"]),
                                    TotalItem = Convert.ToString(dr["TotalItem"]),
                                    StudentSaleQty = Convert.ToString(dr["StudentSaleQty"]),
                                    StaffSaleQty = Convert.ToString(dr["StaffSaleQty"]),
                                    TotalSaleItem = Convert.ToString(dr["TotalSaleItem"]),
                                    CurrentStock = Convert.ToString(dr["CurrentStock"]),
                                });
                            } 
                        }
                    }
                }

                List<ReportBO> reportBO = new List<ReportBO>();
                reportBO.Add(new ReportBO
                {
                    StockList = objStockList,
                });
                objresbo = new ResponseReportBO();
                objresbo.responseObject = reportBO;
                // The outcome follows the mapped list rather than the row count. Five rows under
                // an unmatched Action therefore give code "0" and RecordCount 0.
                if (objStockList.Count > 0)
                {
                    objresbo.responseCode = "1";
                    objresbo.responseMessage = "Show Record";
                    objresbo.RecordCount = objStockList.Count;
                }
                else
                {
                    objresbo.responseCode = "0";
                    objresbo.responseMessage = "Record not found";
                    objresbo.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // The failure response carries no list and does not assign RecordCount.
                objresbo = new ResponseReportBO();
                objresbo.responseCode = "0";
                objresbo.responseMessage = ex.Message;
                objresbo.responseObject = null;
                return objresbo;
            }
            return objresbo;
        }
    }
}
