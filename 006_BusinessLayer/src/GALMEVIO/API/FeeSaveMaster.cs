/*
 * Turns fee payments, challans, discount requests and advance-fee operations into SQL Server
 * stored procedure calls, and wraps each outcome in a ResponseFeeSaveMasterBO. Every public method
 * follows the same path. It reads the connection string from the application's "Setting"
 * hashtable, copies the request's lists into DataTables sent as table-valued parameters, and adds
 * scalar inputs plus the @Rmessage and @Rcode outputs. It then runs the procedure and copies those
 * two outputs into the response. Most fee-save methods send the payment fields only when Action is
 * "save" in any letter case, and the advance-fee and approver methods serialize returned tables to
 * JSON strings on FeeSaveMasterBO. Every exception is caught and returned as response code "0"
 * with the exception message, and callers reach one shared instance through _getInstance.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// The methods keep no state between calls. Each call takes its data from the FeeSaveMasterBO
    /// argument and from HttpContext.Current. The public list properties further down live on the
    /// shared instance, so any value stored in them is seen by every caller.
    /// </summary>
    public class FeeSaveMaster
    {
        /// <summary>
        /// Backing field for the shared instance. It stays null until _getInstance is read for the
        /// first time.
        /// </summary>
        private static FeeSaveMaster objectFeeSaveMaster;
        /// <summary>
        /// Creates the instance lazily on the first read and returns that same object on every
        /// later read. The class has no fields that calls change, so callers can share it.
        /// </summary>
        public static FeeSaveMaster _getInstance
        {
            get
            {
                // A null field means nothing has asked for the instance yet. Only the first access
                // reaches the constructor.
                if (objectFeeSaveMaster == null)
                {
                    objectFeeSaveMaster = new FeeSaveMaster();
                }
                return objectFeeSaveMaster;
            }
        }
        /// <summary>
        /// Converts a date given as day-month-year with dashes into a year-month-day string ready
        /// to pass as a parameter value. It returns DBNull.Value for null, empty or whitespace
        /// input, and for any text that does not match the pattern exactly. Unlike the inline
        /// ParseExact calls in the save methods, it never throws. The return type is object, so
        /// either result can be handed straight to a parameter.
        /// </summary>
        object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            // TryParseExact with DateTimeStyles.None needs two-digit day and month, a four-digit
            // year and dashes. A one-digit day, or slashes in place of dashes, fails here and
            // falls through to DBNull rather than raising an exception. InvariantCulture keeps the
            // server's regional settings out of the parse.
            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed))
                return parsed.ToString("yyyy-MM-dd");

            return DBNull.Value;
        }
        /// <summary>
        /// Whitespace-only text counts as absent, so "   " becomes DBNull. Any other value is
        /// returned unchanged, surrounding spaces included, for use as a parameter value that the
        /// database stores as NULL when missing.
        /// </summary>
        object GetStringOrDbNull(string value)
        {
            return !string.IsNullOrWhiteSpace(value) ? value : DBNull.Value;
        }
        /// <summary>
        /// Unwraps a nullable int for a parameter, using defaultValue when it is null.
        /// GetDiscountApproverList and SaveStudentFeeDiscountQueue pass 0, so a missing id and an
        /// explicit 0 reach the procedure as the same value. The result is boxed as object to suit
        /// SpParameters.Add.
        /// </summary>
        object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }

        /// <summary>
        /// Reads a DataRow column as text. It returns an empty string both when the table has no
        /// column of that name and when the cell holds DBNull, so callers cannot tell those cases
        /// from a stored empty string.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            // Checking Columns.Contains first stops the indexer from throwing when a procedure's
            // result set lacks the column. Because of the short-circuit ||, the DBNull test runs
            // only for columns that exist.
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return string.Empty;
            return Convert.ToString(dr[columnName]);
        }

        /// <summary>
        /// Reads a DataRow column as an int, giving 0 for a missing column or DBNull.
        /// Convert.ToInt32 rounds fractional numbers to the nearest even integer, so 2.5 becomes 2
        /// and 3.5 becomes 4. Text that is not a number throws FormatException, and this helper
        /// does not catch it.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return 0;
            return Convert.ToInt32(dr[columnName]);
        }
        public decimal GetDecimalOrDefault(object value)
        {
            return (value != null && value != DBNull.Value) ? Convert.ToDecimal(value) : 0m;
        }
        public ResponseFeeSaveMasterBO FeeSave(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            // Created before the try, so the catch block can fill the same object and the single
            // return at the end always has a response to hand back.
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                // Needs a live ASP.NET request, because HttpContext.Current is null outside one.
                // The resulting NullReferenceException is caught below and turned into a "0"
                // response, so nothing reaches the database.
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // Columns added by name alone are typed as string, so every amount and id travels
                // as text and the database converts it. A structured parameter maps DataTable
                // columns to the SQL table type by position, not by name. This order must
                // therefore match the type's column order exactly.
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                // Name list handed to the executor along with the DataSet. This method never reads
                // the DataSet afterwards, so the result comes only from the output parameters.
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                // @Action is sent before the branch, so the procedure receives it for every action
                // value, not only "save".
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // ToLower makes "Save" and "SAVE" match too. A null Action throws
                // NullReferenceException here and the caller gets code "0". Any other action sends
                // only @Action and the two outputs, and the procedure decides what that means.
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    // A null feeSaveDetailsList throws and aborts the call. An empty list is sent
                    // as a table with no rows.
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        // The values are positional and must follow the column order above. All
                        // columns are strings, so swapping two arguments gives no error and stores
                        // each value in the other's column.
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }
                    // Header-level ids bound as Int32. The detail rows carry their own BranchId
                    // and StudentId, which can differ from these.
                    objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.PaidDate))
                    {
                        // ParseExact throws FormatException for anything not in strict dd-MM-yyyy
                        // form. Because it throws before ExecuteDataSet, a malformed date means
                        // the procedure is never called. The parsed date is sent back as a
                        // yyyy-MM-dd string with DbType.String, and SQL Server converts that text
                        // itself.
                        DateTime parsedPaidDate = DateTime.ParseExact(objFeeSaveMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@PaidDate", DbType.String, parsedPaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@PaidDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.CheqDate))
                    {
                        // Same strict dd-MM-yyyy parse as PaidDate; a malformed cheque date stops
                        // the whole save before any database call.
                        DateTime parsedCheqDate = DateTime.ParseExact(objFeeSaveMasterBO.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@CheqDate", DbType.String, parsedCheqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Optional: pass DBNull if not using cheque
                        objParams.Add("@CheqDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    // Header totals go as DbType.Int32. The same kind of figures in the detail
                    // rows travel as strings, so the procedure receives totals and breakdown in
                    // different types.
                    objParams.Add("@PreviousBalance", DbType.Int32, objFeeSaveMasterBO.PreviousBalance, ParameterDirection.Input);
                    objParams.Add("@GrossPayable", DbType.Int32, objFeeSaveMasterBO.GrossPayable, ParameterDirection.Input);
                    objParams.Add("@Concession", DbType.Int32, objFeeSaveMasterBO.Concession, ParameterDirection.Input);
                    objParams.Add("@DirectDiscount", DbType.Int32, objFeeSaveMasterBO.DirectDiscount, ParameterDirection.Input);
                    objParams.Add("@NetPayable", DbType.Int32, objFeeSaveMasterBO.NetPayable, ParameterDirection.Input);
                    objParams.Add("@Paid", DbType.Int32, objFeeSaveMasterBO.Paid, ParameterDirection.Input);
                    objParams.Add("@CurrentBalance", DbType.Int32, objFeeSaveMasterBO.CurrentBalance, ParameterDirection.Input);
                    objParams.Add("@PaidStatus", DbType.String, objFeeSaveMasterBO.PaidStatus, ParameterDirection.Input);
                    objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                    objParams.Add("@CancelRemarks", DbType.String, objFeeSaveMasterBO.CancelRemarks, ParameterDirection.Input);
                    // CancelDate is passed through as it is with DbType.DateTime, without the
                    // dd-MM-yyyy conversion applied to PaidDate and CheqDate above.
                    objParams.Add("@CancelDate", DbType.DateTime, objFeeSaveMasterBO.CancelDate, ParameterDirection.Input);
                    objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                    objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                    objParams.Add("@ChequeDDCardNo", DbType.String, objFeeSaveMasterBO.ChequeDDCardNo, ParameterDirection.Input);
                    // AddSQL with SqlDbType.Structured is needed because the generic DbType enum
                    // has no table-valued type. The DataTable travels as the @FeeSaveDetails table
                    // parameter.
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    // The IP address is looked up on the server for each call rather than taken
                    // from the request object, so a client cannot supply its own value here.
                    objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // Both outputs are added after the branch, so every action gets them. Their
                // initial "" and 0 are sent with the direction set to output, and the procedure's
                // values are read back after execution.
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Runs Fee.FeeSave with everything collected above. Any SQL error, including a
                // parameter the procedure does not declare, surfaces as an exception caught below.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSave", dataSet, pDSNames, objParams);
                // Convert.ToString turns both null and DBNull into an empty string. If the
                // procedure never sets @Rcode, the response code is "" rather than an exception.
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                // The catch reports failure as "0", the same string an @Rcode of 0 from the
                // procedure would produce.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                // The raw exception message, including any database error text, is passed to the
                // caller as the response message.
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseFeeSaveMasterBO FeeSaveBackDate(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // Same ten positional string columns as FeeSave, matching the detail table type.
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // Only a case-insensitive "save" action fills the detail table and sends the
                // payment fields; other actions pass just @Action and the outputs.
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }
                    objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.PaidDate))
                    {
                        // Strict dd-MM-yyyy parse; a bad value throws before the procedure runs
                        // and comes back as code "0".
                        DateTime parsedPaidDate = DateTime.ParseExact(objFeeSaveMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@PaidDate", DbType.String, parsedPaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@PaidDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.CheqDate))
                    {
                        // Cheque date follows the same strict parse and yyyy-MM-dd re-formatting
                        // as PaidDate.
                        DateTime parsedCheqDate = DateTime.ParseExact(objFeeSaveMasterBO.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@CheqDate", DbType.String, parsedCheqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Optional: pass DBNull if not using cheque
                        objParams.Add("@CheqDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objParams.Add("@PreviousBalance", DbType.Int32, objFeeSaveMasterBO.PreviousBalance, ParameterDirection.Input);
                    objParams.Add("@GrossPayable", DbType.Int32, objFeeSaveMasterBO.GrossPayable, ParameterDirection.Input);
                    objParams.Add("@Concession", DbType.Int32, objFeeSaveMasterBO.Concession, ParameterDirection.Input);
                    objParams.Add("@DirectDiscount", DbType.Int32, objFeeSaveMasterBO.DirectDiscount, ParameterDirection.Input);
                    objParams.Add("@NetPayable", DbType.Int32, objFeeSaveMasterBO.NetPayable, ParameterDirection.Input);
                    objParams.Add("@Paid", DbType.Int32, objFeeSaveMasterBO.Paid, ParameterDirection.Input);
                    objParams.Add("@CurrentBalance", DbType.Int32, objFeeSaveMasterBO.CurrentBalance, ParameterDirection.Input);
                    objParams.Add("@PaidStatus", DbType.String, objFeeSaveMasterBO.PaidStatus, ParameterDirection.Input);
                    objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                    objParams.Add("@CancelRemarks", DbType.String, objFeeSaveMasterBO.CancelRemarks, ParameterDirection.Input);
                    objParams.Add("@CancelDate", DbType.DateTime, objFeeSaveMasterBO.CancelDate, ParameterDirection.Input);
                    objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                    objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                    objParams.Add("@ChequeDDCardNo", DbType.String, objFeeSaveMasterBO.ChequeDDCardNo, ParameterDirection.Input);
                    // The one input that FeeSave does not send. It is passed as given, with no
                    // blank-to-DBNull conversion.
                    objParams.Add("@ManualReceiptNo", DbType.String, objFeeSaveMasterBO.ManualReceiptNo, ParameterDirection.Input);
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // The only other difference from FeeSave: a separate back-date procedure receives
                // the call.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSaveBackDate_Testing26Sep2025", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Identical inputs to FeeSave, sent to Fee.FeeSaveAmerican instead. Keeping the two in
        /// step means editing both parameter lists together.
        /// </summary>
        public ResponseFeeSaveMasterBO FeeSaveAmerican(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // Case-insensitive "save" gate, as in FeeSave; a null Action ends in the catch
                // with code "0".
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }
                    objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.PaidDate))
                    {
                        // Strict dd-MM-yyyy parsing of the paid date; other shapes throw and
                        // nothing is saved.
                        DateTime parsedPaidDate = DateTime.ParseExact(objFeeSaveMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@PaidDate", DbType.String, parsedPaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@PaidDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.CheqDate))
                    {
                        // Cheque date parsing mirrors PaidDate; an empty value goes to the else
                        // branch instead of failing.
                        DateTime parsedCheqDate = DateTime.ParseExact(objFeeSaveMasterBO.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@CheqDate", DbType.String, parsedCheqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Optional: pass DBNull if not using cheque
                        objParams.Add("@CheqDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objParams.Add("@PreviousBalance", DbType.Int32, objFeeSaveMasterBO.PreviousBalance, ParameterDirection.Input);
                    objParams.Add("@GrossPayable", DbType.Int32, objFeeSaveMasterBO.GrossPayable, ParameterDirection.Input);
                    objParams.Add("@Concession", DbType.Int32, objFeeSaveMasterBO.Concession, ParameterDirection.Input);
                    objParams.Add("@DirectDiscount", DbType.Int32, objFeeSaveMasterBO.DirectDiscount, ParameterDirection.Input);
                    objParams.Add("@NetPayable", DbType.Int32, objFeeSaveMasterBO.NetPayable, ParameterDirection.Input);
                    objParams.Add("@Paid", DbType.Int32, objFeeSaveMasterBO.Paid, ParameterDirection.Input);
                    objParams.Add("@CurrentBalance", DbType.Int32, objFeeSaveMasterBO.CurrentBalance, ParameterDirection.Input);
                    objParams.Add("@PaidStatus", DbType.String, objFeeSaveMasterBO.PaidStatus, ParameterDirection.Input);
                    objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                    objParams.Add("@CancelRemarks", DbType.String, objFeeSaveMasterBO.CancelRemarks, ParameterDirection.Input);
                    objParams.Add("@CancelDate", DbType.DateTime, objFeeSaveMasterBO.CancelDate, ParameterDirection.Input);
                    objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                    objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                    objParams.Add("@ChequeDDCardNo", DbType.String, objFeeSaveMasterBO.ChequeDDCardNo, ParameterDirection.Input);
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Only the procedure name separates this method from FeeSave.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSaveAmerican", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseFeeSaveMasterBO FeeSaveWithoutHead(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // Payment fields and both extra inputs are sent only when Action is "save" in any
                // case.
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }
                    objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.PaidDate))
                    {
                        // Strict dd-MM-yyyy parse for the paid date, re-emitted as yyyy-MM-dd
                        // text.
                        DateTime parsedPaidDate = DateTime.ParseExact(objFeeSaveMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@PaidDate", DbType.String, parsedPaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@PaidDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.CheqDate))
                    {
                        // Same strict cheque-date handling as in FeeSave.
                        DateTime parsedCheqDate = DateTime.ParseExact(objFeeSaveMasterBO.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@CheqDate", DbType.String, parsedCheqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Optional: pass DBNull if not using cheque
                        objParams.Add("@CheqDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objParams.Add("@PreviousBalance", DbType.Int32, objFeeSaveMasterBO.PreviousBalance, ParameterDirection.Input);
                    objParams.Add("@GrossPayable", DbType.Int32, objFeeSaveMasterBO.GrossPayable, ParameterDirection.Input);
                    objParams.Add("@Concession", DbType.Int32, objFeeSaveMasterBO.Concession, ParameterDirection.Input);
                    objParams.Add("@DirectDiscount", DbType.Int32, objFeeSaveMasterBO.DirectDiscount, ParameterDirection.Input);
                    objParams.Add("@NetPayable", DbType.Int32, objFeeSaveMasterBO.NetPayable, ParameterDirection.Input);
                    objParams.Add("@Paid", DbType.Int32, objFeeSaveMasterBO.Paid, ParameterDirection.Input);
                    objParams.Add("@CurrentBalance", DbType.Int32, objFeeSaveMasterBO.CurrentBalance, ParameterDirection.Input);
                    objParams.Add("@PaidStatus", DbType.String, objFeeSaveMasterBO.PaidStatus, ParameterDirection.Input);
                    objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                    objParams.Add("@CancelRemarks", DbType.String, objFeeSaveMasterBO.CancelRemarks, ParameterDirection.Input);
                    objParams.Add("@CancelDate", DbType.DateTime, objFeeSaveMasterBO.CancelDate, ParameterDirection.Input);
                    objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                    objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                    objParams.Add("@ChequeDDCardNo", DbType.String, objFeeSaveMasterBO.ChequeDDCardNo, ParameterDirection.Input);
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // An extra amount bound as Int32, added after @IpAddress. It is read from the
                    // argument only in this method.
                    objParams.Add("@OtherFee", DbType.Int32, objFeeSaveMasterBO.OtherFee, ParameterDirection.Input);
                    // Free-text remarks for the extra amount, passed as given.
                    objParams.Add("@OtherFeeRemarks", DbType.String, objFeeSaveMasterBO.OtherFeeRemarks, ParameterDirection.Input);
                }

                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Fee.FeeSaveWithoutHead receives FeeSave's parameters plus the two OtherFee
                // inputs.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSaveWithoutHead", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseFeeSaveMasterBO ChallanSave(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // Gate on a case-insensitive "save"; other actions send no payment data.
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }
                    objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.PaidDate))
                    {
                        // Strict dd-MM-yyyy parse; a failure here also means IssueDate is never
                        // examined, because the exception leaves the try block at once.
                        DateTime parsedPaidDate = DateTime.ParseExact(objFeeSaveMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@PaidDate", DbType.String, parsedPaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@PaidDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    // Issue date gets the same treatment as PaidDate. A blank value becomes the
                    // server's local date at call time, formatted yyyy-MM-dd.
                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.IssueDate))
                    {
                        // ParseExact throws FormatException for non-matching text, stopping the
                        // challan before any database call.
                        DateTime parsedIssueDate = DateTime.ParseExact(objFeeSaveMasterBO.IssueDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@IssueDate", DbType.String, parsedIssueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@IssueDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.CheqDate))
                    {
                        // Cheque date parsed like the other dates; blank becomes DBNull, not
                        // today.
                        DateTime parsedCheqDate = DateTime.ParseExact(objFeeSaveMasterBO.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@CheqDate", DbType.String, parsedCheqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Optional: pass DBNull if not using cheque
                        objParams.Add("@CheqDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objParams.Add("@PreviousBalance", DbType.Int32, objFeeSaveMasterBO.PreviousBalance, ParameterDirection.Input);
                    objParams.Add("@GrossPayable", DbType.Int32, objFeeSaveMasterBO.GrossPayable, ParameterDirection.Input);
                    objParams.Add("@Concession", DbType.Int32, objFeeSaveMasterBO.Concession, ParameterDirection.Input);
                    objParams.Add("@DirectDiscount", DbType.Int32, objFeeSaveMasterBO.DirectDiscount, ParameterDirection.Input);
                    objParams.Add("@NetPayable", DbType.Int32, objFeeSaveMasterBO.NetPayable, ParameterDirection.Input);
                    objParams.Add("@Paid", DbType.Int32, objFeeSaveMasterBO.Paid, ParameterDirection.Input);
                    objParams.Add("@CurrentBalance", DbType.Int32, objFeeSaveMasterBO.CurrentBalance, ParameterDirection.Input);
                    objParams.Add("@PaidStatus", DbType.String, objFeeSaveMasterBO.PaidStatus, ParameterDirection.Input);
                    objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                    objParams.Add("@CancelRemarks", DbType.String, objFeeSaveMasterBO.CancelRemarks, ParameterDirection.Input);
                    objParams.Add("@CancelDate", DbType.DateTime, objFeeSaveMasterBO.CancelDate, ParameterDirection.Input);
                    objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                    objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                    objParams.Add("@ChequeDDCardNo", DbType.String, objFeeSaveMasterBO.ChequeDDCardNo, ParameterDirection.Input);
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // Concession id bound as Int32 and read from the argument. FeeSave does not
                    // send it.
                    objParams.Add("@ConcessionId", DbType.Int32, objFeeSaveMasterBO.ConcessionId, ParameterDirection.Input);

                }

                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Fee.ChallanSave must declare every parameter added above, including @IssueDate
                // and @ConcessionId.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ChallanSave", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseFeeSaveMasterBO ChallanSaveAmerican(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // Case-insensitive "save" gate, as in the other challan and fee methods.
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }
                    objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.PaidDate))
                    {
                        // Strict dd-MM-yyyy parse; bad text throws and the challan is not saved.
                        DateTime parsedPaidDate = DateTime.ParseExact(objFeeSaveMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@PaidDate", DbType.String, parsedPaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@PaidDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.IssueDate))
                    {
                        // Issue date parsed like PaidDate; blank falls back to today's server
                        // date.
                        DateTime parsedIssueDate = DateTime.ParseExact(objFeeSaveMasterBO.IssueDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@IssueDate", DbType.String, parsedIssueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@IssueDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.CheqDate))
                    {
                        // Cheque date parsed the same way; blank is sent as DBNull.
                        DateTime parsedCheqDate = DateTime.ParseExact(objFeeSaveMasterBO.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@CheqDate", DbType.String, parsedCheqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Optional: pass DBNull if not using cheque
                        objParams.Add("@CheqDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objParams.Add("@PreviousBalance", DbType.Int32, objFeeSaveMasterBO.PreviousBalance, ParameterDirection.Input);
                    objParams.Add("@GrossPayable", DbType.Int32, objFeeSaveMasterBO.GrossPayable, ParameterDirection.Input);
                    objParams.Add("@Concession", DbType.Int32, objFeeSaveMasterBO.Concession, ParameterDirection.Input);
                    objParams.Add("@DirectDiscount", DbType.Int32, objFeeSaveMasterBO.DirectDiscount, ParameterDirection.Input);
                    objParams.Add("@NetPayable", DbType.Int32, objFeeSaveMasterBO.NetPayable, ParameterDirection.Input);
                    objParams.Add("@Paid", DbType.Int32, objFeeSaveMasterBO.Paid, ParameterDirection.Input);
                    objParams.Add("@CurrentBalance", DbType.Int32, objFeeSaveMasterBO.CurrentBalance, ParameterDirection.Input);
                    objParams.Add("@PaidStatus", DbType.String, objFeeSaveMasterBO.PaidStatus, ParameterDirection.Input);
                    objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                    objParams.Add("@CancelRemarks", DbType.String, objFeeSaveMasterBO.CancelRemarks, ParameterDirection.Input);
                    objParams.Add("@CancelDate", DbType.DateTime, objFeeSaveMasterBO.CancelDate, ParameterDirection.Input);
                    objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                    objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                    objParams.Add("@ChequeDDCardNo", DbType.String, objFeeSaveMasterBO.ChequeDDCardNo, ParameterDirection.Input);
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // Concession id appended last among the inputs, as in ChallanSave.
                    objParams.Add("@ConcessionId", DbType.Int32, objFeeSaveMasterBO.ConcessionId, ParameterDirection.Input);
                }

                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Only the procedure name differs from ChallanSave.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ChallanSaveAmerican", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// List property on the service object itself. FeeSaveHOly and FeeSaveHOlyWithoutdate read
        /// the list from their FeeSaveMasterBO argument, so a value stored here does not reach
        /// them. On the shared instance it would be visible to every caller.
        /// </summary>
        public List<MultifeeSaveDetailsList> MultifeeSaveDetailsList { get; set; }

        public ResponseFeeSaveMasterBO FeeSaveHOly(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                // Eight untyped, and therefore string, columns, in the positional order the
                // @MultiFeePay table type expects. The last column holds each line's cheque date
                // already converted to yyyy-MM-dd.
                DataTable MultiFeePay = new DataTable();
                MultiFeePay.Columns.Add("BranchId");
                MultiFeePay.Columns.Add("StudentId");
                MultiFeePay.Columns.Add("PaymentMode");
                MultiFeePay.Columns.Add("BankName");
                MultiFeePay.Columns.Add("ReffNo");
                MultiFeePay.Columns.Add("Amount");
                MultiFeePay.Columns.Add("MonthId");
                MultiFeePay.Columns.Add("Chequedate");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }

                    // A null MultifeeSaveDetailsList throws and aborts the whole save. An empty
                    // list sends an empty @MultiFeePay table.
                    foreach (var item in objFeeSaveMasterBO.MultifeeSaveDetailsList)
                    {

                        // Every payment line, whatever its PaymentMode, must carry a Chequedate.
                        // ParseExact throws ArgumentNullException for null and FormatException for
                        // empty or badly shaped text, and either ends the call with code "0".
                        string cheqdate = item.Chequedate;

                        // Converts day-month-year to year-month-day text. The column is a string
                        // column, so the database receives text, not a DateTime value.
                        string formattedDate = DateTime.ParseExact(cheqdate, "dd-MM-yyyy", CultureInfo.InvariantCulture)
                                  .ToString("yyyy-MM-dd");
                        // The local variable is replaced with the converted text, which is the
                        // value written into the row below.
                        cheqdate = formattedDate;

                        // Eight values in column order, with the converted cheque date last.
                        // Putting it in another position would shift every later value into the
                        // wrong column.
                        MultiFeePay.Rows.Add(

                            item.BranchId,
                            item.StudentId,
                            item.PaymentMode,
                            item.BankName,
                            item.ReffNo,
                            item.Amount,
                            item.MonthId,
                            cheqdate
                            );
                        
                    }

                    objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.PaidDate))
                    {
                        // Header paid date follows the strict dd-MM-yyyy parse used throughout;
                        // the per-line cheque dates above were already checked.
                        DateTime parsedPaidDate = DateTime.ParseExact(objFeeSaveMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@PaidDate", DbType.String, parsedPaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@PaidDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.CheqDate))
                    {
                        // Header cheque date is separate from the per-line dates; a blank value
                        // here still sends DBNull.
                        DateTime parsedCheqDate = DateTime.ParseExact(objFeeSaveMasterBO.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@CheqDate", DbType.String, parsedCheqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Optional: pass DBNull if not using cheque
                        objParams.Add("@CheqDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objParams.Add("@PreviousBalance", DbType.Int32, objFeeSaveMasterBO.PreviousBalance, ParameterDirection.Input);
                    objParams.Add("@GrossPayable", DbType.Int32, objFeeSaveMasterBO.GrossPayable, ParameterDirection.Input);
                    objParams.Add("@Concession", DbType.Int32, objFeeSaveMasterBO.Concession, ParameterDirection.Input);
                    objParams.Add("@DirectDiscount", DbType.Int32, objFeeSaveMasterBO.DirectDiscount, ParameterDirection.Input);
                    objParams.Add("@NetPayable", DbType.Int32, objFeeSaveMasterBO.NetPayable, ParameterDirection.Input);
                    objParams.Add("@Paid", DbType.Int32, objFeeSaveMasterBO.Paid, ParameterDirection.Input);
                    objParams.Add("@CurrentBalance", DbType.Int32, objFeeSaveMasterBO.CurrentBalance, ParameterDirection.Input);
                    objParams.Add("@PaidStatus", DbType.String, objFeeSaveMasterBO.PaidStatus, ParameterDirection.Input);
                    objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                    objParams.Add("@CancelRemarks", DbType.String, objFeeSaveMasterBO.CancelRemarks, ParameterDirection.Input);
                    objParams.Add("@CancelDate", DbType.DateTime, objFeeSaveMasterBO.CancelDate, ParameterDirection.Input);
                    objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                    objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                    objParams.Add("@ChequeDDCardNo", DbType.String, objFeeSaveMasterBO.ChequeDDCardNo, ParameterDirection.Input);
                    // Payment breakdown by month and fee head, unchanged from FeeSave.
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);

                    // Second structured parameter carrying the split payment lines. Both tables go
                    // in the same call, so the procedure can handle them together.
                    objParams.AddSQL("@MultiFeePay", SqlDbType.Structured, MultiFeePay, ParameterDirection.Input);

                    objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Runs Fee.FeeSaveHoly. As in the other save methods, only @Rcode and @Rmessage
                // are read back.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSaveHoly", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Same as FeeSaveHOly except that the payment-line table has no cheque-date column. Lines
        /// need no date, and nothing inside the loop can throw a parse error.
        /// </summary>
        public ResponseFeeSaveMasterBO FeeSaveHOlyWithoutdate(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                // Seven string columns, matching FeeSaveHOly's table without Chequedate. The
                // procedure's table type must have this shorter shape.
                DataTable MultiFeePay = new DataTable();
                MultiFeePay.Columns.Add("BranchId");
                MultiFeePay.Columns.Add("StudentId");
                MultiFeePay.Columns.Add("PaymentMode");
                MultiFeePay.Columns.Add("BankName");
                MultiFeePay.Columns.Add("ReffNo");
                MultiFeePay.Columns.Add("Amount");
                MultiFeePay.Columns.Add("MonthId");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // Case-insensitive "save" gate; other actions send only @Action and the outputs.
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }

                    // Each payment line is copied directly with no conversion. A null list still
                    // throws and ends in the catch.
                    foreach (var item in objFeeSaveMasterBO.MultifeeSaveDetailsList)
                    {
                        // Seven positional values in the column order above.
                        MultiFeePay.Rows.Add(

                            item.BranchId,
                            item.StudentId,
                            item.PaymentMode,
                            item.BankName,
                            item.ReffNo,
                            item.Amount,
                            item.MonthId

                            );
                    }

                    objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.PaidDate))
                    {
                        // Header paid date parsed strictly as dd-MM-yyyy.
                        DateTime parsedPaidDate = DateTime.ParseExact(objFeeSaveMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@PaidDate", DbType.String, parsedPaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@PaidDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.CheqDate))
                    {
                        // Header cheque date is parsed only when given; blank becomes DBNull.
                        DateTime parsedCheqDate = DateTime.ParseExact(objFeeSaveMasterBO.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@CheqDate", DbType.String, parsedCheqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Optional: pass DBNull if not using cheque
                        objParams.Add("@CheqDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objParams.Add("@PreviousBalance", DbType.Int32, objFeeSaveMasterBO.PreviousBalance, ParameterDirection.Input);
                    objParams.Add("@GrossPayable", DbType.Int32, objFeeSaveMasterBO.GrossPayable, ParameterDirection.Input);
                    objParams.Add("@Concession", DbType.Int32, objFeeSaveMasterBO.Concession, ParameterDirection.Input);
                    objParams.Add("@DirectDiscount", DbType.Int32, objFeeSaveMasterBO.DirectDiscount, ParameterDirection.Input);
                    objParams.Add("@NetPayable", DbType.Int32, objFeeSaveMasterBO.NetPayable, ParameterDirection.Input);
                    objParams.Add("@Paid", DbType.Int32, objFeeSaveMasterBO.Paid, ParameterDirection.Input);
                    objParams.Add("@CurrentBalance", DbType.Int32, objFeeSaveMasterBO.CurrentBalance, ParameterDirection.Input);
                    objParams.Add("@PaidStatus", DbType.String, objFeeSaveMasterBO.PaidStatus, ParameterDirection.Input);
                    objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                    objParams.Add("@CancelRemarks", DbType.String, objFeeSaveMasterBO.CancelRemarks, ParameterDirection.Input);
                    objParams.Add("@CancelDate", DbType.DateTime, objFeeSaveMasterBO.CancelDate, ParameterDirection.Input);
                    objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                    objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                    objParams.Add("@ChequeDDCardNo", DbType.String, objFeeSaveMasterBO.ChequeDDCardNo, ParameterDirection.Input);
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);
                    // Structured payment lines added next to the detail table, as in FeeSaveHOly.
                    objParams.AddSQL("@MultiFeePay", SqlDbType.Structured, MultiFeePay, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Fee.FeeSaveHOlyWithoutdate receives the shorter payment-line table.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSaveHOlyWithoutdate", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseFeeSaveMasterBO FeeSaveSolrotia(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // Case-insensitive "save" gate; a null Action ends in the catch with code "0".
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }
                    objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.PaidDate))
                    {
                        // Strict dd-MM-yyyy parse, re-emitted as yyyy-MM-dd text.
                        DateTime parsedPaidDate = DateTime.ParseExact(objFeeSaveMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@PaidDate", DbType.String, parsedPaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@PaidDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.CheqDate))
                    {
                        // Cheque date handled as in FeeSave.
                        DateTime parsedCheqDate = DateTime.ParseExact(objFeeSaveMasterBO.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@CheqDate", DbType.String, parsedCheqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Optional: pass DBNull if not using cheque
                        objParams.Add("@CheqDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objParams.Add("@PreviousBalance", DbType.Int32, objFeeSaveMasterBO.PreviousBalance, ParameterDirection.Input);
                    objParams.Add("@GrossPayable", DbType.Int32, objFeeSaveMasterBO.GrossPayable, ParameterDirection.Input);
                    objParams.Add("@Concession", DbType.Int32, objFeeSaveMasterBO.Concession, ParameterDirection.Input);
                    objParams.Add("@DirectDiscount", DbType.Int32, objFeeSaveMasterBO.DirectDiscount, ParameterDirection.Input);
                    objParams.Add("@NetPayable", DbType.Int32, objFeeSaveMasterBO.NetPayable, ParameterDirection.Input);
                    objParams.Add("@Paid", DbType.Int32, objFeeSaveMasterBO.Paid, ParameterDirection.Input);
                    objParams.Add("@CurrentBalance", DbType.Int32, objFeeSaveMasterBO.CurrentBalance, ParameterDirection.Input);
                    objParams.Add("@PaidStatus", DbType.String, objFeeSaveMasterBO.PaidStatus, ParameterDirection.Input);
                    objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                    // This is what separates this method from FeeSave: the manual receipt number
                    // is sent to the same procedure as given.
                    objParams.Add("@ManualReceiptNo", DbType.String, objFeeSaveMasterBO.ManualReceiptNo, ParameterDirection.Input);
                    objParams.Add("@CancelRemarks", DbType.String, objFeeSaveMasterBO.CancelRemarks, ParameterDirection.Input);
                    objParams.Add("@CancelDate", DbType.DateTime, objFeeSaveMasterBO.CancelDate, ParameterDirection.Input);
                    objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                    objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                    objParams.Add("@ChequeDDCardNo", DbType.String, objFeeSaveMasterBO.ChequeDDCardNo, ParameterDirection.Input);
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Same procedure as FeeSave, reached with one extra parameter.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSave", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public ResponseFeeSaveMasterBO FeeSaveFamilyWise(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // Twenty untyped, and therefore string, columns whose order must match the
                // @StudentFeeList table type, because structured parameters bind by position.
                DataTable StudentFeeList = new DataTable();
                StudentFeeList.Columns.Add("BranchId");
                StudentFeeList.Columns.Add("StudentId");
                StudentFeeList.Columns.Add("PaidDate");
                StudentFeeList.Columns.Add("CheqDate");
                StudentFeeList.Columns.Add("PreviousBalance");
                StudentFeeList.Columns.Add("GrossPayable");
                StudentFeeList.Columns.Add("Concession");
                StudentFeeList.Columns.Add("DirectDiscount");
                StudentFeeList.Columns.Add("NetPayable");
                StudentFeeList.Columns.Add("Paid");
                StudentFeeList.Columns.Add("CurrentBalance");
                StudentFeeList.Columns.Add("PaidStatus");
                StudentFeeList.Columns.Add("Remarks");
                StudentFeeList.Columns.Add("CancelRemarks");
                StudentFeeList.Columns.Add("CancelDate");
                StudentFeeList.Columns.Add("PaymentMode");
                StudentFeeList.Columns.Add("BankName");
                StudentFeeList.Columns.Add("ChequeDDCardNo");
                StudentFeeList.Columns.Add("CreatedBy");
                StudentFeeList.Columns.Add("IpAddress");
                // Detail table with the same ten columns used by the single-student methods. Rows
                // from several students are mixed here, distinguished by their StudentId values.
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // Both tables are filled and sent only for a case-insensitive "save"; otherwise
                // the procedure gets just @Action and the outputs.
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    // A null StudentFeeSaveList throws before anything is sent. Each item produces
                    // exactly one row.
                    foreach (var item in objFeeSaveMasterBO.StudentFeeSaveList)
                    {
                        // Missing dates stay as empty strings, not DBNull and not today's date. A
                        // student row without a PaidDate reaches the database as '' in the
                        // PaidDate column, unlike FeeSave, which fills in the current date.
                        string paidDate = "";
                        string chequeDate = "";
                        string cancelDate = "";
                        if (!string.IsNullOrEmpty(item.PaidDate))
                        {
                            // Strict dd-MM-yyyy parse for each student. One malformed date in any
                            // row throws and stops the whole family save before the procedure
                            // runs.
                            paidDate = DateTime.ParseExact(item.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
                        }
                        if (!string.IsNullOrEmpty(item.CheqDate))
                        {
                            // Cheque date per student, converted only when present.
                            chequeDate = DateTime.ParseExact(item.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
                        }
                        if (!string.IsNullOrEmpty(item.CancelDate))
                        {
                            // CancelDate is parsed from dd-MM-yyyy here, whereas the
                            // single-student methods pass CancelDate through unparsed with
                            // DbType.DateTime.
                            cancelDate = DateTime.ParseExact(item.CancelDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
                        }

                        // Twenty positional values. CreatedBy and IpAddress come from each item,
                        // not from the request's server-side IP lookup that the single-student
                        // methods use.
                        StudentFeeList.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            paidDate,
                            chequeDate,
                            item.PreviousBalance,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.CurrentBalance,

                            item.PaidStatus,
                            item.Remarks,
                            item.CancelRemarks,
                            cancelDate,
                            item.PaymentMode,
                            item.BankName,
                            item.ChequeDDCardNo,
                            item.CreatedBy,
                            item.IpAddress
                            );
                    }
                    // Detail lines for all students in one list. A null list throws, while an
                    // empty one sends an empty table.
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }
                    // The two structured parameters are the only inputs besides @Action.
                    // @StudentFeeList is added first, though the order of these two adds is not
                    // what links them to the procedure.
                    objParams.AddSQL("@StudentFeeList", SqlDbType.Structured, StudentFeeList, ParameterDirection.Input);
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);
                }

                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // The bracketed schema and name are the same two-part identifier form the other
                // methods write without brackets.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[FeeSaveFamilyWise]", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// List property on the service object. Inside SaveStudentOtherAmount the name SaveFee
        /// refers to that method's local DataTable, which hides this property, and the method reads
        /// its items from the argument's SaveFee list.
        /// </summary>
        public List<SaveFee> SaveFee { get; set; }
        /// <summary>
        /// Saves a batch of extra per-student amounts through Fee.SaveStudentOtherAmount. There is
        /// no Action check, so the table and inputs are sent on every call.
        /// </summary>
        public ResponseFeeSaveMasterBO SaveStudentOtherAmount(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                // Sequence number written into each row, starting at 1, so the procedure can refer
                // to rows in submission order.
                int row = 1;
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // Seven untyped, and therefore string, columns. The last one, Row, carries the
                // counter value.
                DataTable SaveFee = new DataTable();
                SaveFee.Columns.Add("Amount");
                SaveFee.Columns.Add("StudentId");
                SaveFee.Columns.Add("Feeid");
                SaveFee.Columns.Add("Monthid");
                SaveFee.Columns.Add("Status");
                SaveFee.Columns.Add("Remarks");
                SaveFee.Columns.Add("Row");
              
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                // Name list for the executor; as in the save methods, only the output parameters
                // are read afterwards.
                string[] pDSNames = { "OtherFeeSave" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                // A null SaveFee list on the argument throws and aborts the call. An empty list
                // sends a table with no rows.
                foreach (var item in objFeeSaveMasterBO.SaveFee)
                {
                    // The counter's current value goes into the Row column. Three items get Row
                    // values 1, 2 and 3 in list order.
                    SaveFee.Rows.Add(
                       item.Amount,
                       item.StudentId,
                       item.Feeid,
                       item.Monthid,
                       item.Status,
                       item.Remarks,
                       row
                       );

                    // Incremented after each row is added, so numbering has no gaps and follows
                    // the list's order.
                    ++row;
                }
                // Only branch and creator go as scalars; the student and fee ids travel in each
                // table row.
                objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                objParams.AddSQL("@SaveFee", SqlDbType.Structured, SaveFee, ParameterDirection.Input);
                objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.SaveStudentOtherAmount", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        public ResponseFeeSaveMasterBO FeeSaveWithDueDate(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // Case-insensitive "save" gate, as in FeeSave.
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }
                    objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.PaidDate))
                    {
                        // Strict dd-MM-yyyy parse of the paid date.
                        DateTime parsedPaidDate = DateTime.ParseExact(objFeeSaveMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@PaidDate", DbType.String, parsedPaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@PaidDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    // Due date follows the PaidDate pattern: parsed when present, otherwise
                    // today's server-local date as yyyy-MM-dd.
                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.DueDate))
                    {
                        // Strict parse; a malformed due date throws and nothing is saved.
                        DateTime parsedIssueDate = DateTime.ParseExact(objFeeSaveMasterBO.DueDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@DueDate", DbType.String, parsedIssueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@DueDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.CheqDate))
                    {
                        // Cheque date handled as elsewhere; blank becomes DBNull.
                        DateTime parsedCheqDate = DateTime.ParseExact(objFeeSaveMasterBO.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@CheqDate", DbType.String, parsedCheqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Optional: pass DBNull if not using cheque
                        objParams.Add("@CheqDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objParams.Add("@PreviousBalance", DbType.Int32, objFeeSaveMasterBO.PreviousBalance, ParameterDirection.Input);
                    objParams.Add("@GrossPayable", DbType.Int32, objFeeSaveMasterBO.GrossPayable, ParameterDirection.Input);
                    objParams.Add("@Concession", DbType.Int32, objFeeSaveMasterBO.Concession, ParameterDirection.Input);
                    objParams.Add("@DirectDiscount", DbType.Int32, objFeeSaveMasterBO.DirectDiscount, ParameterDirection.Input);
                    objParams.Add("@NetPayable", DbType.Int32, objFeeSaveMasterBO.NetPayable, ParameterDirection.Input);
                    objParams.Add("@Paid", DbType.Int32, objFeeSaveMasterBO.Paid, ParameterDirection.Input);
                    objParams.Add("@CurrentBalance", DbType.Int32, objFeeSaveMasterBO.CurrentBalance, ParameterDirection.Input);
                    objParams.Add("@PaidStatus", DbType.String, objFeeSaveMasterBO.PaidStatus, ParameterDirection.Input);
                    objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                    objParams.Add("@CancelRemarks", DbType.String, objFeeSaveMasterBO.CancelRemarks, ParameterDirection.Input);
                    objParams.Add("@CancelDate", DbType.DateTime, objFeeSaveMasterBO.CancelDate, ParameterDirection.Input);
                    objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                    objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                    objParams.Add("@ChequeDDCardNo", DbType.String, objFeeSaveMasterBO.ChequeDDCardNo, ParameterDirection.Input);
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Fee.FeeSaveWithDueDate must accept @DueDate in addition to FeeSave's parameters.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSaveWithDueDate", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }



        /// <summary>
        /// List property on the service object. SaveStudentFeeDiscountQueue reads the queue from
        /// its argument instead.
        /// </summary>
        public List<StudentDiscountQueue> StudentDiscountQueue { get; set; }
        /// <summary>
        /// Queues per-month, per-fee discount amounts for one student through
        /// Fee.SaveStudentFeeDiscountQueue. There is no Action check, so every call sends the
        /// table.
        /// </summary>
        public ResponseFeeSaveMasterBO SaveStudentFeeDiscountQueue(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // Five untyped, and therefore string, columns in the order the discount table type
                // expects; FeeAmount goes as text.
                DataTable FeeSaveDiscountDetails = new DataTable();
                FeeSaveDiscountDetails.Columns.Add("BranchId");
                FeeSaveDiscountDetails.Columns.Add("StudentId");
                FeeSaveDiscountDetails.Columns.Add("MonthId");
                FeeSaveDiscountDetails.Columns.Add("FeeId");
                FeeSaveDiscountDetails.Columns.Add("FeeAmount");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                // A null StudentDiscountQueue on the argument throws and ends in the catch. An
                // empty list sends an empty table.
                foreach (var item in objFeeSaveMasterBO.StudentDiscountQueue)
                {
                    // Five positional values matching the column order.
                    FeeSaveDiscountDetails.Rows.Add(
                        item.BranchId,
                        item.StudentId,
                        item.MonthId,
                        item.FeeId,
                        item.FeeAmount
                        );
                }

                objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);
                objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                // StaffId goes through GetIntOrDefault, so a missing staff id is sent as 0 rather
                // than NULL.
                objParams.Add("@StaffId", DbType.Int32, GetIntOrDefault(objFeeSaveMasterBO.StaffId,0), ParameterDirection.Input);
                // Receipt number bound as Int32 and passed as given.
                objParams.Add("@Receiptno", DbType.Int32, objFeeSaveMasterBO.Receiptno, ParameterDirection.Input);
                objParams.AddSQL("@FeeSaveDiscountDetails", SqlDbType.Structured, FeeSaveDiscountDetails, ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Only @Rcode and @Rmessage are read back; the returned DataSet is not examined.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.SaveStudentFeeDiscountQueue", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        public ResponseFeeSaveMasterBO FeeSaveWithDiscount(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable FeeSaveDetails = new DataTable();
                FeeSaveDetails.Columns.Add("BranchId");
                FeeSaveDetails.Columns.Add("StudentId");
                FeeSaveDetails.Columns.Add("MonthId");
                FeeSaveDetails.Columns.Add("FeeId");
                FeeSaveDetails.Columns.Add("GrossPayable");
                FeeSaveDetails.Columns.Add("Concession");
                FeeSaveDetails.Columns.Add("DirectDiscount");
                FeeSaveDetails.Columns.Add("NetPayable");
                FeeSaveDetails.Columns.Add("Paid");
                FeeSaveDetails.Columns.Add("Balance");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // Case-insensitive "save" gate.
                if (objFeeSaveMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objFeeSaveMasterBO.feeSaveDetailsList)
                    {
                        FeeSaveDetails.Rows.Add(
                            item.BranchId,
                            item.StudentId,
                            item.MonthId,
                            item.FeeId,
                            item.GrossPayable,
                            item.Concession,
                            item.DirectDiscount,
                            item.NetPayable,
                            item.Paid,
                            item.Balance
                            );
                    }
                    objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.PaidDate))
                    {
                        // Strict dd-MM-yyyy parse of the paid date.
                        DateTime parsedPaidDate = DateTime.ParseExact(objFeeSaveMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@PaidDate", DbType.String, parsedPaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@PaidDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                    // Due date parsed when present; blank becomes today's server-local date.
                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.DueDate))
                    {
                        DateTime parsedIssueDate = DateTime.ParseExact(objFeeSaveMasterBO.DueDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@DueDate", DbType.String, parsedIssueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Default to today’s date if not provided
                        objParams.Add("@DueDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objFeeSaveMasterBO.CheqDate))
                    {
                        // Cheque date is optional; blank is sent as DBNull.
                        DateTime parsedCheqDate = DateTime.ParseExact(objFeeSaveMasterBO.CheqDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objParams.Add("@CheqDate", DbType.String, parsedCheqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // Optional: pass DBNull if not using cheque
                        objParams.Add("@CheqDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objParams.Add("@PreviousBalance", DbType.Int32, objFeeSaveMasterBO.PreviousBalance, ParameterDirection.Input);
                    objParams.Add("@GrossPayable", DbType.Int32, objFeeSaveMasterBO.GrossPayable, ParameterDirection.Input);
                    objParams.Add("@Concession", DbType.Int32, objFeeSaveMasterBO.Concession, ParameterDirection.Input);
                    objParams.Add("@DirectDiscount", DbType.Int32, objFeeSaveMasterBO.DirectDiscount, ParameterDirection.Input);
                    objParams.Add("@NetPayable", DbType.Int32, objFeeSaveMasterBO.NetPayable, ParameterDirection.Input);
                    objParams.Add("@Paid", DbType.Int32, objFeeSaveMasterBO.Paid, ParameterDirection.Input);
                    objParams.Add("@CurrentBalance", DbType.Int32, objFeeSaveMasterBO.CurrentBalance, ParameterDirection.Input);
                    objParams.Add("@PaidStatus", DbType.String, objFeeSaveMasterBO.PaidStatus, ParameterDirection.Input);
                    objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                    objParams.Add("@CancelRemarks", DbType.String, objFeeSaveMasterBO.CancelRemarks, ParameterDirection.Input);
                    objParams.Add("@CancelDate", DbType.DateTime, objFeeSaveMasterBO.CancelDate, ParameterDirection.Input);
                    objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                    objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                    objParams.Add("@ChequeDDCardNo", DbType.String, objFeeSaveMasterBO.ChequeDDCardNo, ParameterDirection.Input);
                    objParams.AddSQL("@FeeSaveDetails", SqlDbType.Structured, FeeSaveDetails, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Only the procedure name separates this method from FeeSaveWithDueDate.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSaveWithDiscount", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Asks dbo.GetDiscountApproverList for the approvers that apply to a discount request. The
        /// first returned table is sent back to the client as a JSON string, along with the
        /// procedure's code and message.
        /// </summary>
        public ResponseFeeSaveMasterBO GetDiscountApproverList(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];


                CommandExecutor objExecutor = new CommandExecutor(HostConStr, true);
                // Name list for the single result table the executor fills into dataSet.
                string[] pDSNames = { "table1" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                
                // Action is sent as given, with no "save" check; the procedure decides what each
                // action value does.
                objParams.Add("@Action", DbType.String, objFeeSaveMasterBO.Action, ParameterDirection.Input);
                // Each id goes through GetIntOrDefault, so a null reaches the procedure as 0.
                objParams.Add("@StudentId",DbType.Int32, GetIntOrDefault(objFeeSaveMasterBO.StudentId, 0), ParameterDirection.Input);
                objParams.Add("@BranchId",DbType.Int32, GetIntOrDefault(objFeeSaveMasterBO.BranchId,0), ParameterDirection.Input);
                objParams.Add("@StaffId", DbType.Int32, GetIntOrDefault(objFeeSaveMasterBO.StaffId, 0), ParameterDirection.Input);
                objParams.Add("@AppAccessTypeId", DbType.Int32, GetIntOrDefault(objFeeSaveMasterBO.AppAccessTypeId, 0), ParameterDirection.Input);
                // GetDecimalOrDefault turns null or DBNull into 0m and converts other values, so a
                // non-numeric DiscountAmount throws and ends in the catch.
                objParams.Add("@DiscountAmount", DbType.Decimal, GetDecimalOrDefault(objFeeSaveMasterBO.DiscountAmount), ParameterDirection.Input);
                objParams.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objFeeSaveMasterBO.CreatedBy, 0), ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Unlike the fee-save methods, this call's returned rows are used below.
                objExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "dbo.GetDiscountApproverList", dataSet, pDSNames, objParams);

                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));

                    // The Tables.Count guard covers a procedure that returns no result set. Zero
                    // rows give an empty string rather than the JSON "[]". JsonConvert serializes
                    // a DataTable as an array of objects keyed by column name.
                    string json = dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0
                  ? JsonConvert.SerializeObject(dataSet.Tables[0])
                  : string.Empty;

                    objResponse.responseCode = Rcode;
                    objResponse.responseMessage = Rmessage;
                    // Row count of the first table, or 0 when no table came back.
                    objResponse.RecordCount = dataSet.Tables.Count > 0 ? dataSet.Tables[0].Rows.Count : 0;
                    // Always a one-element list, even when json is empty, so callers can read
                    // responseObject[0] on success.
                    objResponse.responseObject = new List<FeeSaveMasterBO>()
                        {
                            new FeeSaveMasterBO { dtasstringData = json }
                        };                
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
     
        /// <summary>
        /// List property on the service object. AdvanceFee_Save reads the fee-head amounts from its
        /// argument instead.
        /// </summary>
        public List<AdvanceFeeDetailsType> AdvanceFeeDetailsType { get; set; }
        public ResponseFeeSaveMasterBO AdvanceFee_Save(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {              
                // Stays empty unless the procedure returns at least one row.
                string AddvanceFeeResult = string.Empty;
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // Three untyped, and therefore string, columns in the order the @AdvanceFeeDetails
                // table type expects.
                DataTable AdvanceFeeDetails = new DataTable();
                AdvanceFeeDetails.Columns.Add("FeeHeadId");
                AdvanceFeeDetails.Columns.Add("Amount");
                AdvanceFeeDetails.Columns.Add("Remarks");
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "FeeSaveMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                // A null AdvanceFeeDetailsType throws and ends in the catch. Each item adds one
                // row.
                foreach (var item in objFeeSaveMasterBO.AdvanceFeeDetailsType)
                {
                    AdvanceFeeDetails.Rows.Add(
                        item.FeeHeadId,
                        item.Amount,
                        item.Remarks
                    );
                }
                objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);
                objParams.Add("@AdmissionNo", DbType.String, objFeeSaveMasterBO.AdmissionNo, ParameterDirection.Input);
                objParams.Add("@SchoolId", DbType.Int32, objFeeSaveMasterBO.SchoolId, ParameterDirection.Input);
                objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                objParams.Add("@PaymentMode", DbType.String, objFeeSaveMasterBO.PaymentMode, ParameterDirection.Input);
                objParams.Add("@TransactionNo", DbType.String, objFeeSaveMasterBO.TransactionNo, ParameterDirection.Input);
                objParams.Add("@ChequeNo", DbType.String, objFeeSaveMasterBO.ChequeNo, ParameterDirection.Input);
                objParams.Add("@BankName", DbType.String, objFeeSaveMasterBO.BankName, ParameterDirection.Input);
                objParams.AddSQL("@AdvanceFeeDetails", SqlDbType.Structured, AdvanceFeeDetails, ParameterDirection.Input);
                objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // This date is expected as yyyy-MM-dd, not the dd-MM-yyyy used by the fee-save
                // methods. A client using the other format gets a FormatException and code "0".
                if (!string.IsNullOrEmpty(objFeeSaveMasterBO.ChequeDate))
                {
                    DateTime parsedChequeDate = DateTime.ParseExact(objFeeSaveMasterBO.ChequeDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    // Passed as a DateTime with DbType.Date, not as formatted text like the
                    // fee-save dates.
                    objParams.Add("@ChequeDate", DbType.Date, parsedChequeDate, ParameterDirection.Input);
                }
                else
                {
                    // A blank cheque date goes as DBNull with the Date type.
                    objParams.Add("@ChequeDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // The procedure name has no schema prefix, so SQL Server resolves it through the
                // caller's default schema and then dbo.
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_AdvanceFee_Save", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                // dataSet was created above, so this test always passes. If the procedure returns
                // no result set, the Tables[0] lookup throws IndexOutOfRangeException, which the
                // catch turns into code "0".
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // The first result table becomes a JSON array string.
                        AddvanceFeeResult = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    else
                    {
                        objResponse = new ResponseFeeSaveMasterBO();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    // The response carries one FeeSaveMasterBO whose dtasstring holds the JSON, or
                    // an empty string when no rows came back.
                    List<FeeSaveMasterBO> lstAdvanceFeeDetails = new List<FeeSaveMasterBO>();

                    lstAdvanceFeeDetails.Add(new FeeSaveMasterBO
                    {
                        dtasstring = AddvanceFeeResult,
                    });
                    // These assignments run after the row check, so code, count, object and
                    // message always come from the procedure and the result table.
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstAdvanceFeeDetails;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // The catch builds a fresh response, dropping anything already set, and leaves
                // RecordCount at its default.
                objResponse = new ResponseFeeSaveMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Fetches a student's details and advance-fee entries through
        /// USP_GetStudentAdvanceFeeDetails. It reads two result tables and returns them as two JSON
        /// strings on one FeeSaveMasterBO.
        /// </summary>
        public ResponseFeeSaveMasterBO GetStudentAdvanceFeeDetails(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {               
                string StudentDetailListResult = string.Empty;
                string AddvanceFeeListResult = string.Empty;
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                // Two names for the two result tables the code reads below; the procedure has to
                // return at least two result sets.
                string[] pDSNames = { "StudentDetail", "Fee Detail" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);             
                objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);
                // Admission number goes with the ids, so the procedure can identify the student
                // either way.
                objParams.Add("@AdmissionNo", DbType.String, objFeeSaveMasterBO.AdmissionNo, ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetStudentAdvanceFeeDetails", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                // dataSet is never null here. A missing first or second table throws on the index
                // lookup and ends in the catch.
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Student details become JSON in dtasstring; they stay empty when the
                        // first table has no rows.
                        StudentDetailListResult = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }                
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        // Advance-fee entries come from the second table and go to dtasstring1.
                        AddvanceFeeListResult = JsonConvert.SerializeObject(dataSet.Tables[1]);
                    }
                    else
                    {
                        objResponse = new ResponseFeeSaveMasterBO();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<FeeSaveMasterBO> lstStudentAdvanceFeeDetails = new List<FeeSaveMasterBO>();

                    // dtasstring holds the student JSON and dtasstring1 the fee JSON, so callers
                    // must read both fields.
                    lstStudentAdvanceFeeDetails.Add(new FeeSaveMasterBO
                    {
                        dtasstring = StudentDetailListResult,                        
                        dtasstring1 = AddvanceFeeListResult
                    });
                    objResponse.responseCode = Rcode;
                    // RecordCount counts the student rows from the first table, not the fee rows.
                    objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstStudentAdvanceFeeDetails;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseFeeSaveMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Builds an advance-fee receipt through USP_GetStudentAdvanceFeeReceipt from three result
        /// tables: student details, fee lines and totals. Each table is returned as a separate JSON
        /// string.
        /// </summary>
        public ResponseFeeSaveMasterBO GetStudentAdvanceFeeReceipt(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                string StudentDetailListResult = string.Empty;
                string FeeDetailListResult = string.Empty;
                string TotalFeeListResult = string.Empty;
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                // Three table names; the code below reads Tables[0], [1] and [2], so the procedure
                // has to return three result sets or the lookup throws.
                string[] pDSNames = { "StudentDetail", "Fee Detail", "Total Fee" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);
                // AdvanceId identifies which advance payment the receipt is for.
                objParams.Add("@AdvanceId", DbType.Int32, objFeeSaveMasterBO.AdvanceId, ParameterDirection.Input);
                objParams.Add("@AdmissionNo", DbType.String, objFeeSaveMasterBO.AdmissionNo, ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetStudentAdvanceFeeReceipt", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Student details go to dtasstring when present.
                        StudentDetailListResult = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }                
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        // Fee lines go to dtasstring1 when present.
                        FeeDetailListResult = JsonConvert.SerializeObject(dataSet.Tables[1]);
                    }                
                    if (dataSet.Tables[2].Rows.Count > 0)
                    {
                        // Totals go to dtasstring2 when present.
                        TotalFeeListResult = JsonConvert.SerializeObject(dataSet.Tables[2]);
                    }
                    else
                    {
                        objResponse = new ResponseFeeSaveMasterBO();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<FeeSaveMasterBO> lstStudentAdvanceFeeReceipt = new List<FeeSaveMasterBO>();

                    // The three JSON strings map in table order to dtasstring, dtasstring1 and
                    // dtasstring2; an empty table leaves its field as an empty string.
                    lstStudentAdvanceFeeReceipt.Add(new FeeSaveMasterBO
                    {
                        dtasstring = StudentDetailListResult,
                        dtasstring1 = FeeDetailListResult,
                        dtasstring2 = TotalFeeListResult                      
                    });
                    objResponse.responseCode = Rcode;
                    // RecordCount reflects only the first table's rows.
                    objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstStudentAdvanceFeeReceipt;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseFeeSaveMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Lists advance payments for a branch, class and section, optionally within a date range,
        /// through USP_GetAdvanceFeeList. The first result table is returned as JSON.
        /// </summary>
        public ResponseFeeSaveMasterBO USP_GetAdvanceFeeList(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                string AdvanceFeeListResult = string.Empty;
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "Fee Detail" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                objParams.Add("@ClassId", DbType.Int32, objFeeSaveMasterBO.ClassId, ParameterDirection.Input);
                objParams.Add("@SectionId", DbType.Int32, objFeeSaveMasterBO.SectionId, ParameterDirection.Input);
                // Dates here use yyyy-MM-dd, like AdvanceFee_Save; dd-MM-yyyy text throws
                // FormatException and ends in the catch.
                if (!string.IsNullOrEmpty(objFeeSaveMasterBO.FromDate))
                {
                    DateTime parsedFromDate = DateTime.ParseExact(objFeeSaveMasterBO.FromDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    objParams.Add("@FromDate", DbType.Date, parsedFromDate, ParameterDirection.Input);
                }
                else
                {
                    // A blank FromDate is sent as DBNull with the Date type.
                    objParams.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objFeeSaveMasterBO.ToDate))
                {
                    // ToDate uses the same strict yyyy-MM-dd parse.
                    DateTime parsedToDate = DateTime.ParseExact(objFeeSaveMasterBO.ToDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    objParams.Add("@ToDate", DbType.Date, parsedToDate, ParameterDirection.Input);
                }
                else
                {
                    // A blank ToDate is also sent as DBNull.
                    objParams.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetAdvanceFeeList", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    // One row or more produces a JSON array; zero rows leave the string empty.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        AdvanceFeeListResult = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    else
                    {
                        objResponse = new ResponseFeeSaveMasterBO();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<FeeSaveMasterBO> lstStudentAdvanceFeeReceipt = new List<FeeSaveMasterBO>();

                    // A single FeeSaveMasterBO wraps the list JSON in dtasstring.
                    lstStudentAdvanceFeeReceipt.Add(new FeeSaveMasterBO
                    {
                        dtasstring = AdvanceFeeListResult
                    });
                    objResponse.responseCode = Rcode;
                    // Row count of the only table read.
                    objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstStudentAdvanceFeeReceipt;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseFeeSaveMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Deletes an advance payment by id through USP_AdvanceFee_Delete. It records who deleted
        /// it, from which IP address and why, and returns the procedure's first result table as
        /// JSON.
        /// </summary>
        public ResponseFeeSaveMasterBO USP_AdvanceFee_Delete(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                string DeletedAdvanceFeeResult = string.Empty;
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "Fee Detail" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                objParams.Add("@AdvanceId", DbType.Int32, objFeeSaveMasterBO.AdvanceId, ParameterDirection.Input);
                // DeletedBy is bound as Int32 and taken from the argument; this method has no
                // CreatedBy.
                objParams.Add("@DeletedBy", DbType.Int32, objFeeSaveMasterBO.DeletedBy, ParameterDirection.Input);
                // The IP address is looked up on the server, as in the save methods.
                objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Reason for the deletion, passed as given.
                objParams.Add("@Remarks", DbType.String, objFeeSaveMasterBO.Remarks, ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_AdvanceFee_Delete", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    // The returned rows become JSON in dtasstring; an empty table leaves it empty.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        DeletedAdvanceFeeResult = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    else
                    {
                        objResponse = new ResponseFeeSaveMasterBO();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<FeeSaveMasterBO> lstDeletedAdvanceFeeDetails = new List<FeeSaveMasterBO>();

                    lstDeletedAdvanceFeeDetails.Add(new FeeSaveMasterBO
                    {
                        dtasstring = DeletedAdvanceFeeResult
                    });
                    objResponse.responseCode = Rcode;
                    // RecordCount is the number of rows the procedure returned.
                    objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstDeletedAdvanceFeeDetails;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseFeeSaveMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
     
        /// <summary>
        /// Lists deleted advance payments for a branch, optionally within a yyyy-MM-dd date range,
        /// through USP_GetDeletedAdvanceFeeList.
        /// </summary>
        public ResponseFeeSaveMasterBO USP_GetDeletedAdvanceFeeList(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                string DeletedAdvanceFeeDetailResult = string.Empty;
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "Fee Detail" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                // Same strict yyyy-MM-dd parsing as USP_GetAdvanceFeeList; other formats throw.
                if (!string.IsNullOrEmpty(objFeeSaveMasterBO.FromDate))
                {
                    DateTime parsedFromDate = DateTime.ParseExact(objFeeSaveMasterBO.FromDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    objParams.Add("@FromDate", DbType.Date, parsedFromDate, ParameterDirection.Input);
                }
                else
                {
                    // Blank FromDate goes as DBNull.
                    objParams.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objFeeSaveMasterBO.ToDate))
                {
                    // ToDate is parsed with the same pattern.
                    DateTime parsedToDate = DateTime.ParseExact(objFeeSaveMasterBO.ToDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    objParams.Add("@ToDate", DbType.Date, parsedToDate, ParameterDirection.Input);
                }
                else
                {
                    // Blank ToDate goes as DBNull.
                    objParams.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetDeletedAdvanceFeeList", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    // The first table becomes JSON when it has rows.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        DeletedAdvanceFeeDetailResult = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    else
                    {
                        objResponse = new ResponseFeeSaveMasterBO();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<FeeSaveMasterBO> lstDeletedAdvanceFeeDetails = new List<FeeSaveMasterBO>();

                    lstDeletedAdvanceFeeDetails.Add(new FeeSaveMasterBO
                    {
                        dtasstring = DeletedAdvanceFeeDetailResult
                    });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstDeletedAdvanceFeeDetails;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseFeeSaveMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Previews how a student's advance payments would move to a target branch, through
        /// USP_AdvanceFee_PromotionPreview. It returns a head-wise table and a fee table as two
        /// JSON strings.
        /// </summary>
        public ResponseFeeSaveMasterBO USP_AdvanceFee_PromotionPreview(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                string HeadeWiseDetailsListResult = string.Empty;
                string FeeDetailListResult = string.Empty;
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                // Two table names; the code reads Tables[0] and Tables[1], so both result sets
                // must come back.
                string[] pDSNames = { "Head Wise Detail", "Fee Detail" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                objParams.Add("@ClassId", DbType.Int32, objFeeSaveMasterBO.ClassId, ParameterDirection.Input);
                objParams.Add("@SectionId", DbType.Int32, objFeeSaveMasterBO.SectionId, ParameterDirection.Input);
                objParams.Add("@AdmissionNo", DbType.String, objFeeSaveMasterBO.AdmissionNo, ParameterDirection.Input);
                objParams.Add("@StudentId", DbType.Int32, objFeeSaveMasterBO.StudentId, ParameterDirection.Input);
                objParams.Add("@SchoolId", DbType.Int32, objFeeSaveMasterBO.SchoolId, ParameterDirection.Input);
                // TargetBranchId is sent next to BranchId, so the procedure knows both the source
                // and the target branch.
                objParams.Add("@TargetBranchId", DbType.Int32, objFeeSaveMasterBO.TargetBranchId, ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_AdvanceFee_PromotionPreview", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // The head-wise breakdown from the first table goes to dtasstring.
                        HeadeWiseDetailsListResult = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        // Fee details from the second table go to dtasstring1.
                        FeeDetailListResult = JsonConvert.SerializeObject(dataSet.Tables[1]);
                    }
                    else
                    {
                        objResponse = new ResponseFeeSaveMasterBO();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<FeeSaveMasterBO> lstAdvanceFeeReceipt = new List<FeeSaveMasterBO>();

                    // Both JSON strings travel on one FeeSaveMasterBO, in table order.
                    lstAdvanceFeeReceipt.Add(new FeeSaveMasterBO
                    {
                        dtasstring = HeadeWiseDetailsListResult,
                        dtasstring1 = FeeDetailListResult
                    });
                    objResponse.responseCode = Rcode;
                    // RecordCount counts only the head-wise rows.
                    objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstAdvanceFeeReceipt;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseFeeSaveMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// List property on the service object. USP_AdvanceFee_Promote reads the ids from its
        /// argument's AdvancePromotionType instead.
        /// </summary>
        public List<AdvancePromotionType> AdvancePromotionType { get; set; }
        /// <summary>
        /// Moves the selected advance payments between branches through USP_AdvanceFee_Promote. The
        /// ids go as a one-column table, and the procedure's first result table is returned as
        /// JSON.
        /// </summary>
        public ResponseFeeSaveMasterBO USP_AdvanceFee_Promote(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            ResponseFeeSaveMasterBO objResponse = new ResponseFeeSaveMasterBO();
            try
            {
                string PromotionListResult = string.Empty;
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string HostConStr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor ObjExecutor = new CommandExecutor(HostConStr, true);
                string[] pDSNames = { "Advance Detail" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                // A single untyped, and therefore string, column. The table type it maps to must
                // have one column to match by position.
                DataTable AdvanceIds = new DataTable();
                AdvanceIds.Columns.Add("AdvanceId");
                // Each item adds one row. Duplicate ids in the list are sent as duplicate rows,
                // and a null list throws before anything is sent.
                foreach (var item in objFeeSaveMasterBO.AdvancePromotionType)
                {
                    AdvanceIds.Rows.Add(
                        item.AdvanceId
                    );
                }
                // BranchId and CurrentbranchId are both sent, and the procedure works out the move
                // from them and the id table.
                objParams.Add("@BranchId", DbType.Int32, objFeeSaveMasterBO.BranchId, ParameterDirection.Input);
                objParams.Add("@CurrentbranchId", DbType.Int32, objFeeSaveMasterBO.CurrentbranchId, ParameterDirection.Input);
                objParams.AddSQL("@AdvanceIds", SqlDbType.Structured, AdvanceIds, ParameterDirection.Input);
                objParams.Add("@CreatedBy", DbType.Int32, objFeeSaveMasterBO.CreatedBy, ParameterDirection.Input);
                // The IP address is taken on the server for the audit fields, as in the save
                // methods.
                objParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                ObjExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_AdvanceFee_Promote", dataSet, pDSNames, objParams);
                string Rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    // Rows returned by the promotion become JSON in dtasstring.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        PromotionListResult = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    else
                    {
                        objResponse = new ResponseFeeSaveMasterBO();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<FeeSaveMasterBO> lstPromotion = new List<FeeSaveMasterBO>();

                    lstPromotion.Add(new FeeSaveMasterBO
                    {
                        dtasstring = PromotionListResult
                    });
                    objResponse.responseCode = Rcode;
                    // RecordCount equals the number of rows the procedure returned for this
                    // promotion.
                    objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponse.responseObject = lstPromotion;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // As in the other advance-fee methods, the catch returns a fresh response with
                // code "0" and the exception message.
                objResponse = new ResponseFeeSaveMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
    }
}
