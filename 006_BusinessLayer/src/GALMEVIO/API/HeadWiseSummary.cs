/*
 * Runs fee-report stored procedures on SQL Server and returns each result as JSON text inside a
 * ResponseHeadWiseSummaryBO. Every report method follows one path: read the connection string from
 * the application's "Setting" hashtable, fill an SpParameters list from fields of the incoming
 * HeadWiseSummaryBO, add the @Rmessage and @Rcode output parameters, execute into a fresh DataSet
 * through CommandExecutor, then serialize one to three result tables into the dtasstring fields of
 * a one-item list. No state passes between calls apart from the lazily created shared instance.
 * Exceptions raised inside each method's try block become a response with code "0", zero records
 * and the exception message.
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
    /// The report methods do not depend on each other. Each call builds its own DataSet,
    /// SpParameters and CommandExecutor, so nothing made in one call is reused by the next.
    /// </summary>
    public class HeadWiseSummary
    {
        /// <summary>
        /// The constructor is public, so callers can create their own instances as well as use the
        /// one from _getInstance. The class keeps no per-instance data, so both routes run the same
        /// code with the same results.
        /// </summary>
        public HeadWiseSummary() { }
        /// <summary>
        /// Backing field for _getInstance. It stays null until that property is first read.
        /// </summary>
        private static HeadWiseSummary objectHeadWiseSummary;
        /// <summary>
        /// Builds the shared instance on first access and returns that same object on later reads.
        /// The class has no fields of its own, so which instance a caller gets never changes a
        /// result.
        /// </summary>
        public static HeadWiseSummary _getInstance
        {
            get
            {
                // The instance is created only when nothing has been stored yet. After that the
                // stored object is handed back unchanged.
                if (objectHeadWiseSummary == null)
                {
                    objectHeadWiseSummary = new HeadWiseSummary();
                }
                return objectHeadWiseSummary;
            }
        }

        /// <summary>
        /// Turns dd-MM-yyyy text into yyyy-MM-dd text for a string-typed SQL parameter. It returns
        /// DBNull.Value when the text is null, empty, whitespace, or does not match the format.
        /// Example: 31-12-YYYY parses as day 31, month 12 and comes back as YYYY-12-31. The inline
        /// ParseExact blocks in the other methods throw on bad input; here a bad value gives the
        /// procedure NULL for that date instead of ending the call.
        /// GetHeadwiseFeeCollection_MultiBranch is its only caller.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            // Blank input is checked before parsing. Whitespace-only text therefore becomes NULL
            // here, while the inline blocks elsewhere pass it to ParseExact and fail.
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            DateTime parsedDate;
            // The match is exact under InvariantCulture, so day and month need two digits
            // separated by dashes. Inputs like 1-2-YYYY or a slash-separated date fail and fall
            // through to DBNull. The result is returned as a string, not a DateTime, to match the
            // DbType.String that callers declare.
            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                return parsedDate.ToString("yyyy-MM-dd");

            return DBNull.Value;
        }
        /// <summary>
        /// Returns the text itself when it has any non-whitespace character, and DBNull.Value
        /// otherwise. Empty or blank input therefore reaches SQL as NULL rather than as an empty
        /// string. The return type is object so either result can go straight into a parameter
        /// value.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
                return value;

            return DBNull.Value;
        }
        /// <summary>
        /// Unwraps a nullable int, using defaultValue when there is no value. For example, null
        /// with the default of 0 yields 0, and null with 5 yields 5. The int is returned boxed as
        /// object so it can be passed to a parameter list directly.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value.GetValueOrDefault(defaultValue);
        }


        /// <summary>
        /// Reads a DataRow column as text. It returns an empty string when the row's table has no
        /// such column and also when the cell holds DBNull, so callers see neither null nor an
        /// exception for a missing column. Non-string cells go through Convert.ToString, which
        /// formats numbers and dates with the current culture.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return string.Empty;
            return Convert.ToString(dr[columnName]);
        }

        /// <summary>
        /// Reads a column as an int, returning 0 for a missing column or a DBNull cell. Other
        /// values go through Convert.ToInt32. That call throws for non-numeric text or for numbers
        /// outside the Int32 range. It rounds fractional numeric values to the nearest even
        /// integer, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return 0;
            return Convert.ToInt32(dr[columnName]);
        }
        /// <summary>
        /// Runs Fee.HeadwiseReceiptSummary with branch, class, section, quarter, session, payment,
        /// paid-status and search filters plus an optional date range. It returns the first result
        /// table as JSON. Most single-table methods below repeat this shape and differ only in the
        /// procedure name and the fields they send.
        /// </summary>
        public ResponseHeadWiseSummaryBO GetHeadWiseSummary(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            // Created before the try block so the catch path fills the same object and the single
            // return at the end serves both outcomes.
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            // Stays empty unless the first table has rows. A zero-row result therefore reaches the
            // caller as an empty string, not as an empty JSON array.
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                // The connection string comes from a Hashtable kept in application state under
                // "Setting", keyed "ConnectionString". HttpContext.Current is set only on a
                // request thread. Outside a request, or when the "Setting" entry is absent, this
                // line throws and the method returns through the catch with code "0".
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);

                // Table names handed to ExecuteDataSet for the result sets. The code below reads
                // results by index (Tables[0]), not by these names.
                String[] Tables = { "HeadWiseSummary" };
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                // Values go straight from the request object with no range or null checks. The
                // names must match the parameters the stored procedure declares.
                Parms.Add("@BranchId", DbType.Int32, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                Parms.Add("@ClassId", DbType.Int32, objHeadWiseSummaryBO.ClassId, ParameterDirection.Input);
                Parms.Add("@SectionId", DbType.Int32, objHeadWiseSummaryBO.SectionId, ParameterDirection.Input);
                Parms.Add("@QuarterId", DbType.Int32, objHeadWiseSummaryBO.QuarterId, ParameterDirection.Input);
                Parms.Add("@SessionId", DbType.Int32, objHeadWiseSummaryBO.SessionId, ParameterDirection.Input);
                // Only this method sends @PaymentMode. GetHeadWiseSummaryModel and
                // StudentMonthlyReport send a similar filter set but leave it out.
                Parms.Add("@PaymentMode", DbType.String, objHeadWiseSummaryBO.PaymentMode, ParameterDirection.Input);
                Parms.Add("@PaymentType", DbType.String, objHeadWiseSummaryBO.PaymentType, ParameterDirection.Input);
                Parms.Add("@PaidStatus", DbType.String, objHeadWiseSummaryBO.PaidStatus, ParameterDirection.Input);
                Parms.Add("@SearchBy", DbType.String, objHeadWiseSummaryBO.SearchBy, ParameterDirection.Input);

                // A null or empty FromDate becomes SQL NULL. Any other text must be exactly
                // dd-MM-yyyy. The parsed date is sent as yyyy-MM-dd text under DbType.String, so
                // 15-08-YYYY (day 15, month 08) travels as YYYY-08-15, as characters rather than
                // as a typed date.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.FromDate))
                {
                    // ParseExact throws FormatException for whitespace-only text or any other
                    // shape, such as 2-3-YYYY or YYYY-03-02. The exception skips the procedure
                    // call entirely and returns the FormatException message as responseMessage
                    // with code "0".
                    DateTime fDate = DateTime.ParseExact(objHeadWiseSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@FromDate", System.Data.DbType.String, fDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    // DBNull.Value, not null, is what carries a SQL NULL in an ADO.NET parameter
                    // value.
                    Parms.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                // ToDate is handled exactly like FromDate. Nothing checks that ToDate falls on or
                // after FromDate, so a reversed range is passed on as given.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.ToDate))
                {
                    DateTime tDate = DateTime.ParseExact(objHeadWiseSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@ToDate", System.Data.DbType.String, tDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }

                // The procedure fills these output parameters. @Rmessage starts as an empty string
                // and @Rcode as 0, declared Int16. They must be added before the call, because
                // their values are read back from this same SpParameters object afterwards.
                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // Fills ds with the procedure's result sets. An error from the procedure or the
                // connection surfaces here as an exception and is reported through the catch.
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.HeadwiseReceiptSummary", ds, Tables, Parms);
                // Convert.ToString turns a null or DBNull output value into an empty string. A
                // procedure that never sets @Rcode or @Rmessage therefore yields "" in the
                // response, never null.
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // If the procedure returns no result set, Tables[0] throws
                    // IndexOutOfRangeException and the catch reports it. A table with zero rows
                    // only leaves Json empty.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of objects, one per row, keyed
                        // by column name. For example, two rows with columns Head and Amount
                        // become [{"Head":"A","Amount":10},{"Head":"B","Amount":5}].
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    // The JSON is wrapped in a one-item list whose only filled field is
                    // dtasstring. Callers read the rows by parsing responseObject[0].dtasstring,
                    // not by receiving typed objects.
                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    // On success the response code is whatever the procedure put in @Rcode, as
                    // text.
                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    // RecordCount is the first table's row count, so it is 0 exactly when Json was
                    // left empty.
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // Failure response: code "0", no records, and the exception text as the message.
                // responseObject is not assigned on this path, so it keeps the value a new
                // ResponseHeadWiseSummaryBO starts with.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        /// <summary>
        /// Runs Fee.GetDirectDiscount with branch, class and the optional date range, and returns
        /// the first table as JSON in dtasstring. Date conversion, output parameters and failure
        /// reporting are the same as in GetHeadWiseSummary.
        /// </summary>
        public ResponseHeadWiseSummaryBO GetDirectDiscount(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connection;
                // Same application-state lookup as the other methods. A missing "Setting" entry or
                // a call outside a request throws and lands in the catch.
                connection = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ObjCommandExecutor = new CommandExecutor(connection, true);

                String[] Tables = { "HeadWiseSummary" };
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);

                Parms.Add("@BranchId", DbType.Int32, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                Parms.Add("@ClassId", DbType.Int32, objHeadWiseSummaryBO.ClassId, ParameterDirection.Input);
                // An empty FromDate is sent as NULL. A non-empty one must be exactly dd-MM-yyyy,
                // or ParseExact throws and the procedure is never called.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.FromDate))
                {
                    DateTime fDate = DateTime.ParseExact(objHeadWiseSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@FromDate", System.Data.DbType.String, fDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                // ToDate follows the same rule as FromDate, and the pair is not compared.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.ToDate))
                {
                    DateTime tDate = DateTime.ParseExact(objHeadWiseSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@ToDate", System.Data.DbType.String, tDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);

                }

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetDirectDiscount", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                // From here the handling matches GetHeadWiseSummary: the first table becomes JSON
                // only when it has rows, and RecordCount is its row count.
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // Exceptions give code "0", zero records and the exception message, with
                // responseObject left unset.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        public ResponseHeadWiseSummaryBO DailyCollection(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                // Reads the connection string from the "Setting" hashtable in application state,
                // the same way as every other method here.
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);

                String[] Tables = { "HeadWiseSummary" };
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                Parms.Add("@BranchId", DbType.Int32, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                // Same dd-MM-yyyy-to-yyyy-MM-dd conversion as the other date-range methods. Empty
                // text becomes NULL.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.FromDate))
                {
                    DateTime fDate = DateTime.ParseExact(objHeadWiseSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@FromDate", System.Data.DbType.String, fDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.ToDate))
                {
                    DateTime tDate = DateTime.ParseExact(objHeadWiseSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@ToDate", System.Data.DbType.String, tDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // The result is the same single table that GetHeadWiseSummary reads, serialized
                // the same way.
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.HeadwiseReceiptSummary", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // The failure path is identical to the other methods: code "0", zero records and
                // the exception message.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        public ResponseHeadWiseSummaryBO GetHeadWiseSummaryModel(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);

                String[] Tables = { "HeadWiseSummary" };
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                Parms.Add("@BranchId", DbType.Int32, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                Parms.Add("@ClassId", DbType.Int32, objHeadWiseSummaryBO.ClassId, ParameterDirection.Input);
                Parms.Add("@SectionId", DbType.Int32, objHeadWiseSummaryBO.SectionId, ParameterDirection.Input);
                Parms.Add("@QuarterId", DbType.Int32, objHeadWiseSummaryBO.QuarterId, ParameterDirection.Input);
                Parms.Add("@SessionId", DbType.Int32, objHeadWiseSummaryBO.SessionId, ParameterDirection.Input);
                Parms.Add("@PaymentType", DbType.String, objHeadWiseSummaryBO.PaymentType, ParameterDirection.Input);
                Parms.Add("@PaidStatus", DbType.String, objHeadWiseSummaryBO.PaidStatus, ParameterDirection.Input);
                Parms.Add("@SearchBy", DbType.String, objHeadWiseSummaryBO.SearchBy, ParameterDirection.Input);
                // BankName goes as a string straight from the request object. No empty-to-NULL
                // mapping is applied, unlike the dates.
                Parms.Add("@BankName", DbType.String, objHeadWiseSummaryBO.BankName, ParameterDirection.Input);

                // Dates follow the shared rule: empty means NULL, anything else must be exactly
                // dd-MM-yyyy or the call ends in the catch.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.FromDate))
                {
                    DateTime fDate = DateTime.ParseExact(objHeadWiseSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@FromDate", System.Data.DbType.String, fDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.ToDate))
                {
                    DateTime tDate = DateTime.ParseExact(objHeadWiseSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@ToDate", System.Data.DbType.String, tDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }

                // SearchByChallan is the only challan filter among these methods and is sent as a
                // string exactly as received.
                Parms.Add("@SearchByChallan", DbType.String, objHeadWiseSummaryBO.SearchByChallan, ParameterDirection.Input);

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // One result table is expected. Its rows become the JSON in dtasstring, and its
                // count becomes RecordCount.
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.HeadwiseReceiptSummaryModel", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // Any exception, including a bad date format, produces code "0" with the exception
                // message.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        /// <summary>
        /// Multi-selection variant. Branches, receipt modes, fee structures and fee users each
        /// arrive as one string in the BranchselectedValues, ReceiptModeselectedValues,
        /// FeeStructureselectedValues and FeeUserselectedValues fields. They are passed through
        /// unchanged, so whatever list format they use is interpreted by the procedure. Up to three
        /// result tables come back.
        /// </summary>
        public ResponseHeadWiseSummaryBO GetHeadWiseSummaryHoly(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            // Each JSON string stays empty when its table has no rows. Any of the returned
            // dtasstring fields can therefore be "" on its own.
            string Json = string.Empty, Json1 = string.Empty, Json2 = string.Empty, Json3 = string.Empty, Json4 = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // Six table names are supplied, but only the first three result tables are read
                // below, and RecordCount reflects only the first.
                String[] Tables = { "HeadWiseSummary", "StudentList", "Fee", "Total", "Recepit", "Dates" };
                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                // The four selection strings are sent with DbType.String and no splitting or
                // validation on this side.
                Parms.Add("@BranchselectedValues", DbType.String, objHeadWiseSummaryBO.BranchselectedValues, ParameterDirection.Input);
                Parms.Add("@ReceiptModeselectedValues", DbType.String, objHeadWiseSummaryBO.ReceiptModeselectedValues, ParameterDirection.Input);
                Parms.Add("@FeeStructureselectedValues", DbType.String, objHeadWiseSummaryBO.FeeStructureselectedValues, ParameterDirection.Input);
                Parms.Add("@FeeUserselectedValues", DbType.String, objHeadWiseSummaryBO.FeeUserselectedValues, ParameterDirection.Input);
                // The date range uses the same exact dd-MM-yyyy parsing as the single-branch
                // reports. A blank value sends NULL.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.FromDate))
                {
                    DateTime fDate = DateTime.ParseExact(objHeadWiseSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@FromDate", System.Data.DbType.String, fDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.ToDate))
                {
                    DateTime tDate = DateTime.ParseExact(objHeadWiseSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@ToDate", System.Data.DbType.String, tDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.HeadwiseReceiptSummaryHoly29-March-2024bakas30mar", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // Tables[1] and Tables[2] are indexed without checking how many tables exist.
                    // If the procedure returns fewer than three result sets, the indexer throws
                    // and the whole response becomes a failure, even though Tables[0] was already
                    // read.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        Json1 = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        Json2 = JsonConvert.SerializeObject(ds.Tables[2]);
                    }
                    // Table 0 goes to dtasstring, table 1 to dtasstring1 and table 2 to
                    // dtasstring2, all in the one list item.
                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json,
                        dtasstring1= Json1,
                        dtasstring2=Json2
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    // RecordCount counts only the first table's rows, whatever the second and
                    // third tables hold.
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // A missing table, a bad date or a procedure error all end here with code "0".
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        /// <summary>
        /// Sends the same four selection strings and date range as GetHeadWiseSummaryHoly, to
        /// Fee.FeeSummaryHoly. Only two result tables are read.
        /// </summary>
        public ResponseHeadWiseSummaryBO GetFeeSummaryHoly(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty, Json1 = string.Empty, Json2 = string.Empty, Json3 = string.Empty, Json4 = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                String[] Tables = { "HeadWiseSummary", "StudentList", "Fee", "Total", "Recepit" };
                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                Parms.Add("@BranchselectedValues", DbType.String, objHeadWiseSummaryBO.BranchselectedValues, ParameterDirection.Input);
                Parms.Add("@ReceiptModeselectedValues", DbType.String, objHeadWiseSummaryBO.ReceiptModeselectedValues, ParameterDirection.Input);
                Parms.Add("@FeeStructureselectedValues", DbType.String, objHeadWiseSummaryBO.FeeStructureselectedValues, ParameterDirection.Input);
                Parms.Add("@FeeUserselectedValues", DbType.String, objHeadWiseSummaryBO.FeeUserselectedValues, ParameterDirection.Input);
                // Empty FromDate and ToDate become NULL. Other values must match dd-MM-yyyy
                // exactly.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.FromDate))
                {
                    DateTime fDate = DateTime.ParseExact(objHeadWiseSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@FromDate", System.Data.DbType.String, fDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.ToDate))
                {
                    DateTime tDate = DateTime.ParseExact(objHeadWiseSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@ToDate", System.Data.DbType.String, tDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSummaryHoly", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // Tables[1] is indexed without a count check, so a single result set from the
                    // procedure throws here into the catch.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        Json1 = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    // The second table lands in dtasstring2, not dtasstring1, and dtasstring1 is
                    // not set by this method. Callers must read the second result from
                    // dtasstring2.
                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json,
                        dtasstring2=Json1
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // Failure path as elsewhere: code "0", zero records, and the exception message.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        /// <summary>
        /// Sends only the branch selection string to Fee.FeeConcessionReport and returns the first
        /// table as JSON. No dates are parsed here, so the only failures come from configuration,
        /// the database or a missing result set.
        /// </summary>
        public ResponseHeadWiseSummaryBO GetFeeConcessionReport(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // The single result table is named "Concession" for ExecuteDataSet. It is still
                // read below by index 0.
                String[] Tables = { "Concession" };
                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                // BranchselectedValues is passed as received. An empty or null string is not
                // converted to NULL on this side.
                Parms.Add("@BranchselectedValues", DbType.String, objHeadWiseSummaryBO.BranchselectedValues, ParameterDirection.Input);

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeConcessionReport", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // A zero-row result leaves Json empty and RecordCount 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // Exceptions become code "0" with the exception text.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        public ResponseHeadWiseSummaryBO GetCodeWiseReport(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                String[] Tables = { "Concession" };
                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                // Both parameters are declared DbType.String, so BranchId travels as text here,
                // whereas most other methods declare it Int32.
                Parms.Add("@BranchId", DbType.String, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                Parms.Add("@NCodeId", DbType.String, objHeadWiseSummaryBO.NCodeId, ParameterDirection.Input);

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetCodeWiseReport", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // A zero-row result gives an empty dtasstring and RecordCount 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // On any exception the response carries code "0" and the exception message.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        public ResponseHeadWiseSummaryBO StudentMonthlyReport(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);

                String[] Tables = { "HeadWiseSummary" };
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                Parms.Add("@BranchId", DbType.Int32, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                Parms.Add("@ClassId", DbType.Int32, objHeadWiseSummaryBO.ClassId, ParameterDirection.Input);
                Parms.Add("@SectionId", DbType.Int32, objHeadWiseSummaryBO.SectionId, ParameterDirection.Input);
                Parms.Add("@QuarterId", DbType.Int32, objHeadWiseSummaryBO.QuarterId, ParameterDirection.Input);
                Parms.Add("@SessionId", DbType.Int32, objHeadWiseSummaryBO.SessionId, ParameterDirection.Input);
                Parms.Add("@PaymentType", DbType.String, objHeadWiseSummaryBO.PaymentType, ParameterDirection.Input);
                Parms.Add("@PaidStatus", DbType.String, objHeadWiseSummaryBO.PaidStatus, ParameterDirection.Input);
                Parms.Add("@SearchBy", DbType.String, objHeadWiseSummaryBO.SearchBy, ParameterDirection.Input);

                // Same date rule as the other range reports. Empty means NULL, and anything not
                // exactly dd-MM-yyyy ends the call in the catch.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.FromDate))
                {
                    DateTime fDate = DateTime.ParseExact(objHeadWiseSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@FromDate", System.Data.DbType.String, fDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.ToDate))
                {
                    DateTime tDate = DateTime.ParseExact(objHeadWiseSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@ToDate", System.Data.DbType.String, tDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // Only the first result table is read.
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.StudentMonthlyReport", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // The failure response matches the other methods.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        /// <summary>
        /// Month-range report. FromMonth and ToMonth go as Int32 and IsActive as a string to
        /// Fee.GetHeadwiseDetailReport. No date text is parsed, and nothing checks that FromMonth
        /// is not after ToMonth.
        /// </summary>
        public ResponseHeadWiseSummaryBO GetHeadWiseDetailReport(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);

                String[] Tables = { "HeadWiseSummary" };
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                Parms.Add("@BranchId", DbType.Int32, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                Parms.Add("@ClassId", DbType.Int32, objHeadWiseSummaryBO.ClassId, ParameterDirection.Input);
                Parms.Add("@SectionId", DbType.Int32, objHeadWiseSummaryBO.SectionId, ParameterDirection.Input);
                Parms.Add("@FromMonth", DbType.Int32, objHeadWiseSummaryBO.FromMonth, ParameterDirection.Input);
                Parms.Add("@ToMonth", DbType.Int32, objHeadWiseSummaryBO.ToMonth, ParameterDirection.Input);
                // IsActive is declared as a string, so its text is sent as is rather than as a SQL
                // bit.
                Parms.Add("@IsActive", DbType.String, objHeadWiseSummaryBO.IsActive, ParameterDirection.Input);

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetHeadwiseDetailReport", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Zero rows leave Json empty. Otherwise each row becomes one JSON object.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // An exception yields code "0", RecordCount 0 and the exception message.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        /// <summary>
        /// Sends the same six inputs as GetHeadWiseDetailReport to Fee.sp_GetMonthlyGrosspayable.
        /// Only the order in which they are added differs, and the first table is returned as JSON.
        /// </summary>
        public ResponseHeadWiseSummaryBO GetMonthlyGrosspayable(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);

                // The DataSet is created after the executor here. Nothing reads it before
                // ExecuteDataSet, so the order has no effect.
                DataSet ds = new DataSet();
                String[] Tables = { "HeadWiseSummary" };
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                Parms.Add("@BranchId", DbType.Int32, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                Parms.Add("@ClassId", DbType.Int32, objHeadWiseSummaryBO.ClassId, ParameterDirection.Input);
                Parms.Add("@SectionId", DbType.Int32, objHeadWiseSummaryBO.SectionId, ParameterDirection.Input);
                Parms.Add("@IsActive", DbType.String, objHeadWiseSummaryBO.IsActive, ParameterDirection.Input);
                // FromMonth and ToMonth are sent as Int32 with no range check on this side.
                Parms.Add("@FromMonth", DbType.Int32, objHeadWiseSummaryBO.FromMonth, ParameterDirection.Input);
                Parms.Add("@ToMonth", DbType.Int32, objHeadWiseSummaryBO.ToMonth, ParameterDirection.Input);

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.sp_GetMonthlyGrosspayable", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // An empty first table gives an empty dtasstring.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // Same failure handling as the other methods.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        /// <summary>
        /// Same inputs and the same three-table output mapping as GetHeadWiseSummaryHoly, but
        /// against Fee.FeeCollectionHolyPayMode, with five table names listed.
        /// </summary>
        public ResponseHeadWiseSummaryBO FeeCollectionHolyPayMode(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty, Json1 = string.Empty, Json2 = string.Empty, Json3 = string.Empty, Json4 = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                String[] Tables = { "HeadWiseSummary", "StudentList", "Fee", "Total", "Recepit" };
                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                Parms.Add("@BranchselectedValues", DbType.String, objHeadWiseSummaryBO.BranchselectedValues, ParameterDirection.Input);
                Parms.Add("@ReceiptModeselectedValues", DbType.String, objHeadWiseSummaryBO.ReceiptModeselectedValues, ParameterDirection.Input);
                Parms.Add("@FeeStructureselectedValues", DbType.String, objHeadWiseSummaryBO.FeeStructureselectedValues, ParameterDirection.Input);
                Parms.Add("@FeeUserselectedValues", DbType.String, objHeadWiseSummaryBO.FeeUserselectedValues, ParameterDirection.Input);
                // The usual date conversion applies. Blank means NULL, and anything else must be
                // exactly dd-MM-yyyy.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.FromDate))
                {
                    DateTime fDate = DateTime.ParseExact(objHeadWiseSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@FromDate", System.Data.DbType.String, fDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.ToDate))
                {
                    DateTime tDate = DateTime.ParseExact(objHeadWiseSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@ToDate", System.Data.DbType.String, tDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeCollectionHolyPayMode", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // As in the other three-table method, Tables[1] and Tables[2] must exist, or
                    // the indexer throws into the catch.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        Json1 = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        Json2 = JsonConvert.SerializeObject(ds.Tables[2]);
                    }
                    // Tables 0, 1 and 2 map to dtasstring, dtasstring1 and dtasstring2, each left
                    // empty when its table has no rows.
                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json,
                        dtasstring1= Json1,
                        dtasstring2=Json2
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // Any failure, including a short result-set count, ends with code "0".
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        /// <summary>
        /// Sends branch, class and section, each declared Int16, to Fee.GetLeadgerReportSTudentWise
        /// and returns the first two tables as JSON.
        /// </summary>
        public ResponseHeadWiseSummaryBO GetLeadgerReportSTudentWise(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty, Json1 = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                String[] Tables = { "HeadWiseSummary", "StudentList", "Fee", "Total", "Recepit" };
                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                // The three ids are declared DbType.Int16 here, whereas most methods use Int32 for
                // the same fields.
                Parms.Add("@BranchId", DbType.Int16, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                Parms.Add("@ClassId", DbType.Int16, objHeadWiseSummaryBO.ClassId, ParameterDirection.Input);
                Parms.Add("@SectionId", DbType.Int16, objHeadWiseSummaryBO.SectionId, ParameterDirection.Input);

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetLeadgerReportSTudentWise", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Both tables are serialized without a row-count check. An empty table
                    // therefore comes back as "[]" here, not as the empty string the other methods
                    // produce. A missing second table still throws into the catch.
                    Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    Json1 = JsonConvert.SerializeObject(ds.Tables[1]);

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        // Table 0 goes to dtasstring and table 1 to dtasstring1.
                        dtasstring= Json,
                        dtasstring1=Json1
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // Failure gives code "0", zero records and the exception message.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        public ResponseHeadWiseSummaryBO SummaryMonthwise(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty, Json1 = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                String[] Tables = { "HeadWiseSummary", "StudentList", "Fee", "Total", "Recepit" };
                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                Parms.Add("@BranchId", DbType.Int16, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);


                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.SummaryMonthwise", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Serialized unconditionally, so a zero-row table yields "[]" while
                    // RecordCount is 0.
                    Json = JsonConvert.SerializeObject(ds.Tables[0]);

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // Exceptions are reported as code "0" with the exception text.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        /// <summary>
        /// Sends the branch and the FromMonth/ToMonth range, all declared Int16, to
        /// Fee.GetClasswiseFeeSummery and returns the first table as JSON.
        /// </summary>
        public ResponseHeadWiseSummaryBO GetClassWiseFeeSummary(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                String[] Tables = { "HeadWiseSummary" };
                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                Parms.Add("@BranchId", DbType.Int16, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                Parms.Add("@FromMonth", DbType.Int16, objHeadWiseSummaryBO.FromMonth, ParameterDirection.Input);
                Parms.Add("@ToMonth", DbType.Int16, objHeadWiseSummaryBO.ToMonth, ParameterDirection.Input);

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetClasswiseFeeSummery", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // The first table is serialized even when it has no rows, which gives "[]".
                    Json = JsonConvert.SerializeObject(ds.Tables[0]);

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // The failure response matches the other methods.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        public ResponseHeadWiseSummaryBO NCodesForDalhousie(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                String[] Tables = { "Concession" };
                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                // BranchId is declared DbType.String, as in GetCodeWiseReport.
                Parms.Add("@BranchId", DbType.String, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.NCodesForDalhousie", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // An empty table leaves dtasstring as "" and RecordCount as 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // Exceptions produce code "0" and the exception message.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }


        public ResponseHeadWiseSummaryBO GetPaymentGatewayChallan(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);

                String[] Tables = { "HeadWiseSummary" };
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                // Action is sent as text exactly as received. No list of allowed values is checked
                // here.
                Parms.Add("@Action", DbType.String, objHeadWiseSummaryBO.Action, ParameterDirection.Input);
                Parms.Add("@BranchId", DbType.Int32, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                // Dates follow the shared rule: empty becomes NULL, and a wrongly shaped value
                // throws before the procedure runs.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.FromDate))
                {
                    DateTime fDate = DateTime.ParseExact(objHeadWiseSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@FromDate", System.Data.DbType.String, fDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.ToDate))
                {
                    DateTime tDate = DateTime.ParseExact(objHeadWiseSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@ToDate", System.Data.DbType.String, tDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetPaymentGatewayChallan", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Only the first result table is read and turned into JSON.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // Any exception is reported with code "0".
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        public ResponseHeadWiseSummaryBO VerifyOrRejectPaymentGatewayChallan(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);

                String[] Tables = { "HeadWiseSummary" };
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                Parms.Add("@Action", DbType.String, objHeadWiseSummaryBO.Action, ParameterDirection.Input);
                Parms.Add("@BranchId", DbType.Int32, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);
                // StudentId and ReceiptNo are declared Int32, and CreatedBy is sent as text.
                Parms.Add("@StudentId", DbType.Int32, objHeadWiseSummaryBO.StudentId, ParameterDirection.Input);
                Parms.Add("@ReceiptNo", DbType.Int32, objHeadWiseSummaryBO.ReceiptNo, ParameterDirection.Input);
                Parms.Add("@CreatedBy", DbType.String, objHeadWiseSummaryBO.CreatedBy, ParameterDirection.Input);

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // The response code and message are read only after this call returns, so they
                // reflect what the procedure set.
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.VerifyOrRejectPaymentGatewayChallan", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // If the procedure returns an empty first table, dtasstring is "" and
                    // RecordCount is 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // A failure before or during the call returns code "0" with the exception message.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        /// <summary>
        /// Sends Action, branch and the optional date range to
        /// Fee.GetVerifyOrRejectChallanBySchool. Parameter handling is the same as in
        /// GetPaymentGatewayChallan.
        /// </summary>
        public ResponseHeadWiseSummaryBO GetVerifyOrRejectChallanBySchool(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            ResponseHeadWiseSummaryBO _ResponseHeadWiseSummaryBO = new ResponseHeadWiseSummaryBO();
            string Json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable htNameValued = new Hashtable();
                String connectionString;
                connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ObjCommandExecutor = new CommandExecutor(connectionString, true);

                String[] Tables = { "HeadWiseSummary" };
                SpParameters Parms = new SpParameters(RdbmsType.SqlServer);


                Parms.Add("@Action", DbType.String, objHeadWiseSummaryBO.Action, ParameterDirection.Input);
                Parms.Add("@BranchId", DbType.Int32, objHeadWiseSummaryBO.BranchId, ParameterDirection.Input);

                // Empty dates become NULL. Other values must parse as dd-MM-yyyy or the method
                // ends in the catch.
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.FromDate))
                {
                    DateTime fDate = DateTime.ParseExact(objHeadWiseSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@FromDate", System.Data.DbType.String, fDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objHeadWiseSummaryBO.ToDate))
                {
                    DateTime tDate = DateTime.ParseExact(objHeadWiseSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    Parms.Add("@ToDate", System.Data.DbType.String, tDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    Parms.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }

                Parms.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                Parms.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ObjCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetVerifyOrRejectChallanBySchool", ds, Tables, Parms);
                string strResponseCode = Convert.ToString(Parms.GetOutputParamValue("@Rcode"));
                string strResponsemsg = Convert.ToString(Parms.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // The first table becomes JSON only when it has rows.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWiseSummaryBO> lists = new List<HeadWiseSummaryBO>
                {
                    new HeadWiseSummaryBO(){
                        dtasstring= Json
                    }
                };

                    _ResponseHeadWiseSummaryBO.responseCode = strResponseCode;
                    _ResponseHeadWiseSummaryBO.RecordCount = ds.Tables[0].Rows.Count;
                    _ResponseHeadWiseSummaryBO.responseObject = lists;
                    _ResponseHeadWiseSummaryBO.responseMessage = strResponsemsg;
                }


            }
            catch (Exception ex)
            {
                // The failure response matches the other methods.
                _ResponseHeadWiseSummaryBO.responseCode = "0";
                _ResponseHeadWiseSummaryBO.RecordCount = 0;
                _ResponseHeadWiseSummaryBO.responseMessage = ex.Message;
            }
            return _ResponseHeadWiseSummaryBO;
        }

        /// <summary>
        /// Multi-branch head-wise collection. Combinations of branch, class, month and section
        /// travel as one table-valued parameter, while quarter, payment type, paid status, search
        /// text and dates are scalars. Dates go through GetSqlDateOrDbNull, so a malformed date
        /// becomes NULL instead of sending the call to the catch block.
        /// </summary>
        public ResponseHeadWiseSummaryBO GetHeadwiseFeeCollection_MultiBranch(HeadWiseSummaryBO objHeadWiseSummaryBO)
        {
            // Created outside the try so the catch path fills the same object that is returned.
            ResponseHeadWiseSummaryBO objResponse = new ResponseHeadWiseSummaryBO();
            string jsonData = string.Empty;

            try
            {
                DataSet ds = new DataSet();
                Hashtable htSettings = new Hashtable();

                // The connection string is read from application state as in the other methods.
                // Outside a request this throws and is reported by the catch.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor executor = new CommandExecutor(connectionString, true);
                string[] tables = { "HeadWiseSummary" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // Columns added without a type are string columns. SQL Server matches a
                // table-valued parameter's columns to its table type by position, not by name, so
                // the order Branchid, Classid, Months, Section must follow the type's column
                // order.
                DataTable dt = new DataTable();
                dt.Columns.Add("Branchid"); dt.Columns.Add("Classid"); dt.Columns.Add("Months"); dt.Columns.Add("Section");
                // A null MultyBranchMonthClassSec throws here and is reported by the catch. An
                // empty list sends a table with no rows.
                foreach (var item in objHeadWiseSummaryBO.MultyBranchMonthClassSec)
                {
                    // Values are added by position, so they must stay in the same order as the
                    // columns declared above.
                    dt.Rows.Add(item.Branchid, item.Classid, item.Months, item.Section);
                }
                // The table goes in through AddSQL with SqlDbType.Structured, the SqlClient type
                // for table-valued parameters. The DbType overload used for the scalars has no
                // such type.
                parameters.AddSQL("@BranchParams", SqlDbType.Structured, dt, ParameterDirection.Input);
                parameters.Add("@QuarterId", DbType.Int32, objHeadWiseSummaryBO.QuarterId, ParameterDirection.Input);
                parameters.Add("@PaymentType", DbType.String, objHeadWiseSummaryBO.PaymentType, ParameterDirection.Input);
                parameters.Add("@PaidStatus", DbType.String, objHeadWiseSummaryBO.PaidStatus, ParameterDirection.Input);
                // Unlike the inline parsing elsewhere, blank, whitespace or wrongly formatted date
                // text here simply becomes NULL. For example, 1-2-YYYY sends NULL rather than
                // failing.
                parameters.Add("@FromDate", System.Data.DbType.String, GetSqlDateOrDbNull(objHeadWiseSummaryBO.FromDate), System.Data.ParameterDirection.Input);
                parameters.Add("@ToDate", System.Data.DbType.String, GetSqlDateOrDbNull(objHeadWiseSummaryBO.ToDate), System.Data.ParameterDirection.Input);
                parameters.Add("@SearchBy", DbType.String, objHeadWiseSummaryBO.SearchBy, ParameterDirection.Input);
                // Output parameters are added last. They are read back from this same object after
                // execution.
                parameters.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // The procedure name has no schema prefix, unlike the Fee-qualified names
                // elsewhere, so SQL Server resolves it through the caller's default schema.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "usp_GetHeadwiseFeeCollection_MultiBranch", ds, tables, parameters);
                // Convert.ToString gives "" when the procedure leaves an output value null.
                var responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // An empty first table leaves jsonData as "" and RecordCount as 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsonData = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    var summaryList = new List<HeadWiseSummaryBO>
                    {
                        new HeadWiseSummaryBO
                        {
                            dtasstring = jsonData
                        }
                    };

                    objResponse.responseCode = responseCode;
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = summaryList;
                    objResponse.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                // On any exception, including a null selection list, the response carries code "0"
                // and the exception message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }

    }
}
