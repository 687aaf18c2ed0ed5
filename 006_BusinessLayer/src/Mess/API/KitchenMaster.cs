/*
 * Writes and reads kitchen stock movements through two stored procedures. SaveMessKitchenStock
 * packs the request's stock lines into a seven-column DataTable, sends it as a structured @List
 * parameter to Mess.AddKitchenStock and reports only the returned code and message.
 * GetMessKitchenStock passes a branch, a mess and either a date range or a category list to
 * Mess.GetKitchenStock, then maps the first result table into KitchenMasterGetBO rows. Dates
 * arrive as day-month-year text and are reformatted to year-month-day before they are sent. Both
 * methods turn exceptions inside their try blocks into response code "0" with the exception
 * message.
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
    public class KitchenMaster
    {
        private static KitchenMaster objectKitchenMaster;
        /// <summary>
        /// Lazily creates the one instance shared by every caller of this accessor.
        /// </summary>
        public static KitchenMaster _getInstance
        {
            get
            {
                if (objectKitchenMaster == null)
                {
                    objectKitchenMaster = new KitchenMaster();
                }
                return objectKitchenMaster;
            }
        }

        /// <summary>
        /// Replaced on each GetMessKitchenStock call with the list that call builds; it is empty
        /// when no rows map.
        /// </summary>
        public List<KitchenMasterGetBO> objKitchenMasterGetBOList { get; set; }
        public List<KitchenStockList> objKitchenStockList { get; set; }

        public ResponseKitchenMasterBO SaveMessKitchenStock(KitchenMasterBO objKitchenMasterBO)
        {
            string isSuccess = "";
            string isErrorMessage = "";
            string spName = "";
            // Column order here must match the Rows.Add calls below, because values are placed by
            // position. Only StockIn and StockOut are typed double; the id columns take the
            // default string type.
            DataTable dt = new DataTable();
            dt.Columns.Add("BranchId");
            dt.Columns.Add("MessId");
            dt.Columns.Add("CategoryId");
            dt.Columns.Add("ItemId");
            dt.Columns.Add("UnitId");
            dt.Columns.Add("StockIn", typeof(double));
            dt.Columns.Add("StockOut", typeof(double));
            ResponseKitchenMasterBO objResponse = new ResponseKitchenMasterBO();
            try
            {
                Hashtable HTable = new Hashtable();
                CommandExecutor objDatabase = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] Tablenames = {
                    "KitchenStockList"
                };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // Save, consume and return each copy every stock line into the table the same way.
                // For any other action the table stays empty but is still sent. A null
                // KitchenStockList throws in the loop and returns code "0".
                if (objKitchenMasterBO.Action.ToLower() == "save" || objKitchenMasterBO.Action.ToLower() == "consume" )
                {
                    foreach (KitchenStockList objItemList in objKitchenMasterBO.KitchenStockList)
                    {
                        dt.Rows.Add(objItemList.BranchId, objItemList.MessId, objItemList.CategoryId, objItemList.ItemId, objItemList.UnitId, objItemList.StockIn, objItemList.StockOut);
                    }
                }
                if (objKitchenMasterBO.Action.ToLower() == "return")
                {
                    foreach (KitchenStockList objItemList in objKitchenMasterBO.KitchenStockList)
                    {
                        dt.Rows.Add(objItemList.BranchId, objItemList.MessId, objItemList.CategoryId, objItemList.ItemId, objItemList.UnitId, objItemList.StockIn, objItemList.StockOut);
                    }
                }

                // An empty or null OnDate sends DBNull.
                if (string.IsNullOrEmpty(objKitchenMasterBO.OnDate))
                {
                    parameters.Add("@OnDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // ParseExact accepts only two-digit day, two-digit month and four-digit year
                    // separated by dashes. Any other shape throws a FormatException that the catch
                    // reports as code "0". The parsed value is resent as year-month-day text.
                    DateTime onDate = DateTime.ParseExact(objKitchenMasterBO.OnDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@OnDate", DbType.String, Convert.ToString(onDate.ToString("yyyy-MM-dd")), ParameterDirection.Input);     
                }

                // AddSQL with SqlDbType.Structured passes the DataTable as a table-valued
                // parameter, so its columns must line up with the table type the procedure
                // expects.
                parameters.AddSQL("@List", SqlDbType.Structured, dt, ParameterDirection.Input);
                parameters.Add("@Action", DbType.String, objKitchenMasterBO.Action, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int32, objKitchenMasterBO.CreatedBy, ParameterDirection.Input);
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                spName = "[Mess].[AddKitchenStock]";
                objDatabase.ExecuteDataSet(CommandType.StoredProcedure, spName, ds, Tablenames, parameters);
                // An empty or DBNull @Rcode converts to "" and is therefore not "0", so it takes
                // the success branch with that empty code.
                isSuccess = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                isErrorMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                if (isSuccess != "0")
                {
                    objResponse.responseCode = isSuccess;
                    objResponse.responseMessage = isErrorMessage;
                }
                else
                {
                    objResponse.responseMessage = "Record not save in database";
                    objResponse.RecordCount = 0;
                    objResponse.responseCode = "0";
                }
            }
            catch (Exception Ex)
            {
                objResponse.responseCode = "0";
                objResponse.responseMessage = Ex.Message;
                objResponse.RecordCount = 0;
            }
            return objResponse;
        }
        public ResponseKitchenMasterGetBO GetMessKitchenStock(KitchenMasterGetBO objKitchenMasterGetBO)
        {
            DataSet ds = new DataSet();
            string isSucess = ""; string isErrorMessage = "";
            ResponseKitchenMasterGetBO objResponse = new ResponseKitchenMasterGetBO();
            try
            {
                Hashtable HTable = new Hashtable();
                CommandExecutor objDatabase = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] Tablenames = {
                    "KitchenStockMaster"
                };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                if (objKitchenMasterGetBO.Action.ToLower() == "get" || objKitchenMasterGetBO.Action.ToLower() == "getreport")
                {
                    parameters.Add("@BranchId", DbType.Int32, objKitchenMasterGetBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@MessId", DbType.Int32, objKitchenMasterGetBO.MessId, ParameterDirection.Input);
                    parameters.Add("@CategoryIdList", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Action", DbType.String, objKitchenMasterGetBO.Action, ParameterDirection.Input);
                    // Both dates are parsed as day-month-year and sent as year-month-day text. The
                    // code does not check that FromDate is earlier than ToDate.
                    DateTime fromDate = DateTime.ParseExact(objKitchenMasterGetBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime toDate = DateTime.ParseExact(objKitchenMasterGetBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@FromDate", DbType.String, Convert.ToString(fromDate.ToString("yyyy-MM-dd")), ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, Convert.ToString(toDate.ToString("yyyy-MM-dd")), ParameterDirection.Input);
                }
                else if (objKitchenMasterGetBO.Action.ToLower() == "getitems")
                {
                    parameters.Add("@BranchId", DbType.Int32, objKitchenMasterGetBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@MessId", DbType.Int32, objKitchenMasterGetBO.MessId, ParameterDirection.Input);
                    parameters.Add("@CategoryIdList", DbType.String, objKitchenMasterGetBO.CategoryIdList, ParameterDirection.Input);
                    parameters.Add("@Action", DbType.String, objKitchenMasterGetBO.Action, ParameterDirection.Input);
                    parameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    parameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                string spName = "Mess.GetKitchenStock";
                objDatabase.ExecuteDataSet(CommandType.StoredProcedure, spName, ds, Tablenames, parameters);
                // This local list has the same name as the property, so
                // this.objKitchenMasterGetBOList is needed to store it on the instance before rows
                // are added.
                List<KitchenMasterGetBO> objKitchenMasterGetBOList = new List<KitchenMasterGetBO>();
                this.objKitchenMasterGetBOList = objKitchenMasterGetBOList;
                isSucess = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                isErrorMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // With rows, the procedure's code and message pass through and RecordCount is
                    // the row count: four rows with @Rcode 1 give RecordCount 4 and responseCode
                    // "1". With none, a fixed message and code "0" replace the outputs.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objKitchenMasterGetBOList.Add(new KitchenMasterGetBO
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                MessId = Convert.ToInt32(dr["MessId"]),
                                MessName = Convert.ToString(dr["MessName"]),
                                IssueDate = Convert.ToString(dr["IssueDate"]),
                                ItemId = Convert.ToInt32(dr["ItemId"]),
                                ItemName = Convert.ToString(dr["ItemName"]),
                                UnitId = Convert.ToInt32(dr["UnitId"]),
                                UnitName = Convert.ToString(dr["UnitName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                StockIn = Convert.ToDouble(dr["StockIn"]),
                                StockOut = Convert.ToDouble(dr["StockOut"]),
                               

                            });
                        }
                        objResponse.responseCode = isSucess;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = objKitchenMasterGetBOList;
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
                // Connection, date parsing and mapping failures all end here with RecordCount 0.
                objResponse.responseCode = "0";
                objResponse.responseMessage = Ex.Message;
                objResponse.RecordCount = 0;
            }
            return objResponse;
        }
    }
}
