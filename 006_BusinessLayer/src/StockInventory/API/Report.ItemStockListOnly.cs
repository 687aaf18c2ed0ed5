/*
 * Reads the current stock of every item in one branch through a stored procedure and returns it
 * wrapped in a response object. Report is reached through a static instance that is created on
 * first use. The connection string comes from the application-wide "Setting" hashtable, so a live
 * HTTP request must be present. Each row becomes a StockList, all of them go into a single
 * ReportBO, and any exception is turned into a response that carries the exception message.
 */
using BusinessLayer.StockInventory.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.StockInventory.API
{
    public class Report
    {

        /// <summary>
        /// Shared by every caller for the life of the process once _getInstance has created it.
        /// </summary>
        private static Report objectReport;
        /// <summary>
        /// Overwritten by each GetItemStockList call, so on the shared instance it holds the list
        /// from whichever call ran last.
        /// </summary>
        public List<StockList> objStockList { get; set; }
        public static Report _getInstance
        {
            get
            {
                // Creates the instance on the first read and returns that same instance on every
                // later read.
                if (objectReport == null)
                {
                    objectReport = new Report();
                }
                return (objectReport);
            }
        }

        #region "GetItemStockList"

        /// <summary>
        /// Returns the current stock of every item for one branch. Unlike the order methods, the
        /// response code and message are set here from the row count: "1" when there are rows, "0"
        /// when there are none. The procedure's own output values are read but never used.
        /// </summary>
        public ResponseReportBO GetItemStockList(ReportBO objReportBO)
        {
            // Stays null only when dsRes is null, so callers may get null back without an
            // exception having been thrown.
            ResponseReportBO objResponseBO = null;
            try
            {
                Hashtable globalConfig = new Hashtable();
                // With no current request, HttpContext.Current is null and this throws; the catch
                // then returns code "0" with that exception's message.
                globalConfig = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)globalConfig["ConnectionString"];
                CommandExecutor _objCmd = new CommandExecutor(strConnectionString, true);
                DataSet dsRes = new DataSet();

                string[] afield = new string[] { "StockList" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objReportBO.BranchId, ParameterDirection.Input);             
                // Output parameters are registered here so that GetOutputParamValue can read them
                // after the procedure runs.
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _objCmd.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.GetItemStockList", dsRes, afield, oSpParameters);

                string rcode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                // Built per call; the shared property only receives a reference to this call's list.
                List<StockList> stockList = new List<StockList>();
                this.objStockList = stockList;

                if (dsRes != null)
                {
                    // If the procedure returns no result set, Tables[0] throws, and the catch
                    // turns that into a code "0" response.
                    if (dsRes.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drow in dsRes.Tables[0].Rows)
                        {
                            // A null ItemBrandMasterId or ItemMasterId makes Convert.ToInt32 throw
                            // and ends the whole call in the catch, while null text columns become
                            // empty strings.
                            stockList.Add(new StockList
                            {
                                ItemBrandMasterId = Convert.ToInt32(drow["ItemBrandMasterId"]),
                                ItemMasterId = Convert.ToInt32(drow["ItemMasterId"]),
                                ItemName = Convert.ToString(drow["ItemName"]),
                                Brand = Convert.ToString(drow["Brand"]),
                                Size = Convert.ToString(drow["Size"]),
                                Color = Convert.ToString(drow["Color"]),
                                Weight = Convert.ToString(drow["Weight"]),
                                TotalItem = Convert.ToString(drow["TotalItem"]),
                                TotalSaleItem = Convert.ToString(drow["TotalSaleItem"]),
                                CurrentStock = Convert.ToString(drow["CurrentStock"])
                            });
                        }
                    }

                    // Exactly one ReportBO is always added, even with zero rows, so callers get an
                    // empty StockList rather than a null one.
                    List<ReportBO> objReportBOList = new List<ReportBO>();
                    objReportBOList.Add(new ReportBO
                    {
                        StockList = stockList

                    });

                    objResponseBO = new ResponseReportBO();
                    objResponseBO.responseObject = objReportBOList;
                    // For example, 3 rows give code "1" with RecordCount 3, and 0 rows give code
                    // "0", "Record not found" and RecordCount 0.
                    if (dsRes.Tables[0].Rows.Count > 0)
                    {
                        objResponseBO.responseCode = "1";
                        objResponseBO.responseMessage = "Show Record";
                        objResponseBO.RecordCount = dsRes.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponseBO.responseCode = "0";
                        objResponseBO.responseMessage = "Record not found";
                        objResponseBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception Ex)
            {
                // responseObject is null only on this path. If a row conversion failed,
                // objStockList still points at the partly filled list.
                objResponseBO = new ResponseReportBO();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = Ex.Message;
                objResponseBO.responseObject = null;
                return objResponseBO;
            }
            return objResponseBO;
        }

        #endregion

    }
}
