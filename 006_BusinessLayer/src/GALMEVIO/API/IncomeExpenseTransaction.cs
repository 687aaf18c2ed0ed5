/*
 * Reads and writes income and expense transactions by calling SQL Server stored procedures, one
 * per public method, through CommandExecutor and SpParameters. Each method builds a parameter list
 * from the request object, runs the procedure so that its first result table lands in a fresh
 * DataSet, reads the @Rcode and @Rmessage output values, and maps the rows into
 * IncomeExpenseTransactionList items or a JSON string inside a response object. The action-driven
 * methods choose a parameter set from the lowercased Action text and take their values from the
 * last element of the request's incomeExpenseTransactionList, while the report and receipt methods
 * read flat fields of the request. Every call looks up the connection string in the ASP.NET
 * application-level "Setting" hashtable, so it has to run where HttpContext.Current is available.
 * No exception leaves a method: each one is caught and turned into a response with code "0" and
 * the exception message.
 */
namespace BusinessLayer.GALMEVIO.API
{
    using BusinessLayer.CommonClass;
    using BusinessLayer.GALMEVIO.BO;
    using dal;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using Newtonsoft.Json;

    /// <summary>
    /// Holds no connection or per-call state of its own: every method creates its own DataSet,
    /// parameter list and executor, so calls made through the shared instance do not see each
    /// other's data.
    /// </summary>
    public class IncomeExpenseTransaction
    {
        #region "Income Expense Transaction"

        public List<IncomeExpenseTransactionList> objIncomeExpenseTransactionList { get; set; }

        /// <summary>
        /// Backing store for the shared instance returned by _getInstance; it is static, so once
        /// created the same object is handed to every caller for the life of the application
        /// domain.
        /// </summary>
        private static IncomeExpenseTransaction incomeExpenseTransaction;

        /// <summary>
        /// Creates the instance lazily on the first read and returns that same object on every
        /// later read, which works because the methods keep nothing between calls.
        /// </summary>
        public static IncomeExpenseTransaction _getInstance
        {
            get
            {
                // Only the first access finds null here; after that the stored instance is
                // returned unchanged.
                if (incomeExpenseTransaction == null)
                {
                    incomeExpenseTransaction = new IncomeExpenseTransaction();
                }
                return incomeExpenseTransaction;
            }
        }

        /// <summary>
        /// Serves four operations through one procedure, Fee.AddUpdateGetIncomeExpenseTransaction,
        /// chosen by Action compared in lower case: "save" sends a full new transaction,
        /// "getparticular" fetches one transaction of a branch, "get" lists a branch's
        /// transactions, and "cancel" marks one transaction by id. Every branch sends the same
        /// parameter names so the procedure always receives a complete list, with DBNull in the
        /// slots an action does not use. The rows the procedure selects afterwards are mapped into
        /// the response for all four actions.
        /// </summary>
        public ResponseIncomeExpenseTransactionBO SaveUpdateGetIncomeExpenseTransaction(IncomeExpenseTransactionBO objIncomeExpenseTransactionBO)
        {
            ResponseIncomeExpenseTransactionBO objResponseClass = new ResponseIncomeExpenseTransactionBO();
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                // The application-level "Setting" entry has to be a Hashtable; if
                // HttpContext.Current is null outside a request, or the entry holds another type,
                // the exception lands in the catch block and the caller gets code "0" with that
                // message.
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                // A missing "ConnectionString" key makes ToString run on null and throw, which is
                // likewise reported through the catch block rather than to the caller.
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                // The single name in this array labels the one table that ExecuteDataSet fills;
                // the mapping code below reads it back by position as Tables[0].
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);
                // @Action is added before any branch, so even an Action that matches none of the
                // four cases reaches the procedure, carrying only @Action and the two output
                // parameters.
                spsInput.Add("@Action", DbType.String, objIncomeExpenseTransactionBO.Action, ParameterDirection.Input);
                #region "Input Parameters"

                // These defaults are what the save branch sends when incomeExpenseTransactionList
                // is empty: zero for every id and for the amount, empty strings for the text
                // fields, IsActive 1 and today's date.
                bool isActive = true;
                string transactionDate = "";
                string billNo = "";
                string billDocument = "";
                string paymentMode = "";
                string BankName = "";
                string ChequeTransNo = "";
                string Narration = "";

                int TransactionId = 0;
                int branchId = 0;
                int headId = 0;
                int firmId = 0;
                int modeId = 0;
                int categoryId = 0;
                int amount = 0;
                int createdBy = 0;

