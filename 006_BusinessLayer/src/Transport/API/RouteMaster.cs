/*
 * Runs SQL Server stored procedures for transport route and terminal records and wraps their
 * results in ResponseRouteMasterBO. Each database method builds an SpParameters set, opens a
 * CommandExecutor with the connection string from the application-wide "Setting" hashtable, and
 * executes into a DataSet. It then reads the @Rcode and @Rmessage output parameters. The two
 * SaveUpdateGet methods branch on the Action string to decide which parameters carry real values
 * and which carry DBNull, and on reads they map rows into RouteMasterList objects. The other three
 * database methods return result tables as JSON strings. All five need an ASP.NET request context
 * and report exceptions through the response instead of throwing.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Transport.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Transport.API
{
    /// <summary>
    /// Holds no per-call state apart from objRouteMasterList, so one shared instance can serve
    /// every caller; each method creates its own DataSet, executor and parameters.
    /// </summary>
    public class RouteMaster
    {
        /// <summary>
        /// Backing field for _getInstance; stays null until the getter first runs.
        /// </summary>
        private static RouteMaster objectRouteMaster = null;

        /// <summary>
        /// Created lazily on first access and shared afterwards. The read methods map their rows
        /// into a list of their own per call, not into objRouteMasterList.
        /// </summary>
        public static RouteMaster _getInstance
        {
            get
            {
                if (objectRouteMaster == null)
                {
                    objectRouteMaster = new RouteMaster();
                }
                return objectRouteMaster;
            }
        }

        #region"Get IP Address"

        public static string GetIPAddress()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            // X-Forwarded-For holds a comma-separated chain of addresses added by proxies, with
            // the client that started the request listed first.
            string ipAddress = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];

            if (!string.IsNullOrEmpty(ipAddress))
            {
                string[] addresses = ipAddress.Split(',');
                if (addresses.Length != 0)
                {
                    return addresses[0];
                }
            }
            // With no forwarding header, the address of the peer that opened the connection is
            // used.
            return context.Request.ServerVariables["REMOTE_ADDR"];
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Turns null, empty or whitespace-only text into DBNull so the value reaches SQL as NULL;
        /// e.g. "  " becomes DBNull while " 500" passes through unchanged, with no trimming.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Replaces a missing number with defaultValue, which is 0 for every call shown; e.g. null
        /// gives 0 and 12 gives 12. The result is boxed as object for parameter values.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }

        /// <summary>
        /// Reads a column defensively, giving an empty string both when the table lacks the column
        /// and when the cell is DBNull, so optional columns never throw here.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                return Convert.ToString(dr[columnName]);
            return string.Empty;
        }

        /// <summary>
        /// Gives 0 for a missing column or a DBNull cell. Convert.ToInt32 still throws on
        /// non-numeric text and rounds fractional numbers to the nearest even integer, e.g. 2.5
        /// becomes 2.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                return Convert.ToInt32(dr[columnName]);
            return 0;
        }

        #endregion

        /// <summary>
        /// Only GetRouteByMultipleBranch assigns this, and only to an empty list; the SaveUpdateGet
        /// methods declare a local list with the same name that hides it.
        /// </summary>
        public List<RouteMasterList> objRouteMasterList { get; set; }

        /// <summary>
        /// Runs Transport.SaveUpdateGetRouteMaster for one of five actions: get, getactiveroute,
        /// update, save or changestatus, compared without regard to case. Reads return mapped rows.
        /// Writes return only the procedure's code and message.
        /// </summary>
        public BusinessLayer.Transport.BO.ResponseRouteMasterBO SaveUpdateGetRouteMaster(BusinessLayer.Transport.BO.RouteMasterBO objRouteMasterBO)
        {
            BusinessLayer.Transport.BO.ResponseRouteMasterBO responseobj = new BusinessLayer.Transport.BO.ResponseRouteMasterBO();
            try
            {
                DataSet ds = new DataSet();
                // The Hashtable and string casts do not fail on null, but if "Setting" or the
                // application object is missing, the indexing throws and the catch below reports
                // the error.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Label for the single result set the procedure returns, which is read back as
                // ds.Tables[0].
                String[] TableName = { "Transport Master" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                string routeName = "";
                // Sent only by getactiveroute, update, save and changestatus; a plain get passes
                // DBNull for @IsActive instead.
                string is_active = "0";
                int id = 0;
                int branchid = 0;
                double feeamount = 0;

                // The procedure receives Action with its original casing, while the branches below
                // compare a lower-cased copy. For example, "GET" selects the get branch but is
                // still sent as "GET". A null Action throws at the first ToLower and ends in the
                // catch.
                parameter.Add("@Action", DbType.String, objRouteMasterBO.Action, ParameterDirection.Input);
                if (objRouteMasterBO.Action.ToLower() == "get" || objRouteMasterBO.Action.ToLower() == "getactiveroute")
                {
                    // Every pass overwrites the same locals, so only the last item's values reach
                    // the procedure; items with branches 3 then 7 send 7. An empty list leaves
                    // branchid at 0, and a null list throws into the catch.
                    foreach (var item in objRouteMasterBO.routeMasterList)
                    {
                        branchid = item.Branchid;
                        if (objRouteMasterBO.Action.ToLower() == "getactiveroute")
                        {
                            is_active = item.IsActive;
                        }
                    }

                    // Reads look up by branch, plus the active flag for getactiveroute, so the
                    // record fields are sent as DBNull and the procedure still receives its full
                    // parameter set.
                    parameter.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@BranchId", DbType.Int32, branchid, ParameterDirection.Input);
                    if (objRouteMasterBO.Action.ToLower() == "getactiveroute")
                    {
                        parameter.Add("@IsActive", DbType.String, is_active, ParameterDirection.Input);
                    }
                    else
                    {
                        parameter.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    parameter.Add("@RouteName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@FeeAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objRouteMasterBO.Action.ToLower() == "update")
                {
                    // Update is the only write branch that takes Id from the item, which
                    // identifies the row to change. As with the read branch, the last item in the
                    // list wins.
                    foreach (var item in objRouteMasterBO.routeMasterList)
                    {
                        id = item.Id;
                        branchid = item.Branchid;
                        routeName = item.RouteName;
                        is_active = item.IsActive;
                        feeamount = item.FeeAmount;
                    }
                    parameter.Add("@Id", DbType.Int32, id, ParameterDirection.Input);
                    parameter.Add("@BranchId", DbType.Int32, branchid, ParameterDirection.Input);
                    parameter.Add("@RouteName", DbType.String, routeName, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", DbType.String, objRouteMasterBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@FeeAmount", DbType.String, feeamount, ParameterDirection.Input);
                    // The address comes from CommonMethods rather than this class's own
                    // GetIPAddress.
                    parameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parameter.Add("@IsActive", DbType.Int32, is_active, ParameterDirection.Input);
                }
                else if (objRouteMasterBO.Action.ToLower() == "save")
                {
                    // Save never reads item.Id; @Id is sent as DBNull because the record does not
                    // exist yet.
                    foreach (var item in objRouteMasterBO.routeMasterList)
                    {
                        branchid = item.Branchid;
                        routeName = item.RouteName;
                        is_active = item.IsActive;
                        feeamount = item.FeeAmount;
                    }
                    parameter.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@BranchId", DbType.Int32, branchid, ParameterDirection.Input);
                    parameter.Add("@RouteName", DbType.String, routeName, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", DbType.String, objRouteMasterBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@FeeAmount", DbType.String, feeamount, ParameterDirection.Input);
                    parameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parameter.Add("@IsActive", DbType.Int32, is_active, ParameterDirection.Input);
                }
                else if (objRouteMasterBO.Action.ToLower() == "changestatus")
                {
                    // A status change carries only the row's identity and the new active flag;
                    // RouteName and FeeAmount go as DBNull.
                    foreach (var item in objRouteMasterBO.routeMasterList)
                    {
                        id = item.Id;
                        branchid = item.Branchid;
                        is_active = item.IsActive;
                    }
                    parameter.Add("@Id", DbType.Int32, id, ParameterDirection.Input);
                    parameter.Add("@BranchId", DbType.Int32, branchid, ParameterDirection.Input);
                    parameter.Add("@RouteName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", DbType.String, objRouteMasterBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@FeeAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parameter.Add("@IsActive", DbType.Int32, is_active, ParameterDirection.Input);
                }
                // Added after the branches so every action gets them. An Action that matches no
                // branch sends only @Action and these two outputs.
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Fills ds with the procedure's result sets and sets the output parameter values
                // that are read right after this call.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.SaveUpdateGetRouteMaster", ds, TableName, parameter);

                List<RouteMasterList> objRouteMasterList = new List<RouteMasterList>();

                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode is "" rather than null when the procedure leaves @Rcode unset.
                string responseCode1 = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string responseMessage1 = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));
                // Only read actions look at the DataSet; for writes any returned rows are ignored.
                if (objRouteMasterBO.Action.ToLower() == "get" || objRouteMasterBO.Action.ToLower() == "getactiveroute")
                {
                    if (ds != null)
                    {
                        // Indexing Tables[0] requires the procedure to return at least one result
                        // set even when it has no rows.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Every listed column must exist and be non-null. For example, a
                                // DBNull in Id or FeeAmount makes Convert throw
                                // InvalidCastException, and the whole call falls into the catch
                                // with no rows returned.
                                objRouteMasterList.Add(new RouteMasterList
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    SessionId = Convert.ToInt32(dr["SessionId"]),
                                    Branchid = Convert.ToInt32(dr["Branchid"]),
                                    RouteName = Convert.ToString(dr["RouteName"]),
                                    BatchNo = Convert.ToString(dr["BatchNo"]),
                                    IsActive = Convert.ToString(dr["IsActive"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    FeeAmount = Convert.ToDouble(dr["FeeAmount"]),
                                });
                            }
                            // The rows are wrapped in a single RouteMasterBO, so callers read
                            // responseObject[0].routeMasterList.
                            List<RouteMasterBO> ListRouteMaster = new List<RouteMasterBO>();
                            ListRouteMaster.Add(new RouteMasterBO { routeMasterList = objRouteMasterList });


                            responseobj.responseCode = responseCode1;
                            responseobj.RecordCount = ds.Tables[0].Rows.Count;
                            responseobj.responseObject = ListRouteMaster;
                            responseobj.responseMessage = responseMessage1;
                        }
                        else
                        {
                            // With zero rows the procedure's own code and message are replaced by
                            // this fixed text and code "0".
                            responseobj.responseMessage = "No Record exist";
                            responseobj.RecordCount = 0;
                            responseobj.responseCode = "0";
                        }
                    }
                }
                else
                {
                    // Writes pass the procedure's verdict through unchanged.
                    responseobj.responseCode = responseCode1;
                    responseobj.responseMessage = responseMessage1;
                }
            }
            catch (Exception ex)
            {
                // Uses the same code "0" as the no-record case, so only responseMessage tells an
                // exception apart from an empty read.
                responseobj.responseCode = "0";
                responseobj.RecordCount = 0;
                responseobj.responseMessage = ex.Message.ToString();
            }
            return responseobj;
        }

        public BusinessLayer.Transport.BO.ResponseRouteMasterBO SaveUpdateGetRouteMasterForJaldaNix(RouteMasterBO objRouteMasterBO)
        {
            ResponseRouteMasterBO responseobj = new ResponseRouteMasterBO();
            try
            {
                DataSet ds = new DataSet();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] TableName = { "Transport Master" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                string routeName = "";
                string is_active = "0";
                int id = 0;
                int branchid = 0;
                // Stays 0 unless an update or save item supplies a category.
                int routecategoryid = 0;
                double feeamount = 0;

                parameter.Add("@Action", DbType.String, objRouteMasterBO.Action, ParameterDirection.Input);
                if (objRouteMasterBO.Action.ToLower() == "get" || objRouteMasterBO.Action.ToLower() == "getactiveroute")
                {
                    foreach (var item in objRouteMasterBO.routeMasterList)
                    {
                        branchid = item.Branchid;
                        if (objRouteMasterBO.Action.ToLower() == "getactiveroute")
                        {
                            is_active = item.IsActive;
                        }
                    }

                    parameter.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@BranchId", DbType.Int32, branchid, ParameterDirection.Input);
                    if (objRouteMasterBO.Action.ToLower() == "getactiveroute")
                    {
                        parameter.Add("@IsActive", DbType.String, is_active, ParameterDirection.Input);
                    }
                    else
                    {
                        parameter.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    parameter.Add("@RouteName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Reads do not filter by category, so the category goes as DBNull.
                    parameter.Add("@RouteCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@FeeAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objRouteMasterBO.Action.ToLower() == "update")
                {
                    foreach (var item in objRouteMasterBO.routeMasterList)
                    {
                        id = item.Id;
                        branchid = item.Branchid;
                        routeName = item.RouteName;
                        is_active = item.IsActive;
                        feeamount = item.FeeAmount;
                        // The category is taken from the last item, like every other field here.
                        routecategoryid = item.RouteCategoryId;
                    }
                    parameter.Add("@Id", DbType.Int32, id, ParameterDirection.Input);
                    parameter.Add("@BranchId", DbType.Int32, branchid, ParameterDirection.Input);
                    parameter.Add("@RouteName", DbType.String, routeName, ParameterDirection.Input);
                    parameter.Add("@RouteCategoryId", DbType.Int32, routecategoryid, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", DbType.String, objRouteMasterBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@FeeAmount", DbType.String, feeamount, ParameterDirection.Input);
                    parameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parameter.Add("@IsActive", DbType.Int32, is_active, ParameterDirection.Input);
                }
                else if (objRouteMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objRouteMasterBO.routeMasterList)
                    {
                        branchid = item.Branchid;
                        routeName = item.RouteName;
                        is_active = item.IsActive;
                        feeamount = item.FeeAmount;
                        routecategoryid = item.RouteCategoryId;
                    }
                    parameter.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@BranchId", DbType.Int32, branchid, ParameterDirection.Input);
                    parameter.Add("@RouteName", DbType.String, routeName, ParameterDirection.Input);
                    parameter.Add("@RouteCategoryId", DbType.Int32, routecategoryid, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", DbType.String, objRouteMasterBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@FeeAmount", DbType.String, feeamount, ParameterDirection.Input);
                    parameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parameter.Add("@IsActive", DbType.Int32, is_active, ParameterDirection.Input);
                }
                else if (objRouteMasterBO.Action.ToLower() == "changestatus")
                {
                    foreach (var item in objRouteMasterBO.routeMasterList)
                    {
                        id = item.Id;
                        branchid = item.Branchid;
                        is_active = item.IsActive;
                    }
                    // This branch adds no @RouteCategoryId, so a status change sends one parameter
                    // fewer than the other actions.
                    parameter.Add("@Id", DbType.Int32, id, ParameterDirection.Input);
                    parameter.Add("@BranchId", DbType.Int32, branchid, ParameterDirection.Input);
                    parameter.Add("@RouteName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", DbType.String, objRouteMasterBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@FeeAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parameter.Add("@IsActive", DbType.Int32, is_active, ParameterDirection.Input);
                }
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The bracketed, schema-qualified name is passed as the command text as it stands.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Transport].[SaveUpdateGetRouteMasterForJaldaNix]", ds, TableName, parameter);

                List<RouteMasterList> objRouteMasterList = new List<RouteMasterList>();

                string responseCode1 = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string responseMessage1 = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));
                if (objRouteMasterBO.Action.ToLower() == "get" || objRouteMasterBO.Action.ToLower() == "getactiveroute")
                {
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Besides the eight columns read by the other method, the result
                                // set must also carry non-null RouteCategoryId and
                                // RouteCategoryName, or the conversion throws into the catch.
                                objRouteMasterList.Add(new RouteMasterList
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    SessionId = Convert.ToInt32(dr["SessionId"]),
                                    Branchid = Convert.ToInt32(dr["Branchid"]),
                                    RouteName = Convert.ToString(dr["RouteName"]),
                                    BatchNo = Convert.ToString(dr["BatchNo"]),
                                    IsActive = Convert.ToString(dr["IsActive"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    FeeAmount = Convert.ToDouble(dr["FeeAmount"]),
                                    RouteCategoryId = Convert.ToInt32(dr["RouteCategoryId"]),
                                    RouteCategoryName = Convert.ToString(dr["RouteCategoryName"]),
                                });
                            }
                            List<RouteMasterBO> ListRouteMaster = new List<RouteMasterBO>();
                            ListRouteMaster.Add(new RouteMasterBO { routeMasterList = objRouteMasterList });


                            responseobj.responseCode = responseCode1;
                            responseobj.RecordCount = ds.Tables[0].Rows.Count;
                            responseobj.responseObject = ListRouteMaster;
                            responseobj.responseMessage = responseMessage1;
                        }
                        else
                        {
                            responseobj.responseMessage = "No Record exist";
                            responseobj.RecordCount = 0;
                            responseobj.responseCode = "0";
                        }
                    }
                }
                else
                {
                    responseobj.responseCode = responseCode1;
                    responseobj.responseMessage = responseMessage1;
                }
            }
            catch (Exception ex)
            {
                responseobj.responseCode = "0";
                responseobj.RecordCount = 0;
                responseobj.responseMessage = ex.Message.ToString();
            }
            return responseobj;
        }


        /// <summary>
        /// Runs Transport.GetRouteByMultipleBranch for the branch value in MultiBranchId. It
        /// returns the first result set as one JSON string instead of typed rows.
        /// </summary>
        public BusinessLayer.Transport.BO.ResponseRouteMasterBO GetRouteByMultipleBranch(BusinessLayer.Transport.BO.RouteMasterBO objRouteMasterBO)
        {
            BusinessLayer.Transport.BO.ResponseRouteMasterBO responseobj = new BusinessLayer.Transport.BO.ResponseRouteMasterBO();
            try
            {
                string json = string.Empty;
                DataSet ds = new DataSet();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] TableName = { "Transport Master" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                // MultiBranchId is sent typed as String, not Int32 as in the other methods, and is
                // passed through exactly as supplied.
                parameter.Add("@BranchId", DbType.String, objRouteMasterBO.MultiBranchId, ParameterDirection.Input);
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetRouteByMultipleBranch", ds, TableName, parameter);

                // Assigns the property on the shared instance, so every holder of _getInstance
                // sees this reset.
                objRouteMasterList = new List<RouteMasterList>();

                string responseCode1 = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string responseMessage1 = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft serializes a DataTable as an array of objects keyed by column
                        // name, so the JSON follows whatever columns the procedure returns.
                        json = JsonConvert.SerializeObject(ds.Tables[0]);
                        List<RouteMasterBO> ListRouteMaster = new List<RouteMasterBO>();
                        ListRouteMaster.Add(new RouteMasterBO { JsonData = json });
                        responseobj.responseCode = responseCode1;
                        responseobj.RecordCount = ds.Tables[0].Rows.Count;
                        responseobj.responseObject = ListRouteMaster;
                        responseobj.responseMessage = responseMessage1;
                    }
                    else
                    {
                        // As in the other read methods, an empty result replaces the procedure's
                        // code and message with this fixed text and code "0".
                        responseobj.responseMessage = "No Record exist";
                        responseobj.RecordCount = 0;
                        responseobj.responseCode = "0";
                    }
                }
                else
                {
                    responseobj.responseCode = responseCode1;
                    responseobj.responseMessage = responseMessage1;
                }
            }
            catch (Exception ex)
            {
                responseobj.responseCode = "0";
                responseobj.RecordCount = 0;
                responseobj.responseMessage = ex.Message.ToString();
            }
            return responseobj;
        }

        /// <summary>
        /// Sends a list of routes to MultipalSaveTransportRoute in one call as a table-valued
        /// parameter. It then returns each of the three result sets as its own JSON string, with a
        /// row count for each.
        /// </summary>
        public BusinessLayer.Transport.BO.ResponseRouteMasterBO SaveMultipleRouteMaster(RouteMasterBO objSaveMultipleRouteMasterBO)
        {
            BusinessLayer.Transport.BO.ResponseRouteMasterBO response = new BusinessLayer.Transport.BO.ResponseRouteMasterBO();
            try
            {
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                // SP Table Names
                String[] TableName = { "Multiple Get Route Master", "Multiple Save Route Master", "Multiple Update Route Master" };

                // SP Parameters
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);

                // Create TVP for Routes
                DataTable routeTable = new DataTable();
                // A DataTable used as a table-valued parameter is matched to the SQL table type by
                // column position, so this order and count must match the @Routes type.
                routeTable.Columns.Add("RouteName", typeof(string));
                routeTable.Columns.Add("FeeAmount", typeof(string));


                // Add Routes Data
                foreach (var route in objSaveMultipleRouteMasterBO.Routes)
                {
                    // Each route becomes one row; blank names or fees become NULL through
                    // GetStringOrDbNull. A null Routes list throws into the catch.
                    routeTable.Rows.Add(
                        GetStringOrDbNull(route.RouteName),
                        GetStringOrDbNull(route.FeeAmount)
                    );
                }

                // Add Parameters
                parameter.AddSQL("@Routes", SqlDbType.Structured, routeTable, ParameterDirection.Input);
                // A blank Action is sent as NULL rather than as an empty string.
                parameter.Add("@Action", DbType.String, GetStringOrDbNull(objSaveMultipleRouteMasterBO.Action), ParameterDirection.Input);
                parameter.Add("@BranchId", DbType.Int32, GetIntOrDefault(objSaveMultipleRouteMasterBO.Branchid), ParameterDirection.Input);
                parameter.Add("@SessionId", DbType.Int32, GetIntOrDefault(objSaveMultipleRouteMasterBO.SessionId), ParameterDirection.Input);
                // CreatedBy is sent as Int32 here, whereas the single-route methods send it as
                // String.
                parameter.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objSaveMultipleRouteMasterBO.CreatedBy), ParameterDirection.Input);
                // This method uses the class's own GetIPAddress, which prefers the first
                // X-Forwarded-For entry.
                parameter.Add("@IpAddress", DbType.String, GetIPAddress(), ParameterDirection.Input);
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Execute SP
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "MultipalSaveTransportRoute", ds, TableName, parameter);

                // Extract Output Parameters
                string responseCode = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));

                // Convert all three DataTables into JSON strings
                string dtasstring = ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? JsonConvert.SerializeObject(ds.Tables[0]) : string.Empty;
                // The guard checks only Tables.Count > 0, so Tables[1] and Tables[2] need the
                // procedure to return at least three result sets; otherwise indexing throws and
                // the catch reports it. A set with no rows becomes an empty string, not "[]".
                string dtasstring1 = ds.Tables.Count > 0 && ds.Tables[1].Rows.Count > 0 ? JsonConvert.SerializeObject(ds.Tables[1]) : string.Empty;
                string dtasstring2 = ds.Tables.Count > 0 && ds.Tables[2].Rows.Count > 0 ? JsonConvert.SerializeObject(ds.Tables[2]) : string.Empty;

                // Populate Response
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;

                // The three counts line up with the three JSON strings: RecordCount with
                // dtasstring, RecordCount1 with dtasstring1 and RecordCount2 with dtasstring2.
                response.RecordCount = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0;
                response.RecordCount1 = ds.Tables.Count > 0 ? ds.Tables[1].Rows.Count : 0;
                response.RecordCount2 = ds.Tables.Count > 0 ? ds.Tables[2].Rows.Count : 0;

                // All three strings travel in a single RouteMasterBO at responseObject[0].
                response.responseObject = new List<RouteMasterBO> { new RouteMasterBO { dtasstring = dtasstring, dtasstring1 = dtasstring1, dtasstring2= dtasstring2 } };
            }
            catch (Exception ex)
            {
                // Unlike the single-route methods, the catch here leaves RecordCount untouched and
                // sets only code and message.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }

            return response;
        }


        public BusinessLayer.Transport.BO.ResponseRouteMasterBO SaveGetUpdateMultipleTerminalMaster(RouteMasterBO objSaveGetUpdateMultipleTerminalMasterBO)
        {
            BusinessLayer.Transport.BO.ResponseRouteMasterBO response = new BusinessLayer.Transport.BO.ResponseRouteMasterBO();
            try
            {
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                // SP Table Names
                String[] TableName = { "Multiple Get Terminal Master", "Multiple Save Terminal Master", "Multiple Update Terminal Master" };

                // SP Parameters
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);

                // Create TVP for Terminals
                DataTable routeTable = new DataTable();
                // Column position decides the mapping to the SQL table type, so this order,
                // TerminalName, FeeAmount, Latitude then LongLatitude, must match the @Terminals
                // type.
                routeTable.Columns.Add("TerminalName", typeof(string));
                routeTable.Columns.Add("FeeAmount", typeof(string));
                routeTable.Columns.Add("Latitude", typeof(string));
                routeTable.Columns.Add("LongLatitude", typeof(string));


                // Add Terminals Data
                foreach (var route in objSaveGetUpdateMultipleTerminalMasterBO.Terminals)
                {
                    // Each terminal becomes one row with blank fields sent as NULL. A null
                    // Terminals list throws into the catch.
                    routeTable.Rows.Add(
                        GetStringOrDbNull(route.TerminalName),
                        GetStringOrDbNull(route.FeeAmount),
                        GetStringOrDbNull(route.Latitude),
                        GetStringOrDbNull(route.LongLatitude)
                    );
                }

                // Add Parameters
                parameter.AddSQL("@Terminals", SqlDbType.Structured, routeTable, ParameterDirection.Input);
                // Action, branch, session and creator follow the same null-to-default rules as the
                // route method: blank Action becomes NULL and missing numbers become 0.
                parameter.Add("@Action", DbType.String, GetStringOrDbNull(objSaveGetUpdateMultipleTerminalMasterBO.Action), ParameterDirection.Input);
                parameter.Add("@BranchId", DbType.Int32, GetIntOrDefault(objSaveGetUpdateMultipleTerminalMasterBO.Branchid), ParameterDirection.Input);
                parameter.Add("@SessionId", DbType.Int32, GetIntOrDefault(objSaveGetUpdateMultipleTerminalMasterBO.SessionId), ParameterDirection.Input);
                parameter.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objSaveGetUpdateMultipleTerminalMasterBO.CreatedBy), ParameterDirection.Input);
                parameter.Add("@IpAddress", DbType.String, GetIPAddress(), ParameterDirection.Input);
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Execute SP
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "MultipalSaveGetTerminal", ds, TableName, parameter);

                // Extract Output Parameters
                string responseCode = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));

                // Convert all three DataTables into JSON strings
                string dtasstring = ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? JsonConvert.SerializeObject(ds.Tables[0]) : string.Empty;
                // As in the route method, the procedure must return three result sets or indexing
                // Tables[1] and Tables[2] throws; empty sets become empty strings.
                string dtasstring1 = ds.Tables.Count > 0 && ds.Tables[1].Rows.Count > 0 ? JsonConvert.SerializeObject(ds.Tables[1]) : string.Empty;
                string dtasstring2 = ds.Tables.Count > 0 && ds.Tables[2].Rows.Count > 0 ? JsonConvert.SerializeObject(ds.Tables[2]) : string.Empty;

                // Populate Response
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;

                // Each count matches the JSON string of the same index.
                response.RecordCount = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0;
                response.RecordCount1 = ds.Tables.Count > 0 ? ds.Tables[1].Rows.Count : 0;
                response.RecordCount2 = ds.Tables.Count > 0 ? ds.Tables[2].Rows.Count : 0;

                // Callers read the three strings from the single RouteMasterBO at
                // responseObject[0].
                response.responseObject = new List<RouteMasterBO> { new RouteMasterBO { dtasstring = dtasstring, dtasstring1 = dtasstring1, dtasstring2 = dtasstring2 } };
            }
            catch (Exception ex)
            {
                // The exception message replaces the procedure's output; RecordCount and the other
                // counts are not set here.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }

            return response;
        }
    }
}
