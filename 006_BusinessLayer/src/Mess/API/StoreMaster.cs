/*
 * Reads stock data from the stored procedure Mess.GetStoreData and turns the first result table
 * into a list of StoreMasterBO rows, wrapped in a ResponseStoreMasterBO. The Action value picks
 * which parameters carry real values, and the rest are sent as DBNull. The connection string comes
 * from the web application's "Setting" table. Every failure is caught and returned as responseCode
 * "0" with the exception message. The single shared StoreMaster instance also keeps the latest row
 * list in objStoreMasterBOList.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Mess.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Configuration;

namespace BusinessLayer.Mess.API
{
    public class StoreMaster
    {
        private static StoreMaster storeMaster;
        /// <summary>
        /// Creates the StoreMaster on first read and returns that same object afterward, so every
        /// caller sees the same objStoreMasterBOList.
        /// </summary>
        public static StoreMaster _getInstance
        {
            get
            {
                if (storeMaster == null)
                {
                    storeMaster = new StoreMaster();
                }
                return storeMaster;
            }
        }
        /// <summary>
        /// Each call that reaches the result-reading step replaces this property rather than
        /// appending to it, so it holds only that call's rows, or an empty list when no rows came
        /// back.
        /// </summary>
        public List<StoreMasterBO> objStoreMasterBOList { get; set; }

        public ResponseStoreMasterBO AddUpdateGetMessStoreMaster(StoreMasterBO objStoreMasterBO)
        {
            ResponseStoreMasterBO objResponseMessStoreMasterBO = new ResponseStoreMasterBO();
            try
            {
                Hashtable htSetting = new Hashtable();
                // HttpContext.Current is only set inside a web request. Outside one, or when
                // "Setting" is absent, the null access throws and the catch below turns it into
                // responseCode "0".
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet dsMessStoreMaster = new DataSet();
                // ExecuteDataSet fills the DataSet under this table name, and the rows are later
                // read back by index 0 rather than by name.
                string[] arrTablesMessStoreMaster = { "Store Master" };

                SpParameters spMessStoreMaster = new SpParameters(RdbmsType.SqlServer);
                DateTime start;
                DateTime end;
                // @Action is sent exactly as given, while the branches below compare a lowercased
                // copy, so "GetByItem" still matches "getbyitem". A null Action throws at ToLower
                // and ends in the catch block.
                spMessStoreMaster.Add("@Action", DbType.String, objStoreMasterBO.Action, ParameterDirection.Input);


                // Each known action sends the same six extra parameters and fills the unused ones
                // with DBNull, so the procedure always gets the full set. Any other Action value
                // sends only @Action and the two output parameters.
                if (objStoreMasterBO.Action.ToLower() == "get")
                {
                    spMessStoreMaster.Add("@BranchId", DbType.Int32, objStoreMasterBO.BranchId, ParameterDirection.Input);
                    spMessStoreMaster.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@CategoryIdList", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // ParseExact needs two-digit day and month, for example "05-03-" plus a
                    // four-digit year; "5-3-" plus a year throws FormatException, which is caught
                    // and reported as responseCode "0".
                    start = DateTime.ParseExact(objStoreMasterBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    end = DateTime.ParseExact(objStoreMasterBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    // The parsed dates are reordered to year-month-day text and sent as strings,
                    // not as date-typed parameters.
                    spMessStoreMaster.Add("@FromDate", DbType.String, start.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spMessStoreMaster.Add("@ToDate", DbType.String, end.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objStoreMasterBO.Action.ToLower() == "getbycategory")
                {
                    spMessStoreMaster.Add("@BranchId", DbType.Int32, objStoreMasterBO.BranchId, ParameterDirection.Input);
                    spMessStoreMaster.Add("@CategoryId", DbType.Int32, objStoreMasterBO.CategoryId, ParameterDirection.Input);
                    spMessStoreMaster.Add("@CategoryIdList", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStoreMasterBO.Action.ToLower()== "getbylist")
                {
                    spMessStoreMaster.Add("@BranchId", DbType.Int32, objStoreMasterBO.BranchId, ParameterDirection.Input);
                    // The category list goes through unchanged as a single string parameter, and
                    // CategoryId is left null.
                    spMessStoreMaster.Add("@CategoryIdList", DbType.String, objStoreMasterBO.CategoryIdList, ParameterDirection.Input);
                    spMessStoreMaster.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStoreMasterBO.Action.ToLower() == "getbyitem")
                {
                    // Both CategoryId and ItemId are sent, so the item is named together with its
                    // category.
                    spMessStoreMaster.Add("@BranchId", DbType.Int32, objStoreMasterBO.BranchId, ParameterDirection.Input);
                    spMessStoreMaster.Add("@CategoryId", DbType.Int32, objStoreMasterBO.CategoryId, ParameterDirection.Input);
                    spMessStoreMaster.Add("@CategoryIdList", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@ItemId", DbType.Int32, objStoreMasterBO.ItemId, ParameterDirection.Input);
                    spMessStoreMaster.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStoreMasterBO.Action.ToLower() == "getreport")
                {
                    spMessStoreMaster.Add("@BranchId", DbType.Int32, objStoreMasterBO.BranchId, ParameterDirection.Input);
                    spMessStoreMaster.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@CategoryIdList", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    start = DateTime.ParseExact(objStoreMasterBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    end = DateTime.ParseExact(objStoreMasterBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    spMessStoreMaster.Add("@FromDate", DbType.String, start.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spMessStoreMaster.Add("@ToDate", DbType.String, end.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objStoreMasterBO.Action.ToLower() == "getcurrentstock")
                {
                    // Only the branch is sent, with no category, item or date filter.
                    spMessStoreMaster.Add("@BranchId", DbType.Int32, objStoreMasterBO.BranchId, ParameterDirection.Input);
                    spMessStoreMaster.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@CategoryIdList", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@ItemId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessStoreMaster.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // These output parameters are read back only after ExecuteDataSet returns.
                spMessStoreMaster.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spMessStoreMaster.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GetStoreData", dsMessStoreMaster, arrTablesMessStoreMaster, spMessStoreMaster);

                // Convert.ToString makes responseCode text, so the numeric @Rcode reaches the
                // caller as a string.
                string Rcode = Convert.ToString((spMessStoreMaster.GetOutputParamValue("@Rcode")));
                string Rmessage = Convert.ToString((spMessStoreMaster.GetOutputParamValue("@Rmessage")));

                List<StoreMasterBO> storeMasterBOList = new List<StoreMasterBO>();
                // The property gets the list reference before the loop fills it, so it ends up
                // with the same rows as responseObject.
                objStoreMasterBOList = storeMasterBOList;
                if (dsMessStoreMaster != null)
                {
                    // A result with zero rows takes the else branch, where Rcode and Rmessage are
                    // not used.
                    if (dsMessStoreMaster.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsMessStoreMaster.Tables[0].Rows)
                        {
                            storeMasterBOList.Add(new StoreMasterBO()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                MessId = Convert.ToInt32(dr["MessId"]),
                                MessName = Convert.ToString(dr["MessName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                ItemId = Convert.ToInt32(dr["ItemId"]),
                                ItemName = Convert.ToString(dr["ItemName"]),
                                MinValue = Convert.ToString(dr["MinValue"]),
                                UnitId = Convert.ToInt32(dr["UnitId"]),
                                UnitName = Convert.ToString(dr["UnitName"]),
                                StockIn = Convert.ToDouble(dr["StockIn"]),
                                StockOut = Convert.ToDouble(dr["StockOut"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UpdateDate = Convert.ToString(dr["UpdateDate"])
                            });
                        }
                        objResponseMessStoreMasterBO.responseObject = storeMasterBOList;
                        objResponseMessStoreMasterBO.responseCode = Rcode;
                        // RecordCount is the table's row count, which equals the number of items
                        // in responseObject.
                        objResponseMessStoreMasterBO.RecordCount = dsMessStoreMaster.Tables[0].Rows.Count;
                        objResponseMessStoreMasterBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        // This branch does not assign responseCode, so it keeps the value
                        // ResponseStoreMasterBO starts with.
                        objResponseMessStoreMasterBO.responseMessage = "Record not exist in database";
                        objResponseMessStoreMasterBO.RecordCount = 0;
                    }
                }
                else
                {
                    objResponseMessStoreMasterBO.responseMessage = "Record not exist in database";
                    objResponseMessStoreMasterBO.RecordCount = 0;
                    objResponseMessStoreMasterBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves responseObject unset and reports code "0" with the
                // exception's own message.
                objResponseMessStoreMasterBO.responseCode = "0";
                objResponseMessStoreMasterBO.responseMessage = ex.Message;
                objResponseMessStoreMasterBO.RecordCount = 0;
            }
            return objResponseMessStoreMasterBO;
        }
    }
}
