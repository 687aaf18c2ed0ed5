/*
 * Wraps five stored procedures that manage per-school and per-branch app settings: a combined
 * save/update/get/changestatus call, two version lookups by app name (one narrowed to a branch),
 * and two bulk updates that send a table-valued parameter. Each method reads the connection string
 * from the application-level "Setting" hashtable, adds its input parameters plus the @Rcode and
 * @Rmessage outputs, runs the procedure and copies those outputs into a ResponseAppsettingBO. The
 * lookup methods also map the first result table into AppSettingList rows, kept both in the
 * response and in the shared instance's objAppSettingList. No method throws; any failure comes
 * back as code "0" with the exception message.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class AppSetting
    {
        /// <summary>
        /// Backing field for the shared instance, created on the first read of _getInstance.
        /// </summary>
        private static AppSetting appSetting;
        public static AppSetting _getInstance
        {
            get
            {
                // Creates the instance on first access and hands back that same object afterwards.
                if (appSetting == null)
                {
                    appSetting = new AppSetting();

                }
                return appSetting;
            }
        }
        /// <summary>
        /// Holds the rows from the latest lookup by SaveUpdateGetAppSetting, GetAdminAppVersion or
        /// GetAdminAppVersionBranchwise. Each of these calls replaces it.
        /// </summary>
        public List<AppSettingList> objAppSettingList { get; set; }

        public ResponseAppsettingBO SaveUpdateGetAppSetting(AppsettingBO objAppsettingBO)
        {
            // Left empty if the procedure's result set has no table or a null one, so the caller
            // then sees no code or message.
            ResponseAppsettingBO response = new ResponseAppsettingBO();
            try
            {
                DataSet ds = new DataSet();
                System.Collections.Hashtable htTable = new System.Collections.Hashtable();
                // Requires an HTTP request context holding a "Setting" hashtable with a
                // ConnectionString entry; otherwise the catch returns code "0".
                htTable = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)htTable["ConnectionString"], true);
                DataSet cds = new DataSet();
                string[] tableNames = new string[] { "Student Master" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // The action text goes to the procedure as given, while the branches below match
                // it case-insensitively. A null Action makes ToLower throw, which the catch turns
                // into code "0".
                spParams.Add("@Action", DbType.String, objAppsettingBO.Action, ParameterDirection.Input);
                string AppName = "";
                string AppSenderId = "";
                string AppSenderAuthKey = "";
                string AppVersion = "";
                string IsActive = "";

                int BranchId = 0;
                int Id = 0;
                int schoolId = 0;
                if (objAppsettingBO.Action.ToLower() == "save")
                {
                    // Every pass overwrites the locals, so only the last list item is saved. For
                    // example, with two items the second one's values are sent. An empty list
                    // leaves "" and 0 in place.
                    foreach (var item in objAppsettingBO.appSettingList)
                    {
                        AppName = item.AppName;
                        AppSenderId = item.AppSenderId;
                        AppSenderAuthKey = item.AppSenderAuthKey;
                        AppVersion = item.AppVersion;
                        BranchId = item.BranchId;
                        IsActive = item.IsActive;
                        schoolId = item.schoolId;

                    }
                    // A save sends a null @Id, so the procedure picks the row's id. The other
                    // eight parameters carry the item's values and the creator.
                    spParams.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppSenderId", DbType.String, AppSenderId, ParameterDirection.Input);
                    spParams.Add("@AppName", DbType.String, AppName, ParameterDirection.Input);
                    spParams.Add("@AppVersion", DbType.String, AppVersion, ParameterDirection.Input);
                    spParams.Add("@AppSenderAuthKey", DbType.String, AppSenderAuthKey, ParameterDirection.Input);
                    spParams.Add("@schoolId", DbType.Int32, schoolId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParams.Add("@createdBy", DbType.Int32, objAppsettingBO.CreateBy, ParameterDirection.Input);

                    // The text status becomes a flag: "Active" in any case gives 1, and any other
                    // text gives 0. A null IsActive on the item makes ToLower throw.
                    if (IsActive.ToLower() == "active")
                    {
                        spParams.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }



                }
                else if (objAppsettingBO.Action.ToLower() == "update")

                {
                    // An update reads the same fields as a save plus Id, again from the last list
                    // item, and targets that row.
                    foreach (var item in objAppsettingBO.appSettingList)
                    {
                        AppName = item.AppName;
                        AppSenderId = item.AppSenderId;
                        AppSenderAuthKey = item.AppSenderAuthKey;
                        AppVersion = item.AppVersion;
                        BranchId = item.BranchId;
                        IsActive = item.IsActive;
                        schoolId = item.schoolId;
                        Id = item.Id;
                    }

                    // Every action branch adds the same nine parameter names, with null for the
                    // ones it does not use, so the procedure always receives a full set.
                    spParams.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
                    spParams.Add("@AppSenderId", DbType.String, AppSenderId, ParameterDirection.Input);
                    spParams.Add("@AppName", DbType.String, AppName, ParameterDirection.Input);
                    spParams.Add("@AppVersion", DbType.String, AppVersion, ParameterDirection.Input);
                    spParams.Add("@AppSenderAuthKey", DbType.String, AppSenderAuthKey, ParameterDirection.Input);
                    spParams.Add("@schoolId", DbType.Int32, schoolId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParams.Add("@createdBy", DbType.Int32, objAppsettingBO.CreateBy, ParameterDirection.Input);

                    if (IsActive.ToLower() == "active")
                    {
                        spParams.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if (objAppsettingBO.Action.ToLower() == "get")
                {
                    // A get takes only the school and branch ids from the last item as filters.
                    // The other seven parameters go out as null.
                    foreach (var item in objAppsettingBO.appSettingList)
                    {
                        BranchId = item.BranchId;
                        schoolId = item.schoolId;
                    }
                    spParams.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppSenderId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppVersion", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppSenderAuthKey", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@schoolId", DbType.Int32, schoolId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParams.Add("@createdBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                }
                else if (objAppsettingBO.Action.ToLower() == "changestatus")
                {
                    // A status change needs only the row id, its school and branch, and the new
                    // status. The text fields and creator are sent as null.
                    foreach (var item in objAppsettingBO.appSettingList)
                    {

                        BranchId = item.BranchId;
                        schoolId = item.schoolId;
                        IsActive = item.IsActive;
                        Id = item.Id;
                    }
                    spParams.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
                    spParams.Add("@AppSenderId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppVersion", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppSenderAuthKey", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@schoolId", DbType.Int32, schoolId, ParameterDirection.Input);
                    spParams.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParams.Add("@createdBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Same conversion as in save and update: "active" in any case becomes 1,
                    // anything else 0.
                    if (IsActive.ToLower() == "active")
                    {
                        spParams.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                // The procedure writes its result code and message into these outputs, which are
                // read once execution returns. An unmatched action reaches the procedure with only
                // @Action and these two.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SaveGetAppSetting", cds, tableNames, spParams);

                // Convert.ToString turns a missing or null output into "" rather than throwing.
                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // This local has the same name as the property. The next line makes the property
                // refer to this same list, which the loop then fills.
                List<AppSettingList> objAppSettingList = new List<AppSettingList>();
                this.objAppSettingList = objAppSettingList;
                if (cds != null)
                {
                    // If no table was filled, Tables[0] throws and the catch reports code "0".
                    if (cds.Tables[0].Rows.Count > 0)
                    {

                        // Each row must contain every column read below. A null in BranchId, Id or
                        // schoolId makes Convert.ToInt32 throw; null text columns become "".
                        foreach (DataRow dr in cds.Tables[0].Rows)
                        {
                            objAppSettingList.Add(new AppSettingList
                            {

                                AppName = Convert.ToString(dr["AppName"]),
                                AppSenderAuthKey = Convert.ToString(dr["AppSenderAuthKey"]),
                                AppSenderId = Convert.ToString(dr["AppSenderId"]),
                                AppVersion = Convert.ToString(dr["AppVersion"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                schoolId = Convert.ToInt32(dr["schoolId"]),
                                SchoolName = Convert.ToString(dr["SchoolName"]),

                            });
                        }
                        // The mapped rows go back wrapped in a single AppsettingBO inside a
                        // one-element list, the shape responseObject carries.
                        var _listforarray = new List<AppsettingBO>();
                        _listforarray.Add(new AppsettingBO { appSettingList = objAppSettingList });
                        response.responseCode = Rcode;
                        response.responseMessage = Rmessage;
                        // RecordCount is the number of rows in the first table, which equals the
                        // number of mapped items.
                        response.RecordCount = cds.Tables[0].Rows.Count;
                        response.responseObject = _listforarray;
                    }
                    else
                    {
                        // With no rows, the procedure's own code and message are replaced by code
                        // "0" and this fixed message.
                        response.responseMessage = "Recorc not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;

            }
            return response;
        }

        /// <summary>
        /// Sends a batch of user name and school code changes in one call, as a table-valued
        /// parameter. The response carries only the procedure's code and message, with no rows or
        /// count.
        /// </summary>
        public ResponseAppsettingBO UpdateUserNameandSchoolCode(AppsettingBO objAppsettingBO)
        {
            ResponseAppsettingBO responseAppsettingBO = new ResponseAppsettingBO();

            try
            {
                DataSet dataSet = new DataSet();
                // The table's three columns are matched to the SQL table type by position, so
                // their order must stay AppAccessId, CompanyCode, UserName.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("AppAccessId");
                dataTable.Columns.Add("CompanyCode");
                dataTable.Columns.Add("UserName");
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                hashtable = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor((string)hashtable["ConnectionString"], true);

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // Each list item becomes one row, with SchoolCode going into the CompanyCode
                // column. An empty list sends an empty table, and a null list throws into the
                // catch.
                foreach (var item in objAppsettingBO.UserNameandSchoolCodeList)
                {
                    dataTable.Rows.Add(item.AppAccessId, item.SchoolCode, item.UserName);
                }
                // SqlDbType.Structured makes the DataTable go to SQL Server as a table-valued
                // parameter.
                spParams.AddSQL("@tpAppAccessUserNameandSchoolCode", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used because the procedure only reports back through the
                // output parameters, not through a result set.
                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_UpdateAppAccessUserNameandSchoolCode", spParams);
                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                responseAppsettingBO.responseCode = Rcode;
                responseAppsettingBO.responseMessage = Rmessage;




            }

            catch (Exception ex)
            {
                // Failure in building the table or running the procedure gives code "0" with the
                // exception message.
                StackTrace st = new StackTrace();
                responseAppsettingBO.responseCode = "0";
                responseAppsettingBO.responseMessage = ex.Message;

            }
            return responseAppsettingBO;

        }

        /// <summary>
        /// Looks up the version information for one app by name. It returns that app's sender
        /// details, version and update flags as AppSettingList rows.
        /// </summary>
        public ResponseAppsettingBO GetAdminAppVersion(AppsettingBO objAppsettingBO)
        {
            ResponseAppsettingBO response = new ResponseAppsettingBO();
            try
            {
                DataSet ds = new DataSet();
                System.Collections.Hashtable htTable = new System.Collections.Hashtable();
                htTable = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)htTable["ConnectionString"], true);
                DataSet cds = new DataSet();
                string[] tableNames = new string[] { "AppMaster" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                string AppName = "";
                // Only the last item's AppName is used. With an empty list the name sent is "".
                foreach (var item in objAppsettingBO.appSettingList)
                {
                    AppName = item.AppName;
                }

                // The app name is the only input, so the lookup is not narrowed to a school or
                // branch.
                spParams.Add("@AppName", DbType.String, AppName, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.GetAdminAppVersion", cds, tableNames, spParams);

                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<AppSettingList> objAppSettingList = new List<AppSettingList>();
                this.objAppSettingList = objAppSettingList;
                // If no table was filled, Tables[0] throws and the catch returns code "0".
                if (cds != null)
                {
                    if (cds.Tables[0].Rows.Count > 0)
                    {

                        // Rows must include NormalUpdate and NormalUpdateCode, which the combined
                        // call does not map. A null Id makes Convert.ToInt32 throw.
                        foreach (DataRow dr in cds.Tables[0].Rows)
                        {
                            objAppSettingList.Add(new AppSettingList
                            {

                                AppName = Convert.ToString(dr["AppName"]),
                                AppSenderAuthKey = Convert.ToString(dr["AppSenderAuthKey"]),
                                AppSenderId = Convert.ToString(dr["AppSenderId"]),
                                AppVersion = Convert.ToString(dr["AppVersion"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                NormalUpdate = Convert.ToString(dr["NormalUpdate"]),
                                NormalUpdateCode = Convert.ToString(dr["NormalUpdateCode"]),
                            });
                        }
                        // The rows go back in the same single-BO wrapper as the other lookups and
                        // also stay in objAppSettingList.
                        var _listforarray = new List<AppsettingBO>();
                        _listforarray.Add(new AppsettingBO { appSettingList = objAppSettingList });
                        response.responseCode = Rcode;
                        response.responseMessage = Rmessage;
                        response.RecordCount = cds.Tables[0].Rows.Count;
                        response.responseObject = _listforarray;
                    }
                    else
                    {
                        // An empty result overrides the procedure's outputs with code "0" and this
                        // message.
                        response.responseMessage = "Record not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;

            }
            return response;
        }

        /// <summary>
        /// Same lookup as GetAdminAppVersion but narrowed to one branch, and it also maps the
        /// DashboardUpdate column.
        /// </summary>
        public ResponseAppsettingBO GetAdminAppVersionBranchwise(AppsettingBO objAppsettingBO)
        {
            ResponseAppsettingBO response = new ResponseAppsettingBO();
            try
            {
                DataSet ds = new DataSet();
                System.Collections.Hashtable htTable = new System.Collections.Hashtable();
                htTable = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)htTable["ConnectionString"], true);
                DataSet cds = new DataSet();
                string[] tableNames = new string[] { "AppMaster" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                string AppName = "";
                int branchId = 0;

                // Both the app name and the branch id come from the last list item. An empty list
                // sends "" and 0.
                foreach (var item in objAppsettingBO.appSettingList)
                {
                    AppName = item.AppName;
                    branchId = item.BranchId;
                }

                spParams.Add("@AppName", DbType.String, AppName, ParameterDirection.Input);
                // The branch id goes to the procedure under @branchId together with the app name.
                spParams.Add("@branchId", DbType.String, branchId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.GetAdminAppVersionBranchWise", cds, tableNames, spParams);

                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<AppSettingList> objAppSettingList = new List<AppSettingList>();
                this.objAppSettingList = objAppSettingList;
                if (cds != null)
                {
                    // Reaching this check requires at least one table; otherwise indexing throws
                    // and the catch reports code "0".
                    if (cds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in cds.Tables[0].Rows)
                        {
                            objAppSettingList.Add(new AppSettingList
                            {

                                AppName = Convert.ToString(dr["AppName"]),
                                AppSenderAuthKey = Convert.ToString(dr["AppSenderAuthKey"]),
                                AppSenderId = Convert.ToString(dr["AppSenderId"]),
                                AppVersion = Convert.ToString(dr["AppVersion"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                NormalUpdate = Convert.ToString(dr["NormalUpdate"]),
                                NormalUpdateCode = Convert.ToString(dr["NormalUpdateCode"]),
                                DashboardUpdate = Convert.ToString(dr["DashboardUpdate"]),

                            });
                        }
                        // Wraps the mapped rows for the response exactly as the other lookups do.
                        var _listforarray = new List<AppsettingBO>();
                        _listforarray.Add(new AppsettingBO { appSettingList = objAppSettingList });
                        response.responseCode = Rcode;
                        response.responseMessage = Rmessage;
                        response.RecordCount = cds.Tables[0].Rows.Count;
                        response.responseObject = _listforarray;
                    }
                    else
                    {
                        // With no rows, code "0" and this fixed message replace the procedure's
                        // outputs.
                        response.responseMessage = "Record not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;

            }
            return response;
        }



        /// <summary>
        /// Applies one app's settings to several branches in one call. It passes the branch ids as
        /// a table-valued parameter and takes the app id and update values from the first
        /// appSettingList item.
        /// </summary>
        public ResponseAppsettingBO UpdateAppSettingBranchwise(AppsettingBO objAppsettingBO)
        {
            ResponseAppsettingBO responseAppsettingBO = new ResponseAppsettingBO();

            try
            {
                DataSet dataSet = new DataSet();
                DataTable dataTable = new DataTable();
                // The single column must line up with the first column of the SQL table type that
                // the procedure expects.
                dataTable.Columns.Add("BranchId");
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                hashtable = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor((string)hashtable["ConnectionString"], true);

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // Each BranchIdList entry becomes one row. For example, ids 3 and 7 produce a
                // two-row table. A null BranchIdList throws into the catch.
                foreach (var item in objAppsettingBO.BranchIdList)
                {
                    dataTable.Rows.Add(item.BranchId);
                }
                spParams.Add("@Action", DbType.String, objAppsettingBO.Action, ParameterDirection.Input);
                spParams.AddSQL("@BranchList", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                // Unlike the other methods, this one reads index 0, the first item. An empty
                // appSettingList throws here, and the catch then returns code "0".
                spParams.Add("@AppId", DbType.Int16, objAppsettingBO.appSettingList[0].Id, ParameterDirection.Input);

                // Both "update" and "delete", in any case, send the version and both update flags
                // from the first item. Any other action sends all three as null.
                if (objAppsettingBO.Action.ToLower() == "update" ||  objAppsettingBO.Action.ToLower() == "delete")
                {
                    spParams.Add("@Version", DbType.String, objAppsettingBO.appSettingList[0].AppVersion, ParameterDirection.Input);
                    spParams.Add("@NormalUpdate", DbType.String, objAppsettingBO.appSettingList[0].NormalUpdate, ParameterDirection.Input);
                    spParams.Add("@DashboardUpdate", DbType.String, objAppsettingBO.appSettingList[0].DashboardUpdate, ParameterDirection.Input);
                }
                else
                {
                    spParams.Add("@Version", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@NormalUpdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@DashboardUpdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure without a result set. Only @Rcode and @Rmessage come back to
                // the caller.
                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "Superadmin.UpdateAppSettingBranchwise", spParams);
                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                responseAppsettingBO.responseCode = Rcode;
                responseAppsettingBO.responseMessage = Rmessage;




            }

            catch (Exception ex)
            {
                // A missing setting, an empty list or a database error all end here, returning
                // code "0" with the exception message.
                StackTrace st = new StackTrace();
                responseAppsettingBO.responseCode = "0";
                responseAppsettingBO.responseMessage = ex.Message;

            }
            return responseAppsettingBO;

        }
    }
}