                // ToLower makes the match case-insensitive, so "Save" and "SAVE" both take this
                // branch; a null Action throws here and the call ends in the catch block with code
                // "0".
                if (objIncomeExpenseTransactionBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites every local, so only the last item's values reach the
                    // procedure: a list of three items saves the third one only. A null list
                    // throws when the loop starts and is reported through the catch block.
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        TransactionId = item.TransactionId;
                        branchId = item.BranchId;
                        modeId = item.ModeId;
                        categoryId = item.CategoryId;
                        headId = item.HeadId;
                        amount = item.Amount;
                        transactionDate = item.TransactionDate;
                        Narration = item.Narration;
                        firmId = item.FirmId;
                        billNo = item.BillNo;
                        billDocument = item.BillDocument;
                        paymentMode = item.PaymentMode;
                        BankName = item.BankName;
                        ChequeTransNo = item.ChequeTransNo;
                        isActive = item.IsActive;
                        createdBy = item.CreatedBy;
                    }
                    // The save branch always sends a null @TransactionId whatever the item holds,
                    // so the item's TransactionId plays no part in saving.
                    spsInput.Add("@TransactionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, modeId, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, categoryId, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, headId, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, amount, ParameterDirection.Input);

                    // A null or empty date falls back to today; otherwise the text must match
                    // "dd-MM-yyyy" exactly, with two-digit day and month and a four-digit year,
                    // and is re-emitted year first. For example an input with day 07 and month 01
                    // becomes the year, then 01, then 07. An input such as "7-1-" plus a year, or
                    // one already written year first, throws FormatException and the call returns
                    // code "0".
                    if (!string.IsNullOrEmpty(transactionDate))
                    {
                        var objDate = DateTime.ParseExact(transactionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spsInput.Add("@TransactionDate", DbType.String, objDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // DateTime.Now uses the server's local clock, so an empty date is stamped
                        // with the server's calendar day, not the client's.
                        spsInput.Add("@TransactionDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    spsInput.Add("@Narration", DbType.String, Narration, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, firmId, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, billNo, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, billDocument, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, paymentMode, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, BankName, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, ChequeTransNo, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);
                    // The boolean flag is sent as an Int32, true as 1 and false as 0, rather than
                    // as a Boolean parameter.
                    if (isActive)
                    {
                        spsInput.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spsInput.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    // The caller's IP address from CommonMethods is attached in every branch,
                    // including the read-only ones.
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseTransactionBO.Action.ToLower() == "getparticular")
                {
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        branchId = item.BranchId;
                        TransactionId = item.TransactionId;
                    }
                    // Here the item's TransactionId is sent as given, unlike save; an empty list
                    // leaves both TransactionId and BranchId at 0.
                    spsInput.Add("@TransactionId", DbType.Int32, TransactionId, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@Narration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseTransactionBO.Action.ToLower() == "get")
                {
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        branchId = item.BranchId;
                    }
                    spsInput.Add("@TransactionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@Narration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseTransactionBO.Action.ToLower() == "cancel")
                {
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        branchId = item.BranchId;
                        TransactionId = item.TransactionId;
                    }
                    spsInput.Add("@TransactionId", DbType.Int32, TransactionId, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@Narration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, objIncomeExpenseTransactionBO.CreatedBy, ParameterDirection.Input);
                    // In this branch IsActive is declared as Boolean rather than Int32, but it
                    // carries DBNull, so no flag value is sent.
                    spsInput.Add("@IsActive", DbType.Boolean, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                #endregion 

                // The output parameters are added after all inputs; their starting values 0 and
                // empty text are only placeholders for what the procedure writes back.
                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure's result set is loaded into dsAssessmentType; the output
                // parameters hold the procedure's values only after this call returns, which is
                // why they are read on the next lines and not earlier.
                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetIncomeExpenseTransaction", dsAssessmentType, sTableNameAssessmentType, spsInput);
                // If the output value comes back null or DBNull, Convert.ToString yields an empty
                // string, so rcode1 and rmessage1 are never null.
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));

                // This local list, not the public property of the same name, is what the method
                // fills and places in the response.
                List<IncomeExpenseTransactionList> objIncomeExpenseTransactionList = new List<IncomeExpenseTransactionList>();
                if (dsAssessmentType != null)
                {
                    // Tables[0] has to exist; if the procedure produced no result table the
                    // indexer throws and the call is reported through the catch block with code
                    // "0".
                    if (dsAssessmentType.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsAssessmentType.Tables[0].Rows)
                        {
                            // Every column is read by name, so each one listed here must be in the
                            // result set or the indexer throws ArgumentException. A DBNull in an
                            // integer or boolean column makes Convert throw InvalidCastException,
                            // while DBNull in a text column becomes an empty string. One bad row
                            // fails the whole call: the partly built list is discarded and only
                            // the catch block's response is returned.
                            objIncomeExpenseTransactionList.Add(new IncomeExpenseTransactionList()
                            {
                                ModeName = Convert.ToString(row["ModeName"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                CategoryId = Convert.ToInt32(row["CategoryId"]),
                                ModeId = Convert.ToInt32(row["ModeId"]),
                                HeadId = Convert.ToInt32(row["HeadId"]),
                                HeadName = Convert.ToString(row["HeadName"]),
                                CategoryName = Convert.ToString(row["CategoryName"]),
                                TransactionId = Convert.ToInt32(row["TransactionId"]),
                                BranchTransactionId = Convert.ToInt32(row["BranchTransactionId"]),
                                Amount = Convert.ToInt32(row["Amount"]),
                                TransactionDate = Convert.ToString(row["TransactionDate"]),
                                Narration = Convert.ToString(row["Narration"]),
                                FirmId = Convert.ToInt32(row["FirmId"]),
                                FirmName = Convert.ToString(row["FirmName"]),
                                BillNo = Convert.ToString(row["BillNo"]),
                                BillDocument = Convert.ToString(row["BillDocument"]),
                                PaymentMode = Convert.ToString(row["PaymentMode"]),
                                BankName = Convert.ToString(row["BankName"]),
                                ChequeTransNo = Convert.ToString(row["ChequeTransNo"]),
                                CreatedBy = Convert.ToInt32(row["CreatedBy"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                                CreatedOn = Convert.ToString(row["CreatedOn"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                DisplayBranchName = Convert.ToString(row["DisplayBranchName"]),
                                Session = Convert.ToString(row["Session"]),
                            });
                        }
                        // The list is wrapped in a single-element list of request objects, so
                        // callers reach the rows through
                        // responseObject[0].incomeExpenseTransactionList.
                        List<IncomeExpenseTransactionBO> IEOC = new List<IncomeExpenseTransactionBO>();
                        IEOC.Add(new IncomeExpenseTransactionBO
                        {
                            incomeExpenseTransactionList = objIncomeExpenseTransactionList
                        });
                        // The procedure's own code and message are passed on only on this path,
                        // where at least one row came back; RecordCount equals the number of rows
                        // mapped.
                        objResponseClass.responseCode = rcode1;
                        objResponseClass.responseMessage = rmessage1;
                        objResponseClass.RecordCount = dsAssessmentType.Tables[0].Rows.Count;
                        objResponseClass.responseObject = IEOC;
                    }
                    else
                    {
                        // With zero rows the procedure's @Rcode and @Rmessage are not copied; the
                        // response carries this fixed text, a zero count and code "0", and
                        // responseObject stays at its default.
                        objResponseClass.responseMessage = "Record not exist in database";
                        objResponseClass.RecordCount = 0;
                        objResponseClass.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // An exception yields code "0", the same code as the empty-result path, so the two
                // cases differ only in responseMessage, which here is the exception's message.
                objResponseClass.responseCode = "0";
                objResponseClass.responseMessage = ex.Message;
                return objResponseClass;
            }
            // Both the rows path and the zero-rows path end here with the response filled inside
            // the try block.
            return objResponseClass;
        }

        public ResponseIncomeExpenseTransactionBO GetDailyIncomeExpenseReport(IncomeExpenseTransactionBO objIncomeExpenseTransactionBO)
        {
            ResponseIncomeExpenseTransactionBO objResponseClass = new ResponseIncomeExpenseTransactionBO();
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);

                // Compared in lower case, so "Get" also matches; a null Action throws and is
                // reported with code "0".
                if (objIncomeExpenseTransactionBO.Action.ToLower() == "get")
                {
                    spsInput.Add("@Action", DbType.String, objIncomeExpenseTransactionBO.Action, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, objIncomeExpenseTransactionBO.ModeId, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, objIncomeExpenseTransactionBO.BranchId, ParameterDirection.Input);
                    // HeadId is declared here as Int64, while the other methods in this file send
                    // it as Int32.
                    spsInput.Add("@HeadId", DbType.Int64, objIncomeExpenseTransactionBO.HeadId, ParameterDirection.Input);
                    // Date and EndDate are sent exactly as the request holds them; unlike the
                    // other date inputs in this file they are not parsed from "dd-MM-yyyy" or
                    // reformatted, and a null is not replaced with today.
                    spsInput.Add("@Date", DbType.String, objIncomeExpenseTransactionBO.Date, ParameterDirection.Input);
                    spsInput.Add("@EndDate", DbType.String, objIncomeExpenseTransactionBO.EndDate, ParameterDirection.Input);
                }

                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Same order as the other methods: inputs, then output placeholders, then
                // execution, then reading the outputs.
                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetIncomeExpenseReport", dsAssessmentType, sTableNameAssessmentType, spsInput);
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));

                List<IncomeExpenseTransactionList> objIncomeExpenseTransactionList = new List<IncomeExpenseTransactionList>();
                if (dsAssessmentType != null)
                {
                    if (dsAssessmentType.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsAssessmentType.Tables[0].Rows)
                        {
                            // Maps the same columns as the save and list method except
                            // DisplayBranchName and Session, which this result set does not have
                            // to supply and which stay at their defaults in each item.
                            objIncomeExpenseTransactionList.Add(new IncomeExpenseTransactionList()
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                CategoryId = Convert.ToInt32(row["CategoryId"]),
                                ModeId = Convert.ToInt32(row["ModeId"]),
                                ModeName = Convert.ToString(row["ModeName"]),
                                HeadId = Convert.ToInt32(row["HeadId"]),
                                HeadName = Convert.ToString(row["HeadName"]),
                                CategoryName = Convert.ToString(row["CategoryName"]),
                                TransactionId = Convert.ToInt32(row["TransactionId"]),
                                BranchTransactionId = Convert.ToInt32(row["BranchTransactionId"]),
                                Amount = Convert.ToInt32(row["Amount"]),
                                TransactionDate = Convert.ToString(row["TransactionDate"]),
                                Narration = Convert.ToString(row["Narration"]),
                                FirmId = Convert.ToInt32(row["FirmId"]),
                                FirmName = Convert.ToString(row["FirmName"]),
                                BillNo = Convert.ToString(row["BillNo"]),
                                BillDocument = Convert.ToString(row["BillDocument"]),
                                PaymentMode = Convert.ToString(row["PaymentMode"]),
                                BankName = Convert.ToString(row["BankName"]),
                                ChequeTransNo = Convert.ToString(row["ChequeTransNo"]),
                                CreatedBy = Convert.ToInt32(row["CreatedBy"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                                CreatedOn = Convert.ToString(row["CreatedOn"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"])
                            });
                        }
                        // Wrapped the same way as in SaveUpdateGetIncomeExpenseTransaction, so
                        // callers read the rows from the first element's
                        // incomeExpenseTransactionList.
                        List<IncomeExpenseTransactionBO> IEOC = new List<IncomeExpenseTransactionBO>();
                        IEOC.Add(new IncomeExpenseTransactionBO
                        {
                            incomeExpenseTransactionList = objIncomeExpenseTransactionList
                        });
                        objResponseClass.responseCode = rcode1;
                        objResponseClass.responseMessage = rmessage1;
                        objResponseClass.RecordCount = dsAssessmentType.Tables[0].Rows.Count;
                        objResponseClass.responseObject = IEOC;
                    }
                    else
                    {
                        // Zero rows yields the fixed text and code "0"; the procedure's message is
                        // not passed on.
                        objResponseClass.responseMessage = "Record not exist in database";
                        objResponseClass.RecordCount = 0;
                        objResponseClass.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Exceptions, including a FormatException-free but failing database call, are
                // turned into code "0" with the exception's message.
                objResponseClass.responseCode = "0";
                objResponseClass.responseMessage = ex.Message;
                return objResponseClass;
            }
            return objResponseClass;
        }

        /// <summary>
        /// Runs Fee.GetIncomeExpenseReportTwo for one branch over a date range. Only Action "get"
        /// adds inputs; any other Action sends just the output parameters. The mapped rows carry
        /// split Cash and Online text columns on top of the usual transaction fields.
        /// </summary>
        public ResponseIncomeExpenseTransactionBO GetDailyIncomeExpenseReportTwo(IncomeExpenseTransactionBO objIncomeExpenseTransactionBO)
        {
            ResponseIncomeExpenseTransactionBO objResponseClass = new ResponseIncomeExpenseTransactionBO();
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);


                if (objIncomeExpenseTransactionBO.Action.ToLower() == "get")
                {
                    spsInput.Add("@Action", DbType.String, objIncomeExpenseTransactionBO.Action, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, objIncomeExpenseTransactionBO.BranchId, ParameterDirection.Input);

                    // FromDate and ToDate are both required in "dd-MM-yyyy"; there is no fallback
                    // to today here. A null value makes ParseExact throw ArgumentNullException and
                    // a wrongly formatted one FormatException, and either way the method returns
                    // code "0" with that message.
                    var fromdt = DateTime.ParseExact(objIncomeExpenseTransactionBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var todt = DateTime.ParseExact(objIncomeExpenseTransactionBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    // Both ends are resent as "yyyy-MM-dd" text, so a FromDate with day 01 and
                    // month 04 becomes the year followed by -04-01; which end of the range is
                    // inclusive is decided by the procedure.
                    spsInput.Add("@FromDate", DbType.String, fromdt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spsInput.Add("@ToDate", DbType.String, todt.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                }

                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetIncomeExpenseReportTwo", dsAssessmentType, sTableNameAssessmentType, spsInput);
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));

                List<IncomeExpenseTransactionList> objIncomeExpenseTransactionList = new List<IncomeExpenseTransactionList>();
                if (dsAssessmentType != null)
                {
                    if (dsAssessmentType.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsAssessmentType.Tables[0].Rows)
                        {
                            // This mapping reads no BranchTransactionId, DisplayBranchName or
                            // Session, but needs Cash and Online columns; those two go through
                            // Convert.ToString, so a DBNull there becomes an empty string rather
                            // than an error.
                            objIncomeExpenseTransactionList.Add(new IncomeExpenseTransactionList()
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                CategoryId = Convert.ToInt32(row["CategoryId"]),
                                ModeId = Convert.ToInt32(row["ModeId"]),
                                ModeName = Convert.ToString(row["ModeName"]),
                                HeadId = Convert.ToInt32(row["HeadId"]),
                                HeadName = Convert.ToString(row["HeadName"]),
                                CategoryName = Convert.ToString(row["CategoryName"]),
                                TransactionId = Convert.ToInt32(row["TransactionId"]),
                                Amount = Convert.ToInt32(row["Amount"]),
                                TransactionDate = Convert.ToString(row["TransactionDate"]),
                                Narration = Convert.ToString(row["Narration"]),
                                FirmId = Convert.ToInt32(row["FirmId"]),
                                FirmName = Convert.ToString(row["FirmName"]),
                                BillNo = Convert.ToString(row["BillNo"]),
                                BillDocument = Convert.ToString(row["BillDocument"]),
                                PaymentMode = Convert.ToString(row["PaymentMode"]),
                                Cash = Convert.ToString(row["Cash"]),
                                Online = Convert.ToString(row["Online"]),
                                BankName = Convert.ToString(row["BankName"]),
                                ChequeTransNo = Convert.ToString(row["ChequeTransNo"]),
                                CreatedBy = Convert.ToInt32(row["CreatedBy"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                                CreatedOn = Convert.ToString(row["CreatedOn"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"])
                            });
                        }
                        // Same single-element wrapper as the other report methods.
                        List<IncomeExpenseTransactionBO> IEOC = new List<IncomeExpenseTransactionBO>();
                        IEOC.Add(new IncomeExpenseTransactionBO
                        {
                            incomeExpenseTransactionList = objIncomeExpenseTransactionList
                        });
                        objResponseClass.responseCode = rcode1;
                        objResponseClass.responseMessage = rmessage1;
                        objResponseClass.RecordCount = dsAssessmentType.Tables[0].Rows.Count;
                        objResponseClass.responseObject = IEOC;
                    }
                    else
                    {
                        // The procedure's code and message are dropped when no rows come back; the
                        // response shows the fixed message and code "0".
                        objResponseClass.responseMessage = "Record not exist in database";
                        objResponseClass.RecordCount = 0;
                        objResponseClass.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseClass.responseCode = "0";
                objResponseClass.responseMessage = ex.Message;
                return objResponseClass;
            }
            return objResponseClass;
        }

        /// <summary>
        /// Runs Fee.GetDailyCashTotalReport for one branch over a date range and returns totals
        /// instead of transactions. Input handling is the same as GetDailyIncomeExpenseReportTwo:
        /// Action "get" with mandatory "dd-MM-yyyy" FromDate and ToDate. Each result row becomes
        /// one item holding only the total fields, so callers receive as many totals items as rows
        /// the procedure returns.
        /// </summary>
        public ResponseIncomeExpenseTransactionBO GetDailyCashTotalReport(IncomeExpenseTransactionBO objIncomeExpenseTransactionBO)
        {
            ResponseIncomeExpenseTransactionBO objResponseClass = new ResponseIncomeExpenseTransactionBO();
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);


                if (objIncomeExpenseTransactionBO.Action.ToLower() == "get")
                {
                    spsInput.Add("@Action", DbType.String, objIncomeExpenseTransactionBO.Action, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, objIncomeExpenseTransactionBO.BranchId, ParameterDirection.Input);

                    // Both dates must be present and in "dd-MM-yyyy" form; a missing or malformed
                    // date ends the call in the catch block with code "0".
                    var fromdt = DateTime.ParseExact(objIncomeExpenseTransactionBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var todt = DateTime.ParseExact(objIncomeExpenseTransactionBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    spsInput.Add("@FromDate", DbType.String, fromdt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spsInput.Add("@ToDate", DbType.String, todt.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                }

                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetDailyCashTotalReport", dsAssessmentType, sTableNameAssessmentType, spsInput);
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));

                List<IncomeExpenseTransactionList> objIncomeExpenseTransactionList = new List<IncomeExpenseTransactionList>();
                if (dsAssessmentType != null)
                {
                    if (dsAssessmentType.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsAssessmentType.Tables[0].Rows)
                        {
                            // Every total goes through Convert.ToInt32, so a NULL total throws
                            // InvalidCastException and fails the whole report. If a column holds a
                            // decimal, Convert rounds half to even: 2.5 becomes 2 and 3.5 becomes
                            // 4. A value beyond the Int32 range throws OverflowException. Apart
                            // from these fifteen totals, each item keeps default values in all its
                            // transaction fields.
                            objIncomeExpenseTransactionList.Add(new IncomeExpenseTransactionList()
                            {
                                FeeCollectionCash = Convert.ToInt32(row["FeeCollectionCash"]),
                                OtherIncomeCash = Convert.ToInt32(row["OtherIncomeCash"]),
                                InventoryCash = Convert.ToInt32(row["InventoryCash"]),
                                ExpenseCash = Convert.ToInt32(row["ExpenseCash"]),
                                CashinHand = Convert.ToInt32(row["CashinHand"]),
                                FeeCollectionOnline = Convert.ToInt32(row["FeeCollectionOnline"]),
                                OtherIncomeOnline = Convert.ToInt32(row["OtherIncomeOnline"]),
                                InventoryOnline = Convert.ToInt32(row["InventoryOnline"]),
                                ExpenseOnline = Convert.ToInt32(row["ExpenseOnline"]),
                                OnlineinHand = Convert.ToInt32(row["OnlineinHand"]),
                                FeeCollection = Convert.ToInt32(row["FeeCollection"]),
                                OtherIncome = Convert.ToInt32(row["OtherIncome"]),
                                TotalInventoryIncome= Convert.ToInt32(row["TotalInventoryIncome"]),
                                Expense = Convert.ToInt32(row["Expense"]),
                                Total = Convert.ToInt32(row["Total"]),
                            });
                        }
                        // The totals items are wrapped like the transaction lists, so callers read
                        // them from responseObject[0].incomeExpenseTransactionList.
                        List<IncomeExpenseTransactionBO> IEOC = new List<IncomeExpenseTransactionBO>();
                        IEOC.Add(new IncomeExpenseTransactionBO
                        {
                            incomeExpenseTransactionList = objIncomeExpenseTransactionList
                        });
                        objResponseClass.responseCode = rcode1;
                        objResponseClass.responseMessage = rmessage1;
                        objResponseClass.RecordCount = dsAssessmentType.Tables[0].Rows.Count;
                        objResponseClass.responseObject = IEOC;
                    }
                    else
                    {
                        // No totals rows yields the fixed message, a zero count and code "0".
                        objResponseClass.responseMessage = "Record not exist in database";
                        objResponseClass.RecordCount = 0;
                        objResponseClass.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseClass.responseCode = "0";
                objResponseClass.responseMessage = ex.Message;
                return objResponseClass;
            }
            return objResponseClass;
        }

        public ResponseIncomeExpenseTransactionBO UpdateIncomeExpenseTransaction(IncomeExpenseTransactionBO objIncomeExpenseTransactionBO)
        {
            ResponseIncomeExpenseTransactionBO objResponseClass = new ResponseIncomeExpenseTransactionBO();
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);
                spsInput.Add("@Action", DbType.String, objIncomeExpenseTransactionBO.Action, ParameterDirection.Input);
                #region "Input Parameters"

                bool isActive = true;
                string transactionDate = "";
                string billNo = "";
                string billDocument = "";
                string paymentMode = "";
                string BankName = "";
                string ChequeTransNo = "";
                string Narration = "";
                // HeadName is sent to the procedure here only; the save and list methods read it
                // back from rows but never send it.
                string HeadName = "";

                int TransactionId = 0;
                int branchId = 0;
                int amount = 0;
                int createdBy = 0;
                int HeadId = 0;
                if (objIncomeExpenseTransactionBO.Action.ToLower() == "update")
                {
                    // Last item wins, as in the save path; an empty list leaves TransactionId and
                    // every other id at 0, and the procedure receives those zeros.
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        TransactionId = item.TransactionId;
                        branchId = item.BranchId;
                        amount = item.Amount;
                        transactionDate = item.TransactionDate;
                        Narration = item.Narration;
                        billNo = item.BillNo;
                        billDocument = item.BillDocument;
                        paymentMode = item.PaymentMode;
                        BankName = item.BankName;
                        ChequeTransNo = item.ChequeTransNo;
                        isActive = item.IsActive;
                        createdBy = item.CreatedBy;
                        HeadId = item.HeadId;
                        HeadName = item.HeadName;
                    }
                    // Unlike save, the item's TransactionId is sent, which is what identifies the
                    // row to update.
                    spsInput.Add("@TransactionId", DbType.Int32, TransactionId, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, amount, ParameterDirection.Input);

                    // Same date rule as save: empty or null means today, otherwise the value must
                    // match "dd-MM-yyyy" exactly or the call ends with code "0".
                    if (!string.IsNullOrEmpty(transactionDate))
                    {
                        var objDate = DateTime.ParseExact(transactionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spsInput.Add("@TransactionDate", DbType.String, objDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spsInput.Add("@TransactionDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    spsInput.Add("@Narration", DbType.String, Narration, ParameterDirection.Input);
                    spsInput.Add("@HeadName", DbType.String, HeadName, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, HeadId, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, billNo, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, billDocument, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, paymentMode, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, BankName, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, ChequeTransNo, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);
                    // The flag travels as Int32 1 or 0, matching the save path.
                    if (isActive)
                    {
                        spsInput.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spsInput.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                #endregion 

                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The dataset is filled but never read afterwards; the outcome rests entirely on
                // the two output parameters.
                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "Fee.UpdateIncomeExpenseTransaction", dsAssessmentType, sTableNameAssessmentType, spsInput);
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));

                // A fresh response object replaces the one created at the start, so RecordCount
                // keeps its default and responseObject is explicitly null; the return sits inside
                // the try block, so the catch block is the only other exit.
                objResponseClass = new ResponseIncomeExpenseTransactionBO();
                objResponseClass.responseCode = rcode1;
                objResponseClass.responseMessage = rmessage1;
                objResponseClass.responseObject = null;
                return objResponseClass;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseClass.responseCode = "0";
                // On failure the first response object is returned with code "0" and the exception
                // message.
                objResponseClass.responseMessage = ex.Message;
                return objResponseClass;
            }
        }

        /// <summary>
        /// Variant of SaveUpdateGetIncomeExpenseTransaction that calls
        /// Fee.AddUpdateGetIncomeExpenseTransactionDralelor with the same four actions. It adds two
        /// inputs, CheckTransactionDate and ReceiptNoRemarks, taken from the last list item on save
        /// and sent as DBNull otherwise. Its row mapping reads CheckTransactionDate back but does
        /// not read ModeName.
        /// </summary>
        public ResponseIncomeExpenseTransactionBO AddUpdateGetIncomeExpenseTransactionDralelor(IncomeExpenseTransactionBO objIncomeExpenseTransactionBO)
        {
            ResponseIncomeExpenseTransactionBO objResponseClass = new ResponseIncomeExpenseTransactionBO();
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);
                spsInput.Add("@Action", DbType.String, objIncomeExpenseTransactionBO.Action, ParameterDirection.Input);
                #region "Input Parameters"

                bool isActive = true;
                string transactionDate = "";
                string checkTransactionDate = "";
                string billNo = "";
                string billDocument = "";
                string paymentMode = "";
                string BankName = "";
                string ChequeTransNo = "";
                string Narration = "";
                string ReceiptNoRemarks = "";

                int TransactionId = 0;
                int branchId = 0;
                int headId = 0;
                int firmId = 0;
                int modeId = 0;
                int categoryId = 0;
                int amount = 0;
                int createdBy = 0;
                if (objIncomeExpenseTransactionBO.Action.ToLower() == "save")
                {
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        TransactionId = item.TransactionId;
                        branchId = item.BranchId;
                        modeId = item.ModeId;
                        categoryId = item.CategoryId;
                        headId = item.HeadId;
                        amount = item.Amount;
                        transactionDate = item.TransactionDate;
                        // Read from the same last item as the other fields, so a list of several
                        // items keeps only the final item's cheque date.
                        checkTransactionDate = item.CheckTransactionDate;
                        Narration = item.Narration;
                        firmId = item.FirmId;
                        billNo = item.BillNo;
                        billDocument = item.BillDocument;
                        paymentMode = item.PaymentMode;
                        BankName = item.BankName;
                        ChequeTransNo = item.ChequeTransNo;
                        isActive = item.IsActive;
                        createdBy = item.CreatedBy;
                        ReceiptNoRemarks = item.ReceiptNoRemarks;
                    }
                    spsInput.Add("@TransactionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, modeId, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, categoryId, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, headId, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, amount, ParameterDirection.Input);

                    if (!string.IsNullOrEmpty(transactionDate))
                    {
                        var objDate = DateTime.ParseExact(transactionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spsInput.Add("@TransactionDate", DbType.String, objDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spsInput.Add("@TransactionDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // The second date follows the transaction date's rule: null or empty becomes
                    // today, and any other value must be "dd-MM-yyyy" or ParseExact throws and the
                    // call returns code "0".
                    if (!string.IsNullOrEmpty(checkTransactionDate))
                    {
                        var objDate1 = DateTime.ParseExact(checkTransactionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spsInput.Add("@CheckTransactionDate", DbType.String, objDate1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spsInput.Add("@CheckTransactionDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // Sent as given, including null when the item has no remarks.
                    spsInput.Add("@ReceiptNoRemarks", DbType.String, ReceiptNoRemarks, ParameterDirection.Input);
                    spsInput.Add("@Narration", DbType.String, Narration, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, firmId, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, billNo, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, billDocument, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, paymentMode, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, BankName, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, ChequeTransNo, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);
                    if (isActive)
                    {
                        spsInput.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spsInput.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseTransactionBO.Action.ToLower() == "getparticular")
                {
                    // As in the base method, only BranchId and TransactionId from the last item
                    // are used; both new inputs are sent as DBNull.
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        branchId = item.BranchId;
                        TransactionId = item.TransactionId;
                    }
                    // The two extra parameters are present in every branch with DBNull, so the
                    // procedure always receives the same set of names.
                    spsInput.Add("@ReceiptNoRemarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionId", DbType.Int32, TransactionId, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CheckTransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@Narration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseTransactionBO.Action.ToLower() == "get")
                {
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        branchId = item.BranchId;
                    }
                    spsInput.Add("@ReceiptNoRemarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CheckTransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@Narration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseTransactionBO.Action.ToLower() == "cancel")
                {
                    // Cancel here differs from the base method: @CreatedBy is sent as DBNull
                    // instead of the request's CreatedBy.
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        branchId = item.BranchId;
                        TransactionId = item.TransactionId;
                    }
                    spsInput.Add("@ReceiptNoRemarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionId", DbType.Int32, TransactionId, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CheckTransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@Narration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@IsActive", DbType.Boolean, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                #endregion 

                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Parameters are complete only after the Action branches and the output
                // parameters; the procedure sees this full list in a single call.
                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetIncomeExpenseTransactionDralelor", dsAssessmentType, sTableNameAssessmentType, spsInput);
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));

                List<IncomeExpenseTransactionList> objIncomeExpenseTransactionList = new List<IncomeExpenseTransactionList>();
                if (dsAssessmentType != null)
                {
                    if (dsAssessmentType.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsAssessmentType.Tables[0].Rows)
                        {
                            // Requires a CheckTransactionDate column in the result set, read as
                            // text; ModeName is not read, so every item's ModeName stays at its
                            // default. The same DBNull and missing-column rules apply as in the
                            // base mapping.
                            objIncomeExpenseTransactionList.Add(new IncomeExpenseTransactionList()
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                CategoryId = Convert.ToInt32(row["CategoryId"]),
                                ModeId = Convert.ToInt32(row["ModeId"]),
                                HeadId = Convert.ToInt32(row["HeadId"]),
                                HeadName = Convert.ToString(row["HeadName"]),
                                CategoryName = Convert.ToString(row["CategoryName"]),
                                TransactionId = Convert.ToInt32(row["TransactionId"]),
                                BranchTransactionId = Convert.ToInt32(row["BranchTransactionId"]),
                                Amount = Convert.ToInt32(row["Amount"]),
                                TransactionDate = Convert.ToString(row["TransactionDate"]),
                                Narration = Convert.ToString(row["Narration"]),
                                FirmId = Convert.ToInt32(row["FirmId"]),
                                FirmName = Convert.ToString(row["FirmName"]),
                                BillNo = Convert.ToString(row["BillNo"]),
                                BillDocument = Convert.ToString(row["BillDocument"]),
                                PaymentMode = Convert.ToString(row["PaymentMode"]),
                                BankName = Convert.ToString(row["BankName"]),
                                ChequeTransNo = Convert.ToString(row["ChequeTransNo"]),
                                CheckTransactionDate = Convert.ToString(row["CheckTransactionDate"]),
                                CreatedBy = Convert.ToInt32(row["CreatedBy"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                                CreatedOn = Convert.ToString(row["CreatedOn"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                DisplayBranchName =  Convert.ToString(row["DisplayBranchName"]),
                                Session = Convert.ToString(row["Session"])        
                            });
                        }
                        // Returned in the same single-element wrapper, so callers of both variants
                        // read rows the same way.
                        List<IncomeExpenseTransactionBO> IEOC = new List<IncomeExpenseTransactionBO>();
                        IEOC.Add(new IncomeExpenseTransactionBO
                        {
                            incomeExpenseTransactionList = objIncomeExpenseTransactionList
                        });
                        objResponseClass.responseCode = rcode1;
                        objResponseClass.responseMessage = rmessage1;
                        objResponseClass.RecordCount = dsAssessmentType.Tables[0].Rows.Count;
                        objResponseClass.responseObject = IEOC;
                    }
                    else
                    {
                        // No rows means the fixed message and code "0", regardless of which action
                        // ran.
                        objResponseClass.responseMessage = "Record not exist in database";
                        objResponseClass.RecordCount = 0;
                        objResponseClass.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseClass.responseCode = "0";
                objResponseClass.responseMessage = ex.Message;
                return objResponseClass;
            }
            return objResponseClass;
        }

        public ResponseIncomeExpenseTransactionBO GetIncomeTransactionReciptNo(IncomeExpenseTransactionBO objIncomeExpenseTransactionBO)
        {
            ResponseIncomeExpenseTransactionBO objResponseClass = new ResponseIncomeExpenseTransactionBO();
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);

                // Reads the request's flat BranchId, not a list item, so
                // incomeExpenseTransactionList may be null here without failing.
                spsInput.Add("@BranchId", DbType.Int32, objIncomeExpenseTransactionBO.BranchId, ParameterDirection.Input);

                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetIncomeTransactionReciptNo", dsAssessmentType, sTableNameAssessmentType, spsInput);
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));

                List<IncomeExpenseTransactionList> objIncomeExpenseTransactionList = new List<IncomeExpenseTransactionList>();
                if (dsAssessmentType != null)
                {
                    if (dsAssessmentType.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsAssessmentType.Tables[0].Rows)
                        {
                            // A DBNull BranchTransactionId throws InvalidCastException, and the
                            // whole call then returns code "0" instead of a partial list.
                            objIncomeExpenseTransactionList.Add(new IncomeExpenseTransactionList()
                            {
                              BranchTransactionId = Convert.ToInt32(row["BranchTransactionId"])
                            });
                        }
                        List<IncomeExpenseTransactionBO> IEOC = new List<IncomeExpenseTransactionBO>();
                        IEOC.Add(new IncomeExpenseTransactionBO
                        {
                            incomeExpenseTransactionList = objIncomeExpenseTransactionList
                        });
                        // The procedure's code and message are returned together with the number
                        // of rows found.
                        objResponseClass.responseCode = rcode1;
                        objResponseClass.responseMessage = rmessage1;
                        objResponseClass.RecordCount = dsAssessmentType.Tables[0].Rows.Count;
                        objResponseClass.responseObject = IEOC;
                    }
                    else
                    {
                        // Empty result gives the fixed message and code "0".
                        objResponseClass.responseMessage = "Record not exist in database";
                        objResponseClass.RecordCount = 0;
                        objResponseClass.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseClass.responseCode = "0";
                objResponseClass.responseMessage = ex.Message;
                return objResponseClass;
            }
            return objResponseClass;
        }

        public ResponseIncomeExpenseTransactionBO GetDeleteIncomeExpenseTransaction(IncomeExpenseTransactionBO objIncomeExpenseTransactionBO)
        {
            ResponseIncomeExpenseTransactionBO objResponseClass = new ResponseIncomeExpenseTransactionBO();
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);
                // Schoolid and BranchId are the only inputs; a request that leaves them unset
                // sends their default values.
                spsInput.Add("@Schoolid", DbType.Int32, objIncomeExpenseTransactionBO.Schoolid, ParameterDirection.Input);
                spsInput.Add("@BranchId", DbType.Int32, objIncomeExpenseTransactionBO.BranchId, ParameterDirection.Input);

                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetDeleteIncomeExpenseTransaction", dsAssessmentType, sTableNameAssessmentType, spsInput);
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));

                List<IncomeExpenseTransactionList> objIncomeExpenseTransactionList = new List<IncomeExpenseTransactionList>();
                if (dsAssessmentType != null)
                {
                    if (dsAssessmentType.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsAssessmentType.Tables[0].Rows)
                        {
                            // All listed columns must exist; the two extra text columns turn
                            // DBNull into empty strings, while DBNull in any integer or boolean
                            // column fails the call.
                            objIncomeExpenseTransactionList.Add(new IncomeExpenseTransactionList()
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                CategoryId = Convert.ToInt32(row["CategoryId"]),
                                ModeId = Convert.ToInt32(row["ModeId"]),
                                HeadId = Convert.ToInt32(row["HeadId"]),
                                HeadName = Convert.ToString(row["HeadName"]),
                                CategoryName = Convert.ToString(row["CategoryName"]),
                                TransactionId = Convert.ToInt32(row["TransactionId"]),
                                BranchTransactionId = Convert.ToInt32(row["BranchTransactionId"]),
                                Amount = Convert.ToInt32(row["Amount"]),
                                TransactionDate = Convert.ToString(row["TransactionDate"]),
                                Narration = Convert.ToString(row["Narration"]),
                                FirmId = Convert.ToInt32(row["FirmId"]),
                                FirmName = Convert.ToString(row["FirmName"]),
                                BillNo = Convert.ToString(row["BillNo"]),
                                BillDocument = Convert.ToString(row["BillDocument"]),
                                PaymentMode = Convert.ToString(row["PaymentMode"]),
                                BankName = Convert.ToString(row["BankName"]),
                                ChequeTransNo = Convert.ToString(row["ChequeTransNo"]),
                                CreatedBy = Convert.ToInt32(row["CreatedBy"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                                CreatedOn = Convert.ToString(row["CreatedOn"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                DisplayBranchName = Convert.ToString(row["DisplayBranchName"]),
                                Session = Convert.ToString(row["Session"]),
                                Staffname = Convert.ToString(row["Staffname"]),
                                UpdatedOn = Convert.ToString(row["UpdatedOn"])
                            });
                        }
                        // Same wrapper, so callers read these rows from
                        // responseObject[0].incomeExpenseTransactionList.
                        List<IncomeExpenseTransactionBO> IEOC = new List<IncomeExpenseTransactionBO>();
                        IEOC.Add(new IncomeExpenseTransactionBO
                        {
                            incomeExpenseTransactionList = objIncomeExpenseTransactionList
                        });
                        objResponseClass.responseCode = rcode1;
                        objResponseClass.responseMessage = rmessage1;
                        objResponseClass.RecordCount = dsAssessmentType.Tables[0].Rows.Count;
                        objResponseClass.responseObject = IEOC;
                    }
                    else
                    {
                        // Empty result yields the fixed message and code "0".
                        objResponseClass.responseMessage = "Record not exist in database";
                        objResponseClass.RecordCount = 0;
                        objResponseClass.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseClass.responseCode = "0";
                objResponseClass.responseMessage = ex.Message;
                return objResponseClass;
            }
            return objResponseClass;
        }
        public ResponseClass<IncomeExpenseTransactionList> GetIncomeExpenseTransactionByAppaccessId(IncomeExpenseTransactionBO objIncomeExpenseTransactionBO)
        {
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);
                spsInput.Add("@Action", DbType.String, objIncomeExpenseTransactionBO.Action, ParameterDirection.Input);
                // Lower-case comparison, so any casing of "get" adds the two filters; a null
                // Action throws here and is reported with code "0".
                if (objIncomeExpenseTransactionBO.Action.ToLower() == "get")
                {
                    spsInput.Add("@BranchId", DbType.Int32, objIncomeExpenseTransactionBO.BranchId, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, objIncomeExpenseTransactionBO.CreatedBy, ParameterDirection.Input);
                }

                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The schema and procedure name are bracketed, which SQL Server reads the same as
                // the unbracketed form used elsewhere.
                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[GetIncomeExpenseTransactionByAppaccessId]", dsAssessmentType, sTableNameAssessmentType, spsInput);
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));

                List<IncomeExpenseTransactionList> objIncomeExpenseTransactionList = new List<IncomeExpenseTransactionList>();
                // The row count of Tables[0] is evaluated first; when the dataset holds no table
                // the indexer throws and the call returns the catch block's response.
                if (dsAssessmentType.Tables[0].Rows.Count > 0 && dsAssessmentType != null)
                {
                    foreach (DataRow row in dsAssessmentType.Tables[0].Rows)
                    {

                        // Maps the same columns as SaveUpdateGetIncomeExpenseTransaction; any
                        // missing column or DBNull in a numeric or boolean column fails the whole
                        // call.
                        objIncomeExpenseTransactionList.Add(new IncomeExpenseTransactionList()
                        {
                            BranchId = Convert.ToInt32(row["BranchId"]),
                            CategoryId = Convert.ToInt32(row["CategoryId"]),
                            ModeId = Convert.ToInt32(row["ModeId"]),
                            HeadId = Convert.ToInt32(row["HeadId"]),
                            HeadName = Convert.ToString(row["HeadName"]),
                            CategoryName = Convert.ToString(row["CategoryName"]),
                            TransactionId = Convert.ToInt32(row["TransactionId"]),
                            BranchTransactionId = Convert.ToInt32(row["BranchTransactionId"]),
                            Amount = Convert.ToInt32(row["Amount"]),
                            TransactionDate = Convert.ToString(row["TransactionDate"]),
                            Narration = Convert.ToString(row["Narration"]),
                            FirmId = Convert.ToInt32(row["FirmId"]),
                            FirmName = Convert.ToString(row["FirmName"]),
                            BillNo = Convert.ToString(row["BillNo"]),
                            BillDocument = Convert.ToString(row["BillDocument"]),
                            PaymentMode = Convert.ToString(row["PaymentMode"]),
                            BankName = Convert.ToString(row["BankName"]),
                            ChequeTransNo = Convert.ToString(row["ChequeTransNo"]),
                            CreatedBy = Convert.ToInt32(row["CreatedBy"]),
                            IsActive = Convert.ToBoolean(row["IsActive"]),
                            CreatedOn = Convert.ToString(row["CreatedOn"]),
                            BranchName = Convert.ToString(row["BranchName"]),
                            AddressLine1 = Convert.ToString(row["AddressLine1"]),
                            AddressLine2 = Convert.ToString(row["AddressLine2"]),
                            DisplayBranchName = Convert.ToString(row["DisplayBranchName"]),
                            Session = Convert.ToString(row["Session"])
                        });
                    }
                    // The arguments follow the constructor's order as used throughout this method:
                    // message, code, row count, then the list.
                    return new ResponseClass<IncomeExpenseTransactionList>(rmessage1, rcode1, dsAssessmentType.Tables[0].Rows.Count, objIncomeExpenseTransactionList);
                }
                else
                {
                    // Empty result: fixed message, code "0", zero count and a null list, so
                    // callers have to check the list for null before iterating.
                    return new ResponseClass<IncomeExpenseTransactionList>("Record not exist in database", "0", 0, null);
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any exception becomes a response with the exception message, code "0", zero
                // count and a null list.
                return new ResponseClass<IncomeExpenseTransactionList>(ex.Message, "0", 0, null);
            }
        }
        /// <summary>
        /// Variant of SaveUpdateGetIncomeExpenseTransaction that calls
        /// Fee.AddUpdateGetIncomeExpenseTransactionSOLROTIA with the same four actions and the same
        /// last-item rule. It adds ReceiptNoRemarks, sent from the last item on save and as DBNull
        /// otherwise. The row mapping matches the base method except that ModeName is not read.
        /// </summary>
        public ResponseIncomeExpenseTransactionBO SaveUpdateGetIncomeExpenseTransactionSolrotia(IncomeExpenseTransactionBO objIncomeExpenseTransactionBO)
        {
            ResponseIncomeExpenseTransactionBO objResponseClass = new ResponseIncomeExpenseTransactionBO();
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);
                spsInput.Add("@Action", DbType.String, objIncomeExpenseTransactionBO.Action, ParameterDirection.Input);
                #region "Input Parameters"

                bool isActive = true;
                string transactionDate = "";
                string billNo = "";
                string billDocument = "";
                string paymentMode = "";
                string BankName = "";
                string ChequeTransNo = "";
                string Narration = "";
                string ReceiptNoRemarks = "";

                int TransactionId = 0;
                int branchId = 0;
                int headId = 0;
                int firmId = 0;
                int modeId = 0;
                int categoryId = 0;
                int amount = 0;
                int createdBy = 0;
                // Save uses the same date fallback and flag conversion as the base method; only
                // the extra remarks parameter differs.
                if (objIncomeExpenseTransactionBO.Action.ToLower() == "save")
                {
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        TransactionId = item.TransactionId;
                        branchId = item.BranchId;
                        modeId = item.ModeId;
                        categoryId = item.CategoryId;
                        headId = item.HeadId;
                        amount = item.Amount;
                        transactionDate = item.TransactionDate;
                        Narration = item.Narration;
                        firmId = item.FirmId;
                        billNo = item.BillNo;
                        billDocument = item.BillDocument;
                        paymentMode = item.PaymentMode;
                        BankName = item.BankName;
                        ChequeTransNo = item.ChequeTransNo;
                        isActive = item.IsActive;
                        createdBy = item.CreatedBy;
                        ReceiptNoRemarks = item.ReceiptNoRemarks;
                    }
                    // TransactionId is always null on save here too, whatever the item holds.
                    spsInput.Add("@TransactionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ReceiptNoRemarks", DbType.String, ReceiptNoRemarks, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, modeId, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, categoryId, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, headId, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, amount, ParameterDirection.Input);

                    // Null or empty means today; any other value must be exactly "dd-MM-yyyy".
                    if (!string.IsNullOrEmpty(transactionDate))
                    {
                        var objDate = DateTime.ParseExact(transactionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spsInput.Add("@TransactionDate", DbType.String, objDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        spsInput.Add("@TransactionDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    spsInput.Add("@Narration", DbType.String, Narration, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, firmId, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, billNo, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, billDocument, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, paymentMode, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, BankName, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, ChequeTransNo, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);
                    if (isActive)
                    {
                        spsInput.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spsInput.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseTransactionBO.Action.ToLower() == "getparticular")
                {
                    // Only BranchId and TransactionId from the last list item are used; every
                    // other input is DBNull.
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        branchId = item.BranchId;
                        TransactionId = item.TransactionId;
                    }
                    spsInput.Add("@TransactionId", DbType.Int32, TransactionId, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ReceiptNoRemarks", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@Narration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseTransactionBO.Action.ToLower() == "get")
                {
                    // Lists by branch only, with every other input left null.
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        branchId = item.BranchId;
                    }
                    spsInput.Add("@TransactionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ReceiptNoRemarks", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@Narration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseTransactionBO.Action.ToLower() == "cancel")
                {
                    // As in the base method, cancel takes @CreatedBy from the request's own
                    // CreatedBy rather than from the list item.
                    foreach (var item in objIncomeExpenseTransactionBO.incomeExpenseTransactionList)
                    {
                        branchId = item.BranchId;
                        TransactionId = item.TransactionId;
                    }
                    spsInput.Add("@ReceiptNoRemarks", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionId", DbType.Int32, TransactionId, ParameterDirection.Input);
                    spsInput.Add("@ModeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@HeadId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spsInput.Add("@Amount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@TransactionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@Narration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@FirmId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BillDocument", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ChequeTransNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@CreatedBy", DbType.Int32, objIncomeExpenseTransactionBO.CreatedBy, ParameterDirection.Input);
                    spsInput.Add("@IsActive", DbType.Boolean, DBNull.Value, ParameterDirection.Input);
                    spsInput.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                #endregion 

                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Executes the procedure with whichever branch's parameters were added, plus the
                // two output placeholders.
                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetIncomeExpenseTransactionSOLROTIA", dsAssessmentType, sTableNameAssessmentType, spsInput);
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));

                List<IncomeExpenseTransactionList> objIncomeExpenseTransactionList = new List<IncomeExpenseTransactionList>();
                if (dsAssessmentType != null)
                {
                    if (dsAssessmentType.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsAssessmentType.Tables[0].Rows)
                        {
                            // ModeName is not read in this mapping, so it stays at its default;
                            // DisplayBranchName and Session must be present as columns.
                            objIncomeExpenseTransactionList.Add(new IncomeExpenseTransactionList()
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                CategoryId = Convert.ToInt32(row["CategoryId"]),
                                ModeId = Convert.ToInt32(row["ModeId"]),
                                HeadId = Convert.ToInt32(row["HeadId"]),
                                HeadName = Convert.ToString(row["HeadName"]),
                                CategoryName = Convert.ToString(row["CategoryName"]),
                                TransactionId = Convert.ToInt32(row["TransactionId"]),
                                BranchTransactionId = Convert.ToInt32(row["BranchTransactionId"]),
                                Amount = Convert.ToInt32(row["Amount"]),
                                TransactionDate = Convert.ToString(row["TransactionDate"]),
                                Narration = Convert.ToString(row["Narration"]),
                                FirmId = Convert.ToInt32(row["FirmId"]),
                                FirmName = Convert.ToString(row["FirmName"]),
                                BillNo = Convert.ToString(row["BillNo"]),
                                BillDocument = Convert.ToString(row["BillDocument"]),
                                PaymentMode = Convert.ToString(row["PaymentMode"]),
                                BankName = Convert.ToString(row["BankName"]),
                                ChequeTransNo = Convert.ToString(row["ChequeTransNo"]),
                                CreatedBy = Convert.ToInt32(row["CreatedBy"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                                CreatedOn = Convert.ToString(row["CreatedOn"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                DisplayBranchName = Convert.ToString(row["DisplayBranchName"]),
                                Session = Convert.ToString(row["Session"])
                            });
                        }
                        // Same wrapper shape as the other action-driven methods.
                        List<IncomeExpenseTransactionBO> IEOC = new List<IncomeExpenseTransactionBO>();
                        IEOC.Add(new IncomeExpenseTransactionBO
                        {
                            incomeExpenseTransactionList = objIncomeExpenseTransactionList
                        });
                        objResponseClass.responseCode = rcode1;
                        objResponseClass.responseMessage = rmessage1;
                        objResponseClass.RecordCount = dsAssessmentType.Tables[0].Rows.Count;
                        objResponseClass.responseObject = IEOC;
                    }
                    else
                    {
                        // Empty result gives the fixed message and code "0".
                        objResponseClass.responseMessage = "Record not exist in database";
                        objResponseClass.RecordCount = 0;
                        objResponseClass.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseClass.responseCode = "0";
                objResponseClass.responseMessage = ex.Message;
                return objResponseClass;
            }
            return objResponseClass;
        }

        public List<ModifyIncomeExpenseTransactionList> objModifyIncomeExpenseTransactionList { get; set; }

        /// <summary>
        /// Looks up a receipt through dbo.GetUpdateIncomeExpenseReceipt using the Action, BranchId
        /// and ReceiptNo of a ModifyIncomeExpenseTransactionList request. Instead of mapping
        /// columns, it serialises the whole first result table to JSON, so whatever columns the
        /// procedure returns reach the caller unchanged. The result goes into responseObject2, not
        /// responseObject.
        /// </summary>
        public ResponseIncomeExpenseTransactionBO GetUpdateIncomeExpenseReceipt(ModifyIncomeExpenseTransactionList objIncomeExpenseTransactionBO)
        {
            ResponseIncomeExpenseTransactionBO objResponseClass = new ResponseIncomeExpenseTransactionBO();
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);

                // All three inputs come straight from the request; unlike the action-driven
                // methods, Action is sent without being checked against any value.
                spsInput.Add("@Action", DbType.String, objIncomeExpenseTransactionBO.Action, ParameterDirection.Input);
                spsInput.Add("@BranchId", DbType.Int16, objIncomeExpenseTransactionBO.BranchId, ParameterDirection.Input);
                spsInput.Add("@ReceiptNo", DbType.String, objIncomeExpenseTransactionBO.ReceiptNo, ParameterDirection.Input);

                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetUpdateIncomeExpenseReceipt", dsAssessmentType, sTableNameAssessmentType, spsInput);
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));
                if (dsAssessmentType != null)
                {
                    if (dsAssessmentType.Tables[0].Rows.Count > 0)
                    {
                        List<ModifyIncomeExpenseTransactionList> IEOC = new List<ModifyIncomeExpenseTransactionList>();
                        // Json.NET writes a DataTable as an array with one object per row keyed by
                        // column name, so a two-row table becomes a two-element array inside a
                        // single DtaString value. Because no column is read by name here, a change
                        // in the procedure's columns changes the JSON rather than failing the
                        // call.
                        IEOC.Add(new ModifyIncomeExpenseTransactionList
                        {
                            DtaString= JsonConvert.SerializeObject(dsAssessmentType.Tables[0])
                        });
                        // RecordCount still reports the number of rows, even though the rows
                        // travel as one JSON string.
                        objResponseClass.responseCode = rcode1;
                        objResponseClass.responseMessage = rmessage1;
                        objResponseClass.RecordCount = dsAssessmentType.Tables[0].Rows.Count;
                        objResponseClass.responseObject2 = IEOC;
                    }
                    else
                    {
                        // Empty result gives the fixed message and code "0" and leaves
                        // responseObject2 unset.
                        objResponseClass.responseMessage = "Record not exist in database";
                        objResponseClass.RecordCount = 0;
                        objResponseClass.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseClass.responseCode = "0";
                objResponseClass.responseMessage = ex.Message;
                return objResponseClass;
            }
            return objResponseClass;
        }



        /// <summary>
        /// Writes changes to a receipt through dbo.UpdateIncomeExpenseReceipt, sending BranchId,
        /// ReceiptNo, Date, Amount, Narration and PaymentMode from the flat request, with no
        /// Action. Whatever table the procedure returns is serialised to JSON exactly as in
        /// GetUpdateIncomeExpenseReceipt, so callers read the updated rows from responseObject2.
        /// </summary>
        public ResponseIncomeExpenseTransactionBO UpdateIncomeExpenseReceipt(ModifyIncomeExpenseTransactionList objIncomeExpenseTransactionBO)
        {
            ResponseIncomeExpenseTransactionBO objResponseClass = new ResponseIncomeExpenseTransactionBO();
            try
            {
                DataSet DsFacultyDelete = new DataSet();
                DataTable dtFacultyList = new DataTable();
                Hashtable htApplicationSetting = new Hashtable();
                htApplicationSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objFacultyType = new CommandExecutor(htApplicationSetting["ConnectionString"].ToString(), true);
                DataSet dsAssessmentType = new DataSet();
                string[] sTableNameAssessmentType = new string[] { "Income Expense" };
                SpParameters spsInput = new SpParameters(RdbmsType.SqlServer);
                spsInput.Add("@BranchId", DbType.Int16, objIncomeExpenseTransactionBO.BranchId, ParameterDirection.Input);
                spsInput.Add("@ReceiptNo", DbType.String, objIncomeExpenseTransactionBO.ReceiptNo, ParameterDirection.Input);
                // A null or empty Date falls back to today's server date; any other value must be
                // "dd-MM-yyyy", which is re-emitted as "yyyy-MM-dd", and a mismatch throws
                // FormatException and returns code "0".
                if (!string.IsNullOrEmpty(objIncomeExpenseTransactionBO.Date))
                {
                    var fromdt = DateTime.ParseExact(objIncomeExpenseTransactionBO.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spsInput.Add("@Date", DbType.String, fromdt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }              
                else
                {
                    spsInput.Add("@Date", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                // Amount, Narration and PaymentMode are passed as the request holds them, without
                // the last-item copying used by the list-based methods.
                spsInput.Add("@Amount", DbType.String, objIncomeExpenseTransactionBO.Amount, ParameterDirection.Input);
                spsInput.Add("@Narration", DbType.String, objIncomeExpenseTransactionBO.Narration, ParameterDirection.Input);
                spsInput.Add("@PaymentMode", DbType.String, objIncomeExpenseTransactionBO.PaymentMode, ParameterDirection.Input);
                spsInput.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsInput.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The output values are read only after this call, when the procedure has set
                // them.
                objFacultyType.ExecuteDataSet(CommandType.StoredProcedure, "dbo.UpdateIncomeExpenseReceipt", dsAssessmentType, sTableNameAssessmentType, spsInput);
                string rcode1 = Convert.ToString(spsInput.GetOutputParamValue("@Rcode"));
                string rmessage1 = Convert.ToString(spsInput.GetOutputParamValue("@Rmessage"));
                if (dsAssessmentType != null)
                {
                    if (dsAssessmentType.Tables[0].Rows.Count > 0)
                    {
                        // The first result table is serialised whole, so the caller sees every
                        // column the procedure returns after the update.
                        List<ModifyIncomeExpenseTransactionList> IEOC = new List<ModifyIncomeExpenseTransactionList>();
                        IEOC.Add(new ModifyIncomeExpenseTransactionList
                        {
                            DtaString = JsonConvert.SerializeObject(dsAssessmentType.Tables[0])
                        });
                        objResponseClass.responseCode = rcode1;
                        objResponseClass.responseMessage = rmessage1;
                        objResponseClass.RecordCount = dsAssessmentType.Tables[0].Rows.Count;
                        objResponseClass.responseObject2 = IEOC;
                    }
                    else
                    {
                        // If the procedure returns no rows the response carries the fixed message
                        // and code "0", and the procedure's own message is not passed on.
                        objResponseClass.responseMessage = "Record not exist in database";
                        objResponseClass.RecordCount = 0;
                        objResponseClass.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseClass.responseCode = "0";
                // Failures anywhere above, including the date parse, come back as code "0" with
                // the exception's message.
                objResponseClass.responseMessage = ex.Message;
                return objResponseClass;
            }
            return objResponseClass;
        }

        #endregion

    }
}
