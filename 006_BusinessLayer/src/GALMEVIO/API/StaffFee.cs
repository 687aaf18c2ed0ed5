/*
 * Runs one staff "other challan" action against the Fee.ReceiveStaffOtherChallan stored procedure
 * and wraps the outcome in a ResponseStaffFeeBO. The Action text on the request decides which
 * input parameters are sent and how the dates are formatted. Two output parameters are always
 * added and carry the procedure's return code and message. Only the "get" action reads rows back:
 * each row becomes a StaffFeeDetails, and the list is kept on the shared instance and returned
 * inside the response. Any exception is caught and returned as response code "0" with the
 * exception text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Web;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.CommonClass;
using dal;
using System.Security.Cryptography;
using System.Net;
namespace BusinessLayer.GALMEVIO.API
{
    public class StaffFee
    {
        #region Declaration
        /// <summary>
        /// Backing field for _getInstance; once set it is never replaced, so every caller works
        /// with the same object and the same ObjStaffFeeCancelReport.
        /// </summary>
        private static StaffFee objectStaffFee;
        /// <summary>
        /// Filled only by a "get" call, and holds the same list object that is placed in that
        /// call's response.
        /// </summary>
        public List<StaffFeeDetails> ObjStaffFeeCancelReport { get; set; }
        #endregion

        /// <summary>
        /// Creates the instance on first access and returns that same instance on every later
        /// access.
        /// </summary>
        public static StaffFee _getInstance
        {
            get
            {
                if (objectStaffFee == null)
                {
                    objectStaffFee = new StaffFee();
                }
                return objectStaffFee;
            }
        }
        public ResponseStaffFeeBO StaffChallanFee(StaffFeeBO objStaffFeeBO)
        {
            ResponseStaffFeeBO objResponse = new ResponseStaffFeeBO();
            try
            {
                // The connection string is read from the "Setting" hashtable held in the
                // application state of the current HTTP request, so this needs a live HttpContext.
                dal.CommandExecutor commandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Gives the procedure's first result table this name in the DataSet; the "get"
                // mapping below still reads it by index 0.
                string[] tableList = { "tbl_OtherChallan" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // @Action is always sent; an Action that matches none of the four branches sends
                // only this and the two output parameters.
                spParameters.Add("@Action", DbType.String, objStaffFeeBO.Action, ParameterDirection.Input);
                if (objStaffFeeBO.Action == "get")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objStaffFeeBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@PaymentMode", DbType.String, objStaffFeeBO.PaymentMode, ParameterDirection.Input);
                    spParameters.Add("@ReceiptNo", DbType.String, objStaffFeeBO.ReceiptNo, ParameterDirection.Input);
                    // The Action text is sent again as @PaidStatus in every branch, so for "paid"
                    // and "unpaid" the procedure receives that same word as the status.
                    spParameters.Add("@PaidStatus", DbType.String, objStaffFeeBO.Action, ParameterDirection.Input);
                    spParameters.Add("@ChequeNo", DbType.String, objStaffFeeBO.ChequeNo, ParameterDirection.Input);
                    spParameters.Add("@BankName", DbType.String, objStaffFeeBO.BankName, ParameterDirection.Input);
                    spParameters.Add("@PaidDate", DbType.String, objStaffFeeBO.PaidDate, ParameterDirection.Input);
                    spParameters.Add("@DisplayChallan", DbType.String, objStaffFeeBO.DisplayChallan, ParameterDirection.Input);
                    spParameters.Add("@Remarks ", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objStaffFeeBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spParameters.Add("@TransactionId", DbType.String, objStaffFeeBO.TransactionId, ParameterDirection.Input);
                    spParameters.Add("@ClearDate", DbType.String, objStaffFeeBO.ClearDate, ParameterDirection.Input);
                }
                else if (objStaffFeeBO.Action == "unpaid")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objStaffFeeBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@PaymentMode", DbType.String, objStaffFeeBO.PaymentMode, ParameterDirection.Input);
                    spParameters.Add("@ReceiptNo", DbType.String, objStaffFeeBO.ReceiptNo, ParameterDirection.Input);
                    spParameters.Add("@PaidStatus", DbType.String, objStaffFeeBO.Action, ParameterDirection.Input);
                    spParameters.Add("@ChequeNo", DbType.String, objStaffFeeBO.ChequeNo, ParameterDirection.Input);
                    spParameters.Add("@BankName", DbType.String, objStaffFeeBO.BankName, ParameterDirection.Input);
                    // PaidDate must be exactly two-digit day, two-digit month, four-digit year,
                    // separated by hyphens. It is reordered so that, for example, day 05 and month
                    // 03 leave as year-03-05. A null or badly shaped value throws, and the catch
                    // block turns that into response code "0".
                    DateTime dt = DateTime.ParseExact(objStaffFeeBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@PaidDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@DisplayChallan", DbType.String, objStaffFeeBO.DisplayChallan, ParameterDirection.Input);
                    spParameters.Add("@Remarks ", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objStaffFeeBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spParameters.Add("@TransactionId", DbType.String, objStaffFeeBO.TransactionId, ParameterDirection.Input);
                    // An empty or null ClearDate is sent as a database null instead of being
                    // parsed, so ParseExact cannot fail on it here.
                    if (!string.IsNullOrEmpty(objStaffFeeBO.ClearDate))
                    {
                        DateTime cdt = DateTime.ParseExact(objStaffFeeBO.ClearDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spParameters.Add("@ClearDate", DbType.String, cdt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@ClearDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                else if (objStaffFeeBO.Action == "modifylatefee")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objStaffFeeBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@PaymentMode", DbType.String, objStaffFeeBO.PaymentMode, ParameterDirection.Input);
                    spParameters.Add("@ReceiptNo", DbType.String, objStaffFeeBO.ReceiptNo, ParameterDirection.Input);
                    spParameters.Add("@PaidStatus", DbType.String, objStaffFeeBO.Action, ParameterDirection.Input);
                    spParameters.Add("@ChequeNo", DbType.String, objStaffFeeBO.ChequeNo, ParameterDirection.Input);
                    spParameters.Add("@BankName", DbType.String, objStaffFeeBO.BankName, ParameterDirection.Input);
                    // This branch reformats PaidDate the same way as "paid" and "unpaid", but
                    // passes ClearDate on as received, without parsing or any null handling.
                    DateTime dt = DateTime.ParseExact(objStaffFeeBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@PaidDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@DisplayChallan", DbType.String, objStaffFeeBO.DisplayChallan, ParameterDirection.Input);
                    spParameters.Add("@Remarks ", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objStaffFeeBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spParameters.Add("@TransactionId", DbType.String, objStaffFeeBO.TransactionId, ParameterDirection.Input);
                    // This value goes to the procedure in whatever format the caller supplied.
                    spParameters.Add("@ClearDate", DbType.String, objStaffFeeBO.ClearDate, ParameterDirection.Input);
                }
                else if (objStaffFeeBO.Action == "paid")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objStaffFeeBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@PaymentMode", DbType.String, objStaffFeeBO.PaymentMode, ParameterDirection.Input);
                    spParameters.Add("@ReceiptNo", DbType.String, objStaffFeeBO.ReceiptNo, ParameterDirection.Input);
                    spParameters.Add("@PaidStatus", DbType.String, objStaffFeeBO.Action, ParameterDirection.Input);
                    spParameters.Add("@ChequeNo", DbType.String, objStaffFeeBO.ChequeNo, ParameterDirection.Input);
                    spParameters.Add("@BankName", DbType.String, objStaffFeeBO.BankName, ParameterDirection.Input);
                    // This follows the same date rules as "unpaid": PaidDate is required in
                    // dd-MM-yyyy form, and ClearDate is optional.
                    DateTime dt = DateTime.ParseExact(objStaffFeeBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@PaidDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@DisplayChallan", DbType.String, objStaffFeeBO.DisplayChallan, ParameterDirection.Input);
                    spParameters.Add("@Remarks ", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objStaffFeeBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spParameters.Add("@TransactionId", DbType.String, objStaffFeeBO.TransactionId, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objStaffFeeBO.ClearDate))
                    {
                        DateTime cdt = DateTime.ParseExact(objStaffFeeBO.ClearDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spParameters.Add("@ClearDate", DbType.String, cdt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@ClearDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                // Output parameters are added after the inputs, and their values can only be read
                // once the command below has run.
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // Runs the procedure and fills ds, with one call for every action; only "get"
                // reads the filled tables afterwards.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ReceiveStaffOtherChallan", ds, tableList, spParameters);
                // Convert.ToString gives an empty string if the output value is null, so
                // responseCode can be empty rather than a number.
                string returnCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (objStaffFeeBO.Action == "get")
                {

                    // Each "get" call fills its own list. The instance is shared through
                    // _getInstance, so the property only holds the latest call's list.
                    List<StaffFeeDetails> lstFeeCancelReport = new List<StaffFeeDetails>();
                    // The property is set to this list before rows are added, so it ends up
                    // holding the same, fully filled list.
                    ObjStaffFeeCancelReport = lstFeeCancelReport;
                    if (ds != null)
                    {
                        // If the procedure returned no table, Tables[0] throws and the catch block
                        // returns code "0"; a table with zero rows gives an empty list instead.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Convert.ToString turns a database null into an empty string.
                                // Convert.ToInt32 throws on a null Id or BranchId, so a single
                                // such row ends the whole call in the catch block.
                                lstFeeCancelReport.Add(
                                new StaffFeeDetails()
                                {
                                    Id = Convert.ToInt32(dr["Id"])
                                    ,
                                    ReceiptNo = Convert.ToString(dr["ReceiptNo"])
                                    ,
                                    DisplayChallan = Convert.ToString(dr["DisplayChallan"])
                                    ,
                                    Name = Convert.ToString(dr["Name"])
                                    ,
                                    Category = Convert.ToString(dr["Category"])
                                    ,
                                    Narration = Convert.ToString(dr["Narration"])
                                    ,
                                    ChallanDate = Convert.ToString(dr["ChallanDate"])
                                    ,
                                    PaidDate = Convert.ToString(dr["PaidDate"])
                                    ,
                                    BranchId = Convert.ToInt32(dr["BranchId"])
                                    ,
                                    Contact = Convert.ToString(dr["Contact"])
                                    ,
                                    Amount = Convert.ToString(dr["Amount"])
                                    ,
                                    Address = Convert.ToString(dr["Address"])
                                    ,
                                    Bank = Convert.ToString(dr["Bank"])
                                    ,
                                    PaymentMode = Convert.ToString(dr["PaymentMode"])
                                    ,
                                    ChequeDDNo = Convert.ToString(dr["ChequeDDNo"])
                                    ,
                                    TransactionId = Convert.ToString(dr["TransactionId"])
                                    ,
                                    ValidUpto = Convert.ToString(dr["ValidUpto"])
                                    ,
                                    PaidStatus = Convert.ToString(dr["PaidStatus"])
                                    ,
                                    ClearDate = Convert.ToString(dr["ClearDate"])
                                    ,
                                    Remarks = Convert.ToString(dr["Remarks"])
                                });
                            }
                        }
                        // The rows are returned nested inside one StaffFeeBO, under
                        // FeeCancelReport, so callers read responseObject[0].FeeCancelReport.
                        List<StaffFeeBO> lstStaffFeeBO = new List<StaffFeeBO>();
                        lstStaffFeeBO.Add(new StaffFeeBO()
                        {
                            FeeCancelReport = lstFeeCancelReport
                        });

                        objResponse.responseCode = returnCode;
                        // This equals the number of rows mapped above, because every row is added
                        // or the call fails.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lstStaffFeeBO;
                        objResponse.responseMessage = returnMessage;
                    }
                }
                else
                {
                    // Write actions return only the procedure's code and message; RecordCount and
                    // responseObject are left at their defaults.
                    objResponse.responseCode = returnCode;
                    objResponse.responseMessage = returnMessage;
                }
            }
            catch (Exception Ex)
            {
                // "0" marks a failure inside this method, whether in parsing, the database call or
                // row mapping, and responseMessage carries the exception text.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = Ex.Message;
            }
            return objResponse;
        }
    }
}
