/*
 * Runs one stored procedure that saves, updates or lists app access types, picking its parameters
 * from the request's Action text and returning the procedure's rows and result code in a response
 * object. Callers reach one shared instance through _getInstance. Every call reads the connection
 * string from the application-level "Setting" hashtable, so it needs a live HttpContext. Rows read
 * back go both into the response and into the instance's objAppAccessTypeList, which the next call
 * replaces. Any exception becomes a response with code "0" and the exception message instead of
 * being thrown.
 */
using dal;
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class AppAccessType
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static AppAccessType appAccessType;
        public static AppAccessType _getInstance
        {
            get
            {
                // Creates the instance on first access and returns that same object on every later
                // read.
                if (appAccessType == null)
                {
                    appAccessType = new AppAccessType();

                }
                return appAccessType;
            }
        }
        /// <summary>
        /// Holds the rows mapped by the most recent call; each call replaces it with a new list,
        /// even when nothing is found.
        /// </summary>
        public List<AppAccessTypeList> objAppAccessTypeList { get; set; }
        /// <summary>
        /// for save and get app access type.
        /// </summary>
        /// <param name="objAppAccessTypeBO"></param>
        /// <returns></returns>
        public ResponseAppAccessTypeBO SaveUpdateGetAppaccessType(AppAccessTypeBO objAppAccessTypeBO)
        {
            // Starts empty, so a call whose result set has no table or whose table is null returns
            // with no code, message or rows set.
            ResponseAppAccessTypeBO response = new ResponseAppAccessTypeBO();
            try
            {
                DataSet ds = new DataSet();
                System.Collections.Hashtable htTable = new System.Collections.Hashtable();
                // Needs an HTTP request context and a "Setting" entry; if either is missing, the
                // lookup throws and the catch below turns it into code "0".
                htTable = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)htTable["ConnectionString"], true);
                DataSet cds = new DataSet();
                string[] tableNames = new string[] { "Student Master" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objAppAccessTypeBO.Action, ParameterDirection.Input);
                string AppAccess = "";
                string DashboardURL = "";
                int AppAccessTypeId = 0;
                // Action is compared in lower case, so "Save", "SAVE" and "save" all take this
                // branch; any other value adds none of the three data parameters.
                if (objAppAccessTypeBO.Action.ToLower() == "save")
                {
                    // Only the last item in the list is used, because each pass overwrites the
                    // values. With an empty list the parameters go out as "" and 0.
                    foreach (var item in objAppAccessTypeBO.appAccessTypeList)
                    {
                        AppAccess = item.AppAccess;
                        DashboardURL = item.DashboardURL;
                    }
                    // A save sends a null id, so the id of the new row comes from the procedure.
                    spParams.Add("@AppAccessTypeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccess", DbType.String, AppAccess, ParameterDirection.Input);
                    spParams.Add("@DashboardURL", DbType.String, DashboardURL, ParameterDirection.Input);
                }
                else if (objAppAccessTypeBO.Action.ToLower() == "update")
                {
                    foreach (var item in objAppAccessTypeBO.appAccessTypeList)
                    {
                        AppAccessTypeId = item.AppAccessTypeId;
                        AppAccess = item.AppAccess;
                        DashboardURL = item.DashboardURL;
                    }
                    spParams.Add("@AppAccessTypeId", DbType.Int32, AppAccessTypeId, ParameterDirection.Input);
                    spParams.Add("@AppAccess", DbType.String, AppAccess, ParameterDirection.Input);
                    spParams.Add("@DashboardURL", DbType.String, DashboardURL, ParameterDirection.Input);
                }
                else if (objAppAccessTypeBO.Action.ToLower() == "get")
                {
                    // A get sends all three data parameters as null, so the procedure receives no
                    // filter from this method.
                    spParams.Add("@AppAccessTypeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@AppAccess", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@DashboardURL", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // These output parameters carry the procedure's result code and message. They are
                // read back after ExecuteDataSet returns.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SaveUpdateGetAppAccessType", cds, tableNames, spParams);

                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<AppAccessTypeList> rows = new List<AppAccessTypeList>();
                // The property points at the same list that the loop below fills, so both stay in
                // step.
                objAppAccessTypeList = rows;
                if (cds != null)
                {
                    // If the procedure fills no table, indexing Tables[0] throws and the catch
                    // returns code "0".
                    if (cds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in cds.Tables[0].Rows)
                        {
                            rows.Add(new AppAccessTypeList
                            {
                                AppAccess = Convert.ToString(dr["AppAccess"]),
                                AppAccessTypeId = Convert.ToInt32(dr["AppAccessTypeId"]),
                                DashboardURL = Convert.ToString(dr["DashboardURL"]),


                            });
                        }
                        // The rows go back wrapped in a one-element list of AppAccessTypeBO, which
                        // is the shape responseObject carries.
                        var _listforarray = new List<AppAccessTypeBO>();
                        _listforarray.Add(new AppAccessTypeBO { appAccessTypeList = rows });
                        response.responseCode = Rcode;
                        response.responseMessage = Rmessage;
                        response.RecordCount = cds.Tables[0].Rows.Count;
                        response.responseObject = _listforarray;
                    }
                    else
                    {
                        // An empty result gives code "0" and replaces whatever @Rcode and
                        // @Rmessage the procedure returned.
                        response.responseMessage = "Recorc not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, whether in setup, execution or row conversion, ends here. The
                // caller gets code "0" and ex.Message, and objAppAccessTypeList keeps whatever was
                // last assigned.
                StackTrace st = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;

            }
            return response;
        }
    }
}
