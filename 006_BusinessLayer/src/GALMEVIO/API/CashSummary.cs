/*
 * Runs student fee and payment reports against SQL Server stored procedures and wraps each result
 * in a ResponseCashSummaryBO. Each public method turns a CashSummaryBO filter into SpParameters,
 * runs one procedure through CommandExecutor into a DataSet, then reads the @Rcode and @Rmessage
 * output values into the response. The first eight report methods map each row of the first result
 * table to a CashSummaryList item, and the last six serialize whole tables to JSON strings
 * instead. Every method gets its connection string from ASP.NET application state, so it must run
 * inside a request. Exceptions in the try blocks become a response with code "0".
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class CashSummary
    {
        // Helper methods to handle DBNull values
        private object GetStringOrDbNull(string value)
        {
            // Whitespace counts as missing here: null, an empty value and "   " all become
            // DBNull.Value, which a procedure parameter receives as SQL NULL, while "A1" passes
            // through unchanged. The return type is object so that one method can hand back either
            // kind of value.
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// A null int? becomes defaultValue, which is 0 unless the caller passes another. For
        /// example, (null, 5) gives 5 and (7, 5) gives 7. The result comes back boxed as object,
        /// ready to use as a parameter value.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }

        /// <summary>
        /// Reads a string column leniently, for columns a procedure may or may not return. A
        /// missing column and a DBNull cell both give string.Empty instead of throwing, which is
        /// why the GetCashSummary mapping uses it for FeeRegPageId, MobileNo, Address and
        /// PreaviousSchoolName.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            // Columns.Contains is checked first because indexing a DataRow by an absent column
            // name throws ArgumentException. The && short-circuits, so the cell is never read when
            // the column is missing.
            return (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                ? Convert.ToString(dr[columnName])
                : string.Empty;
        }

        /// <summary>
        /// Integer version of GetString: a missing column or a DBNull cell gives 0, so a caller
        /// cannot tell an absent value from a stored zero.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            // A cell that is present but not numeric, such as the text "abc", still makes
            // Convert.ToInt32 throw FormatException. A decimal or double is rounded to the nearest
            // integer with ties to even, so 2.5 gives 2 and 3.5 gives 4.
            return (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                ? Convert.ToInt32(dr[columnName])
                : 0;
        }
        /// <summary>
        /// Backing field for the shared instance. It stays null until _getInstance is first read,
        /// and then, being static, it lasts for the rest of the application domain.
        /// </summary>
        private static CashSummary objectCashSummary;
        #region Constructor
        #region Property Object
        /// <summary>
        /// Lazy accessor: the first read creates a CashSummary and stores it, and later reads
        /// return that same object.
        /// </summary>
        public static CashSummary _getInstance
        {
            get
            {
                // The field is null only before the first read. After that the check fails and the
                // stored object is returned without creating another.
                if (objectCashSummary == null)
                {
                    objectCashSummary = new CashSummary();
                }
                return objectCashSummary;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// The report methods below build their rows in a local list of the same name, so they do
        /// not set this property.
        /// </summary>
        public List<CashSummaryList> objCashSummaryList { get; set; }

        /// <summary>
        /// Runs Fee.CashSummary for a branch and school over an optional date range. It maps each
        /// row to a CashSummaryList with the widest field set of any method here, including
        /// concession, fee register page, creation time, UPI, Other, mobile number, address and
        /// previous school. The rows return in one CashSummaryBO wrapper inside responseObject.
        /// </summary>
        public BO.ResponseCashSummaryBO GetCashSummary(CashSummaryBO objCashSummaryBO)
        {
            // Created before the try so that the catch block can still fill it and return it. The
            // catch never assigns responseObject.
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            // Everything from reading settings to filling the response sits in this try, so a
            // failure at any step ends in the single catch below and never reaches the caller as
            // an exception.
            try
            {
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                // Reads the connection string from the Hashtable stored under "Setting" in ASP.NET
                // application state. Outside an HTTP request HttpContext.Current is null, so this
                // line throws, and the catch below turns that into an error response.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                // A new executor is created on every call, so calls made through the shared
                // _getInstance object do not share an executor.
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                // One identifier for each result table the procedure is expected to return.
                // GetParticularStudenFeeRecord passes two because it reads two tables.
                string[] tableIdentifiers = new string[] { "CashSummary" };

                // Each method builds its own SpParameters for SQL Server. The names given to Add,
                // such as @BranchId, must match the parameters the procedure declares.
                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                // BranchId and SchoolId are passed on as given, with no check for zero or negative
                // values. Any meaning of such values is decided by the procedure.
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                spc.Add("@SchoolId", System.Data.DbType.Int32, objCashSummaryBO.SchoolId, System.Data.ParameterDirection.Input);
                // A null or empty FromDate sends SQL NULL and leaves an open start to the
                // procedure. A value made only of spaces is not empty, so it reaches ParseExact
                // and fails there.
                if (!string.IsNullOrEmpty(objCashSummaryBO.FromDate))
                {
                    // ParseExact needs exactly two-digit day and month, a four-digit year and
                    // dashes. A single-digit day or month, slashes or extra spaces throw
                    // FormatException, and the whole report then returns the error response before
                    // the procedure runs.
                    DateTime FromDate = DateTime.ParseExact(objCashSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // The parsed date is written back as year-month-day text, so the procedure
                    // receives a string parameter rather than a date value, and only the day,
                    // month and year carry over.
                    spc.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    // DBNull.Value, not a C# null, is the value ADO.NET sends as SQL NULL. The
                    // parameter stays declared as a string either way.
                    spc.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }

                // ToDate follows the same rules on its own, so either end of the range can be open
                // while the other is fixed. The code never compares the two dates, so their order
                // is left to the procedure.
                if (!string.IsNullOrEmpty(objCashSummaryBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objCashSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                // Output parameters are registered with initial values of empty text and 0. After
                // execution they are read back as the response message and response code.
                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                // Declared as Int16, so the code the procedure returns is a small integer. It is
                // converted to text before being placed in responseCode.
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // Fills ds with the result tables and sets the output parameters. If this call
                // throws, the success assignments below are skipped and only the catch fills the
                // response.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.CashSummary", ds, tableIdentifiers, spc);
                // Created even when no rows arrive, so the wrapper below always carries a list,
                // never null.
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                // Output values are read only after ExecuteDataSet, because before it they hold
                // only the initial values given above. outputMessage receives @Rcode as text and
                // becomes responseCode, and outPutResult receives @Rmessage and becomes
                // responseMessage.
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Indexing Tables[0] assumes the procedure returned at least one table; with
                    // none, this throws and the catch reports the error. An empty first table
                    // skips the loop, and the response below is still filled, with an empty list.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Rows are added in the order the procedure returned them. There is no
                        // sorting or merging here, so a receipt returned on two rows appears
                        // twice.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Columns are read in three ways. BranchId, Receiptno, StudentId and
                            // Balance become null for DBNull. Amount columns such as Cash and Paid
                            // go straight through Convert.ToInt32, so a DBNull there throws and
                            // fails the report. Text columns use Convert.ToString, which turns
                            // DBNull into an empty string. Indexing an absent column throws,
                            // except for the columns read through GetString and the guarded UPI
                            // and Other, which default to empty or 0. FeeRegisterPageId is read
                            // from the column FeeRegPageId.
                            objCashSummaryList.Add(new CashSummaryList
                            {
                                BranchId = dr["BranchId"] != DBNull.Value && dr["BranchId"] != null ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value && dr["Receiptno"] != null ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value && dr["StudentId"] != null ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                BranchName = Convert.ToString(dr["BranchName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),

                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                FeeRegisterPageId = GetString(dr, "FeeRegPageId"),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                BothDiscount = Convert.ToInt32(dr["BothDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Cash = Convert.ToInt32(dr["Cash"]),
                                Cheque = Convert.ToInt32(dr["Cheque"]),
                                Swipe = Convert.ToInt32(dr["Swipe"]),
                                Gateway = Convert.ToInt32(dr["Gateway"]),
                                Online = Convert.ToInt32(dr["Online"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Card = Convert.ToString(dr["Card"]),
                                BankTransfer = Convert.ToString(dr["BankTransfer"]),
                                Balance = dr["Balance"] != DBNull.Value && dr["Balance"] != null ? Convert.ToInt32(dr["Balance"]) : (int?)null,
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                Months = Convert.ToString(dr["Months"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                Createdon = Convert.ToString(dr["Createdon"]),
                                UPI = dr.Table.Columns.Contains("UPI") && dr["UPI"] != DBNull.Value ? Convert.ToInt32(dr["UPI"]) : 0,
                                Other = dr.Table.Columns.Contains("Other") && dr["Other"] != DBNull.Value ? Convert.ToInt32(dr["Other"]) : 0,
                                MobileNo = GetString(dr, "MobileNo"),
                                Address = GetString(dr, "Address"),
                                PreaviousSchoolName = GetString(dr, "PreaviousSchoolName")
                            });
                        }

                    }
                    // All rows are wrapped in one CashSummaryBO, so on success responseObject is a
                    // one-element list. Callers read responseObject[0].cashSummaryList, which is
                    // empty when no rows came back.
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        cashSummaryList = objCashSummaryList
                    });
                    // responseCode holds the procedure's code as text, so a returned 1 becomes "1"
                    // and callers compare strings, not numbers.
                    response.responseCode = outputMessage;
                    // Counts the rows of the first table only. It equals the length of
                    // cashSummaryList because every row is mapped.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }


            }
            catch (Exception ex)
            {
                // The catch sets "0" as responseCode, 0 as RecordCount and the exception message
                // as responseMessage. Rows mapped before the failure are discarded, since
                // responseObject is not assigned here.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            // Returns normally on success and failure alike, so callers must check responseCode
            // and responseMessage rather than catch exceptions.
            return (response);
        }



        /// <summary>
        /// 
        /// Get Cash Summary with Cancel Receipt
        /// 
        /// </summary>
        /// <param name="objCashSummaryBO"></param>
        /// <returns></returns>

        public BO.ResponseCashSummaryBO GetCashSummarywithCancelReceipt(CashSummaryBO objCashSummaryBO)
        {
            // Uses the same branch, school and optional-date parameters as GetCashSummary but
            // calls a separate cancel-receipt procedure. Its mapping adds CancelByName and does
            // not set ConcessionName, FeeRegisterPageId, Createdon, UPI, Other, MobileNo, Address
            // or the previous-school field.
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                // Same application-state lookup as the other reports, so this method also fails
                // into its catch when called outside an HTTP request.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                // The single identifier means only the first result table is expected and read.
                string[] tableIdentifiers = new string[] { "CashSummary" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                spc.Add("@SchoolId", System.Data.DbType.Int32, objCashSummaryBO.SchoolId, System.Data.ParameterDirection.Input);
                // A null or empty FromDate goes to the procedure as SQL NULL, and any other value
                // must be in dd-MM-yyyy form.
                if (!string.IsNullOrEmpty(objCashSummaryBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objCashSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                // ToDate is handled on its own, so a request can give only an end date and leave
                // the start open.
                if (!string.IsNullOrEmpty(objCashSummaryBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objCashSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                // Output slots are declared the same way as in every other report here. Their
                // names must match the procedure's output parameters for the reads after execution
                // to return its values.
                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // The procedure name is fixed text. Every column the mapping below indexes,
                // including CancelByName and BranchName, must be in its first result.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.CashSummarywithCancelReceipt6april2024", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                // Read only after the call, when the procedure has had the chance to set the code.
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // A first table with no rows leaves the list empty, but the response still
                    // gets the procedure's code and message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Nothing in this mapping is guarded with Columns.Contains. Every
                            // column is indexed directly, so a column missing from the result
                            // throws ArgumentException and the caller gets the error response
                            // instead of partial rows.
                            objCashSummaryList.Add(new CashSummaryList
                            {
                                BranchId = dr["BranchId"] != DBNull.Value && dr["BranchId"] != null ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value && dr["Receiptno"] != null ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value && dr["StudentId"] != null ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),

                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                BothDiscount = Convert.ToInt32(dr["BothDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Cash = Convert.ToInt32(dr["Cash"]),
                                Cheque = Convert.ToInt32(dr["Cheque"]),
                                Swipe = Convert.ToInt32(dr["Swipe"]),
                                Gateway = Convert.ToInt32(dr["Gateway"]),
                                Online = Convert.ToInt32(dr["Online"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Card = Convert.ToString(dr["Card"]),
                                BankTransfer = Convert.ToString(dr["BankTransfer"]),
                                Balance = dr["Balance"] != DBNull.Value && dr["Balance"] != null ? Convert.ToInt32(dr["Balance"]) : (int?)null,
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                Months = Convert.ToString(dr["Months"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                CancelByName = Convert.ToString(dr["CancelByName"]),
                                BranchName= Convert.ToString(dr["BranchName"])
                            });
                        }

                    }
                    // Wraps the rows in one CashSummaryBO, matching the shape GetCashSummary
                    // returns, so callers can handle both reports the same way.
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        cashSummaryList = objCashSummaryList
                    });
                    response.responseCode = outputMessage;
                    // Row count of the first table. It matches the number of mapped items because
                    // no row is skipped.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }


            }
            catch (Exception ex)
            {
                // Failure sets the same values as in every other report here: code "0", zero
                // records and the exception text.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }
        
        
        /// <summary>
        /// Sends only BranchId and the two dates, without SchoolId, to Fee.CashSummaryTwo. Its
        /// mapping leaves out Gateway, HostelNo, BranchName, ConcessionName and Createdon.
        /// </summary>
        public BO.ResponseCashSummaryBO GetCashSummaryTwo(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                // The connection string comes from application state here too, so this method
                // needs an active HTTP request.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                string[] tableIdentifiers = new string[] { "CashSummary" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                // This is the only identifying filter sent, because this procedure gets no
                // @SchoolId.
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                // Both dates are parsed without a null or empty check. A null FromDate makes
                // ParseExact throw ArgumentNullException and an empty one FormatException, so this
                // report needs both dates in dd-MM-yyyy form.
                DateTime FromDate = DateTime.ParseExact(objCashSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spc.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                // A failure on either date happens before the procedure runs, so the error
                // response is returned without any database call.
                DateTime ToDate = DateTime.ParseExact(objCashSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spc.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // Runs with three inputs and two outputs. The output codes are read back right
                // after.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.CashSummaryTwo", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Zero rows gives an empty list and RecordCount 0, with the procedure's own
                    // code and message kept.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Gateway, HostelNo and BranchName are not read. Any column indexed
                            // here must still be present, and every amount column must be non-NULL
                            // for Convert.ToInt32 to succeed.
                            objCashSummaryList.Add(new CashSummaryList
                            {
                                BranchId = dr["BranchId"] != DBNull.Value && dr["BranchId"] != null ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value && dr["Receiptno"] != null ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value && dr["StudentId"] != null ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),

                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                BothDiscount = Convert.ToInt32(dr["BothDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Cash = Convert.ToInt32(dr["Cash"]),
                                Cheque = Convert.ToInt32(dr["Cheque"]),
                                Swipe = Convert.ToInt32(dr["Swipe"]),
                                Online = Convert.ToInt32(dr["Online"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Card = Convert.ToString(dr["Card"]),
                                BankTransfer = Convert.ToString(dr["BankTransfer"]),
                                Balance = dr["Balance"] != DBNull.Value && dr["Balance"] != null ? Convert.ToInt32(dr["Balance"]) : (int?)null,
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                Months = Convert.ToString(dr["Months"]),
                                UserName = Convert.ToString(dr["UserName"])
                            });
                        }

                    }
                    // The single wrapper object carries the mapped list, and responseObject again
                    // has exactly one element.
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        cashSummaryList = objCashSummaryList
                    });
                    response.responseCode = outputMessage;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }


            }
            catch (Exception ex)
            {
                // On failure, for example a bad date string, responseMessage carries the parse
                // exception's text.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }


        public BO.ResponseCashSummaryBO GetUserWiseCashSummary(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                string[] tableIdentifiers = new string[] { "CashSummary" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                spc.Add("@SchoolId", System.Data.DbType.Int32, objCashSummaryBO.SchoolId, System.Data.ParameterDirection.Input);
                // CreatedBy is passed as given. How it narrows the rows is decided inside the
                // procedure.
                spc.Add("@CreatedBy", System.Data.DbType.Int32, objCashSummaryBO.CreatedBy, System.Data.ParameterDirection.Input);
                // Optional start date: missing becomes SQL NULL, present must parse as dd-MM-yyyy.
                if (!string.IsNullOrEmpty(objCashSummaryBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objCashSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objCashSummaryBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objCashSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // The first table of this procedure must have every column the mapping below
                // indexes, or the call fails into the catch.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.UserWiseCashSummary", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Ends with BranchCode and Months. The payment-channel text fields
                            // Card and BankTransfer are not read, so they stay unset on these
                            // items.
                            objCashSummaryList.Add(new CashSummaryList
                            {
                                BranchId = dr["BranchId"] != DBNull.Value && dr["BranchId"] != null ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value && dr["Receiptno"] != null ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value && dr["StudentId"] != null ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),

                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                BothDiscount = Convert.ToInt32(dr["BothDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Cash = Convert.ToInt32(dr["Cash"]),
                                Cheque = Convert.ToInt32(dr["Cheque"]),
                                Swipe = Convert.ToInt32(dr["Swipe"]),
                                Online = Convert.ToInt32(dr["Online"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = dr["Balance"] != DBNull.Value && dr["Balance"] != null ? Convert.ToInt32(dr["Balance"]) : (int?)null,
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                Months = Convert.ToString(dr["Months"])
                            });
                        }

                    }
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        cashSummaryList = objCashSummaryList
                    });
                    response.responseCode = outputMessage;
                    // Counts the first table's rows, one per mapped item.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }


            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }

        /// <summary>
        /// Day-level report from Fee.CashSummaryDayWaise. The mapping keeps only PaidDate, the
        /// amount columns, Balance and Receipts, leaving the student, receipt and branch fields
        /// unset.
        /// </summary>
        public BO.ResponseCashSummaryBO GetDayWiseCashSummary(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                string[] tableIdentifiers = new string[] { "CashSummary" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                // SchoolId is sent here, while GetDayWiseCashSummaryTwo sends only BranchId.
                spc.Add("@SchoolId", System.Data.DbType.Int32, objCashSummaryBO.SchoolId, System.Data.ParameterDirection.Input);

                // Dates are optional here, so a request with neither date still runs and the
                // procedure gets two NULLs.
                if (!string.IsNullOrEmpty(objCashSummaryBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objCashSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objCashSummaryBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objCashSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }

                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // Runs the day-level procedure. Its first table must provide each column read
                // below, including Receipts.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.CashSummaryDayWaise", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Receipts goes through Convert.ToString, so whatever its column type,
                            // it reaches the caller as text. A DBNull in any amount column other
                            // than Balance throws and fails the whole report.
                            objCashSummaryList.Add(new CashSummaryList
                            {
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                BothDiscount = Convert.ToInt32(dr["BothDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Cash = Convert.ToInt32(dr["Cash"]),
                                Cheque = Convert.ToInt32(dr["Cheque"]),
                                Swipe = Convert.ToInt32(dr["Swipe"]),
                                Online = Convert.ToInt32(dr["Online"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Card = Convert.ToString(dr["Card"]),
                                BankTransfer = Convert.ToString(dr["BankTransfer"]),
                                Balance = dr["Balance"] != DBNull.Value && dr["Balance"] != null ? Convert.ToInt32(dr["Balance"]) : (int?)null,
                                Receipts = Convert.ToString(dr["Receipts"])
                            });
                        }

                    }
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        cashSummaryList = objCashSummaryList
                    });
                    response.responseCode = outputMessage;
                    // One row per item, so RecordCount equals the number of items returned.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }


            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }


        /// <summary>
        /// Day-level variant with the strict date rules of GetCashSummaryTwo: only BranchId is
        /// sent, both dates are parsed unconditionally, and the mapping is that of
        /// GetDayWiseCashSummary without Receipts.
        /// </summary>
        public BO.ResponseCashSummaryBO GetDayWiseCashSummaryTwo(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                string[] tableIdentifiers = new string[] { "CashSummary" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                // No empty check here: a null or empty FromDate throws before the procedure runs.
                DateTime FromDate = DateTime.ParseExact(objCashSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spc.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                // ToDate is required just as strictly, so this report always has a closed date
                // range.
                DateTime ToDate = DateTime.ParseExact(objCashSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spc.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // Runs Fee.CashSummaryDayWaiseTwo with branch and dates only.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.CashSummaryDayWaiseTwo", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Same fields as the day-level mapping above except Receipts, which is
                            // neither read nor required in this result.
                            objCashSummaryList.Add(new CashSummaryList
                            {
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                BothDiscount = Convert.ToInt32(dr["BothDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Cash = Convert.ToInt32(dr["Cash"]),
                                Cheque = Convert.ToInt32(dr["Cheque"]),
                                Swipe = Convert.ToInt32(dr["Swipe"]),
                                Online = Convert.ToInt32(dr["Online"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Card = Convert.ToString(dr["Card"]),
                                BankTransfer = Convert.ToString(dr["BankTransfer"]),
                                Balance = dr["Balance"] != DBNull.Value && dr["Balance"] != null ? Convert.ToInt32(dr["Balance"]) : (int?)null
                            });
                        }

                    }
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        cashSummaryList = objCashSummaryList
                    });
                    response.responseCode = outputMessage;
                    // Counts the first table's rows, the same number as the mapped items.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }


            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }

        /// <summary>
        /// Sends the same procedure name and parameters as GetCashSummary but maps a different
        /// column set: ReceiptDate, Class and Section instead of PaidDate, ClassMasterName and
        /// SectionName. It also reads UPI without a column check, and it does not set BranchId,
        /// StudentId or Balance.
        /// </summary>
        public BO.ResponseCashSummaryBO GetCashSummaryJalriTor(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                string[] tableIdentifiers = new string[] { "CashSummary" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                // Branch and school go first, as in GetCashSummary, so both methods send identical
                // inputs for the same filter.
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                spc.Add("@SchoolId", System.Data.DbType.Int32, objCashSummaryBO.SchoolId, System.Data.ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objCashSummaryBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objCashSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objCashSummaryBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objCashSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // The mapping below needs ReceiptDate, Class, Section and UPI in this procedure's
                // first table. If any is missing, indexing throws and the caller receives the
                // error response.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.CashSummary", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // UPI is read directly with Convert.ToInt32, not through the Contains
                            // and DBNull guard GetCashSummary uses. A missing UPI column or a NULL
                            // UPI value therefore makes the whole call return the error response,
                            // whereas GetCashSummary would give 0.
                            objCashSummaryList.Add(new CashSummaryList
                            {
                                ReceiptDate = Convert.ToString(dr["ReceiptDate"]),
                                Receiptno = dr["Receiptno"] != DBNull.Value && dr["Receiptno"] != null ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"]),
                                Months = Convert.ToString(dr["Months"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                Cash = Convert.ToInt32(dr["Cash"]),
                                Cheque = Convert.ToInt32(dr["Cheque"]),
                                Swipe = Convert.ToInt32(dr["Swipe"]),
                                Gateway = Convert.ToInt32(dr["Gateway"]),
                                Online = Convert.ToInt32(dr["Online"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Card = Convert.ToString(dr["Card"]),
                                BankTransfer = Convert.ToString(dr["BankTransfer"]),
                                UPI = Convert.ToInt32(dr["UPI"])
                            });
                        }

                    }
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        cashSummaryList = objCashSummaryList
                    });
                    response.responseCode = outputMessage;
                    // Counts all rows of the first table, the same as the items mapped.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }


            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }

        /// <summary>
        /// Filters by a receipt-number range instead of dates: FromReceipt and ToReceipt go to
        /// Fee.CashSummarywithReceiptNo. The rows map like GetCashSummary, but without concession,
        /// fee register page, UPI, Other or the contact fields.
        /// </summary>
        public BO.ResponseCashSummaryBO GetCashSummaryWithReceiptNo(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                string[] tableIdentifiers = new string[] { "CashSummary" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                spc.Add("@SchoolId", System.Data.DbType.Int32, objCashSummaryBO.SchoolId, System.Data.ParameterDirection.Input);
                // FromReceipt and ToReceipt are passed unchanged, and the code does not check
                // their order. For example, sending 50 and 10 leaves the outcome to the procedure.
                spc.Add("@FromReceipt", System.Data.DbType.Int32, objCashSummaryBO.FromReceipt, System.Data.ParameterDirection.Input);
                spc.Add("@ToReceipt", System.Data.DbType.Int32, objCashSummaryBO.ToReceipt, System.Data.ParameterDirection.Input);
                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // No date parameters are sent, so no date parsing can fail in this method.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.CashSummarywithReceiptNo", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Includes Createdon and HostelNo. Every indexed column must exist in
                            // the result, and the amount columns must not be NULL.
                            objCashSummaryList.Add(new CashSummaryList
                            {
                                BranchId = dr["BranchId"] != DBNull.Value && dr["BranchId"] != null ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value && dr["Receiptno"] != null ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value && dr["StudentId"] != null ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                BranchName = Convert.ToString(dr["BranchName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),

                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                BothDiscount = Convert.ToInt32(dr["BothDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Cash = Convert.ToInt32(dr["Cash"]),
                                Cheque = Convert.ToInt32(dr["Cheque"]),
                                Swipe = Convert.ToInt32(dr["Swipe"]),
                                Gateway = Convert.ToInt32(dr["Gateway"]),
                                Online = Convert.ToInt32(dr["Online"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Card = Convert.ToString(dr["Card"]),
                                BankTransfer = Convert.ToString(dr["BankTransfer"]),
                                Balance = dr["Balance"] != DBNull.Value && dr["Balance"] != null ? Convert.ToInt32(dr["Balance"]) : (int?)null,
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                Months = Convert.ToString(dr["Months"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                Createdon = Convert.ToString(dr["Createdon"])
                            });
                        }

                    }
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        cashSummaryList = objCashSummaryList
                    });
                    response.responseCode = outputMessage;
                    // RecordCount equals the number of receipt rows mapped from the first table.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }


            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }

        public BO.ResponseCashSummaryBO GetCashSummeryWithIncomeExpense(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                // Starts empty and stays empty when no rows come back, so callers get an empty
                // string, not "[]", for an empty result.
                string dtasstring = string.Empty;
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                // The identifier differs from the other reports, but only one table is expected
                // and read here as well.
                string[] tableIdentifiers = new string[] { "CashSummaryWithIncomeTransaction" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                // @Action is passed through unchanged as text. The values it accepts are defined
                // inside the procedure.
                spc.Add("@Action", System.Data.DbType.String, objCashSummaryBO.Action, System.Data.ParameterDirection.Input);
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                spc.Add("@SchoolId", System.Data.DbType.Int32, objCashSummaryBO.SchoolId, System.Data.ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objCashSummaryBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objCashSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objCashSummaryBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objCashSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }

                // Receipt bounds are sent together with the dates, and the procedure decides how
                // the two kinds of filter combine.
                spc.Add("@FromReceipt", System.Data.DbType.Int32, objCashSummaryBO.FromReceipt, System.Data.ParameterDirection.Input);
                spc.Add("@ToReceipt", System.Data.DbType.Int32, objCashSummaryBO.ToReceipt, System.Data.ParameterDirection.Input);
                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // After this call only the first table is read; any further tables the procedure
                // returns are ignored.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.CashSummeryWithIncomeExpense", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Serialization happens only for a non-empty table. An empty one keeps
                    // dtasstring empty, while RecordCount below still reports 0.
                    if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as a JSON array with one object per row,
                        // keyed by column name, for example [{"ColumnA":1}]. DBNull cells come out
                        // as JSON null.
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // The JSON goes inside one CashSummaryBO, so responseObject has exactly one
                    // element. Its cashSummaryList is not set on this path.
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        dtasstring = dtasstring
                    });
                    response.responseCode = outputMessage;
                    // The rows travel only inside the JSON string, but RecordCount still gives
                    // their number as a plain integer.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }
            }
            catch (Exception ex)
            {
                // On failure dtasstring is never returned, because responseObject is not assigned
                // in the catch.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }


        /// <summary>
        /// Runs Fee.UnPaidSlipReport for a branch over an optional date range, without SchoolId,
        /// and returns the first table as JSON in the same shape as
        /// GetCashSummeryWithIncomeExpense.
        /// </summary>
        public BO.ResponseCashSummaryBO UnPaidSlipReport(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                string dtasstring = string.Empty;
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                // One identifier, matching the single table this method reads.
                string[] tableIdentifiers = new string[] { "UnPaidSlipReport" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                // BranchId is the only identifying filter, because no @SchoolId parameter is
                // added.
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                // An empty FromDate leaves the range open at the start, and a filled one must be
                // dd-MM-yyyy.
                if (!string.IsNullOrEmpty(objCashSummaryBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objCashSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objCashSummaryBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objCashSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // Runs the report procedure. Its first table is serialized whole, so no column
                // names are required by this code.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.UnPaidSlipReport", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Only a table with rows is serialized, so an empty result leaves dtasstring
                    // as string.Empty.
                    if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        // Column names in the JSON are whatever the procedure returns, so changing
                        // them in the procedure changes what callers receive, with no compile-time
                        // check.
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        dtasstring = dtasstring
                    });
                    response.responseCode = outputMessage;
                    // Row count of the first table, sent alongside the JSON so callers need not
                    // parse it to count rows.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }

        /// <summary>
        /// Runs Fee.CashSummaryFamilyWise with branch, school and optional dates and returns the
        /// first table as JSON. Any grouping of rows is done by the procedure, not in this code.
        /// </summary>
        public BO.ResponseCashSummaryBO GetCashSummaryFamilyWise(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                string dtasstring = string.Empty;
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                string[] tableIdentifiers = new string[] { "CashSummary" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                spc.Add("@SchoolId", System.Data.DbType.Int32, objCashSummaryBO.SchoolId, System.Data.ParameterDirection.Input);
                // Same optional-date handling as the other branch-and-school reports.
                if (!string.IsNullOrEmpty(objCashSummaryBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objCashSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objCashSummaryBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objCashSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // No mapping follows, so this method does not depend on particular column names in
                // the result.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.CashSummaryFamilyWise", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Serializes only when rows exist; otherwise the caller gets an empty
                    // dtasstring and RecordCount 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        dtasstring = dtasstring
                    });
                    response.responseCode = outputMessage;
                    // Counts the first table's rows as the procedure returned them, before any
                    // grouping a caller might apply.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }

        /// <summary>
        /// Filters by class and section instead of dates, calling
        /// [Fee].[StudentFeesPaidReceiptWise], and returns the first table as JSON. The square
        /// brackets are SQL Server quoting and do not change which procedure runs.
        /// </summary>
        public BO.ResponseCashSummaryBO GETStudentFeesPaidReceiptWise(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                string dtasstring = string.Empty;
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                string[] tableIdentifiers = new string[] { "CashSummary" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                spc.Add("@SchoolId", System.Data.DbType.Int32, objCashSummaryBO.SchoolId, System.Data.ParameterDirection.Input);

                // ClassId and SectionId are sent as given. This report takes no date range, so it
                // has no date parsing step.
                spc.Add("@ClassId", System.Data.DbType.Int32, objCashSummaryBO.ClassId, System.Data.ParameterDirection.Input);
                spc.Add("@SectionId", System.Data.DbType.Int32, objCashSummaryBO.SectionId, System.Data.ParameterDirection.Input);

                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // Only the first result table is used afterwards.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[StudentFeesPaidReceiptWise]", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // An empty table leaves dtasstring empty instead of producing "[]".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        dtasstring = dtasstring
                    });
                    response.responseCode = outputMessage;
                    // RecordCount counts the first table's rows.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }

        /// <summary>
        /// Reads two result tables for one student: the first is serialized to dtasstring and the
        /// second to dtasstring2, both in one CashSummaryBO. RecordCount reflects only the first
        /// table.
        /// </summary>
        public BO.ResponseCashSummaryBO GetParticularStudenFeeRecord(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                string dtasstring = string.Empty;
                // Second JSON slot, for the second result table. It stays empty when that table
                // has no rows.
                string dtasstring2 = string.Empty;
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                // Two identifiers because two result tables are read below.
                string[] tableIdentifiers = new string[] { "CashSummary", "StudentDetails" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);
                spc.Add("@SchoolId", System.Data.DbType.Int32, objCashSummaryBO.SchoolId, System.Data.ParameterDirection.Input);

                // StudentId narrows the result to one student, together with the branch and
                // school.
                spc.Add("@StudentId", System.Data.DbType.Int32, objCashSummaryBO.StudentId, System.Data.ParameterDirection.Input);


                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[GetParticularStudenFeeRecord]", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Each table is serialized only if it has rows, so either string can be empty
                    // while the other holds data.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // Tables[1] assumes a second result table. If the procedure returns only one,
                    // this throws IndexOutOfRangeException and the catch discards the JSON already
                    // built from the first table.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        dtasstring2 = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    var newList = new List<CashSummaryBO>();
                    // Both strings go in the same wrapper object, so a caller reads
                    // responseObject[0].dtasstring and responseObject[0].dtasstring2.
                    newList.Add(new CashSummaryBO()
                    {
                        dtasstring = dtasstring,
                        dtasstring2 = dtasstring2
                    });
                    response.responseCode = outputMessage;
                    // Counts only the first table. For example, 3 rows in the first table and 1 in
                    // the second give RecordCount 3.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }

        public BO.ResponseCashSummaryBO GetReceiptReportGalbelia(CashSummaryBO objCashSummaryBO)
        {
            BO.ResponseCashSummaryBO response = new BO.ResponseCashSummaryBO();
            try
            {
                string dtasstring = string.Empty;
                DataSet ds = new DataSet();
                Hashtable htParameters = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtvr = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                string[] tableIdentifiers = new string[] { "CashSummaryWithIncomeTransaction" };

                SpParameters spc = new SpParameters(RdbmsType.SqlServer);
                // BranchId is the only identifying filter for this procedure.
                spc.Add("@BranchId", System.Data.DbType.Int32, objCashSummaryBO.BranchId, System.Data.ParameterDirection.Input);

                // Optional start date, converted from dd-MM-yyyy or sent as SQL NULL.
                if (!string.IsNullOrEmpty(objCashSummaryBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objCashSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objCashSummaryBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objCashSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spc.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }

                // Receipt bounds are sent with the dates, and the procedure decides how they
                // combine.
                spc.Add("@FromReceipt", System.Data.DbType.Int32, objCashSummaryBO.FromReceipt, System.Data.ParameterDirection.Input);
                spc.Add("@ToReceipt", System.Data.DbType.Int32, objCashSummaryBO.ToReceipt, System.Data.ParameterDirection.Input);
                spc.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spc.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);


                // The schema prefix dbo is part of the fixed name, so this procedure is looked up
                // outside the Fee schema the other reports use.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetReceiptReportGalbelia", ds, tableIdentifiers, spc);
                var objCashSummaryList = new System.Collections.Generic.List<CashSummaryList>();
                string outputMessage = Convert.ToString(spc.GetOutputParamValue("@Rcode"));
                string outPutResult = Convert.ToString(spc.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Serializes only a non-empty first table. With no rows, dtasstring stays
                    // empty.
                    if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    var newList = new List<CashSummaryBO>();
                    newList.Add(new CashSummaryBO()
                    {
                        dtasstring = dtasstring
                    });
                    response.responseCode = outputMessage;
                    // RecordCount is the first table's row count, 0 when the report found nothing.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = newList;
                    response.responseMessage = outPutResult;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported as in every other method: code "0", zero records, the
                // exception message, and no responseObject.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return (response);
        }
    }
}
