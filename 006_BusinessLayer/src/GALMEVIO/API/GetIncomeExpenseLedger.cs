/*
 * Runs an income and expense ledger report stored procedure for a branch and a date range, and
 * wraps the result sets in a ResponseIncomeExpenseLedgerBO. Both public methods build the same
 * parameter set: the branch id, and the from and to dates converted from day-month-year text to
 * year-month-day strings, with today used for any missing date. They also read the @Rcode and
 * @Rmessage output parameters into the response. GetIncomeExpenseLedgerAPI maps two result tables
 * into typed lists, while GetIncomeExpenseLedgerAPINewOne returns the first table as one JSON
 * string. Any exception is turned into a response with code "0" and the exception message instead
 * of being thrown.
 */
namespace BusinessLayer.GALMEVIO.API
{
    using BusinessLayer.GALMEVIO.BO;
    using dal;
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;

    /// <summary>
    /// Callers reach it through _getInstance, so one instance and its two list properties are
    /// shared by every caller in the application domain.
    /// </summary>
    public class GetIncomeExpenseLedger
    {
        private static GetIncomeExpenseLedger objectIncomeExpenseLedger = null;

        /// <summary>
        /// Creates the instance on first read and returns that same object on every later read.
        /// </summary>
        public static GetIncomeExpenseLedger _getInstance
        {
            get
            {
                if (objectIncomeExpenseLedger == null)
                {
                    objectIncomeExpenseLedger = new GetIncomeExpenseLedger();
                }
                return objectIncomeExpenseLedger;
            }
        }

        /// <summary>
        /// Only GetIncomeExpenseLedgerAPINewOne assigns these, resetting both to empty lists.
        /// GetIncomeExpenseLedgerAPI fills local lists of the same names instead.
        /// </summary>
        public List<BSStationaryList> objBSStationaryList { get; set; }
        public List<CategoryList> objCategoryList { get; set; }

