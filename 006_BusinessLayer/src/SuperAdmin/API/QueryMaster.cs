/*
 * Wraps SQL Server stored procedures that save, reply to and list user queries. Each public method
 * builds a parameter set from a QueryMasterBO, runs one procedure through CommandExecutor, and
 * packs the output code, message and any returned rows into a ResponseQueryMasterBO. The
 * connection string is read on every call from ASP.NET application state, under Setting and then
 * ConnectionString, so calls need a live HttpContext. The two AddUpdateGet methods choose which
 * parameters carry values from the lower-cased Action text, and they map result rows into
 * QueryMasterBO objects. The two Save methods send a list as a table-valued parameter and read
 * only the output parameters; exceptions inside each try block come back as responseCode "0" with
 * the exception message.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    /// <summary>
    /// Can be used through the shared instance from _getInstance or constructed directly. Its only
    /// instance state is objQueryMasterBOList, which every public method overwrites.
    /// </summary>
    public class QueryMaster
    {
        #region---Constructor-------------
        public QueryMaster()
        {
        }
        #endregion
        /// <summary>
        /// Backing field for _getInstance; it stays null until the property is first read.
        /// </summary>
        private static QueryMaster queryMaster;
        /// <summary>
        /// Creates the instance on first read and returns that same object on later reads, so every
        /// caller of _getInstance shares objQueryMasterBOList.
        /// </summary>
        public static QueryMaster _getInstance
        {
            get
            {
                if (queryMaster == null)
                {
                    queryMaster = new QueryMaster();
                }
                return queryMaster;
            }
        }
        #region---List of Property-------------

        /// <summary>
        /// Replaced by each public method with the list that method builds, so it reflects only the
        /// most recent call on this instance; the two Save methods leave it as an empty list.
        /// </summary>
        public List<QueryMasterBO> objQueryMasterBOList { get; set; }


        #endregion

        /// <summary>
        /// Runs [Greeting].[SaveGreetingQuery] for the operation named in Action. The branches
        /// below only decide which of the twelve fixed parameters get real values and which get
        /// DBNull; every branch adds the same names in the same order, so the procedure always
        /// receives a full parameter set. For example, Action "Update" lowercases to "update" and
        /// sends QueryId, Query and CreatedBy, with the other nine set to NULL.
        /// </summary>
        public ResponseQueryMasterBO AddUpdateGetQueryMaster(QueryMasterBO objQueryMasterBO)
        {
            ResponseQueryMasterBO responseQueryMasterBO = new ResponseQueryMasterBO();
            try
            {
                // HttpContext.Current is null outside an ASP.NET request, and the Setting entry
                // must be a Hashtable holding a string; a failure on either point throws here and
                // surfaces through the catch block as code "0".
                String connectString = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objExe = new CommandExecutor(connectString, true);
                DataSet dsResult = new DataSet();
                // Name list passed to ExecuteDataSet together with dsResult; only the first table
                // of dsResult is read later.
                String[] arrResultTable = new String[] { "QueryMaster" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                // Action is sent exactly as given, but the branch choice compares its lower-cased
                // form, so "Save" and "save" behave alike. A null Action throws on ToLower and is
                // reported through the catch block.
                spParams.Add("@Action", DbType.String, objQueryMasterBO.Action, ParameterDirection.Input);
                // The save and savereply actions share one parameter layout and differ only in
                // what QueryId carries.
                if(objQueryMasterBO.Action.ToLower()== "save" || objQueryMasterBO.Action.ToLower() == "savereply")
                {
                    if (objQueryMasterBO.Action.ToLower() == "save")
                    {
                        // For save, QueryId goes as NULL; for savereply, the caller's QueryId is
                        // passed instead.
                        spParams.Add("@QueryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@QueryId", DbType.Int32, objQueryMasterBO.QueryId, ParameterDirection.Input);
                    }
                    spParams.Add("@SchoolId", DbType.Int32, objQueryMasterBO.SchoolId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, objQueryMasterBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@StudentId", DbType.Int32, objQueryMasterBO.StudentId, ParameterDirection.Input);
                    spParams.Add("@FileType", DbType.String, objQueryMasterBO.FileType, ParameterDirection.Input);
                    spParams.Add("@Query", DbType.String, objQueryMasterBO.Query, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdFrom", DbType.Int32, objQueryMasterBO.AppAccessIdFrom, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdTo", DbType.Int32, objQueryMasterBO.AppAccessIdTo, ParameterDirection.Input);
                    // SentMessageTime, IsActive and CreatedOn are never taken from the caller in
                    // this method; every branch sends all three as NULL.
                    spParams.Add("@SentMessageTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.String, objQueryMasterBO.CreatedBy, ParameterDirection.Input);
                    spParams.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objQueryMasterBO.Action.ToLower() == "update")
                {
                    // For update, only QueryId, Query and CreatedBy carry values.
                    spParams.Add("@QueryId", DbType.Int32, objQueryMasterBO.QueryId, ParameterDirection.Input);
                    spParams.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@FileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Query", DbType.String, objQueryMasterBO.Query, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdFrom", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdTo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SentMessageTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.String, objQueryMasterBO.CreatedBy, ParameterDirection.Input);
                    spParams.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if(objQueryMasterBO.Action.ToLower() == "getdashboard")
                {
                    // For getdashboard, only SchoolId and BranchId carry values; CreatedBy is NULL
                    // here, unlike in every other branch.
                    spParams.Add("@QueryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SchoolId", DbType.Int32, objQueryMasterBO.SchoolId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, objQueryMasterBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@FileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Query", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdFrom", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdTo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SentMessageTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action value goes through this branch, which sends only CreatedBy
                    // alongside Action and the trailing parameters.
                    spParams.Add("@QueryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@FileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Query", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdFrom", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdTo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SentMessageTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.String, objQueryMasterBO.CreatedBy, ParameterDirection.Input);
                    spParams.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // These three are appended after whichever branch ran, so they are always present.
                spParams.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The output parameters are seeded with 0 and an empty string; their values after
                // execution are read back below.
                spParams.Add("@Rcode", DbType.Int16,0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String,"", ParameterDirection.Output);
                objExe.ExecuteDataSet(CommandType.StoredProcedure, "[Greeting].[SaveGreetingQuery]", dsResult, arrResultTable, spParams);

                // Rcode comes back as an Int16 and is turned into text, so 1 becomes "1".
                // Convert.ToString turns a DBNull output into an empty string.
                String responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));


                // The list is assigned to objQueryMasterBOList before it is filled, so the
                // property points at whatever rows were added, even if a later row throws.
                List<QueryMasterBO> resultList = new List<QueryMasterBO>();
                objQueryMasterBOList = resultList;
                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Integer columns go through Convert.ToInt32, which throws on DBNull.
                            // A NULL in QueryId, SchoolId, BranchId, AppAccessIdFrom,
                            // AppAccessIdTo or IsActive therefore sends the whole call to the
                            // catch block. String columns turn DBNull into empty text. A column
                            // missing from the result also throws.
                            resultList.Add(new QueryMasterBO()
                            {
                                QueryId = Convert.ToInt32(dr["QueryId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Time = Convert.ToString(dr["Time"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                Query = Convert.ToString(dr["Query"]),
                                AppAccessIdFrom = Convert.ToInt32(dr["AppAccessIdFrom"]),
                                AppAccessIdTo = Convert.ToInt32(dr["AppAccessIdTo"]),
                                SentMessageTime = Convert.ToString(dr["SentMessageTime"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                Reply = Convert.ToString(dr["Reply"])
                            });
                        }
                        // responseObject is assigned only when rows exist, and RecordCount then
                        // equals the number of mapped rows.
                        responseQueryMasterBO.responseObject = resultList;
                        responseQueryMasterBO.responseCode = responseCode;
                        responseQueryMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                        responseQueryMasterBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows, responseObject is not assigned here, and the procedure's
                        // code and message are passed through unchanged.
                        responseQueryMasterBO.responseCode = responseCode;
                        responseQueryMasterBO.responseMessage = responseMessage;
                        responseQueryMasterBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from a missing application setting to a bad row value, is reported
                // as code "0" with the exception text rather than rethrown. RecordCount is reset
                // to 0 even if some rows were already read.
                responseQueryMasterBO.responseCode = "0";
                responseQueryMasterBO.RecordCount = 0;
                responseQueryMasterBO.responseMessage = ex.Message.ToString();
            }
            return responseQueryMasterBO;
        }


        /// <summary>
        /// Follows the same flow as AddUpdateGetQueryMaster but calls
        /// [Greeting].[SaveGreetingQueryNew]. It adds Class, Section, FromDate and ToDate, drops
        /// StudentId, and maps rows with extra name columns. Its set of recognized actions differs:
        /// save and update have no branch here.
        /// </summary>
        public ResponseQueryMasterBO AddUpdateGetQueryMasterNew(QueryMasterBO objQueryMasterBO)
        {
            ResponseQueryMasterBO responseQueryMasterBO = new ResponseQueryMasterBO();
            try
            {
                String connectString = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objExe = new CommandExecutor(connectString, true);
                DataSet dsResult = new DataSet();
                String[] arrResultTable = new String[] { "QueryMaster" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // Only savereply, getbyweb, getdashboard and getunrepliedqueryfilter build the
                // fifteen input fields. Any other Action matches no branch, so only @Action,
                // @ipAddress and the two output parameters reach the procedure.
                spParams.Add("@Action", DbType.String, objQueryMasterBO.Action, ParameterDirection.Input);
                if (objQueryMasterBO.Action.ToLower() == "savereply")
                {
                    
                    spParams.Add("@QueryId", DbType.Int32, objQueryMasterBO.QueryId, ParameterDirection.Input);
                    
                    spParams.Add("@SchoolId", DbType.Int32, objQueryMasterBO.SchoolId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, objQueryMasterBO.BranchId, ParameterDirection.Input);
                    // savereply sends Class and Section as NULL and has no date range.
                    spParams.Add("@Class", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Section", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    
                    spParams.Add("@FileType", DbType.String, objQueryMasterBO.FileType, ParameterDirection.Input);
                    spParams.Add("@Query", DbType.String, objQueryMasterBO.Query, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdFrom", DbType.Int32, objQueryMasterBO.AppAccessIdFrom, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdTo", DbType.Int32, objQueryMasterBO.AppAccessIdTo, ParameterDirection.Input);
                    spParams.Add("@SentMessageTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.String, objQueryMasterBO.CreatedBy, ParameterDirection.Input);
                    spParams.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);

                    spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objQueryMasterBO.Action.ToLower() == "getbyweb")
                {
                    // getbyweb applies no filters; CreatedBy is the only field that carries a
                    // value.
                    spParams.Add("@QueryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Class", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Section", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@FileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Query", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdFrom", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdTo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SentMessageTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.String, objQueryMasterBO.CreatedBy, ParameterDirection.Input);
                    spParams.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objQueryMasterBO.Action.ToLower() == "getdashboard")
                {
                    spParams.Add("@QueryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SchoolId", DbType.Int32, objQueryMasterBO.SchoolId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, objQueryMasterBO.BranchId, ParameterDirection.Input);
                     
                    // getdashboard is the only action in this method that passes ClassId and
                    // SectionId.
                    spParams.Add("@Class", DbType.Int32, objQueryMasterBO.ClassId, ParameterDirection.Input);
                    spParams.Add("@Section", DbType.Int32, objQueryMasterBO.SectionId, ParameterDirection.Input);
                    spParams.Add("@FileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Query", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdFrom", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdTo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SentMessageTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);                    

                    // If both dates are empty, the range is sent as NULL. Otherwise both must be
                    // in dd-MM-yyyy form: they are parsed with the invariant culture and resent as
                    // yyyy-MM-dd text, so the day-month-year order becomes year-month-day. If only
                    // one date is empty, or either is null or malformed, ParseExact throws and the
                    // call returns code "0" with the parse error.
                    if (objQueryMasterBO.FromDate == "" && objQueryMasterBO.ToDate == "")
                    {
                        spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                    }
                    else
                    {
                        DateTime d1 = DateTime.ParseExact(objQueryMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime d2 = DateTime.ParseExact(objQueryMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spParams.Add("@FromDate", DbType.String, d1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        spParams.Add("@ToDate", DbType.String, d2.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                    }                       
                    
                }
                else if (objQueryMasterBO.Action.ToLower() == "getunrepliedqueryfilter")
                {
                    // Filters by SchoolId, BranchId, CreatedBy and the optional date range; Class
                    // and Section stay NULL.
                    spParams.Add("@QueryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SchoolId", DbType.Int32, objQueryMasterBO.SchoolId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, objQueryMasterBO.BranchId, ParameterDirection.Input);

                    spParams.Add("@Class", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Section", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    spParams.Add("@FileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@Query", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdFrom", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccessIdTo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SentMessageTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreatedBy", DbType.String, objQueryMasterBO.CreatedBy, ParameterDirection.Input);
                    spParams.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);

                    // Uses the same date rule as the getdashboard branch: both empty gives NULL
                    // bounds, and any other value must parse as dd-MM-yyyy.
                    if (objQueryMasterBO.FromDate == "" && objQueryMasterBO.ToDate == "")
                    {
                        spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime d1 = DateTime.ParseExact(objQueryMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime d2 = DateTime.ParseExact(objQueryMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spParams.Add("@FromDate", DbType.String, d1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        spParams.Add("@ToDate", DbType.String, d2.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                    }
                }
                
                // Appended after any branch, or with no branch at all, so these four are always
                // sent.
                spParams.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExe.ExecuteDataSet(CommandType.StoredProcedure, "[Greeting].[SaveGreetingQueryNew]", dsResult, arrResultTable, spParams);

                String responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));


                // As in AddUpdateGetQueryMaster, the property is set before any rows are added.
                List<QueryMasterBO> resultList = new List<QueryMasterBO>();
                objQueryMasterBOList = resultList;
                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Besides the columns read by AddUpdateGetQueryMaster, each row must
                            // also have AppType, BranchName, StudentName, Class and Section. These
                            // are read as strings, so NULL becomes empty text, but a missing
                            // column throws.
                            resultList.Add(new QueryMasterBO()
                            {
                                QueryId = Convert.ToInt32(dr["QueryId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Time = Convert.ToString(dr["Time"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                Query = Convert.ToString(dr["Query"]),
                                AppAccessIdFrom = Convert.ToInt32(dr["AppAccessIdFrom"]),
                                AppAccessIdTo = Convert.ToInt32(dr["AppAccessIdTo"]),
                                SentMessageTime = Convert.ToString(dr["SentMessageTime"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                Reply = Convert.ToString(dr["Reply"]),
                                AppType = Convert.ToString(dr["AppType"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"])
                            });
                        }
                        responseQueryMasterBO.responseObject = resultList;
                        responseQueryMasterBO.responseCode = responseCode;
                        responseQueryMasterBO.RecordCount = dsResult.Tables[0].Rows.Count;
                        responseQueryMasterBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        responseQueryMasterBO.responseCode = responseCode;
                        responseQueryMasterBO.responseMessage = responseMessage;
                        responseQueryMasterBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reported the same way as in AddUpdateGetQueryMaster: code "0", RecordCount 0 and
                // the exception text.
                responseQueryMasterBO.responseCode = "0";
                responseQueryMasterBO.RecordCount = 0;
                responseQueryMasterBO.responseMessage = ex.Message.ToString();
            }
            return responseQueryMasterBO;
        }


        /// <summary>
        /// Sends one reply text to many queries in a single procedure call. It expands QueryList
        /// into a table whose rows all carry the same Query text, then runs
        /// [dbo].[SendCommonReplyOfQuery] without reading any result rows.
        /// </summary>
        public ResponseQueryMasterBO SaveCommonReplyOfQuery(QueryMasterBO objQueryMasterBO)
        {
            ResponseQueryMasterBO responseQueryMasterBO = new ResponseQueryMasterBO();
            try
            {
                // Columns added without a type become string columns. A structured parameter is
                // matched to the server's table type by column position, so the order SrNo,
                // QueryId, Message matters.
                DataTable dtChk = new DataTable();
                dtChk.Columns.Add("SrNo");
                dtChk.Columns.Add("QueryId");
                dtChk.Columns.Add("Message");
                // SrNo numbers the rows from 1 in list order. For example, three queries give rows
                // 1, 2 and 3, each with objQueryMasterBO.Query as its Message.
                int i = 1;
                // A null QueryList throws here and is reported as code "0"; an empty list sends a
                // table with no rows.
                foreach (QueryList QueryList in objQueryMasterBO.QueryList)
                {
                    dtChk.Rows.Add(i, QueryList.QueryId, (objQueryMasterBO.Query));
                    i++;
                }

                String connectString = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objExe = new CommandExecutor(connectString, true);

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // AddSQL is used instead of Add because a table-valued parameter needs
                // SqlDbType.Structured, and DbType has no matching member.
                spParams.AddSQL("@ReplyList", SqlDbType.Structured, dtChk, ParameterDirection.Input);
                // CreatedBy is sent as Int64 here, so its value must convert to a 64-bit number,
                // or the call fails into the catch block.
                spParams.Add("@CreatedBy", DbType.Int64, objQueryMasterBO.CreatedBy, ParameterDirection.Input);
                spParams.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used because only the output parameters are read afterwards.
                objExe.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SendCommonReplyOfQuery]", spParams);

                String responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<QueryMasterBO> resultList = new List<QueryMasterBO>();
                objQueryMasterBOList = resultList;
                responseQueryMasterBO.responseMessage = responseMessage;
                responseQueryMasterBO.responseCode = responseCode;
                // Only Rcode 1 counts as success and keeps the procedure's message. Any other
                // code, such as 0 or 2, is rewritten to "0" with the fixed text "No Record
                // Found!!!", which replaces the procedure's message.
                if (responseQueryMasterBO.responseCode == "1")
                {
                    responseQueryMasterBO.responseCode = responseCode;
                    responseQueryMasterBO.RecordCount = 0;
                    // Both outcomes return an empty list and RecordCount 0, since no result rows
                    // are read.
                    responseQueryMasterBO.responseObject = resultList;
                    responseQueryMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    responseQueryMasterBO.responseObject = resultList;
                    responseQueryMasterBO.responseCode = "0";
                    responseQueryMasterBO.RecordCount = 0;
                    responseQueryMasterBO.responseMessage = "No Record Found!!!";
                }

            }
            catch (Exception ex)
            {
                // Any exception, including a null QueryList or a failed connection, ends here as
                // code "0" with its message.
                responseQueryMasterBO.responseCode = "0";
                responseQueryMasterBO.RecordCount = 0;
                responseQueryMasterBO.responseMessage = ex.Message.ToString();
            }
            return responseQueryMasterBO;
        }


        /// <summary>
        /// Sends one message to a list of recipients through [dbo].[SendCommonMessageForHelp]. It
        /// uses the same table-valued parameter and Rcode handling as SaveCommonReplyOfQuery, and
        /// it adds school, branch and module context as scalar parameters.
        /// </summary>
        public ResponseQueryMasterBO SaveCommonMessageForHelp(QueryMasterBO objQueryMasterBO)
        {
            ResponseQueryMasterBO objResponseQueryMasterBO = new ResponseQueryMasterBO();
            try
            {
                // The columns SrNo, StuId and AppAccessId are sent to the structured parameter by
                // position, in that order, as untyped string columns.
                DataTable dtChk = new DataTable();
                dtChk.Columns.Add("SrNo");
                dtChk.Columns.Add("StuId");
                dtChk.Columns.Add("AppAccessId");
                int i = 1;
                foreach (QueryList QueryList in objQueryMasterBO.QueryList)
                {
                    // StuId is filled from each entry's QueryId and AppAccessId from its
                    // AppAccessId; SrNo counts up from 1 in list order.
                    dtChk.Rows.Add(i, QueryList.QueryId, QueryList.AppAccessId);
                    i++;
                }

                String connectString = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objExe = new CommandExecutor(connectString, true);

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.AddSQL("@StudentList", SqlDbType.Structured, dtChk, ParameterDirection.Input);
                spParams.Add("@SchoolId", DbType.Int32, objQueryMasterBO.SchoolId, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objQueryMasterBO.BranchId, ParameterDirection.Input);
                // The message text travels in the Query property of the request object and is sent
                // once as a scalar, not repeated per row.
                spParams.Add("@Message", DbType.String, objQueryMasterBO.Query, ParameterDirection.Input);
                spParams.Add("@Module", DbType.String, objQueryMasterBO.Module, ParameterDirection.Input);
                // CreatedBy is sent as Int64, as in SaveCommonReplyOfQuery.
                spParams.Add("@CreatedBy", DbType.Int64, objQueryMasterBO.CreatedBy, ParameterDirection.Input);
                spParams.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objExe.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SendCommonMessageForHelp]", spParams);

                String responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<QueryMasterBO> resultList = new List<QueryMasterBO>();
                objQueryMasterBOList = resultList;
                objResponseQueryMasterBO.responseMessage = responseMessage;
                objResponseQueryMasterBO.responseCode = responseCode;
                // Same rule as SaveCommonReplyOfQuery: only Rcode 1 keeps the procedure's message,
                // and anything else becomes "0" with "No Record Found!!!".
                if (objResponseQueryMasterBO.responseCode == "1")
                {
                    objResponseQueryMasterBO.responseCode = responseCode;
                    objResponseQueryMasterBO.RecordCount = 0;
                    objResponseQueryMasterBO.responseObject = resultList;
                    objResponseQueryMasterBO.responseMessage = responseMessage;
                }
                else
                {
                    objResponseQueryMasterBO.responseObject = resultList;
                    objResponseQueryMasterBO.responseCode = "0";
                    objResponseQueryMasterBO.RecordCount = 0;
                    objResponseQueryMasterBO.responseMessage = "No Record Found!!!";
                }

            }
            catch (Exception ex)
            {
                // Exceptions, including a null QueryList or a missing application setting, are
                // returned as code "0" with the exception text.
                objResponseQueryMasterBO.responseCode = "0";
                objResponseQueryMasterBO.RecordCount = 0;
                objResponseQueryMasterBO.responseMessage = ex.Message.ToString();
            }
            return objResponseQueryMasterBO;
        }
    }
}
