/*
 * Runs the sale-bill stored procedures and shapes their results for callers. Each public method
 * copies fields of a SaleBillMasterBO into named parameters, sometimes adding a string-column
 * DataTable as a structured item list. It then runs one procedure through CommandExecutor, using
 * the connection string from the application's "Setting" hashtable, and returns a
 * ResponseSaleBillMasterBO whose code and message come from the @Rcode and @Rmessage outputs.
 * Result tables are read by position and either mapped row by row into list objects or serialized
 * to JSON strings, then wrapped in a one-element SaleBillMasterBO list. Any exception becomes code
 * "0" with its message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.StockInventory.BO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using dal;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Serialization;
using System.Globalization;

namespace BusinessLayer.StockInventory.API
{
    /// <summary>
    /// Keeps no state between calls: every public method builds its own parameters, data set and
    /// result lists. Calls are therefore independent and need no particular order, whether they are
    /// made on _getInstance or on a new instance. The four private conversion helpers below are
    /// used only by SaveGetSaleBillMasterMultiWithDateAndMultyStudent; the other methods convert
    /// their inputs inline.
    /// </summary>
    public class SaleBillMaster
    {
        /// <summary>
        /// Backing field for _getInstance. It stays null until the getter first runs and from then
        /// on holds that one instance for the life of the AppDomain.
        /// </summary>
        private static SaleBillMaster objectSaleBillMaster;
        /// <summary>
        /// The instance is created lazily on first access and shared afterwards. The list
        /// properties below are not written by the calls, which build their results locally.
        /// </summary>
        public static SaleBillMaster _getInstance
        {
            get
            {
                if (objectSaleBillMaster == null)
                    objectSaleBillMaster = new SaleBillMaster();
                return objectSaleBillMaster;
            }
        }
        /// <summary>
        /// Turns a date typed in inputFormat into the yyyy-MM-dd text the procedures receive, or
        /// into DBNull when there is nothing usable. Parsing uses the invariant culture and the
        /// exact pattern. With the default pattern, a value written 05-03-yyyy (day 5, month 3) is
        /// sent as yyyy-03-05, while the same date written with slashes fails and yields DBNull.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            DateTime dt;
            // DateTimeStyles.None allows no leading or trailing spaces, so a padded string that
            // passed the blank check above still fails here. The result is returned as text, not
            // as a DateTime, matching the DbType.String parameters it feeds.
            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                return dt.ToString("yyyy-MM-dd");

            // A malformed date is not reported: it becomes DBNull exactly like a blank one. The
            // caller cannot tell the two apart, and the procedure simply receives no date.
            return DBNull.Value;
        }

        /// <summary>
        /// Maps null, empty and whitespace-only strings to DBNull so the procedure sees SQL NULL.
        /// Any other string, including one with surrounding spaces, is passed through untrimmed.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Unlike the string and date helpers, this never yields DBNull. A null int? becomes
        /// defaultValue, which is 0 unless a caller passes another, so the procedure receives 0
        /// rather than NULL. The value is returned as a boxed int.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value.GetValueOrDefault(defaultValue);
        }

        /// <summary>
        /// Treats a null amount as 0 and converts the double to decimal. Convert.ToDecimal throws
        /// OverflowException for NaN, infinities or magnitudes beyond decimal's range. In the one
        /// caller, that exception lands in its catch block and becomes a code "0" response.
        /// </summary>
        private object GetDecimalOrZero(double? value)
        {
            return Convert.ToDecimal(value ?? 0);
        }


        /// <summary>
        /// Reads a column as text without throwing when the table lacks the column or the value is
        /// DBNull; both cases give string.Empty. Any other value goes through Convert.ToString, so
        /// numbers come back in their current-culture string form.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value) return string.Empty;
            return Convert.ToString(dr[columnName]);
        }

        /// <summary>
        /// Integer counterpart of GetString: a missing column or DBNull gives 0, which a caller
        /// cannot distinguish from a stored 0. A value that is present but not convertible, such as
        /// non-numeric text or a number beyond int range, still makes Convert.ToInt32 throw.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value) return 0;
            return Convert.ToInt32(dr[columnName]);
        }
        /// <summary>
        /// These lists are not written by the save and get methods, which use local lists for each
        /// call.
        /// </summary>
        public List<BillMasterList> objBillMasterList { get; set; }
        public List<BillSaleItemList> objBillSaleItemList { get; set; }
        public List<StudentDetailsBO> objStudentDetailsBOList { get; set; }

        /// <summary>
        /// Runs StockInventory.SaveGetSaleBillMaster for one of four actions, chosen by the Action
        /// text compared in lower case. The save action sends the bill header values; balance, get
        /// and pageload send mostly NULLs. The item table is sent for every action, and both result
        /// sets are mapped for every action. The procedure must therefore return bill header rows
        /// followed by bill item rows in each case.
        /// </summary>
        public ResponseSaleBillMasterBO SaveGetSaleBillMaster(SaleBillMasterBO objSaleBillMasterBO)
        {
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                // Columns added by name alone are string-typed, so each item value is stored as
                // its string form. When sent as a structured parameter, the columns are matched to
                // the table type by position, not by name, so these five must stay in the table
                // type's order.
                DataTable dtSaleBillMasterBO = new DataTable();

                dtSaleBillMasterBO.Columns.Add("GroupId");
                dtSaleBillMasterBO.Columns.Add("ItemBrandId");
                dtSaleBillMasterBO.Columns.Add("Quantity");
                dtSaleBillMasterBO.Columns.Add("SalePrice");
                dtSaleBillMasterBO.Columns.Add("TotalAmount");

                // Adds one row per item in SaleItemList. An empty list sends an empty table. A
                // null list throws NullReferenceException, which the catch turns into a code "0"
                // response before any database call.
                foreach (var e1 in objSaleBillMasterBO.SaleItemList)
                {
                    dtSaleBillMasterBO.Rows.Add(e1.GroupId, e1.ItemBrandId, e1.Quantity, e1.SalePrice, e1.TotalAmount);
                }

                Hashtable htFilter = new Hashtable();
                // The connection string is looked up per call from the "Setting" hashtable in the
                // current HTTP application state. Outside a request HttpContext.Current is null,
                // so the lookup throws into the catch.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                // These names are handed to ExecuteDataSet along with the data set. The mapping
                // code below reads results by position, though: Tables[0] for bill rows and
                // Tables[1] for bill items. The order in which the procedure returns its result
                // sets is what the mapping depends on.
                string[] tablesName = { "SaleMaster", "SaleMasterItem" };

                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                // These five inputs are sent for every action; the branches below add the rest.
                // @IpAddress is taken from CommonMethods.GetIPAddress at call time, not from the
                // business object.
                paramcoll.Add("@Action",     DbType.String,  objSaleBillMasterBO.Action,             ParameterDirection.Input);
                paramcoll.Add("@BranchId",   DbType.Int32,   objSaleBillMasterBO.BranchId,           ParameterDirection.Input);
                paramcoll.Add("@CreatedBy",  DbType.Int32,   objSaleBillMasterBO.CreatedBy,          ParameterDirection.Input);
                paramcoll.Add("@IpAddress",  DbType.String,  CommonMethods.GetIPAddress(),           ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured sends the DataTable as a table-valued
                // parameter; an empty table still goes as an empty set.
                paramcoll.AddSQL("@ItemList", SqlDbType.Structured, dtSaleBillMasterBO,              ParameterDirection.Input);

                // Action is lowered before each comparison, so "Save" and "SAVE" both select this
                // branch, and a null Action throws here and ends in the catch. A value matching
                // none of the four branches adds no branch parameters. In that case only the five
                // common inputs and the outputs are sent.
                if (objSaleBillMasterBO.Action.ToLower() == "save")
                {
                    // The save branch sends the bill header as the caller filled it in. @FromDate,
                    // @ToDate and @BillNo are sent as NULL in this branch.
                    paramcoll.Add("@StudentId",         DbType.Int32,    objSaleBillMasterBO.StudentId,             ParameterDirection.Input);
                    paramcoll.Add("@BankName",          DbType.String,   objSaleBillMasterBO.BankName,              ParameterDirection.Input);
                    paramcoll.Add("@TransactionNo",     DbType.String,   objSaleBillMasterBO.TransactionNo,         ParameterDirection.Input);
                    paramcoll.Add("@Remarks",           DbType.String,   objSaleBillMasterBO.Remarks,               ParameterDirection.Input);
                    // @PreviousBalance is declared Int32 here but Decimal in the get and pageload
                    // branches.
                    paramcoll.Add("@PreviousBalance",   DbType.Int32,    objSaleBillMasterBO.PreviousBalance,       ParameterDirection.Input);
                    paramcoll.Add("@StaffId",           DbType.Int32,    objSaleBillMasterBO.StaffId,               ParameterDirection.Input);
                    paramcoll.Add("@TotalItem",         DbType.Int32,    objSaleBillMasterBO.TotalItem,             ParameterDirection.Input);
                    paramcoll.Add("@TotalAmount",       DbType.Decimal,  objSaleBillMasterBO.TotalAmount,           ParameterDirection.Input);
                    paramcoll.Add("@Discount",          DbType.Decimal,  objSaleBillMasterBO.Discount,              ParameterDirection.Input);
                    paramcoll.Add("@TotalPaidAmount",   DbType.Decimal,  objSaleBillMasterBO.TotalPaidAmount,      ParameterDirection.Input);
                    paramcoll.Add("@RecievedAmount",    DbType.Decimal,  objSaleBillMasterBO.RecievedAmount,       ParameterDirection.Input);
                    paramcoll.Add("@Balance",           DbType.Decimal,  objSaleBillMasterBO.Balance,               ParameterDirection.Input);
                    // PaymentMode is lowered the same way, so "Wallet" also counts. Only that mode
                    // forwards walletId; every other mode sends NULL, so a walletId left set on
                    // the object does not reach the procedure. A null PaymentMode throws and is
                    // reported through the catch.
                    if (objSaleBillMasterBO.PaymentMode.ToLower() == "wallet")
                    {
                        paramcoll.Add("@walletId",  DbType.Int32, objSaleBillMasterBO.walletId, ParameterDirection.Input);
                    }
                    else
                    {
                        paramcoll.Add("@walletId",  DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }                    
                    paramcoll.Add("@PaymentMode",       DbType.String,   objSaleBillMasterBO.PaymentMode,           ParameterDirection.Input);
                    paramcoll.Add("@FromDate",          DbType.String,   DBNull.Value,                              ParameterDirection.Input);
                    paramcoll.Add("@ToDate",            DbType.String,   DBNull.Value,                              ParameterDirection.Input);
                    // BillDate must be exactly dd-MM-yyyy. ParseExact throws FormatException for
                    // any other layout and ArgumentNullException for null; both are caught below,
                    // so a bad date aborts the call before the procedure runs. Example: 07-11-yyyy
                    // becomes yyyy-11-07.
                    DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.BillDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    paramcoll.Add("@BillDate",          DbType.String,   d1.ToString("yyyy-MM-dd"),                 ParameterDirection.Input);
                    paramcoll.Add("@BillNo",            DbType.Int32,    DBNull.Value,                              ParameterDirection.Input);
                }
                else if (objSaleBillMasterBO.Action.ToLower() == "balance")
                {
                    // The balance branch forwards only StudentId and StaffId as real values; every
                    // other field it adds goes as NULL. Unlike save and get, it adds no @BankName,
                    // @TransactionNo, @Remarks or @PreviousBalance at all.
                    paramcoll.Add("@BillNo",        DbType.Int32,    DBNull.Value,                          ParameterDirection.Input);
                    paramcoll.Add("@StudentId",     DbType.Int32,    objSaleBillMasterBO.StudentId,         ParameterDirection.Input);
                    paramcoll.Add("@StaffId",       DbType.Int32,    objSaleBillMasterBO.StaffId,           ParameterDirection.Input);
                    paramcoll.Add("@TotalItem",     DbType.Int32,    DBNull.Value,                          ParameterDirection.Input);
                    paramcoll.Add("@TotalAmount",   DbType.Decimal,  DBNull.Value,                          ParameterDirection.Input);
                    paramcoll.Add("@Discount",      DbType.Decimal,  DBNull.Value,                          ParameterDirection.Input);
                    paramcoll.Add("@TotalPaidAmount", DbType.Decimal, DBNull.Value,                         ParameterDirection.Input);
                    paramcoll.Add("@RecievedAmount", DbType.Decimal, DBNull.Value,                          ParameterDirection.Input);
                    paramcoll.Add("@Balance",       DbType.Decimal,  DBNull.Value,                          ParameterDirection.Input);
                    paramcoll.Add("@WalletId",      DbType.Int32,    DBNull.Value,                          ParameterDirection.Input);
                    paramcoll.Add("@PaymentMode",   DbType.String,   DBNull.Value,                          ParameterDirection.Input);
                    paramcoll.Add("@BillDate",      DbType.String,   DBNull.Value,                          ParameterDirection.Input);
                    paramcoll.Add("@FromDate",      DbType.String,   DBNull.Value,                          ParameterDirection.Input);
                    paramcoll.Add("@ToDate",        DbType.String,   DBNull.Value,                          ParameterDirection.Input);
                }
                else if (objSaleBillMasterBO.Action.ToLower() == "get")
                {
                    // The get branch sends BillNo plus an optional date range, and all header
                    // fields go as NULL. Its From/To checks accept both null and the empty string
                    // as "no bound". The report methods further down test only for the empty
                    // string.
                    paramcoll.Add("@BillNo",             DbType.Int32,    objSaleBillMasterBO.BillNo,        ParameterDirection.Input);
                    paramcoll.Add("@StudentId",          DbType.Int32,    DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@StaffId",            DbType.Int32,    DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@TotalItem",          DbType.Int32,    DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@TotalAmount",        DbType.Decimal,  DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@Discount",           DbType.Decimal,  DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@BankName",           DbType.String,   DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@TransactionNo",      DbType.String,   DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@Remarks",            DbType.String,   DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@PreviousBalance",    DbType.Decimal,  DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@TotalPaidAmount",    DbType.Decimal,  DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@RecievedAmount",     DbType.Decimal,  DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@Balance",            DbType.Decimal,  DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@WalletId",           DbType.Int32,    DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@PaymentMode",        DbType.String,   DBNull.Value,                      ParameterDirection.Input);
                    paramcoll.Add("@BillDate",           DbType.String,   DBNull.Value,                      ParameterDirection.Input);
                    // An empty or null ToDate becomes NULL. Otherwise the value is reformatted
                    // from dd-MM-yyyy to yyyy-MM-dd, and a malformed value throws into the catch.
                    // FromDate below follows the same rule.
                    if (objSaleBillMasterBO.ToDate == "" || objSaleBillMasterBO.ToDate == null)
                    {
                        paramcoll.Add("@ToDate",             DbType.String,   DBNull.Value,                      ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        paramcoll.Add("@ToDate", DbType.String, d1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (objSaleBillMasterBO.FromDate == "" || objSaleBillMasterBO.FromDate == null)
                    {
                        paramcoll.Add("@FromDate",           DbType.String,   DBNull.Value,                      ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        paramcoll.Add("@FromDate", DbType.String, d1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                }
                else if (objSaleBillMasterBO.Action.ToLower() == "pageload")
                {
                    // Pageload sends every branch field as NULL. Only Action, BranchId, CreatedBy,
                    // IpAddress and the item table reach the procedure as real inputs.
                    paramcoll.Add("@BillNo",            DbType.Int32,     DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@StudentId",         DbType.Int32,     DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@StaffId",           DbType.Int32,     DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@TotalItem",         DbType.Int32,     DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@BankName",          DbType.String,    DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@TransactionNo",     DbType.String,    DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@Remarks",           DbType.String,    DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@PreviousBalance",   DbType.Decimal,   DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@TotalAmount",       DbType.Decimal,   DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@Discount",          DbType.Decimal,   DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@TotalPaidAmount",   DbType.Decimal,   DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@RecievedAmount",    DbType.Decimal,   DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@Balance",           DbType.Decimal,   DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@WalletId",          DbType.Int32,     DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@PaymentMode",       DbType.String,    DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@BillDate",          DbType.String,    DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@FromDate",          DbType.String,    DBNull.Value,         ParameterDirection.Input);
                    paramcoll.Add("@ToDate",            DbType.String,    DBNull.Value,         ParameterDirection.Input);

                }

                // Every method in this class declares these two outputs after all its inputs. The
                // 0 and empty string given here are what is sent in; the values read back are
                // whatever the procedure assigns.
                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                // Fills ds with the procedure's result sets. The output values are read through
                // paramcoll after this call returns.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.SaveGetSaleBillMaster", ds, tablesName, paramcoll);

                // Both outputs are read with Convert.ToString, so a null or DBNull output comes
                // back as an empty string rather than failing.
                string responseCode =   Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage =  Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<BillMasterList> objBillMasterList = new List<BillMasterList>();
                List<BillSaleItemList> objBillSaleItemList = new List<BillSaleItemList>();

                if (ds != null)
                {
                    // If the procedure returns no result set, indexing Tables[0] throws, and the
                    // call reports the exception text with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each bill row becomes one BillMasterList. Text fields use
                            // Convert.ToString, which turns DBNull into an empty string.
                            // ItemSaleMasterId and BillNo use Convert.ToInt32, which throws on
                            // DBNull, so a single row lacking either value fails the whole call. A
                            // column missing from the result set also throws.
                            objBillMasterList.Add(new BillMasterList()
                            {

                                StudentId                             =   Convert.ToString(dr["StudentId"]),
                                StudentName                           =   Convert.ToString(dr["StudentName"]),
                                FatherName                            =   Convert.ToString(dr["FatherName"]),
                                StudentMobileNo                       =   Convert.ToString(dr["StudentMobileNo"]),
                                Class                                 =   Convert.ToString(dr["Class"]),
                                Section                               =   Convert.ToString(dr["Section"]),
                                RollNo                                =   Convert.ToString(dr["RollNo"]),
                                StaffName                             =   Convert.ToString(dr["StaffName"]),
                                StaffMobileNo                         =   Convert.ToString(dr["StaffMobileNo"]),
                                StaffId                               =   Convert.ToString(dr["StaffId"]),
                                ItemSaleMasterId                      =   Convert.ToInt32(dr["ItemSaleMasterId"]),
                                BillNo                                =   Convert.ToInt32(dr["BillNo"]),
                                TotalItem                             =   Convert.ToString(dr["TotalItem"]),
                                TotalAmount                           =   Convert.ToString(dr["TotalAmount"]),
                                Discount                              =   Convert.ToString(dr["Discount"]),
                                TotalPaidAmount                       =   Convert.ToString(dr["TotalPaidAmount"]),
                                RecievedAmount                        =   Convert.ToString(dr["RecievedAmount"]),
                                Balance                               =   Convert.ToString(dr["Balance"]),
                                PaymentMode                           =   Convert.ToString(dr["PaymentMode"]),
                                BillDate                              =   Convert.ToString(dr["BillDate"]),
                                BranchName                            =   Convert.ToString(dr["BranchName"]),
                                Address                               =   Convert.ToString(dr["Address"]),
                                Mobile                                =   Convert.ToString(dr["Mobile"]),
                                BankName                              =   Convert.ToString(dr["BankName"]),
                                TransactionNo                         =   Convert.ToString(dr["TransactionNo"]),
                                Remarks                               =   Convert.ToString(dr["Remarks"]),
                                AdmissionNumber                       =   Convert.ToString(dr["AdmissionNumber"]),
                                PreviousBalance                       =   Convert.ToString(dr["PreviousBalance"]),

                            });
                        }
                    }
                    // Bill item rows are read from the second result set whatever the action. Id,
                    // ItemSaleMasterId and GroupId must be non-null integers; the remaining
                    // columns are kept as text. Items are not nested under their bill; both lists
                    // carry ItemSaleMasterId for matching.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objBillSaleItemList.Add(new BillSaleItemList()
                            {
                                Id                  = Convert.ToInt32(dr["Id"]),
                                ItemSaleMasterId    = Convert.ToInt32(dr["ItemSaleMasterId"]),
                                GroupId             = Convert.ToInt32(dr["GroupId"]),
                                SalePrice           = Convert.ToString(dr["SalePrice"]),   
                                GroupName           = Convert.ToString(dr["GroupName"]),    
                                Quantity            = Convert.ToString(dr["Quantity"]),    
                                TotalAmount         = Convert.ToString(dr["TotalAmount"]),    
                                ItemName            = Convert.ToString(dr["ItemName"]),
                                BrandName           = Convert.ToString(dr["BrandName"]),    
                                ColorName           = Convert.ToString(dr["ColorName"]),    
                                SIzeName            = Convert.ToString(dr["SIzeName"]),    
                                WeightName          = Convert.ToString(dr["WeightName"]),
                          

                            });
                        }
                    }

                    // The response always carries a one-element list holding both flat lists, even
                    // when both are empty. Emptiness shows only through the lists themselves and
                    // through the procedure's code.
                    List<SaleBillMasterBO> objSaleBillMaster = new List<SaleBillMasterBO>();
                    objSaleBillMaster.Add(new SaleBillMasterBO()
                    {
                        BillMasterList = objBillMasterList,
                        BillSaleItemList = objBillSaleItemList
                    });
                    // Code and message come straight from the procedure's outputs, and nothing in
                    // this method inspects them. A failure code from the procedure is returned
                    // together with whatever lists were mapped.
                    objResponseSaleBillMasterBO.responseCode    = responseCode;
                    objResponseSaleBillMasterBO.responseObject  = objSaleBillMaster;
                    objResponseSaleBillMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode    = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount     = 0;
                }

            }
            catch (Exception ex)
            {
                // Every failure from parameter building, date parsing, the database call or row
                // mapping lands here. The caller receives only the exception's Message, with code
                // "0" and no result object; the exception is not rethrown.
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Reads bill rows for a branch between two dates from StockInventory.GetSaleBillMaster.
        /// Both FromDate and ToDate are required here. A null, empty or non dd-MM-yyyy value throws
        /// in ParseExact, and the method returns code "0" with the exception message instead of
        /// treating the bound as open.
        /// </summary>
        public ResponseSaleBillMasterBO GetSaleBillMaster(SaleBillMasterBO objSaleBillMasterBO)
        {
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                DataTable dtSaleBillMasterBO = new DataTable();

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleMaster", "SaleMasterItem" };
                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@BranchId",  DbType.Int32,   objSaleBillMasterBO.BranchId,         ParameterDirection.Input);
                // Dates are sent as yyyy-MM-dd text; for example, 01-04-yyyy becomes yyyy-04-01.
                // FromDate is parsed first, so when both values are bad the reported message
                // concerns FromDate.
                DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                paramcoll.Add("@FromDate",  DbType.String,   d1.ToString("yyyy-MM-dd"),           ParameterDirection.Input);
                DateTime d2 = DateTime.ParseExact(objSaleBillMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                paramcoll.Add("@ToDate",    DbType.String,   d2.ToString("yyyy-MM-dd"),           ParameterDirection.Input);
                paramcoll.Add("@Rcode",     DbType.Int16,   0,                                    ParameterDirection.Output);
                paramcoll.Add("@Rmessage",  DbType.String,  string.Empty,                         ParameterDirection.Output);

                // Two table names are supplied, but only the first result set is mapped below.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.GetSaleBillMaster", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<BillMasterList> objBillMasterList = new List<BillMasterList>();
                List<BillSaleItemList> objBillSaleItemList = new List<BillSaleItemList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Unlike SaveGetSaleBillMaster, ItemSaleMasterId and BillNo are mapped
                            // so that DBNull or null yields a null int? instead of throwing, so
                            // rows without a bill number still load. This mapping also reads Cash,
                            // Online and ItemName, so the result set must contain those columns.
                            objBillMasterList.Add(new BillMasterList()
                            {

                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                StudentMobileNo = Convert.ToString(dr["StudentMobileNo"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffMobileNo = Convert.ToString(dr["StaffMobileNo"]),
                                StaffId = Convert.ToString(dr["StaffId"]),
                                ItemSaleMasterId = dr["ItemSaleMasterId"] != DBNull.Value && dr["ItemSaleMasterId"] != null ? Convert.ToInt32(dr["ItemSaleMasterId"]) : (int?)null,
                                BillNo = dr["BillNo"] != DBNull.Value && dr["BillNo"] != null ? Convert.ToInt32(dr["BillNo"]) : (int?)null,
                                TotalItem = Convert.ToString(dr["TotalItem"]),
                                TotalAmount = Convert.ToString(dr["TotalAmount"]),
                                Discount = Convert.ToString(dr["Discount"]),
                                TotalPaidAmount = Convert.ToString(dr["TotalPaidAmount"]),
                                RecievedAmount = Convert.ToString(dr["RecievedAmount"]),
                                Balance = Convert.ToString(dr["Balance"]),
                                Cash = Convert.ToString(dr["Cash"]),
                                Online = Convert.ToString(dr["Online"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BillDate = Convert.ToString(dr["BillDate"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Address = Convert.ToString(dr["Address"]),
                                Mobile = Convert.ToString(dr["Mobile"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                TransactionNo = Convert.ToString(dr["TransactionNo"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PreviousBalance = Convert.ToString(dr["PreviousBalance"]),
                                ItemName = Convert.ToString(dr["ItemName"]),
                            });
                        }
                    }                 
                    // Only BillMasterList is set; BillSaleItemList keeps whatever default
                    // SaleBillMasterBO gives it.
                    List<SaleBillMasterBO> objSaleBillMaster = new List<SaleBillMasterBO>();
                    objSaleBillMaster.Add(new SaleBillMasterBO()
                    {
                        BillMasterList = objBillMasterList,
                    });
                    objResponseSaleBillMasterBO.responseCode = responseCode;
                    objResponseSaleBillMasterBO.responseObject = objSaleBillMaster;
                    objResponseSaleBillMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Reads per-student balance rows for a branch, class and section from
        /// InventoryStudentBalance. This procedure is named without a schema prefix, unlike the
        /// StockInventory-qualified names used elsewhere in this class. Only the first result set
        /// is requested and mapped.
        /// </summary>
        public ResponseSaleBillMasterBO GetClasswiseBalance(SaleBillMasterBO objSaleBillMasterBO)
        {
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                DataTable dtSaleBillMasterBO = new DataTable();

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleMaster" };
                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@BranchId", DbType.Int32, objSaleBillMasterBO.BranchId, ParameterDirection.Input);
                // ClassId and SectionId are passed as given, with no NULL substitution. Any
                // meaning of a 0 value is decided inside the procedure.
                paramcoll.Add("@ClassId", DbType.Int32, objSaleBillMasterBO.ClassId, ParameterDirection.Input);
                paramcoll.Add("@SectionId", DbType.Int32, objSaleBillMasterBO.SectionId, ParameterDirection.Input);
                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "InventoryStudentBalance", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<BillMasterList> objBillMasterList = new List<BillMasterList>();
                List<BillSaleItemList> objBillSaleItemList = new List<BillSaleItemList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only identity, contact and Balance columns are read, so this result
                            // set needs no bill number or item columns. All fields are text, so a
                            // NULL value becomes an empty string and cannot fail a row; a missing
                            // column still throws.
                            objBillMasterList.Add(new BillMasterList()
                            {

                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                StudentMobileNo = Convert.ToString(dr["StudentMobileNo"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffMobileNo = Convert.ToString(dr["StaffMobileNo"]),
                                StaffId = Convert.ToString(dr["StaffId"]),
                                Balance = Convert.ToString(dr["Balance"]),
                            });
                        }
                    }
                    List<SaleBillMasterBO> objSaleBillMaster = new List<SaleBillMasterBO>();
                    objSaleBillMaster.Add(new SaleBillMasterBO()
                    {
                        BillMasterList = objBillMasterList,
                    });
                    objResponseSaleBillMasterBO.responseCode = responseCode;
                    objResponseSaleBillMasterBO.responseObject = objSaleBillMaster;
                    objResponseSaleBillMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Uses the same four-action dispatch as SaveGetSaleBillMaster, but calls
        /// StockInventory.SaveGetSaleBillMasterMultiWithDate. Its item table carries a row number,
        /// item name and bill date on every line. The save branch expects BillDate as yyyy-MM-dd,
        /// and for any other action the header mapping reads only seven bill columns.
        /// </summary>
        public ResponseSaleBillMasterBO SaveGetSaleBillMasterMultiWithDate(SaleBillMasterBO objSaleBillMasterBO)
        {
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {

                // sNo numbers the item rows from 1. The post-increment in Rows.Add uses the
                // current value and then advances, so three items are sent with Rowno 1, 2 and 3.
                int sNo = 1;

                DataTable dtSaleBillMasterBO = new DataTable();
                dtSaleBillMasterBO.Columns.Add("Rowno");
                dtSaleBillMasterBO.Columns.Add("GroupId");
                dtSaleBillMasterBO.Columns.Add("ItemName");
                dtSaleBillMasterBO.Columns.Add("Quantity");
                dtSaleBillMasterBO.Columns.Add("BillDate");
                dtSaleBillMasterBO.Columns.Add("SalePrice");
                dtSaleBillMasterBO.Columns.Add("TotalAmount");

                foreach (var e1 in objSaleBillMasterBO.SaleItemList)
                {
                    // e1.BillDate goes into the table unchanged, with no parsing or reformatting.
                    // Each item's date must already be in a text form the procedure's table type
                    // accepts. GroupId, Quantity and the amounts are likewise stored as strings.
                    dtSaleBillMasterBO.Rows.Add(sNo++, e1.GroupId, e1.ItemName, e1.Quantity, e1.BillDate, e1.SalePrice, e1.TotalAmount);
                }

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleMaster", "SaleMasterItem" };

                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@Action",     DbType.String, objSaleBillMasterBO.Action,              ParameterDirection.Input);
                paramcoll.Add("@BranchId",   DbType.Int32, objSaleBillMasterBO.BranchId,            ParameterDirection.Input);
                paramcoll.Add("@CreatedBy",  DbType.Int32, objSaleBillMasterBO.CreatedBy,           ParameterDirection.Input);
                paramcoll.Add("@IpAddress",  DbType.String, CommonMethods.GetIPAddress(),            ParameterDirection.Input);
                paramcoll.AddSQL("@ItemList", SqlDbType.Structured, dtSaleBillMasterBO,               ParameterDirection.Input);

                if (objSaleBillMasterBO.Action.ToLower() == "save")
                {
                    paramcoll.Add("@StudentId",         DbType.Int32,   objSaleBillMasterBO.StudentId,          ParameterDirection.Input);
                    paramcoll.Add("@BankName",          DbType.String,  objSaleBillMasterBO.BankName,           ParameterDirection.Input);
                    paramcoll.Add("@TransactionNo",     DbType.String,  objSaleBillMasterBO.TransactionNo,      ParameterDirection.Input);
                    paramcoll.Add("@Remarks",           DbType.String,  objSaleBillMasterBO.Remarks,            ParameterDirection.Input);
                    paramcoll.Add("@PreviousBalance",   DbType.Int32,   objSaleBillMasterBO.PreviousBalance,    ParameterDirection.Input);
                    paramcoll.Add("@StaffId",           DbType.Int32,   objSaleBillMasterBO.StaffId,            ParameterDirection.Input);
                    paramcoll.Add("@TotalItem",         DbType.Int32,   objSaleBillMasterBO.TotalItem,          ParameterDirection.Input);
                    paramcoll.Add("@TotalAmount",       DbType.Decimal, objSaleBillMasterBO.TotalAmount,        ParameterDirection.Input);
                    paramcoll.Add("@Discount",          DbType.Decimal, objSaleBillMasterBO.Discount,           ParameterDirection.Input);
                    paramcoll.Add("@TotalPaidAmount",   DbType.Decimal, objSaleBillMasterBO.TotalPaidAmount,   ParameterDirection.Input);
                    paramcoll.Add("@RecievedAmount",    DbType.Decimal, objSaleBillMasterBO.RecievedAmount,    ParameterDirection.Input);
                    paramcoll.Add("@Balance",           DbType.Decimal, objSaleBillMasterBO.Balance,            ParameterDirection.Input);
                    // Same wallet rule as in SaveGetSaleBillMaster: only PaymentMode "wallet", in
                    // any letter case, forwards walletId; other modes send NULL.
                    if (objSaleBillMasterBO.PaymentMode.ToLower() == "wallet")
                    {
                        paramcoll.Add("@walletId",  DbType.Int32, objSaleBillMasterBO.walletId, ParameterDirection.Input);
                    }
                    else
                    {
                        paramcoll.Add("@walletId",  DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    paramcoll.Add("@PaymentMode",       DbType.String,  objSaleBillMasterBO.PaymentMode,       ParameterDirection.Input);
                    paramcoll.Add("@FromDate",          DbType.String,  DBNull.Value,                           ParameterDirection.Input);
                    paramcoll.Add("@ToDate",            DbType.String,  DBNull.Value,                           ParameterDirection.Input);

                    // Here BillDate is parsed as yyyy-MM-dd, not dd-MM-yyyy as on the other save
                    // paths, and written back in the same pattern, so this step only validates it.
                    // Only the empty string maps to NULL. A null BillDate passes this check and
                    // makes ParseExact throw into the catch.
                    if (objSaleBillMasterBO.BillDate != "")
                    {
                        DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.BillDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        paramcoll.Add("@BillDate", DbType.String, d1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        paramcoll.Add("@BillDate",       DbType.String,   DBNull.Value,             ParameterDirection.Input);
                    }

                    paramcoll.Add("@BillNo",         DbType.Int32,    DBNull.Value,                                ParameterDirection.Input);
                }
                else if (objSaleBillMasterBO.Action.ToLower() == "balance")
                {
                    // This balance branch matches the one in SaveGetSaleBillMaster, again without
                    // @BankName, @TransactionNo, @Remarks or @PreviousBalance.
                    paramcoll.Add("@BillNo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@StudentId", DbType.Int32, objSaleBillMasterBO.StudentId, ParameterDirection.Input);
                    paramcoll.Add("@StaffId", DbType.Int32, objSaleBillMasterBO.StaffId, ParameterDirection.Input);
                    paramcoll.Add("@TotalItem", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@TotalAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@Discount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@TotalPaidAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@RecievedAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@Balance", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@WalletId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@BillDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objSaleBillMasterBO.Action.ToLower() == "get")
                {

                    // The get branch sends BillNo and an optional dd-MM-yyyy range; empty or null
                    // bounds become NULL, as in SaveGetSaleBillMaster.
                    paramcoll.Add("@BillNo", DbType.Int32, objSaleBillMasterBO.BillNo, ParameterDirection.Input);
                    paramcoll.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@TotalItem", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@TotalAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@Discount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@TransactionNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@PreviousBalance", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@TotalPaidAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@RecievedAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@Balance", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@WalletId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@BillDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    if (objSaleBillMasterBO.ToDate =="" || objSaleBillMasterBO.ToDate == null)
                    {
                        paramcoll.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        paramcoll.Add("@ToDate", DbType.String, d1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (objSaleBillMasterBO.FromDate == "" || objSaleBillMasterBO.FromDate == null)
                    {
                        paramcoll.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        paramcoll.Add("@FromDate", DbType.String, d1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                }
                else if (objSaleBillMasterBO.Action.ToLower() == "pageload")
                {
                    // Pageload sends every branch field as NULL, leaving only the common inputs
                    // and the item table as real values.
                    paramcoll.Add("@BillNo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@TotalItem", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@TransactionNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@PreviousBalance", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@TotalAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@Discount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@TotalPaidAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@RecievedAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@Balance", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@WalletId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@BillDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    paramcoll.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                }

                paramcoll.Add("@Rcode",     DbType.Int16, 0,                    ParameterDirection.Output);
                paramcoll.Add("@Rmessage",  DbType.String, string.Empty,        ParameterDirection.Output);

                // The two result sets are read by position below: bill rows first, then bill
                // items.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.SaveGetSaleBillMasterMultiWithDate", ds, tablesName, paramcoll);

                string responseCode     = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage  = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));
                
                List<BillMasterList> objBillMasterList       = new List<BillMasterList>();
                List<BillSaleItemList> objBillSaleItemList     = new List<BillSaleItemList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The save action maps the full bill header, including ItemSaleMasterId.
                        // Get, balance, pageload and any other action map only seven columns, so
                        // their result sets need not contain the rest. BillNo is converted with
                        // Convert.ToInt32 in both forms, so a NULL bill number fails the call
                        // either way.
                        if (objSaleBillMasterBO.Action.ToLower() == "save")
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objBillMasterList.Add(new BillMasterList()
                                {
                                    StudentId                             = Convert.ToString(dr["StudentId"]),
                                    StudentName                           = Convert.ToString(dr["StudentName"]),
                                    BillNo                                = Convert.ToInt32(dr["BillNo"]),
                                    TotalItem                             = Convert.ToString(dr["TotalItem"]),
                                    AdmissionNumber                       = Convert.ToString(dr["AdmissionNumber"]),
                                    TotalAmount                           = Convert.ToString(dr["TotalAmount"]),
                                    BillDate                              = Convert.ToString(dr["BillDate"]),
                                    
                                    FatherName                            = Convert.ToString(dr["FatherName"]),
                                    StudentMobileNo                       = Convert.ToString(dr["StudentMobileNo"]),
                                    Class                                 = Convert.ToString(dr["Class"]),
                                    Section                               = Convert.ToString(dr["Section"]),
                                    RollNo                                = Convert.ToString(dr["RollNo"]),
                                    StaffName                             = Convert.ToString(dr["StaffName"]),
                                    StaffMobileNo                         = Convert.ToString(dr["StaffMobileNo"]),
                                    StaffId                               = Convert.ToString(dr["StaffId"]),
                                    ItemSaleMasterId                      = Convert.ToInt32(dr["ItemSaleMasterId"]),
                                    Discount                              = Convert.ToString(dr["Discount"]),
                                    TotalPaidAmount                       = Convert.ToString(dr["TotalPaidAmount"]),
                                    RecievedAmount                        = Convert.ToString(dr["RecievedAmount"]),
                                    Balance                               = Convert.ToString(dr["Balance"]),
                                    PaymentMode                           = Convert.ToString(dr["PaymentMode"]),
                                    BranchName                            = Convert.ToString(dr["BranchName"]),
                                    Address                               = Convert.ToString(dr["Address"]),
                                    Mobile                                = Convert.ToString(dr["Mobile"]),
                                    BankName                              = Convert.ToString(dr["BankName"]),
                                    TransactionNo                         = Convert.ToString(dr["TransactionNo"]),
                                    Remarks                               = Convert.ToString(dr["Remarks"]),
                                    PreviousBalance                       = Convert.ToString(dr["PreviousBalance"]),

                                });
                            }
                        }
                        else
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                objBillMasterList.Add(new BillMasterList()
                                {
                                    StudentId                             = Convert.ToString(dr["StudentId"]),
                                    StudentName                           = Convert.ToString(dr["StudentName"]),
                                    BillNo                                = Convert.ToInt32(dr["BillNo"]),
                                    TotalItem                             = Convert.ToString(dr["TotalItem"]),
                                    AdmissionNumber                       = Convert.ToString(dr["AdmissionNumber"]),
                                    TotalAmount                           = Convert.ToString(dr["TotalAmount"]),
                                    BillDate                              = Convert.ToString(dr["BillDate"]),

                                });
                            }
                        }
                        
                    }                                     
                    // Item rows here also carry a StudentId read with Convert.ToInt32, so every
                    // item row must have a non-null student. The second result set is read for all
                    // actions.
                    if(ds.Tables[1].Rows.Count > 0)
                    {
                        foreach(DataRow dr in ds.Tables[1].Rows)
                        {
                            objBillSaleItemList.Add(new BillSaleItemList()
                            {
                                StudentId            = Convert.ToInt32(dr["StudentId"]),
                                Id                  = Convert.ToInt32(dr["Id"]),
                                ItemSaleMasterId    = Convert.ToInt32(dr["ItemSaleMasterId"]),
                                GroupId             = Convert.ToInt32(dr["GroupId"]),
                                SalePrice           = Convert.ToString(dr["SalePrice"]),
                                GroupName           = Convert.ToString(dr["GroupName"]),
                                Quantity            = Convert.ToString(dr["Quantity"]),
                                TotalAmount         = Convert.ToString(dr["TotalAmount"]),
                                ItemName            = Convert.ToString(dr["ItemName"]),
                                BrandName           = Convert.ToString(dr["BrandName"]),
                                ColorName           = Convert.ToString(dr["ColorName"]),
                                SIzeName            = Convert.ToString(dr["SIzeName"]),
                                WeightName          = Convert.ToString(dr["WeightName"]),
                             

                            });
                        }
                    }

                    List<SaleBillMasterBO> objSaleBillMaster = new List<SaleBillMasterBO>();
                    objSaleBillMaster.Add(new SaleBillMasterBO()
                    {
                        BillMasterList = objBillMasterList,
                        BillSaleItemList = objBillSaleItemList
                    });
                    objResponseSaleBillMasterBO.responseCode    = responseCode;
                    objResponseSaleBillMasterBO.responseObject  = objSaleBillMaster;
                    objResponseSaleBillMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Sends one item for many classes in a single call to
        /// StockInventory.SaveGetSaleBillMasterMultiClass. There is no item table; every value goes
        /// as a scalar parameter, and the target classes and sections travel as one ClassSectionIds
        /// string. Only the procedure's code and message are returned; any result sets it produces
        /// are not mapped.
        /// </summary>
        public ResponseSaleBillMasterBO SaveGetSaleBillMasterMultiClass(SaleBillMasterBO objSaleBillMasterBO)
        {
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleMaster", "SaleMasterItem" };

                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@Action",            DbType.String, objSaleBillMasterBO.Action,                      ParameterDirection.Input);
                paramcoll.Add("@TotalItem",         DbType.Int32,    objSaleBillMasterBO.TotalItem,                 ParameterDirection.Input);
                paramcoll.Add("@PreviousBalance",   DbType.Int32,   objSaleBillMasterBO.PreviousBalance,            ParameterDirection.Input);
                paramcoll.Add("@TotalAmount",       DbType.Decimal, objSaleBillMasterBO.TotalAmount,                ParameterDirection.Input);
                paramcoll.Add("@Discount",          DbType.Decimal, objSaleBillMasterBO.Discount,                   ParameterDirection.Input);
                paramcoll.Add("@TotalPaidAmount",   DbType.Decimal, objSaleBillMasterBO.TotalPaidAmount,            ParameterDirection.Input);
                paramcoll.Add("@RecievedAmount",    DbType.Decimal, objSaleBillMasterBO.RecievedAmount,             ParameterDirection.Input);
                paramcoll.Add("@Balance",           DbType.Decimal, objSaleBillMasterBO.Balance,                    ParameterDirection.Input);
                // BillDate is required in dd-MM-yyyy form. Parameters are added one by one as they
                // are built, so a null or malformed date throws before @CreatedBy and the rest are
                // added, and the procedure is never called.
                DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.BillDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                paramcoll.Add("@BillDate",          DbType.String, d1.ToString("yyyy-MM-dd"),                       ParameterDirection.Input);
                paramcoll.Add("@CreatedBy",         DbType.Int32,    objSaleBillMasterBO.CreatedBy,                 ParameterDirection.Input);
                paramcoll.Add("@BranchId",          DbType.Int32,    objSaleBillMasterBO.BranchId,                  ParameterDirection.Input);
                paramcoll.Add("@ItemName",          DbType.String, objSaleBillMasterBO.ItemName,                    ParameterDirection.Input);
                paramcoll.Add("@GroupId",           DbType.Int32,    objSaleBillMasterBO.GroupId,                   ParameterDirection.Input);
                paramcoll.Add("@SalePrice",         DbType.Decimal,  objSaleBillMasterBO.SalePrice,                 ParameterDirection.Input);
                // ClassSectionIds is forwarded as raw text; its internal format is not checked
                // here and is read only by the procedure.
                paramcoll.Add("@ClassSectionIds",   DbType.String, objSaleBillMasterBO.ClassSectionIds,            ParameterDirection.Input);
                paramcoll.Add("@IpAddress",         DbType.String, CommonMethods.GetIPAddress(),                    ParameterDirection.Input);
                paramcoll.Add("@FeeGroupId",        DbType.Int32,    objSaleBillMasterBO.FeeGroupId,                ParameterDirection.Input);
                paramcoll.Add("@Quantity",          DbType.Int32,    objSaleBillMasterBO.Quantity,                  ParameterDirection.Input);
                paramcoll.Add("@NCode",             DbType.Int32,    objSaleBillMasterBO.NCode,                     ParameterDirection.Input);                
                paramcoll.Add("@Rcode",             DbType.Int16,   0,                                              ParameterDirection.Output);
                paramcoll.Add("@Rmessage",          DbType.String,  string.Empty,                                   ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.SaveGetSaleBillMasterMultiClass", ds, tablesName, paramcoll);

                string responseCode     = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage  = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                objResponseSaleBillMasterBO.responseCode    = responseCode;
                // responseObject is null on success as well as on failure. Callers judge the
                // outcome from responseCode and responseMessage alone.
                objResponseSaleBillMasterBO.responseObject  = null;
                objResponseSaleBillMasterBO.responseMessage = responseMessage;             

            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Passes SaleId and BranchId to StockInventory.DeleteSaleBillMaster and returns only the
        /// procedure's code and message. No result set is read, although two table names are
        /// supplied.
        /// </summary>
        public ResponseSaleBillMasterBO DeleteSaleBillMaster(SaleBillMasterBO objSaleBillMasterBO)
        {
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleMaster", "SaleMasterItem" };

                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@SaleId",        DbType.Int32,   objSaleBillMasterBO.SaleId,            ParameterDirection.Input);
                paramcoll.Add("@BranchId",      DbType.Int32,   objSaleBillMasterBO.BranchId,          ParameterDirection.Input);
                paramcoll.Add("@Rcode",         DbType.Int16,   0,                                    ParameterDirection.Output);
                paramcoll.Add("@Rmessage",      DbType.String,  string.Empty,                         ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.DeleteSaleBillMaster", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                objResponseSaleBillMasterBO.responseCode    = responseCode;
                objResponseSaleBillMasterBO.responseObject  = null;
                objResponseSaleBillMasterBO.responseMessage = responseMessage;
                
              
            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Fetches sale rows for one student in a branch, with an optional date range, from
        /// StockInventory.GetStudentWiseSaleList and returns the first result set as a JSON string.
        /// The JSON travels in the ClassSectionIds property of a SaleBillMasterBO, not in JsonData
        /// as in the other report methods, so callers must read it from there.
        /// </summary>
        public ResponseSaleBillMasterBO GetStudentWiseSaleList(SaleBillMasterBO objSaleBillMasterBO)
        {
            string jsonString1 = string.Empty;
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                DataTable dtSaleBillMasterBO = new DataTable();

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleList" };
                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@BranchId", DbType.Int32, objSaleBillMasterBO.BranchId, ParameterDirection.Input);
                paramcoll.Add("@StudentId", DbType.Int32, objSaleBillMasterBO.StudentId, ParameterDirection.Input);
                // Only the empty string means "no bound" here. A null FromDate or ToDate is not
                // caught by this test and makes ParseExact throw, so callers send "" for an open
                // range. Bounds that are set are reformatted from dd-MM-yyyy to yyyy-MM-dd.
                if (objSaleBillMasterBO.FromDate != "")
                {
                    DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    paramcoll.Add("@FromDate", DbType.String, d1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    paramcoll.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                if (objSaleBillMasterBO.ToDate != "")
                {
                    DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    paramcoll.Add("@ToDate", DbType.String, d1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    paramcoll.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.GetStudentWiseSaleList", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<SaleBillMasterBO> objMultiItem = new List<SaleBillMasterBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // JsonConvert writes a DataTable as an array of objects, one per row,
                        // keyed by column name. With no rows nothing is serialized, and the list
                        // stays empty instead of holding an empty JSON array.
                        jsonString1 = JsonConvert.SerializeObject(ds.Tables[0]);
                        objMultiItem.Add(new SaleBillMasterBO()
                        {
                            ClassSectionIds = jsonString1
                        });
                    }

                    // The procedure's code is returned even when the list is empty, so "no rows"
                    // shows only as an empty responseObject list.
                    objResponseSaleBillMasterBO.responseCode    = responseCode;
                    objResponseSaleBillMasterBO.responseObject  = objMultiItem;
                    objResponseSaleBillMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode    = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount     = 0;
                }

            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Passes one student-wise sale record to examptc.DeleteSaleBillMasterStudentwise, a
        /// procedure outside the StockInventory schema, and returns only its code and message.
        /// Action is sent along with the row identified by SaleId.
        /// </summary>
        public ResponseSaleBillMasterBO DeleteSaleBillMasterStudentwise(SaleBillMasterBO objSaleBillMasterBO)
        {
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleMaster", "SaleMasterItem" };

                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                // SaleId is sent under the name @Id, and TotalAmount under @TotalAmt. A rename of
                // the object's properties or of the procedure's parameters has to keep this
                // pairing in step.
                paramcoll.Add("@Id", DbType.Int32, objSaleBillMasterBO.SaleId, ParameterDirection.Input);
                paramcoll.Add("@BranchId", DbType.Int32, objSaleBillMasterBO.BranchId, ParameterDirection.Input);
                paramcoll.Add("@Action", DbType.String, objSaleBillMasterBO.Action, ParameterDirection.Input);
                paramcoll.Add("@ItemName", DbType.String, objSaleBillMasterBO.ItemName, ParameterDirection.Input);
                paramcoll.Add("@TotalItem", DbType.Int32, objSaleBillMasterBO.TotalItem, ParameterDirection.Input);
                paramcoll.Add("@TotalAmt", DbType.Decimal, objSaleBillMasterBO.TotalAmount, ParameterDirection.Input);
                // An empty BillDate becomes NULL. A null one passes this test and throws in
                // ParseExact, and any value that is set must be dd-MM-yyyy.
                if (objSaleBillMasterBO.BillDate != "")
                {
                    DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.BillDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    paramcoll.Add("@BillDate", DbType.String, d1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    paramcoll.Add("@BillDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                paramcoll.Add("@CreatedBy", DbType.Int32, objSaleBillMasterBO.CreatedBy, ParameterDirection.Input);
                paramcoll.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.DeleteSaleBillMasterStudentwise", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                objResponseSaleBillMasterBO.responseCode = responseCode;
                objResponseSaleBillMasterBO.responseObject = null;
                objResponseSaleBillMasterBO.responseMessage = responseMessage;


            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Runs StockInventory.GetStudentSaleListReport for a branch. Optional date bounds and
        /// admission-number, fee-group, hostel and house filters are passed along. Both result sets
        /// are returned as JSON strings in JsonData and JsonData2.
        /// </summary>
        public ResponseSaleBillMasterBO GetStudentSaleListReport(SaleBillMasterBO objSaleBillMasterBO)
        {
            string jsonString1 = string.Empty;
            string jsonString2 = string.Empty;
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                DataTable dtSaleBillMasterBO = new DataTable();

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleList", "StudentList" };
                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@BranchId", DbType.Int32, objSaleBillMasterBO.BranchId, ParameterDirection.Input);
                if (objSaleBillMasterBO.FromDate != "")
                {
                    DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // Dates go to this procedure as MM-dd-yyyy text, not the yyyy-MM-dd used by
                    // most methods here: 05-03-yyyy (day 5, month 3) is sent as 03-05-yyyy. An
                    // empty string sends NULL, and null throws into the catch.
                    paramcoll.Add("@FromDate", DbType.String, d1.ToString("MM-dd-yyyy"), ParameterDirection.Input);
                }
                else
                {
                    paramcoll.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                if (objSaleBillMasterBO.ToDate != "")
                {
                    DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    paramcoll.Add("@ToDate", DbType.String, d1.ToString("MM-dd-yyyy"), ParameterDirection.Input);
                }
                else
                {
                    paramcoll.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                paramcoll.Add("@FromAdm", DbType.String, objSaleBillMasterBO.FromAdm, ParameterDirection.Input);
                paramcoll.Add("@ToAdm", DbType.String, objSaleBillMasterBO.ToAdm, ParameterDirection.Input);
                // GroupId is sent under the name @FeeGroupId. Both it and HostelId are declared
                // Int16 here, while the ids in the other methods use Int32.
                paramcoll.Add("@FeeGroupId", DbType.Int16, objSaleBillMasterBO.GroupId, ParameterDirection.Input);
                paramcoll.Add("@HostelId", DbType.Int16, objSaleBillMasterBO.HostelId, ParameterDirection.Input);
                paramcoll.Add("@HouseName", DbType.String, objSaleBillMasterBO.HouseName, ParameterDirection.Input);
                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.GetStudentSaleListReport", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<SaleBillMasterBO> objStulist = new List<SaleBillMasterBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The second result set is serialized only when the first has rows; if the
                        // first is empty, neither string is built and the list stays empty.
                        // Tables[1] must exist whenever Tables[0] has rows, or indexing throws.
                        jsonString1 = JsonConvert.SerializeObject(ds.Tables[0]);
                        jsonString2 = JsonConvert.SerializeObject(ds.Tables[1]);
                        objStulist.Add(new SaleBillMasterBO()
                        {
                            JsonData = jsonString1,
                            JsonData2 = jsonString2
                        });
                    }

                    objResponseSaleBillMasterBO.responseCode = responseCode;
                    objResponseSaleBillMasterBO.responseObject = objStulist;
                    objResponseSaleBillMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Calls the same procedure with the same parameters as GetStudentSaleListReport. Instead
        /// of producing JSON, it maps the first result set into BillMasterList objects and reports
        /// their count in RecordCount. The second result set is not read.
        /// </summary>
        public ResponseSaleBillMasterBO GetStudentSaleListReportForApp(SaleBillMasterBO objSaleBillMasterBO)
        {
            string jsonString1 = string.Empty;
            string jsonString2 = string.Empty;
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                DataTable dtSaleBillMasterBO = new DataTable();

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleList", "StudentList" };
                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@BranchId", DbType.Int32, objSaleBillMasterBO.BranchId, ParameterDirection.Input);
                if (objSaleBillMasterBO.FromDate != "")
                {
                    DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    paramcoll.Add("@FromDate", DbType.String, d1.ToString("MM-dd-yyyy"), ParameterDirection.Input);
                }
                else
                {
                    paramcoll.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                if (objSaleBillMasterBO.ToDate != "")
                {
                    DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    paramcoll.Add("@ToDate", DbType.String, d1.ToString("MM-dd-yyyy"), ParameterDirection.Input);
                }
                else
                {
                    paramcoll.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                paramcoll.Add("@FromAdm", DbType.String, objSaleBillMasterBO.FromAdm, ParameterDirection.Input);
                paramcoll.Add("@ToAdm", DbType.String, objSaleBillMasterBO.ToAdm, ParameterDirection.Input);
                paramcoll.Add("@FeeGroupId", DbType.Int16, objSaleBillMasterBO.GroupId, ParameterDirection.Input);
                paramcoll.Add("@HostelId", DbType.Int16, objSaleBillMasterBO.HostelId, ParameterDirection.Input);
                paramcoll.Add("@HouseName", DbType.String, objSaleBillMasterBO.HouseName, ParameterDirection.Input);
                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.GetStudentSaleListReport", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<BillMasterList> objBillMasterList = new List<BillMasterList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // RowNo, BranchId and BillNo are read with Convert.ToInt32 and throw
                            // on DBNull. BranchName comes from the DisplayBranchName column and
                            // TotalItem from RollNoTotalItem, so property and column names differ
                            // here.
                            objBillMasterList.Add(new BillMasterList()
                            {
                                RowNo = Convert.ToInt32(dr["RowNo"]),
                                ItemName = Convert.ToString(dr["ItemName"]), 
                                StudentId = Convert.ToString(dr["StudentId"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                BranchName = Convert.ToString(dr["DisplayBranchName"]),   // Displayed branch name
                                BranchId = Convert.ToInt32(dr["BranchId"]),            // BranchId
                                BillNo = Convert.ToInt32(dr["BillNo"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                StudentMobileNo = Convert.ToString(dr["StudentMobileNo"]),
                                Class = Convert.ToString(dr["Class"]),
                                
                                Section = Convert.ToString(dr["Section"]),
                                TotalItem = Convert.ToString(dr["RollNoTotalItem"]),
                                TotalAmount = Convert.ToString(dr["TotalAmount"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BillDate = Convert.ToString(dr["BillDate"]),
                                Quantity = Convert.ToString(dr["Quantity"]),
                                SalePrice = Convert.ToString(dr["SalePrice"]),                                                                                     
                            });
                        }
                    }
                    else
                    {
                        // With no rows, code "0" and a not-exist message are set, but the code is
                        // then replaced by the procedure's @Rcode below while the message stays.
                        // On the non-empty path no message is set at all, because this method does
                        // not copy @Rmessage into the response.
                        objResponseSaleBillMasterBO.responseCode = "0";
                        objResponseSaleBillMasterBO.responseMessage = "Record not exist in database";
                    }

                    List<SaleBillMasterBO> objStulist = new List<SaleBillMasterBO>();
                    objStulist.Add(new SaleBillMasterBO()
                    {
                        BillMasterList = objBillMasterList,                       
                    });

                    objResponseSaleBillMasterBO.responseCode = responseCode;
                    // RecordCount is the number of rows in the first result set, 0 when it is
                    // empty. A one-element SaleBillMasterBO list is returned in both cases.
                    objResponseSaleBillMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseSaleBillMasterBO.responseObject = objStulist;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        public ResponseSaleBillMasterBO GetStudentSaleListReportForAppByStudentId(SaleBillMasterBO objSaleBillMasterBO)
        {
            string jsonString1 = string.Empty;
            string jsonString2 = string.Empty;
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                DataTable dtSaleBillMasterBO = new DataTable();

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleList", "StudentList" };
                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@BranchId", DbType.Int32, objSaleBillMasterBO.BranchId, ParameterDirection.Input);
                if (objSaleBillMasterBO.FromDate != "")
                {
                    DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    paramcoll.Add("@FromDate", DbType.String, d1.ToString("MM-dd-yyyy"), ParameterDirection.Input);
                }
                else
                {
                    paramcoll.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                if (objSaleBillMasterBO.ToDate != "")
                {
                    DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    paramcoll.Add("@ToDate", DbType.String, d1.ToString("MM-dd-yyyy"), ParameterDirection.Input);
                }
                else
                {
                    paramcoll.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                paramcoll.Add("@FromAdm", DbType.String, objSaleBillMasterBO.FromAdm, ParameterDirection.Input);
                paramcoll.Add("@ToAdm", DbType.String, objSaleBillMasterBO.ToAdm, ParameterDirection.Input);
                paramcoll.Add("@StudentId", DbType.Int32, objSaleBillMasterBO.StudentId, ParameterDirection.Input);
                paramcoll.Add("@FeeGroupId", DbType.Int16, objSaleBillMasterBO.GroupId, ParameterDirection.Input);
                paramcoll.Add("@HostelId", DbType.Int16, objSaleBillMasterBO.HostelId, ParameterDirection.Input);
                paramcoll.Add("@HouseName", DbType.String, objSaleBillMasterBO.HouseName, ParameterDirection.Input);
                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[StockInventory].[GetStudentSaleListReportByStudentId]", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<BillMasterList> objBillMasterList = new List<BillMasterList>();
                List<StudentDetailsBO> objStudentDetailsBOList = new List<StudentDetailsBO>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objBillMasterList.Add(new BillMasterList()
                            {
                                RowNo = Convert.ToInt32(dr["RowNo"]),
                                ItemName = Convert.ToString(dr["ItemName"]),
                                StudentId = Convert.ToString(dr["StudentId"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                BranchName = Convert.ToString(dr["DisplayBranchName"]),   // Displayed branch name
                                BranchId = Convert.ToInt32(dr["BranchId"]),            // BranchId
                                BillNo = Convert.ToInt32(dr["BillNo"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                StudentMobileNo = Convert.ToString(dr["StudentMobileNo"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"]),
                                TotalItem = Convert.ToString(dr["RollNoTotalItem"]),
                                TotalAmount = Convert.ToString(dr["TotalAmount"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BillDate = Convert.ToString(dr["BillDate"]),
                                Quantity = Convert.ToString(dr["Quantity"]),
                                SalePrice = Convert.ToString(dr["SalePrice"]),
                            });

                        }

                        // Student detail rows are read only when the first result set has rows. A
                        // student with no sale rows therefore gets an empty StudentDetailsBO list,
                        // even if the procedure returned detail rows. StudentMasterId, ClassId,
                        // SectionId and RollNo use Convert.ToInt32, so a NULL in any of them fails
                        // the call; the balance and totals stay text.
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objStudentDetailsBOList.Add(new StudentDetailsBO()
                            {
                                StudentMasterId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                CurrentBalance = Convert.ToString(dr["CurrentBalance"]),
                                TotalCredit = Convert.ToString(dr["TotalCredit"]),
                                TotalDebit = Convert.ToString(dr["TotalDebit"]),
                            });
                        }
                    }
                    else
                    {
                        // As in the ForApp method, the code set here is replaced by @Rcode below,
                        // and only this path sets a message.
                        objResponseSaleBillMasterBO.responseCode = "0";
                        objResponseSaleBillMasterBO.responseMessage = "Record not exist in database";
                    }

                    List<SaleBillMasterBO> objStulist = new List<SaleBillMasterBO>();
                    objStulist.Add(new SaleBillMasterBO()
                    {
                        BillMasterList = objBillMasterList,
                        StudentDetailsBO = objStudentDetailsBOList
                    });

                    objResponseSaleBillMasterBO.responseCode = responseCode;
                    // RecordCount counts bill rows only, not the student detail rows.
                    objResponseSaleBillMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseSaleBillMasterBO.responseObject = objStulist;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Runs StockInventory.GetMultiItemTransReport with BranchId as its only input and returns
        /// the two result sets as JSON strings in JsonData and JsonData2.
        /// </summary>
        public ResponseSaleBillMasterBO GetMultiItemTransReport(SaleBillMasterBO objSaleBillMasterBO)
        {
            string jsonString1 = string.Empty;
            string jsonString2 = string.Empty;
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                DataTable dtSaleBillMasterBO = new DataTable();

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleList", "StudentList" };
                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@BranchId", DbType.Int32, objSaleBillMasterBO.BranchId, ParameterDirection.Input);
                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.GetMultiItemTransReport", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<SaleBillMasterBO> objStulist = new List<SaleBillMasterBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // As in GetStudentSaleListReport, both strings are built only when the
                        // first set has rows, and Tables[1] must then exist.
                        jsonString1 = JsonConvert.SerializeObject(ds.Tables[0]);
                        jsonString2 = JsonConvert.SerializeObject(ds.Tables[1]);
                        objStulist.Add(new SaleBillMasterBO()
                        {
                            JsonData = jsonString1,
                            JsonData2 = jsonString2
                        });
                    }

                    objResponseSaleBillMasterBO.responseCode = responseCode;
                    objResponseSaleBillMasterBO.responseObject = objStulist;
                    objResponseSaleBillMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Runs StockInventory.GetParticularStudentItemsDetails for one student in a branch and
        /// returns only the first result set, serialized to JsonData. A second table name is
        /// supplied, but that result set is not read.
        /// </summary>
        public ResponseSaleBillMasterBO GetParticularStudentItemsDetails(SaleBillMasterBO objSaleBillMasterBO)
        {
            string jsonString1 = string.Empty;
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                DataTable dtSaleBillMasterBO = new DataTable();

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleList", "StudentList" };
                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@BranchId", DbType.Int32, objSaleBillMasterBO.BranchId, ParameterDirection.Input);
                paramcoll.Add("@StudentId", DbType.Int32, objSaleBillMasterBO.StudentId, ParameterDirection.Input);
                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.GetParticularStudentItemsDetails", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<SaleBillMasterBO> objMultiItem = new List<SaleBillMasterBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Built only when the first set has rows; otherwise the list is empty
                        // while the procedure's code and message are still returned.
                        jsonString1 = JsonConvert.SerializeObject(ds.Tables[0]);
                        objMultiItem.Add(new SaleBillMasterBO()
                        {
                            JsonData = jsonString1
                        });
                    }

                    objResponseSaleBillMasterBO.responseCode = responseCode;
                    objResponseSaleBillMasterBO.responseObject = objMultiItem;
                    objResponseSaleBillMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Sends the rows of SaleItemList to StockInventory.SaveUploadExcelEntry as one
        /// table-valued parameter. Every BillDate is checked before anything is sent, so a single
        /// bad date rejects the whole batch and nothing reaches the database. Otherwise only the
        /// procedure's code and message are returned.
        /// </summary>
        public ResponseSaleBillMasterBO SaveUploadExcelEntry(SaleBillMasterBO objSaleBillMasterBO)
        {
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleMaster", "SaleMasterItem" };

                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);
                // rownum starts at 0, and the assignment inside Rows.Add adds 1 before the value
                // is stored, so the first row gets 1, the second 2, and so on.
                int rownum = 0;
                DataTable dtSaleBillMasterBO = new DataTable();
                // The seven string columns must keep the table type's order. Values are renamed on
                // the way in: SalePrice fills unitprice, and Quantity fills Qty.
                dtSaleBillMasterBO.Columns.Add("AdmNo");
                dtSaleBillMasterBO.Columns.Add("ItemName");
                dtSaleBillMasterBO.Columns.Add("rownum");
                dtSaleBillMasterBO.Columns.Add("unitprice");
                dtSaleBillMasterBO.Columns.Add("Qty");
                dtSaleBillMasterBO.Columns.Add("TotalAmount");
                dtSaleBillMasterBO.Columns.Add("BillDate");
                foreach (var e1 in objSaleBillMasterBO.SaleItemList)
                {
                    // Robust date parsing for multiple formats
                    DateTime billDate;
                    string[] formats = { "dd/MM/yyyy", "dd-MM-yyyy" };
                    // Accepts only dd/MM/yyyy or dd-MM-yyyy, with no surrounding spaces, and a
                    // null BillDate simply fails TryParseExact rather than throwing. For example,
                    // 09/12/yyyy and 09-12-yyyy both become yyyy-12-09 in the table.
                    if (!DateTime.TryParseExact(e1.BillDate, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out billDate))
                    {
                        // Returns at the first bad row, so rows already added to the local table
                        // are discarded and the message names only that one value. With a null
                        // date, the message ends after the colon.
                        objResponseSaleBillMasterBO.responseCode = "0";
                        objResponseSaleBillMasterBO.responseMessage = "Invalid date format for BillDate: " + e1.BillDate;
                        objResponseSaleBillMasterBO.responseObject = null;
                        return objResponseSaleBillMasterBO;
                    }
                    dtSaleBillMasterBO.Rows.Add(e1.AdmNo, e1.ItemName, rownum = rownum + 1, e1.SalePrice, e1.Quantity, e1.TotalAmount, billDate.ToString("yyyy-MM-dd"));
                }

                // An empty SaleItemList passes the loop untouched and sends an empty table.
                paramcoll.AddSQL("@UploadExcelEntry", SqlDbType.Structured, dtSaleBillMasterBO, ParameterDirection.Input);
                paramcoll.Add("@BranchId", DbType.Int32, objSaleBillMasterBO.BranchId, ParameterDirection.Input);
                paramcoll.Add("@CreatedBy", DbType.Int32, objSaleBillMasterBO.CreatedBy, ParameterDirection.Input);
                paramcoll.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                // Two table names are supplied, but no result set is read; only @Rcode and
                // @Rmessage are reported.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.SaveUploadExcelEntry", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                objResponseSaleBillMasterBO.responseCode = responseCode;
                objResponseSaleBillMasterBO.responseObject = null;
                objResponseSaleBillMasterBO.responseMessage = responseMessage;


            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Passes ItemBrandId and Action to StockInventory.deleteMultipleItems and returns its code
        /// and message with an empty result list. No result set is read.
        /// </summary>
        public ResponseSaleBillMasterBO deleteMultipleItems(SaleBillMasterBO objSaleBillMasterBO)
        {
            string jsonString1 = string.Empty;
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                DataTable dtSaleBillMasterBO = new DataTable();

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleList", "StudentList" };
                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@ItemBrandId", DbType.Int32, objSaleBillMasterBO.ItemBrandId, ParameterDirection.Input);
                paramcoll.Add("@Action", DbType.String, objSaleBillMasterBO.Action, ParameterDirection.Input);
                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.deleteMultipleItems", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<SaleBillMasterBO> objMultiItem = new List<SaleBillMasterBO>();
                if (ds != null)
                {

                    objResponseSaleBillMasterBO.responseCode = responseCode;
                    objResponseSaleBillMasterBO.responseObject = objMultiItem;
                    objResponseSaleBillMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        public ResponseSaleBillMasterBO deleteMultipleItemsForGalbelia(SaleBillMasterBO objSaleBillMasterBO)
        {
            string jsonString1 = string.Empty;
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                DataTable dtSaleBillMasterBO = new DataTable();

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleList", "StudentList" };
                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                paramcoll.Add("@ItemBrandId", DbType.Int32, objSaleBillMasterBO.ItemBrandId, ParameterDirection.Input);
                // BillDate is required and must be dd-MM-yyyy; a null value or any other layout
                // throws before the procedure is called. It travels as yyyy-MM-dd text.
                DateTime d1 = DateTime.ParseExact(objSaleBillMasterBO.BillDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                paramcoll.Add("@Date", DbType.String, d1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                paramcoll.Add("@Action", DbType.String, objSaleBillMasterBO.Action, ParameterDirection.Input);
                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[StockInventory].[deleteMultipleItemsforGalbelia]", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<SaleBillMasterBO> objMultiItem = new List<SaleBillMasterBO>();
                if (ds != null)
                {

                    objResponseSaleBillMasterBO.responseCode = responseCode;
                    objResponseSaleBillMasterBO.responseObject = objMultiItem;
                    objResponseSaleBillMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    objResponseSaleBillMasterBO.responseCode = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

        /// <summary>
        /// Sends one fixed set of parameters to StockInventory.SP_ItemSaleSave whatever the Action.
        /// It uses the private helpers so that blank strings and bad dates become NULL and missing
        /// numbers become 0 instead of throwing. Students are given as one StudentIdList string,
        /// and both result sets come back as JSON with RecordCount taken from the first.
        /// </summary>
        public ResponseSaleBillMasterBO SaveGetSaleBillMasterMultiWithDateAndMultyStudent(SaleBillMasterBO objSaleBillMasterBO)
        {
            ResponseSaleBillMasterBO objResponseSaleBillMasterBO = new ResponseSaleBillMasterBO();
            try
            {
                int sNo = 1;
                DataTable dtSaleBillMasterBO = new DataTable();
                dtSaleBillMasterBO.Columns.Add("Rowno");
                dtSaleBillMasterBO.Columns.Add("GroupId");
                dtSaleBillMasterBO.Columns.Add("ItemName");
                dtSaleBillMasterBO.Columns.Add("Quantity");
                dtSaleBillMasterBO.Columns.Add("BillDate");
                dtSaleBillMasterBO.Columns.Add("SalePrice");
                dtSaleBillMasterBO.Columns.Add("TotalAmount");

                foreach (var e1 in objSaleBillMasterBO.SaleItemList)
                {
                    // Item dates go through GetSqlDateOrDbNull, so a blank or unparseable item
                    // date is sent as NULL instead of aborting the call as it would in
                    // SaveUploadExcelEntry. Valid dates are converted to yyyy-MM-dd.
                    dtSaleBillMasterBO.Rows.Add(sNo++, e1.GroupId, e1.ItemName, e1.Quantity, GetSqlDateOrDbNull(e1.BillDate, "dd-MM-yyyy"), e1.SalePrice, e1.TotalAmount);
                }

                Hashtable htFilter = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] tablesName = { "SaleMaster", "SaleMasterItem" };

                SpParameters paramcoll = new SpParameters(RdbmsType.SqlServer);

                // Action is not lowered or compared here, so a null or blank Action does not
                // throw; it reaches the procedure as NULL.
                paramcoll.Add("@Action", DbType.String, GetStringOrDbNull(objSaleBillMasterBO.Action), ParameterDirection.Input);
                // @StudentId is declared as a string here and carries StudentIdList. The other
                // methods send a single integer StudentId under the same name.
                paramcoll.Add("@StudentId", DbType.String, GetStringOrDbNull(objSaleBillMasterBO.StudentIdList), ParameterDirection.Input);
                paramcoll.Add("@BranchId", DbType.Int32, GetIntOrDefault(objSaleBillMasterBO.BranchId), ParameterDirection.Input);
                paramcoll.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objSaleBillMasterBO.CreatedBy), ParameterDirection.Input);
                paramcoll.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                paramcoll.AddSQL("@ItemList", SqlDbType.Structured, dtSaleBillMasterBO, ParameterDirection.Input);

                paramcoll.Add("@BankName", DbType.String, GetStringOrDbNull(objSaleBillMasterBO.BankName), ParameterDirection.Input);
                paramcoll.Add("@TransactionNo", DbType.String, GetStringOrDbNull(objSaleBillMasterBO.TransactionNo), ParameterDirection.Input);
                paramcoll.Add("@Remarks", DbType.String, GetStringOrDbNull(objSaleBillMasterBO.Remarks), ParameterDirection.Input);
                // Integer fields go through GetIntOrDefault, so an unset value arrives as 0, not
                // NULL. The procedure cannot tell an absent StaffId or BillNo from a real 0.
                paramcoll.Add("@PreviousBalance", DbType.Int32, GetIntOrDefault(objSaleBillMasterBO.PreviousBalance), ParameterDirection.Input);
                paramcoll.Add("@StaffId", DbType.Int32, GetIntOrDefault(objSaleBillMasterBO.StaffId), ParameterDirection.Input);
                paramcoll.Add("@TotalItem", DbType.Int32, GetIntOrDefault(objSaleBillMasterBO.TotalItem), ParameterDirection.Input);
                // Amounts default to 0 the same way. An amount outside decimal's range throws
                // OverflowException into the catch.
                paramcoll.Add("@TotalAmount", DbType.Decimal, GetDecimalOrZero(objSaleBillMasterBO.TotalAmount), ParameterDirection.Input);
                paramcoll.Add("@Discount", DbType.Decimal, GetDecimalOrZero(objSaleBillMasterBO.Discount), ParameterDirection.Input);
                paramcoll.Add("@TotalPaidAmount", DbType.Decimal, GetDecimalOrZero(objSaleBillMasterBO.TotalPaidAmount), ParameterDirection.Input);
                paramcoll.Add("@RecievedAmount", DbType.Decimal, GetDecimalOrZero(objSaleBillMasterBO.RecievedAmount), ParameterDirection.Input);
                paramcoll.Add("@Balance", DbType.Decimal, GetDecimalOrZero(objSaleBillMasterBO.Balance), ParameterDirection.Input);
                // walletId is sent for every PaymentMode here, as 0 when unset. The other save
                // paths send NULL unless the mode is wallet.
                paramcoll.Add("@walletId", DbType.Int32, GetIntOrDefault(objSaleBillMasterBO.walletId), ParameterDirection.Input);
                paramcoll.Add("@PaymentMode", DbType.String, GetStringOrDbNull(objSaleBillMasterBO.PaymentMode), ParameterDirection.Input);
                // FromDate, ToDate and BillDate all use the dd-MM-yyyy pattern and fall back to
                // NULL when blank or malformed, so a mistyped date is dropped rather than failing
                // the call.
                paramcoll.Add("@FromDate", DbType.String, GetSqlDateOrDbNull(objSaleBillMasterBO.FromDate, "dd-MM-yyyy"), ParameterDirection.Input);
                paramcoll.Add("@ToDate", DbType.String, GetSqlDateOrDbNull(objSaleBillMasterBO.ToDate, "dd-MM-yyyy"), ParameterDirection.Input);
                paramcoll.Add("@BillDate", DbType.String, GetSqlDateOrDbNull(objSaleBillMasterBO.BillDate, "dd-MM-yyyy"), ParameterDirection.Input);
                paramcoll.Add("@BillNo", DbType.Int32, GetIntOrDefault(objSaleBillMasterBO.BillNo), ParameterDirection.Input);

                paramcoll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                paramcoll.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);

                // Result sets are read by position below: Tables[0] into JsonData and Tables[1],
                // when present, into JsonData2.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.SP_ItemSaleSave", ds, tablesName, paramcoll);

                string responseCode = Convert.ToString(paramcoll.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(paramcoll.GetOutputParamValue("@Rmessage"));

                List<BillMasterList> objBillMasterList = new List<BillMasterList>();
                List<BillSaleItemList> objBillSaleItemList = new List<BillSaleItemList>();
                string jsonString1 = string.Empty;
                string jsonString2 = string.Empty;
                // Tables.Count is checked before indexing, so a procedure that returns no result
                // set takes the not-found branch instead of throwing.
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsonString1 = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // The second result set is optional: when it is absent or empty, JsonData2
                    // stays an empty string, and JsonData likewise stays empty when the first set
                    // has no rows.
                    if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                    {
                        jsonString2 = JsonConvert.SerializeObject(ds.Tables[1]);
                    }

                    List<SaleBillMasterBO> objSaleBillMaster = new List<SaleBillMasterBO>();
                    objSaleBillMaster.Add(new SaleBillMasterBO()
                    {
                        JsonData = jsonString1,
                        JsonData2 = jsonString2
                    });
                    objResponseSaleBillMasterBO.responseCode = responseCode;
                    objResponseSaleBillMasterBO.responseMessage = responseMessage;
                    // RecordCount reflects only the rows of the first result set. The one-element
                    // list is returned even when that count is 0.
                    objResponseSaleBillMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseSaleBillMasterBO.responseObject = objSaleBillMaster;
                }
                else
                {
                    // With no result set at all, the response gets code "0", "Record not found"
                    // and RecordCount 0, and responseObject keeps its default.
                    objResponseSaleBillMasterBO.responseCode = "0";
                    objResponseSaleBillMasterBO.responseMessage = "Record not found";
                    objResponseSaleBillMasterBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // As elsewhere, exceptions surface only as code "0" plus the message. The helper
                // conversions above reduce the throwing cases but do not remove them, since
                // GetDecimalOrZero and the database call can still throw.
                objResponseSaleBillMasterBO.responseCode = "0";
                objResponseSaleBillMasterBO.responseMessage = ex.Message;
                objResponseSaleBillMasterBO.responseObject = null;
                return objResponseSaleBillMasterBO;
            }
            return objResponseSaleBillMasterBO;
        }

    }
}