        /// <summary>
        /// Result tables are matched by position. Table 0 becomes ledger rows and table 1 becomes
        /// category rows, and both are returned inside a single BSStationaryListBO.
        /// </summary>
        public ResponseIncomeExpenseLedgerBO GetIncomeExpenseLedgerAPI(BSStationaryListBO objIncomeExpenseLedgerBO)
        {
            ResponseIncomeExpenseLedgerBO _objResoponseIncomeExpenseLedgerBO = new ResponseIncomeExpenseLedgerBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                // Expects the application state to hold a Hashtable under "Setting" with a
                // "ConnectionString" entry. If there is no current HttpContext or no such entry,
                // an exception here lands in the catch block.
                string strConn = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dt = new DataTable();
                CommandExecutor executor = new CommandExecutor(strConn, true);
                // These names are applied in order to the tables the procedure returns.
                string[] name = new string[] { "BSStationaryList", "CategoryList" };
                SpParameters sparam = new SpParameters(RdbmsType.SqlServer);
                sparam.Add("@BranchId", DbType.Int32, objIncomeExpenseLedgerBO.BranchId, ParameterDirection.Input);
                // ParseExact accepts only the "dd-MM-yyyy" shape, so "5-3-2020" or "2020-03-05"
                // throws FormatException. The date is sent as a string, not as a date type.
                if (!string.IsNullOrEmpty(objIncomeExpenseLedgerBO.Todate))
                {
                    var date = DateTime.ParseExact(objIncomeExpenseLedgerBO.Todate, "dd-MM-yyyy",
                                          System.Globalization.CultureInfo.InvariantCulture);
                    sparam.Add("@Todate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sparam.Add("@Todate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                // The from date follows the same rule. With both dates empty, the report covers
                // just the current day on the server clock.
                if (!string.IsNullOrEmpty(objIncomeExpenseLedgerBO.Fromdate))
                {
                    DateTime DepositeDate = DateTime.ParseExact(objIncomeExpenseLedgerBO.Fromdate, "dd-MM-yyyy",
                                     System.Globalization.CultureInfo.InvariantCulture);
                    sparam.Add("@Fromdate", DbType.String, DepositeDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sparam.Add("@Fromdate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                // The procedure sets these output values. They are read only after ExecuteDataSet
                // returns.
                sparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                executor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.IncomeExpenseLedgerReport", ds, name, sparam);
                List<BSStationaryList> objBSStationaryList = new List<BSStationaryList>();
                List<CategoryList> objCategoryList = new List<CategoryList>();
                string Rcode = Convert.ToString(sparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sparam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 rounds a fractional Amount to the nearest integer,
                            // with ties going to the even number, so 10.6 becomes 11 and 12.5
                            // becomes 12. A DBNull in any Int32 column throws and ends in the
                            // catch block.
                            objBSStationaryList.Add(new BSStationaryList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                ModeId = Convert.ToInt32(dr["ModeId"]),
                                ModeName = Convert.ToString(dr["ModeName"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                HeadName = Convert.ToString(dr["HeadName"]),
                                TransactionDate = Convert.ToString(dr["TransactionDate"]),
                                Narration = Convert.ToString(dr["Narration"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                TransactionId = Convert.ToInt32(dr["TransactionId"]),
                                Amount = Convert.ToInt32(dr["Amount"])
                            });
                        }
                    }
                    // If the procedure returns fewer than two tables, Tables[1] throws, and the
                    // caller gets code "0" with no partial data.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objCategoryList.Add(new CategoryList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"])
                            });
                        }
                    }
                    // The list always holds exactly one element, which carries both collections,
                    // even when they are empty.
                    List<BSStationaryListBO> lstbmsstat = new List<BSStationaryListBO>();
                    lstbmsstat.Add(new BSStationaryListBO()
                    {
                        BSStationaryList = objBSStationaryList,
                        CategoryList = objCategoryList
                    });

                    _objResoponseIncomeExpenseLedgerBO.responseCode = Rcode;
                    _objResoponseIncomeExpenseLedgerBO.responseObject = lstbmsstat;
                    // Sums the rows of both tables. For example, 8 ledger rows and 3 categories
                    // give 11.
                    _objResoponseIncomeExpenseLedgerBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    _objResoponseIncomeExpenseLedgerBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // On failure responseObject stays unset. Callers should check responseCode before
                // using it.
                _objResoponseIncomeExpenseLedgerBO.responseCode = "0";
                _objResoponseIncomeExpenseLedgerBO.RecordCount = 0;
                _objResoponseIncomeExpenseLedgerBO.responseMessage = ex.Message;
            }
            return _objResoponseIncomeExpenseLedgerBO;
        }


        /// <summary>
        /// Calls IncomeExpenseLedgerReportNewOne without a schema prefix. It ignores any second
        /// table and passes the first table through unmapped as JSON, so its columns reach the
        /// caller as the procedure returns them.
        /// </summary>
        public ResponseIncomeExpenseLedgerBO GetIncomeExpenseLedgerAPINewOne(BSStationaryListBO objIncomeExpenseLedgerBO)
        {
            ResponseIncomeExpenseLedgerBO _objResoponseIncomeExpenseLedgerBO = new ResponseIncomeExpenseLedgerBO();
            string jsonss = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                string strConn = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dt = new DataTable();
                CommandExecutor executor = new CommandExecutor(strConn, true);
                string[] name = new string[] { "BSStationaryList", "CategoryList" };
                SpParameters sparam = new SpParameters(RdbmsType.SqlServer);
                sparam.Add("@BranchId", DbType.Int32, objIncomeExpenseLedgerBO.BranchId, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objIncomeExpenseLedgerBO.Todate))
                {
                    var date = DateTime.ParseExact(objIncomeExpenseLedgerBO.Todate, "dd-MM-yyyy",
                                          System.Globalization.CultureInfo.InvariantCulture);
                    sparam.Add("@Todate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sparam.Add("@Todate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objIncomeExpenseLedgerBO.Fromdate))
                {
                    DateTime DepositeDate = DateTime.ParseExact(objIncomeExpenseLedgerBO.Fromdate, "dd-MM-yyyy",
                                     System.Globalization.CultureInfo.InvariantCulture);
                    sparam.Add("@Fromdate", DbType.String, DepositeDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sparam.Add("@Fromdate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                sparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                executor.ExecuteDataSet(CommandType.StoredProcedure, "IncomeExpenseLedgerReportNewOne", ds, name, sparam);
                // These assignments replace the shared properties on the singleton. They are not
                // filled afterwards.
                objBSStationaryList = new List<BSStationaryList>();
                objCategoryList = new List<CategoryList>();
                string Rcode = Convert.ToString(sparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sparam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of objects, one per row, keyed
                        // by column name. When there are no rows, dtasstring stays the empty
                        // string set at the start.
                        jsonss = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                   

                    List<BSStationaryListBO> lstbmsstat = new List<BSStationaryListBO>();
                    lstbmsstat.Add(new BSStationaryListBO()
                    {
                        dtasstring = jsonss
                    });

                    _objResoponseIncomeExpenseLedgerBO.responseCode = Rcode;
                    _objResoponseIncomeExpenseLedgerBO.responseObject = lstbmsstat;
                    // Counts only the first table's rows, matching what the JSON contains.
                    _objResoponseIncomeExpenseLedgerBO.RecordCount = ds.Tables[0].Rows.Count;
                    _objResoponseIncomeExpenseLedgerBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                _objResoponseIncomeExpenseLedgerBO.responseCode = "0";
                _objResoponseIncomeExpenseLedgerBO.RecordCount = 0;
                _objResoponseIncomeExpenseLedgerBO.responseMessage = ex.Message;
            }
            return _objResoponseIncomeExpenseLedgerBO;
        }
    }
}
