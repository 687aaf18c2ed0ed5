/*
 * Runs fee-month, salary-month, fee-cycle, bulk-challan, bill-cancellation and receipt operations
 * as SQL Server stored procedure calls, and wraps each result in a ResponseFeeMonthMasterBO. Every
 * public operation follows the same path. It reads the connection string from the "Setting"
 * hashtable in application state, copies fields of the incoming FeeMonthMasterBO into
 * SpParameters, and runs one procedure into a DataSet through CommandExecutor. It then reads the
 * @Rcode and @Rmessage output values. The month-master lookups map rows into FeeMonthMasterList
 * objects; the other operations serialize whole result tables into JSON strings on dtasstring
 * fields. Any exception is caught and reported as response code "0" with the exception message.
 * Callers share one instance through _getInstance, and several operations reset the shared
 * objFeeMonthMasterList property.
 */
#region Using Directives
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net.Http.Headers;
using System.Web;
#endregion

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Stateless apart from the shared objFeeMonthMasterList property, so the operations can be
    /// called in any order; each one builds its own executor, parameters and DataSet per call.
    /// </summary>
    public class FeeMonthMaster
    {
        #region Global Variables
        /// <summary>
        /// Backing store for the lazily created shared instance returned by _getInstance; it stays
        /// null until that getter is first read.
        /// </summary>
        private static FeeMonthMaster feeMonthMaster;
        /// <summary>
        /// Shared by every caller of the single instance; most operations replace it with a new
        /// empty list on each call, while the two month-master lookups build a local list of the
        /// same name and leave this property untouched.
        /// </summary>
        public List<FeeMonthMasterList> objFeeMonthMasterList { get; set; }
        #endregion

        #region Public Class
        /// <summary>
        /// Creates the instance on first access and returns the same object on every later access,
        /// so state stored on it, such as objFeeMonthMasterList, is seen by all callers.
        /// </summary>
        public static FeeMonthMaster _getInstance
        {
            get
            {
                // The null test is the only guard, so creation happens once the field has been
                // assigned; later reads skip construction.
                if (feeMonthMaster == null)
                {
                    feeMonthMaster = new FeeMonthMaster();
                }
                return feeMonthMaster;
            }
        }
        #endregion
        #region Public Method
        /// <summary>
        /// Returns the client address for the current web request, preferring the first
        /// X-Forwarded-For entry over the socket address. It needs HttpContext.Current; outside a
        /// request, context is null and the Request access throws.
        /// </summary>
        public static string GetIPAddress()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            // The forwarded header may list several hops separated by commas, with the originating
            // client first.
            string ipAddress = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];

            if (!string.IsNullOrEmpty(ipAddress))
            {
                // For a non-empty header such as "a, b", Split yields {"a", " b"}, so "a" is
                // returned. Only the first entry is kept, and it is returned as found without
                // trimming.
                string[] addresses = ipAddress.Split(',');
                if (addresses.Length != 0)
                {
                    return addresses[0];
                }
            }

            // Used when the forwarded header is absent or empty; REMOTE_ADDR is the address of the
            // directly connected peer.
            return context.Request.ServerVariables["REMOTE_ADDR"];
        }
        #endregion
        /// <summary>
        /// Turns null, empty or whitespace-only text into DBNull.Value so the procedure receives
        /// SQL NULL rather than an empty string; any other text passes through unchanged, e.g. " "
        /// gives DBNull and "Jan" gives "Jan".
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Collapses a nullable int to a plain value for table-valued rows and parameters: null
        /// gives defaultValue (0 unless overridden), and 7 gives 7.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value.GetValueOrDefault(defaultValue);
        }
        /// <summary>
        /// Reads a column as text without throwing on schema drift: a missing column or a DBNull
        /// cell both yield string.Empty, otherwise the cell is converted with Convert.ToString.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) &&
                   dr[columnName] != DBNull.Value
                ? Convert.ToString(dr[columnName])
                : string.Empty;
        }

        /// <summary>
        /// Reads a column as an int: a missing column or DBNull yields 0. A text cell such as "12"
        /// converts to 12, but non-numeric text makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) &&
                   dr[columnName] != DBNull.Value
                ? Convert.ToInt32(dr[columnName])
                : 0;
        }

        #region Save Update and Get Fee Month Master
        /// <summary>
        /// Handles save, get and delete of a branch's fee months through one procedure selected by
        /// Action. The result carries the returned rows as FeeMonthMasterList items wrapped in a
        /// single FeeMonthMasterBO. An empty result gives code "0" and a fixed "Record not exist"
        /// message.
        /// </summary>
        public  ResponseFeeMonthMasterBO SaveUpdateGetFeeMonthMaster(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                // The application-state "Setting" entry must be a Hashtable holding a
                // "ConnectionString" string; if it is absent, the cast or lookup throws and the
                // catch block reports code "0".
                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Fee MonthMaster" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                // Action is sent unchanged, in its original casing, even though the branches below
                // compare it case-insensitively; the procedure itself decides how to treat the
                // text.
                objParam.Add("@Action", DbType.String, objFeeMonthMasterBO.Action, ParameterDirection.Input);
                string months = "";
                int branchId = 0;
                int monthOrder = 0;
                int monthValue = 0;
                // ToLower makes "Save", "SAVE" and "save" equivalent; a null Action throws
                // NullReferenceException here, which ends in the catch block. An Action matching
                // none of the three branches sends only @Action and the two output parameters.
                if(objFeeMonthMasterBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the locals, so only the last list entry's values reach
                    // the procedure; with an empty list, the defaults 0, 0, "" and 0 are sent.
                    foreach (FeeMonthMasterList objBank in objFeeMonthMasterBO.feeMonthMasterList)
                    {
                         branchId = objBank.BranchId;
                         monthOrder = objBank.MonthOrder;
                         months = objBank.Months;
                        monthValue = objBank.MonthValue;
                    }
                    objParam.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    objParam.Add("@MonthOrder", DbType.Int32, monthOrder, ParameterDirection.Input);
                    objParam.Add("@Months", DbType.String, months, ParameterDirection.Input);
                    // MonthValue is an int here but is declared to the procedure as a string-typed
                    // parameter.
                    objParam.Add("@MonthValue", DbType.String, monthValue, ParameterDirection.Input);

                }
               else if (objFeeMonthMasterBO.Action.ToLower() == "get")
                {
                    // A get needs only the branch, so the loop keeps the BranchId of the last
                    // entry (0 for an empty list) and the other month parameters are sent as SQL
                    // NULL.
                    foreach (FeeMonthMasterList objBank in objFeeMonthMasterBO.feeMonthMasterList)
                    {
                        branchId = objBank.BranchId;
                    }
                    objParam.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    // The three month parameters are still declared with DBNull values so the
                    // procedure receives the same parameter set for every action.
                    objParam.Add("@MonthOrder", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Months", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@MonthValue", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objFeeMonthMasterBO.Action.ToLower() == "delete")
                {
                    // A delete identifies the row by branch and MonthValue, both taken from the
                    // last list entry; MonthOrder and Months are sent as NULL.
                    foreach (FeeMonthMasterList objBank in objFeeMonthMasterBO.feeMonthMasterList)
                    {
                       branchId = objBank.BranchId;                  
                        monthValue = objBank.MonthValue;
                    }
                    objParam.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    objParam.Add("@MonthOrder", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Months", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@MonthValue", DbType.String, monthValue, ParameterDirection.Input);
                }

                // Output parameters are filled by the procedure and read back only after
                // ExecuteDataSet returns; the 0 and "" values are placeholders for the
                // declaration.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the procedure and fills dataSet with its result sets, together with the
                // table-name array.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetFeeMonthMaster", dataSet, tblNames, objParam);
                // Convert.ToString turns a null or DBNull output value into an empty string, so
                // responseCode is never null here.
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                // This local shadows the objFeeMonthMasterList property, so the rows built below
                // go only into the response and the shared property is not changed.
                List<FeeMonthMasterList> objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    // Assumes the procedure returned at least one result set; if it returned none,
                    // Tables[0] throws and the catch block reports code "0" with that message.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow Row in dataSet.Tables[0].Rows)
                        {
                            // Each row must carry BranchId, MonthOrder, Months and MonthValue; a
                            // missing column throws ArgumentException, and a DBNull in an int
                            // column makes Convert.ToInt32 throw InvalidCastException.
                            objFeeMonthMasterList.Add(new FeeMonthMasterList()
                            {
                                BranchId = Convert.ToInt32(Row["BranchId"]),
                                MonthOrder = Convert.ToInt32(Row["MonthOrder"]),
                                Months = Convert.ToString(Row["Months"]),
                                MonthValue = Convert.ToInt32(Row["MonthValue"])
                            });
                        }

                        // The response object is a list holding exactly one FeeMonthMasterBO,
                        // whose feeMonthMasterList carries every mapped row.
                        List<FeeMonthMasterBO> bankMasterBOs = new List<FeeMonthMasterBO>();
                        bankMasterBOs.Add(new FeeMonthMasterBO()
                        {
                            feeMonthMasterList = objFeeMonthMasterList
                        });

                        objResult.responseCode = responseCode;
                        objResult.responseMessage = responseMessage;
                        // RecordCount equals the number of rows in the first result set, e.g. 12
                        // rows for a full year of months gives 12.
                        objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                        objResult.responseObject = bankMasterBOs;
                    }
                    else
                    {
                        // On an empty result, whatever @Rcode and @Rmessage the procedure set are
                        // replaced by code "0" and this fixed message, and responseObject is left
                        // unset.
                        objResult.responseMessage = "Record not exist in database";
                        objResult.RecordCount = 0;
                        objResult.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();
                // Any failure, including a bad Action, missing configuration or a conversion
                // error, surfaces only as code "0" plus the exception message, never as a thrown
                // exception.
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region Insert Fee Cycle Master
        public ResponseFeeMonthMasterBO InsertFeeCycleMaster(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                string resultJSON = string.Empty;
                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Fee Cycle Master" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                // Values come straight from the request object with no validation here; range and
                // duplicate checks are left to the procedure.
                objParam.Add("@SchoolId", DbType.Int32, objFeeMonthMasterBO.SchoolId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objFeeMonthMasterBO.BranchId, ParameterDirection.Input);
                objParam.Add("@Name", DbType.String, objFeeMonthMasterBO.FeeCycleName, ParameterDirection.Input);
                objParam.Add("@Type", DbType.String, objFeeMonthMasterBO.FeeCycleType, ParameterDirection.Input);
                objParam.Add("@Months", DbType.String, objFeeMonthMasterBO.Months, ParameterDirection.Input);
                objParam.Add("@CreatedBy", DbType.Int32, objFeeMonthMasterBO.CreatedBy, ParameterDirection.Input);
                // Records the caller's address using the CommonMethods helper rather than this
                // class's own GetIPAddress.
                objParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @FeeCycleDate is declared only when a date is supplied; with null or empty
                // input, the parameter is omitted entirely, so the procedure falls back to its own
                // default for it.
                if (!string.IsNullOrEmpty(objFeeMonthMasterBO.FeeCycleDate))                
                {
                    // Input must match dd-MM-yyyy exactly, with two-digit day and month and a
                    // four-digit year; the value is re-emitted as yyyy-MM-dd text. Any other shape
                    // throws FormatException, which ends in the catch block with code "0".
                    DateTime parsedDate = DateTime.ParseExact(objFeeMonthMasterBO.FeeCycleDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objParam.Add("@FeeCycleDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                // Output parameters are declared after the optional date so they are present
                // whether or not the date was added.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                
                // The same table-name array as the lookup methods is passed; the procedure's first
                // result set becomes Tables[0].
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.InsertFeeCycleMaster", dataSet, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                // Replaces the shared property with a new empty list; nothing in this method fills
                // it afterwards.
                objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    // When the first table is empty, resultJSON stays string.Empty rather than an
                    // empty JSON array, so consumers must handle both "" and "[...]".
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of objects, one per row, keyed
                        // by column name.
                        resultJSON = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }                   

                    // Unlike the month-master lookups, a response object is built even when no
                    // rows came back, carrying the empty string.
                    List<FeeMonthMasterBO> feeCycleMasterBOs = new List<FeeMonthMasterBO>();
                    feeCycleMasterBOs.Add(new FeeMonthMasterBO()
                    {
                        dtasstring = resultJSON
                    });

                    objResult.responseCode = responseCode;
                    objResult.responseMessage = responseMessage;
                    // RecordCount counts only the first result set's rows; other result sets are
                    // ignored.
                    objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResult.responseObject = feeCycleMasterBOs;
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();               
                // Failures are flattened to code "0" and the exception text.
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region Get Fee Cycle Master
        /// <summary>
        /// Fetches fee cycles by cycle id, branch and Action, returning the first result table as
        /// JSON in dtasstring with the procedure's code and message.
        /// </summary>
        public ResponseFeeMonthMasterBO GetFeeCycleMaster(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                string resultJSON = string.Empty;
                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Fee Cycle Master" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                // CycleMasterId and BranchId are passed as given, so filtering behaviour for 0
                // values depends on the procedure.
                objParam.Add("@CycleMasterId", DbType.Int32, objFeeMonthMasterBO.CycleMasterId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objFeeMonthMasterBO.BranchId, ParameterDirection.Input);
                // Action is passed through without a case check; unlike
                // SaveUpdateGetFeeMonthMaster, this method does no branching on it.
                objParam.Add("@Action", DbType.String, objFeeMonthMasterBO.Action, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Output values are only valid after this call returns, which is why they are read
                // on the following lines.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetFeeCycleMaster", dataSet, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    // An empty first table leaves dtasstring as "" while RecordCount becomes 0.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        resultJSON = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<FeeMonthMasterBO> feeCycleMasterBOs = new List<FeeMonthMasterBO>();
                    feeCycleMasterBOs.Add(new FeeMonthMasterBO()
                    {
                        dtasstring = resultJSON
                    });

                    // The code and message reported are the procedure's own, even when no rows
                    // were returned.
                    objResult.responseCode = responseCode;
                    objResult.responseMessage = responseMessage;
                    objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResult.responseObject = feeCycleMasterBOs;
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region Delete Fee Cycle Master ID
        /// <summary>
        /// Deletes a fee cycle by id within a branch, recording who acted, and returns the
        /// procedure's code, message and any first-table rows as JSON.
        /// </summary>
        public ResponseFeeMonthMasterBO DeleteFeeCycleMasterId(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                string resultJSON = string.Empty;
                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Fee Cycle Master" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                // The cycle to delete is picked by CycleMasterId together with BranchId.
                objParam.Add("@CycleMasterId", DbType.Int32, objFeeMonthMasterBO.CycleMasterId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objFeeMonthMasterBO.BranchId, ParameterDirection.Input);
                // CreatedBy identifies the acting user for the delete; no IP address is sent for
                // this operation.
                objParam.Add("@CreatedBy", DbType.Int32, objFeeMonthMasterBO.CreatedBy, ParameterDirection.Input);               
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Procedure name casing differs from its siblings; SQL Server resolves the name
                // under the database's collation rules.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.deleteRecordFeeCycle", dataSet, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    // A delete may return no rows; the result is then "" in dtasstring and
                    // RecordCount 0, with the outcome conveyed by @Rcode and @Rmessage.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        resultJSON = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<FeeMonthMasterBO> feeCycleMasterBOs = new List<FeeMonthMasterBO>();
                    feeCycleMasterBOs.Add(new FeeMonthMasterBO()
                    {
                        dtasstring = resultJSON
                    });

                    // Response fields are set only inside the dataset branch; in the catch path,
                    // only code and message are set.
                    objResult.responseCode = responseCode;
                    objResult.responseMessage = responseMessage;
                    objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResult.responseObject = feeCycleMasterBOs;
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();

                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region Edit Fee Cycle Master
        /// <summary>
        /// Updates an existing fee cycle with the same fields as InsertFeeCycleMaster plus
        /// CycleMasterId to select the row, and returns the same JSON-wrapped response shape.
        /// </summary>
        public ResponseFeeMonthMasterBO EditFeeCycleMaster(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                string resultJSON = string.Empty;
                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Fee Cycle Master" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                // CycleMasterId selects the record; the remaining inputs supply the new values.
                objParam.Add("@CycleMasterId", DbType.Int32, objFeeMonthMasterBO.CycleMasterId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objFeeMonthMasterBO.BranchId, ParameterDirection.Input);
                objParam.Add("@Name", DbType.String, objFeeMonthMasterBO.FeeCycleName, ParameterDirection.Input);
                objParam.Add("@Type", DbType.String, objFeeMonthMasterBO.FeeCycleType, ParameterDirection.Input);
                objParam.Add("@Months", DbType.String, objFeeMonthMasterBO.Months, ParameterDirection.Input);
                objParam.Add("@CreatedBy", DbType.Int32, objFeeMonthMasterBO.CreatedBy, ParameterDirection.Input);
                objParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // As with insert, an empty date omits @FeeCycleDate rather than sending NULL.
                if (!string.IsNullOrEmpty(objFeeMonthMasterBO.FeeCycleDate))                
                {
                    // dd-MM-yyyy input is rewritten as yyyy-MM-dd, so day and year swap ends; any
                    // other layout throws FormatException and is reported as code "0".
                    DateTime parsedDate = DateTime.ParseExact(objFeeMonthMasterBO.FeeCycleDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objParam.Add("@FeeCycleDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }


                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The optional date parameter means the procedure sees either nine or ten
                // parameters depending on input.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.EditFeeCycleMaster", dataSet, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        resultJSON = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<FeeMonthMasterBO> feeCycleMasterBOs = new List<FeeMonthMasterBO>();
                    feeCycleMasterBOs.Add(new FeeMonthMasterBO()
                    {
                        dtasstring = resultJSON
                    });

                    objResult.responseCode = responseCode;
                    objResult.responseMessage = responseMessage;
                    objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResult.responseObject = feeCycleMasterBOs;
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region Generate Bulk Challan
        /// <summary>
        /// Generates challans for a set of students in a class, section and fee cycle by sending
        /// their ids as a table-valued parameter, and returns the first result table as JSON.
        /// </summary>
        public ResponseFeeMonthMasterBO GenerateBulkChallan(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                string resultJSON = string.Empty;
                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Fee Cycle Master" };


                // A one-column table whose column type defaults to string, since no type is given;
                // the server-side table type receives the values by column position.
                DataTable studentIdBulkTable = new DataTable();
                studentIdBulkTable.Columns.Add("studentId");

                // One row per entry in StudentIdListBulk, in list order; a null list throws
                // NullReferenceException here, and an empty list sends an empty table.
                foreach (var student in objFeeMonthMasterBO.StudentIdListBulk)
                {
                    studentIdBulkTable.Rows.Add(student.studentId);
                }
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                // Structured parameters carry a whole DataTable, so this needs the SQL-specific
                // AddSQL rather than Add.
                objParam.AddSQL("@studentIdBulk", SqlDbType.Structured, studentIdBulkTable, ParameterDirection.Input);
                objParam.Add("@ClassId", DbType.Int32, objFeeMonthMasterBO.ClassId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objFeeMonthMasterBO.BranchId, ParameterDirection.Input);
                objParam.Add("@SectionId", DbType.Int32, objFeeMonthMasterBO.SectionId, ParameterDirection.Input);
                // The request's CycleMasterId is sent under the name @FeeCycleId.
                objParam.Add("@FeeCycleId", DbType.Int32, objFeeMonthMasterBO.CycleMasterId, ParameterDirection.Input);
                objParam.Add("@CreatedBy", DbType.Int32, objFeeMonthMasterBO.CreatedBy, ParameterDirection.Input);
                objParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // Here the same FeeCycleDate input feeds @PaidDate, and it is omitted when empty.
                if (!string.IsNullOrEmpty(objFeeMonthMasterBO.FeeCycleDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objFeeMonthMasterBO.FeeCycleDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // Date text is re-emitted in yyyy-MM-dd form after exact dd-MM-yyyy parsing.
                    objParam.Add("@PaidDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // All students in the table are handled by this single procedure call.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GenerateBulkChallan", dataSet, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Rows returned by the procedure are serialized as a JSON array of
                        // objects.
                        resultJSON = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<FeeMonthMasterBO> feeCycleMasterBOs = new List<FeeMonthMasterBO>();
                    feeCycleMasterBOs.Add(new FeeMonthMasterBO()
                    {
                        dtasstring = resultJSON
                    });

                    objResult.responseCode = responseCode;
                    objResult.responseMessage = responseMessage;
                    objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResult.responseObject = feeCycleMasterBOs;
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region Get Student Generate Bill
        /// <summary>
        /// Lists students for a class, section, branch and fee cycle from the bill-generation
        /// procedure; the rows come back as JSON in dtasstring.
        /// </summary>
        public ResponseFeeMonthMasterBO GetStudentGenerateBill(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                string resultJSON = string.Empty;
                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Fee Cycle Master" };
                DataTable studentIdBulkTable = new DataTable();

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@ClassId", DbType.Int32, objFeeMonthMasterBO.ClassId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objFeeMonthMasterBO.BranchId, ParameterDirection.Input);
                objParam.Add("@SectionId", DbType.Int32, objFeeMonthMasterBO.SectionId, ParameterDirection.Input);
                // CycleMasterId is again mapped to @FeeCycleId.
                objParam.Add("@FeeCycleId", DbType.Int32, objFeeMonthMasterBO.CycleMasterId, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // A read-only call with no table-valued input; only the four filter values and two
                // outputs are declared.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetStudentGenerateBill", dataSet, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    // An empty result leaves dtasstring as "" but still returns the procedure's
                    // code and message.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        resultJSON = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<FeeMonthMasterBO> feeCycleMasterBOs = new List<FeeMonthMasterBO>();
                    feeCycleMasterBOs.Add(new FeeMonthMasterBO()
                    {
                        dtasstring = resultJSON
                    });

                    objResult.responseCode = responseCode;
                    objResult.responseMessage = responseMessage;
                    objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResult.responseObject = feeCycleMasterBOs;
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region Cancel Bill
        /// <summary>
        /// Cancels bills identified by student and receipt pairs, with a remark and the acting
        /// user, and returns the procedure's code, message and any first-table rows as JSON.
        /// </summary>
        public ResponseFeeMonthMasterBO CancelBill(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                string resultJSON = string.Empty;
                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Fee Cycle Master" };


                // Two string-typed columns, studentId then receiptNo; their order must match the
                // server-side table type because structured rows are mapped by position.
                DataTable selectedListTable = new DataTable();
                selectedListTable.Columns.Add("studentId");
                selectedListTable.Columns.Add("receiptNo");

                // Each selectedList entry becomes one row, e.g. student 15 with receipt 301 gives
                // the row ("15", "301"); a null list throws and is reported as code "0".
                foreach (var student in objFeeMonthMasterBO.selectedList)
                {
                    selectedListTable.Rows.Add(student.studentId, student.receiptNo);
                }
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                // The whole set of pairs is sent in one structured parameter, so the procedure
                // handles every listed bill in a single call.
                objParam.AddSQL("@selectedList", SqlDbType.Structured, selectedListTable, ParameterDirection.Input);
                objParam.Add("@ClassId", DbType.Int32, objFeeMonthMasterBO.ClassId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objFeeMonthMasterBO.BranchId, ParameterDirection.Input);
                objParam.Add("@SectionId", DbType.Int32, objFeeMonthMasterBO.SectionId, ParameterDirection.Input);
                // Remarks is passed as given, including null.
                objParam.Add("@Remarks", DbType.String, objFeeMonthMasterBO.Remarks, ParameterDirection.Input);
                objParam.Add("@CreatedBy", DbType.Int32, objFeeMonthMasterBO.CreatedBy, ParameterDirection.Input);
                objParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Code and message describe the whole batch, not each receipt.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.CancelBill", dataSet, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        resultJSON = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<FeeMonthMasterBO> feeCycleMasterBOs = new List<FeeMonthMasterBO>();
                    feeCycleMasterBOs.Add(new FeeMonthMasterBO()
                    {
                        dtasstring = resultJSON
                    });

                    objResult.responseCode = responseCode;
                    objResult.responseMessage = responseMessage;
                    objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResult.responseObject = feeCycleMasterBOs;
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region Get Student Cancel Bill
        /// <summary>
        /// Lists bills eligible for cancellation for a class, section, branch and fee cycle,
        /// returned as JSON in dtasstring.
        /// </summary>
        public ResponseFeeMonthMasterBO GetStudentCancelBill(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                string resultJSON = string.Empty;
                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Fee Cycle Master" };
                DataTable studentIdBulkTable = new DataTable();

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@ClassId", DbType.Int32, objFeeMonthMasterBO.ClassId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objFeeMonthMasterBO.BranchId, ParameterDirection.Input);
                objParam.Add("@SectionId", DbType.Int32, objFeeMonthMasterBO.SectionId, ParameterDirection.Input);
                objParam.Add("@FeeCycleId", DbType.Int32, objFeeMonthMasterBO.CycleMasterId, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Same filter parameters as GetStudentGenerateBill, but a different procedure.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetStudentCancelBill", dataSet, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        resultJSON = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<FeeMonthMasterBO> feeCycleMasterBOs = new List<FeeMonthMasterBO>();
                    feeCycleMasterBOs.Add(new FeeMonthMasterBO()
                    {
                        dtasstring = resultJSON
                    });

                    objResult.responseCode = responseCode;
                    objResult.responseMessage = responseMessage;
                    objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResult.responseObject = feeCycleMasterBOs;
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region Get Fee Bill Receipt
        /// <summary>
        /// Builds a receipt for one student and receipt number from three result sets: student
        /// details, bill lines and totals. Each set goes into dtasstring, dtasstring1 and
        /// dtasstring2 respectively.
        /// </summary>
        public ResponseFeeMonthMasterBO GetFeeBillReceipt(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                string resultJSON = string.Empty;
                string resultJSON1 = string.Empty;
                string resultJSON2 = string.Empty;

                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Three names for the three result sets the procedure is expected to return.
                string[] tblNames = { "Student Details", "Bill Details", "Bill Total" };
                DataTable studentIdBulkTable = new DataTable();

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@StudentId", DbType.Int32, objFeeMonthMasterBO.StudentId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objFeeMonthMasterBO.BranchId, ParameterDirection.Input);
                // ReceiptNo is declared as a 32-bit integer, so the request value must fit that
                // range.
                objParam.Add("@ReceiptNo", DbType.Int32, objFeeMonthMasterBO.ReceiptNo, ParameterDirection.Input);
                objParam.Add("@Action", DbType.String, objFeeMonthMasterBO.Action, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Uses a bracketed, schema-qualified name; the brackets behave the same as the
                // unbracketed form used elsewhere.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[GetFeeBillReceipt]", dataSet, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    // Each table is serialized only when it has rows, so any of the three strings
                    // can be "". The procedure must return all three result sets, or indexing
                    // Tables[1] or Tables[2] throws and the catch block reports code "0".
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        resultJSON = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        resultJSON1 = JsonConvert.SerializeObject(dataSet.Tables[1]);
                    }
                    if (dataSet.Tables[2].Rows.Count > 0)
                    {
                        resultJSON2 = JsonConvert.SerializeObject(dataSet.Tables[2]);
                    }

                    List<FeeMonthMasterBO> feeCycleMasterBOs = new List<FeeMonthMasterBO>();
                    // The three JSON strings travel together on one FeeMonthMasterBO in the
                    // response list.
                    feeCycleMasterBOs.Add(new FeeMonthMasterBO()
                    {
                        dtasstring = resultJSON,
                        dtasstring1 = resultJSON1,
                         dtasstring2 = resultJSON2
                    });

                    objResult.responseCode = responseCode;
                    objResult.responseMessage = responseMessage;
                    // RecordCount reflects only the student-details table, not the bill lines.
                    objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResult.responseObject = feeCycleMasterBOs;
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region Get Fee Bill Receipt Multi
        /// <summary>
        /// Produces receipts for several student and receipt pairs at once, returning the same
        /// three JSON strings as GetFeeBillReceipt in one combined set.
        /// </summary>
        public ResponseFeeMonthMasterBO GetFeeBillReceiptMulti(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                string resultJSON = string.Empty;
                string resultJSON1 = string.Empty;
                string resultJSON2 = string.Empty;

                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Student Details", "Bill Details", "Bill Total" };
              

                
                // Same two-column layout as CancelBill, and the column order must match the
                // procedure's table type.
                DataTable selectedListTable = new DataTable();
                selectedListTable.Columns.Add("studentId");
                selectedListTable.Columns.Add("receiptNo");

                foreach (var student in objFeeMonthMasterBO.selectedList)
                {
                    selectedListTable.Rows.Add(student.studentId, student.receiptNo);
                }
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                // The pairs are passed as one structured parameter; only the branch accompanies
                // them as a filter.
                objParam.AddSQL("@selectedList", SqlDbType.Structured, selectedListTable, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objFeeMonthMasterBO.BranchId, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Expected to return the same three result sets as the single-receipt procedure.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[GetFeeBillReceiptMulti]", dataSet, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    // Each of the three tables is serialized only when non-empty and must exist,
                    // or the index access throws into the catch block.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        resultJSON = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        resultJSON1 = JsonConvert.SerializeObject(dataSet.Tables[1]);
                    }
                    if (dataSet.Tables[2].Rows.Count > 0)
                    {
                        resultJSON2 = JsonConvert.SerializeObject(dataSet.Tables[2]);
                    }

                    List<FeeMonthMasterBO> feeCycleMasterBOs = new List<FeeMonthMasterBO>();
                    feeCycleMasterBOs.Add(new FeeMonthMasterBO()
                    {
                        dtasstring = resultJSON,
                        dtasstring1 = resultJSON1,
                        dtasstring2 = resultJSON2
                    });

                    objResult.responseCode = responseCode;
                    objResult.responseMessage = responseMessage;
                    // The count covers only the first table, whichever rows it holds for the
                    // selected students.
                    objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResult.responseObject = feeCycleMasterBOs;
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region  Get Salary Month Master  
        /// <summary>
        /// Fetches a branch's salary months through the salary procedure and maps rows into
        /// FeeMonthMasterList items, with the same empty-result handling as
        /// SaveUpdateGetFeeMonthMaster.
        /// </summary>
        public ResponseFeeMonthMasterBO GetSalaryMonthMaster(FeeMonthMasterBO objFeeMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                DataTable datatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();

                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Salary MonthMaster" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                // Action is forwarded without any branching in this method.
                objParam.Add("@Action", DbType.String, objFeeMonthMasterBO.Action, ParameterDirection.Input);
                int branchId = 0;
                // Only the last list entry's BranchId is used; an empty list sends 0, and a null
                // list throws into the catch block.
                foreach (FeeMonthMasterList objBank in objFeeMonthMasterBO.feeMonthMasterList)
                {
                    branchId = objBank.BranchId;
                }
                objParam.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                // The month parameters are always NULL here, since this method only reads.
                objParam.Add("@MonthOrder", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                objParam.Add("@Months", DbType.String, DBNull.Value, ParameterDirection.Input);
                objParam.Add("@MonthValue", DbType.String, DBNull.Value, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure lives in the salary schema but returns the same column set as the
                // fee-month procedure, which the mapping below relies on.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "salary.GetSalaryMonthMaster", dataSet, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                List<FeeMonthMasterList> objFeeMonthMasterList = new List<FeeMonthMasterList>();

                if (dataSet != null)
                {
                    // Assumes a first result set exists; each row needs BranchId, MonthOrder,
                    // Months and MonthValue with non-null ints.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow Row in dataSet.Tables[0].Rows)
                        {
                            objFeeMonthMasterList.Add(new FeeMonthMasterList()
                            {
                                BranchId = Convert.ToInt32(Row["BranchId"]),
                                MonthOrder = Convert.ToInt32(Row["MonthOrder"]),
                                Months = Convert.ToString(Row["Months"]),
                                MonthValue = Convert.ToInt32(Row["MonthValue"])
                            });
                        }

                        List<FeeMonthMasterBO> bankMasterBOs = new List<FeeMonthMasterBO>();
                        bankMasterBOs.Add(new FeeMonthMasterBO()
                        {
                            feeMonthMasterList = objFeeMonthMasterList
                        });

                        objResult.responseCode = responseCode;
                        objResult.responseMessage = responseMessage;
                        objResult.RecordCount = dataSet.Tables[0].Rows.Count;
                        objResult.responseObject = bankMasterBOs;
                    }
                    else
                    {
                        // Empty results override the procedure's code and message with code "0"
                        // and a fixed message, and leave responseObject unset.
                        objResult.responseMessage = "Record not exist in database";
                        objResult.RecordCount = 0;
                        objResult.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace Stack = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;
        }
        #endregion
        #region Save or get or update or delete multiple Fee-month master Month Master
        /// <summary>
        /// Saves, updates, reads or deletes several month rows at once by sending them as one
        /// table-valued parameter together with Action, branch, user and IP. Unlike the other
        /// operations, it guards against a missing result set and always returns a response object.
        /// </summary>
        public ResponseFeeMonthMasterBO SaveGetUpdateMultipleMonthMaster(FeeMonthMasterBO objSaveGetUpdateMultipleMonthMasterBO)
        {
            ResponseFeeMonthMasterBO objResult = new ResponseFeeMonthMasterBO();
            try
            {
                DataSet objDataset = new DataSet();
                DataTable objDatatable = new DataTable();
                Hashtable htOrderDetails = new Hashtable();
                CommandExecutor objCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = { "Multiple Month Master" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                // Column names and types, and their order (MonthOrder, Months, MonthValue, Id),
                // must line up with the server-side table type, because structured rows are mapped
                // by position.
                DataTable OtherDetails = new DataTable();
                OtherDetails.Columns.Add("MonthOrder", typeof(int));
                OtherDetails.Columns.Add("Months", typeof(string));
                OtherDetails.Columns.Add("MonthValue", typeof(int));
                OtherDetails.Columns.Add("Id", typeof(int));
                // One row per OtherDetails entry in list order; an empty list sends an empty
                // table, and a null list throws into the catch block.
                foreach (var item in objSaveGetUpdateMultipleMonthMasterBO.OtherDetails)
                {
                    // Null ints become 0 and blank Months becomes DBNull, so, for example, an
                    // entry with no Id and Months "  " is sent as Id 0 and Months NULL.
                    OtherDetails.Rows.Add(
                    GetIntOrDefault(item.MonthOrder),
                    GetStringOrDbNull(item.Months),
                    GetIntOrDefault(item.MonthValue),
                    GetIntOrDefault(item.Id)
                     );

                }
                objParam.AddSQL("@OtherDetails", SqlDbType.Structured, OtherDetails, ParameterDirection.Input);
                // A blank or whitespace Action reaches the procedure as SQL NULL instead of an
                // empty string.
                objParam.Add("@Action", DbType.String, GetStringOrDbNull(objSaveGetUpdateMultipleMonthMasterBO.Action), ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, GetIntOrDefault(objSaveGetUpdateMultipleMonthMasterBO.BranchId), ParameterDirection.Input);
                objParam.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objSaveGetUpdateMultipleMonthMasterBO.CreatedBy), ParameterDirection.Input);
                // Uses this class's own GetIPAddress, which prefers the first X-Forwarded-For
                // entry over REMOTE_ADDR.
                objParam.Add("@IpAddress", DbType.String, GetIPAddress(), ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Called by its bare name with no schema prefix, so SQL Server resolves it against
                // the caller's default schema and then dbo.
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "MultipleAddUpdateGetFeeMonthMaster", objDataset, tblNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                // Checks Tables.Count before indexing, so a procedure returning no result set
                // yields "" instead of an exception.
                string resultJSON = objDataset.Tables.Count > 0 && objDataset.Tables[0].Rows.Count > 0
                    ? JsonConvert.SerializeObject(objDataset.Tables[0])
                    : string.Empty;
                objResult.responseCode = responseCode;
                objResult.responseMessage = responseMessage;
                // Zero when there is no result set; otherwise the first table's row count.
                objResult.RecordCount = objDataset.Tables.Count > 0 ? objDataset.Tables[0].Rows.Count : 0;
                // Set on every successful call, even with no rows, so callers always get one
                // FeeMonthMasterBO whose dtasstring may be "".
                objResult.responseObject = new List<FeeMonthMasterBO>
                {
                    new FeeMonthMasterBO()
                    {
                        dtasstring = resultJSON
                    }
                };
            }
            catch (Exception ex)
            {
                // Any exception, including a null OtherDetails list or missing configuration, is
                // reported as code "0" and its message.
                StackTrace Stack = new StackTrace();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
            }
            return objResult;

        }
        #endregion
    }
}
