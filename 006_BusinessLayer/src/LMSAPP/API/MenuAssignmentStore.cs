/*
 * Reads and writes menu access assignments by calling SQL Server stored procedures and turning
 * each result into a response object. Every method follows one path: take the connection string
 * from the application-wide "Setting" hashtable, build an SpParameters list with its inputs plus
 * the @rcode and @rmessage outputs, and run the procedure through CommandExecutor.ExecuteDataSet.
 * It then reads the two outputs back and maps the rows of the first table into MenuAccess or
 * MenuAssignment objects. Callers reach the methods through the lazily created instance in
 * _getInstance. Each call builds its own executor, DataSet and result list, so calls need no
 * particular order. Exceptions raised inside the try blocks are caught and reported in the
 * returned value rather than rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using BusinessLayer.LMSAPP.BO;
using dal;
using System.Diagnostics;
using Newtonsoft.Json;

namespace BusinessLayer.LMSAPP.API
{
    public class MenuAssignmentStore 
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until the first read of
        /// _getInstance.
        /// </summary>
        private static MenuAssignmentStore menuassignmentstore;

        /// <summary>
        /// The first read creates the instance and every later read returns that same object. No
        /// constructor is declared, so the compiler-supplied public one applies and code elsewhere
        /// can still create separate instances.
        /// </summary>
        public static MenuAssignmentStore _getInstance
        {
            get
            {
                if (menuassignmentstore == null)
                {
                    menuassignmentstore = new MenuAssignmentStore();
                }
                return menuassignmentstore;
            }
        }

        /// <summary>
        /// These lists are instance fields on the shared singleton. Each method builds its own
        /// local list before filling it, and the response keeps a reference to the list built
        /// during that call.
        /// </summary>
        private List<BO.MenuAccess> objMenuList { get; set; }
        private List<BO.MenuAssignment> objAssignmenList { get; set; }

        /// <summary>
        /// Lists access types through usp_BindAppAccessType, passing the caller's Action and
        /// AppAccessTypeID. Each returned row becomes a MenuAccess that carries only
        /// AppAccessTypeID and AppAccess, and every other property keeps its default.
        /// </summary>
        public ResponseMenuAccess GetAppAccessType(BO.MenuAccess menuAccess)
        {
            ResponseMenuAccess _response = new ResponseMenuAccess();
            try
            {
                // HttpContext.Current is null outside an ASP.NET request, so this line throws
                // there. If the "Setting" entry is missing, the cast yields null and the next line
                // throws instead. In both cases the catch below returns code "0" with the
                // exception text.
                Hashtable _setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor _cmdexecutor = new CommandExecutor((string)_setting["ConnectionString"], true);

                DataSet dsResult = new DataSet();

                // One-entry table name array, handed to ExecuteDataSet together with the DataSet
                // it fills.
                string[] arr = new string[] { "AppAccess" };

                SpParameters _parameters = new SpParameters(RdbmsType.SqlServer);
                _parameters.Add("@Action", DbType.String, menuAccess.Action, ParameterDirection.Input);
                _parameters.Add("@AppAccessTypeId", DbType.String, menuAccess.AppAccessTypeID, ParameterDirection.Input);
                // The initial 0 and empty string are only declaration values for the two output
                // parameters; the procedure's values are read back after execution.
                _parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                _parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                _cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindAppAccessType", dsResult, arr, _parameters);

                // Convert.ToString turns a null or DBNull output into an empty string. So rCode
                // and rMessage are "" rather than null when the procedure leaves them unset.
                string rCode = Convert.ToString(_parameters.GetOutputParamValue("@rcode"));
                string rMessage = Convert.ToString(_parameters.GetOutputParamValue("@rmessage"));

                List<BO.MenuAccess> objMenuList = new List<BO.MenuAccess>();

                // Rows are mapped only when exactly one table comes back. With zero or several
                // result sets the list stays empty, but the procedure's code and message are still
                // returned.
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // These conversions have no DBNull check. A null AppAccessTypeID makes
                        // Convert.ToInt32 throw InvalidCastException, so the whole call ends in
                        // the catch and none of the rows are returned.
                        objMenuList.Add(new BO.MenuAccess()
                        {
                            AppAccessTypeID = Convert.ToInt32(dr["AppAccessTypeID"]),
                            AppAccess = Convert.ToString(dr["AppAccess"])

                        });
                    }
                }

                // On this path responseObject is never null. When the query yields no rows it is
                // an empty list, next to whatever code the procedure set.
                _response = new ResponseMenuAccess { responseCode = rCode, responseMessage = rMessage, responseObject = objMenuList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A failure is signalled by code "0" and a null responseObject, and the exception
                // message is passed through as responseMessage.
                _response = new ResponseMenuAccess { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }

            return _response;
        }

        /// <summary>
        /// Fetches the menus for an access type, school and category through usp_GetAssignMenu,
        /// together with each menu's IsAssigned flag, using the same call-and-map flow as
        /// GetAppAccessType.
        /// </summary>
        public ResponseMenuAccess GetMenuAccess(BO.MenuAccess menuAccess)
        {
            ResponseMenuAccess _response = new ResponseMenuAccess();
            try
            {
                Hashtable _setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor _cmdexecutor = new CommandExecutor((string)_setting["ConnectionString"], true);

                DataSet dsResult = new DataSet();

                string[] arr = new string[] { "AppAccess" };

                SpParameters _parameters = new SpParameters(RdbmsType.SqlServer);
                _parameters.Add("@appAccessTypeID", DbType.Int32, menuAccess.AppAccessTypeID, ParameterDirection.Input);
                _parameters.Add("@SchoolId", DbType.Int32, menuAccess.SchoolId, ParameterDirection.Input);
                _parameters.Add("@CategoryId", DbType.Int32, menuAccess.CategoryId, ParameterDirection.Input);
                _parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                _parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                _cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_GetAssignMenu", dsResult, arr, _parameters);

                string rCode = Convert.ToString(_parameters.GetOutputParamValue("@rcode"));
                string rMessage = Convert.ToString(_parameters.GetOutputParamValue("@rmessage"));

                List<BO.MenuAccess> objMenuList = new List<BO.MenuAccess>();

                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // Every column is checked for DBNull, so a null becomes 0, "" or false
                        // instead of throwing. For example, a row with MenuID 12 and a null URL
                        // yields MenuID 12 and URL "", and the other rows are still mapped.
                        objMenuList.Add(new BO.MenuAccess()
                        {
                            MenuID = dr["MenuID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["MenuID"]),
                            AppAccessTypeID = dr["AppAccessTypeID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["AppAccessTypeID"]),
                            URL = dr["URL"] == DBNull.Value ? "" : Convert.ToString(dr["URL"]),
                            Priority = dr["Priority"] == DBNull.Value ? 0 : Convert.ToInt32(dr["Priority"]),
                            AppAccess = dr["AppAccess"] == DBNull.Value ? "" : Convert.ToString(dr["AppAccess"]),
                            MenuName = dr["MenuName"] == DBNull.Value ? "" : Convert.ToString(dr["MenuName"]),
                            IsAssigned = dr["IsAssigned"] == DBNull.Value ? false : Convert.ToBoolean(dr["IsAssigned"])

                        });
                    }
                }

                _response = new ResponseMenuAccess { responseCode = rCode, responseMessage = rMessage, responseObject = objMenuList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                _response = new ResponseMenuAccess { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }

            return _response;
        }

        /// <summary>
        /// Takes the same inputs as GetMenuAccess plus StaffID, passed as a string. It differs from
        /// the other methods in three ways: it sets RecordCount, it reports an empty result and a
        /// failure the same way, and it never exposes the exception text.
        /// </summary>
        public ResponseMenuAccess GetAssignedMenus(BO.MenuAccess objmenu)
        {
            ResponseMenuAccess _dt = new ResponseMenuAccess();
            try
            {
                Hashtable settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor _cmdExecutor =
                    new CommandExecutor((string)settings["ConnectionString"], true);

                DataSet dsResult = new DataSet();
                string[] Arr = new string[] { "AppAccess" };

                SpParameters _parameters = new SpParameters(RdbmsType.SqlServer);
                _parameters.Add("@appAccessTypeID", DbType.Int32, objmenu.AppAccessTypeID, ParameterDirection.Input);
                _parameters.Add("@SchoolId", DbType.Int32, objmenu.SchoolId, ParameterDirection.Input);
                _parameters.Add("@CategoryId", DbType.Int32, objmenu.CategoryId, ParameterDirection.Input);
                _parameters.Add("@StaffId", DbType.String, objmenu.StaffID, ParameterDirection.Input);
                _parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                _parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure name is given schema-qualified and bracketed, and the executor
                // receives it as written.
                _cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAssignedMenuForNotification]", dsResult, Arr, _parameters);

                string rCode = Convert.ToString(_parameters.GetOutputParamValue("@rcode"));
                string rMessage = Convert.ToString(_parameters.GetOutputParamValue("@rmessage"));

                List<BO.MenuAccess> objMenuList = new List<BO.MenuAccess>();

                if (dsResult != null)
                {
                    // Tables[0] is read without checking Tables.Count. If the procedure returns no
                    // result set, the indexer throws and the catch produces the same "Record not
                    // exists" response as an empty table.
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Priority is filled from the NotificationStatus column, not from a
                            // Priority column. Callers of this method therefore read the
                            // notification status through the Priority property, and a null status
                            // becomes 0.
                            objMenuList.Add(new BO.MenuAccess()
                            {
                                MenuID = dr["MenuID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["MenuID"]),
                                AppAccessTypeID = dr["AppAccessTypeID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["AppAccessTypeID"]),
                                URL = dr["URL"] == DBNull.Value ? "" : Convert.ToString(dr["URL"]),
                                Priority = dr["NotificationStatus"] == DBNull.Value ? 0 : Convert.ToInt32(dr["NotificationStatus"]),
                                AppAccess = dr["AppAccess"] == DBNull.Value ? "" : Convert.ToString(dr["AppAccess"]),
                                MenuName = dr["MenuName"] == DBNull.Value ? "" : Convert.ToString(dr["MenuName"]),
                                IsAssigned = dr["IsAssigned"] == DBNull.Value ? false : Convert.ToBoolean(dr["IsAssigned"])

                            });
                        }

                        // RecordCount equals the number of rows mapped; for example, five rows
                        // give RecordCount 5 and a five-item list, together with the procedure's
                        // code and message.
                        _dt.RecordCount = dsResult.Tables[0].Rows.Count;
                        _dt.responseMessage = rMessage;
                        _dt.responseCode = rCode;
                        _dt.responseObject = objMenuList;
                    }
                    else
                    {
                        // Zero rows are reported with code "0", the fixed message and a null list.
                        // This is the same shape the catch produces, so this response alone does
                        // not separate an empty result from an error.
                        _dt.RecordCount = 0;
                        _dt.responseMessage = "Record not exists";
                        _dt.responseCode = "0";
                        _dt.responseObject = null;
                    }
                }
                else
                {
                    _dt.RecordCount = 0;
                    _dt.responseMessage = "Record not exists";
                    _dt.responseCode = "0";
                    _dt.responseObject = null;
                }

                return _dt;
            }
            catch (Exception)
            {
                // Here the exception is not captured. Its message is dropped, and the caller sees
                // only the fixed "Record not exists" text.
                new StackTrace();
                _dt.RecordCount = 0;
                _dt.responseMessage = "Record not exists";
                _dt.responseCode = "0";
                _dt.responseObject = null;

                return _dt;
            }
        }

        /// <summary>
        /// Writes menu assignments through usp_AssignMenu for the given access type, school and
        /// category. It sends MenuIDs as one string and CreatedBy as the logged-in user, then maps
        /// any rows the procedure returns back into MenuAssignment objects.
        /// </summary>
        public ResponseMenuAssignment AssignMenu(BO.MenuAssignment menuAssignment)
        {
            ResponseMenuAssignment _response = new ResponseMenuAssignment();
            try
            {
                Hashtable _setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor _cmdexecutor = new CommandExecutor((string)_setting["ConnectionString"], true);

                DataSet dsResult = new DataSet();

                string[] arr = new string[] { "AppAccess" };

                SpParameters _parameters = new SpParameters(RdbmsType.SqlServer);
                _parameters.Add("@appAccessTypeID", DbType.Int32, menuAssignment.AppAccessTypeID, ParameterDirection.Input);
                _parameters.Add("@SchoolId", DbType.Int32, menuAssignment.SchoolId, ParameterDirection.Input);
                _parameters.Add("@CategoryId", DbType.Int32, menuAssignment.CategoryId, ParameterDirection.Input);
                // All menu ids travel in this single string parameter, so one procedure call
                // covers the whole set rather than one call per menu.
                _parameters.Add("@menuid", DbType.String, menuAssignment.MenuIDs, ParameterDirection.Input);
                // CreatedBy is sent with DbType.Int64, while the other ids in this call are sent
                // as Int32.
                _parameters.Add("@loggedinuser", DbType.Int64, menuAssignment.CreatedBy, ParameterDirection.Input);

                _parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                _parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                _cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_AssignMenu", dsResult, arr, _parameters);

                string rCode = Convert.ToString(_parameters.GetOutputParamValue("@rcode"));
                string rMessage = Convert.ToString(_parameters.GetOutputParamValue("@rmessage"));

                List<BO.MenuAssignment> objAssignmenList = new List<BO.MenuAssignment>();

                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // These conversions have no DBNull check. A null in MenuAccessID,
                        // AppAccessTypeID or Priority throws, and the catch reports code "0" with
                        // the exception text. The procedure has already run by then, and this
                        // catch does not undo its database work.
                        objAssignmenList.Add(new BO.MenuAssignment()
                        {
                            MenuAccessID = Convert.ToInt32(dr["MenuAccessID"]),
                            AppAccessTypeID = Convert.ToInt32(dr["AppAccessTypeID"]),
                            MenuIDs = Convert.ToString(dr["MenuIDs"]),
                            Priority = Convert.ToInt32(dr["Priority"])
                        });
                    }
                }

                _response = new ResponseMenuAssignment { responseCode = rCode, responseMessage = rMessage, responseObject = objAssignmenList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                _response = new ResponseMenuAssignment { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }

            return _response;
        }

        /// <summary>
        /// Follows the same flow as AssignMenu but calls usp_AssignTopMenus and also sends
        /// TopMenuIDs, so one call carries both the menu list and the top-menu list along with the
        /// acting user.
        /// </summary>
        public ResponseMenuAssignment AssignMenuAndTopMenuList(BO.MenuAssignment menuAssignment)
        {
            ResponseMenuAssignment _response = new ResponseMenuAssignment();
            try
            {
                Hashtable _setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor _cmdexecutor = new CommandExecutor((string)_setting["ConnectionString"], true);

                DataSet dsResult = new DataSet();

                string[] arr = new string[] { "AppAccess" };

                SpParameters _parameters = new SpParameters(RdbmsType.SqlServer);
                _parameters.Add("@appAccessTypeID", DbType.Int32, menuAssignment.AppAccessTypeID, ParameterDirection.Input);
                _parameters.Add("@SchoolId", DbType.Int32, menuAssignment.SchoolId, ParameterDirection.Input);
                _parameters.Add("@CategoryId", DbType.Int32, menuAssignment.CategoryId, ParameterDirection.Input);
                _parameters.Add("@menuid", DbType.String, menuAssignment.MenuIDs, ParameterDirection.Input);
                // TopMenuIDs goes as one string, in the same way MenuIDs does.
                _parameters.Add("@topmenuid", DbType.String, menuAssignment.TopMenuIDs, ParameterDirection.Input);
                _parameters.Add("@loggedinuser", DbType.Int64, menuAssignment.CreatedBy, ParameterDirection.Input);

                _parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                _parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                _cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_AssignTopMenus", dsResult, arr, _parameters);

                string rCode = Convert.ToString(_parameters.GetOutputParamValue("@rcode"));
                string rMessage = Convert.ToString(_parameters.GetOutputParamValue("@rmessage"));

                List<BO.MenuAssignment> objAssignmenList = new List<BO.MenuAssignment>();

                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // Unguarded mapping as in AssignMenu: one null in a mapped column sends
                        // the call into the catch, and no rows are returned.
                        objAssignmenList.Add(new BO.MenuAssignment()
                        {
                            MenuAccessID = Convert.ToInt32(dr["MenuAccessID"]),
                            AppAccessTypeID = Convert.ToInt32(dr["AppAccessTypeID"]),
                            MenuIDs = Convert.ToString(dr["MenuIDs"]),
                            Priority = Convert.ToInt32(dr["Priority"])
                        });
                    }
                }

                _response = new ResponseMenuAssignment { responseCode = rCode, responseMessage = rMessage, responseObject = objAssignmenList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                _response = new ResponseMenuAssignment { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }

            return _response;
        }

        /// <summary>
        /// Follows GetMenuAccess with the same three inputs, but reads the bracketed procedure
        /// usp_GetAssignMenu2 and also maps an IsTopMenu flag for each menu.
        /// </summary>
        public ResponseMenuAccess GetMenuAccessV2(BO.MenuAccess menuAccess)
        {
            ResponseMenuAccess _response = new ResponseMenuAccess();
            try
            {
                Hashtable _setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor _cmdexecutor = new CommandExecutor((string)_setting["ConnectionString"], true);

                DataSet dsResult = new DataSet();

                string[] arr = new string[] { "AppAccess" };

                SpParameters _parameters = new SpParameters(RdbmsType.SqlServer);
                _parameters.Add("@appAccessTypeID", DbType.Int32, menuAccess.AppAccessTypeID, ParameterDirection.Input);
                _parameters.Add("@SchoolId", DbType.Int32, menuAccess.SchoolId, ParameterDirection.Input);
                _parameters.Add("@CategoryId", DbType.Int32, menuAccess.CategoryId, ParameterDirection.Input);
                _parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                _parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                _cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[usp_GetAssignMenu2]", dsResult, arr, _parameters);

                string rCode = Convert.ToString(_parameters.GetOutputParamValue("@rcode"));
                string rMessage = Convert.ToString(_parameters.GetOutputParamValue("@rmessage"));

                List<BO.MenuAccess> objMenuList = new List<BO.MenuAccess>();

                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // Each column is checked for DBNull; a null IsTopMenu or IsAssigned
                        // becomes false and a null Priority becomes 0.
                        objMenuList.Add(new BO.MenuAccess()
                        {
                            MenuID = dr["MenuID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["MenuID"]),
                            AppAccessTypeID = dr["AppAccessTypeID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["AppAccessTypeID"]),
                            URL = dr["URL"] == DBNull.Value ? "" : Convert.ToString(dr["URL"]),
                            Priority = dr["Priority"] == DBNull.Value ? 0 : Convert.ToInt32(dr["Priority"]),
                            AppAccess = dr["AppAccess"] == DBNull.Value ? "" : Convert.ToString(dr["AppAccess"]),
                            MenuName = dr["MenuName"] == DBNull.Value ? "" : Convert.ToString(dr["MenuName"]),
                            IsAssigned = dr["IsAssigned"] == DBNull.Value ? false : Convert.ToBoolean(dr["IsAssigned"]),
                            IsTopMenu = dr["IsTopMenu"] == DBNull.Value ? false : Convert.ToBoolean(dr["IsTopMenu"])
                        });
                    }
                }

                _response = new ResponseMenuAccess { responseCode = rCode, responseMessage = rMessage, responseObject = objMenuList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                _response = new ResponseMenuAccess { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }

            return _response;
        }

        #region menuaccess
        /// <summary>
        /// Lists the menus for one access type, filtered only by AppAccessTypeID with no school or
        /// category, and includes each menu's active and assigned state.
        /// </summary>
        public ResponseMenuAccess GetAppAccessMenu(BO.MenuAccess menuAccess)
        {
            ResponseMenuAccess _response = new ResponseMenuAccess();
            try
            {
                Hashtable _setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor _cmdexecutor = new CommandExecutor((string)_setting["ConnectionString"], true);

                DataSet dsResult = new DataSet();

                string[] arr = new string[] { "AppAccess" };

                SpParameters _parameters = new SpParameters(RdbmsType.SqlServer);
                _parameters.Add("@appAccessTypeID", DbType.Int32, menuAccess.AppAccessTypeID, ParameterDirection.Input);
                _parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                _parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                _cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_GetAppAccessMenu", dsResult, arr, _parameters);

                string rCode = Convert.ToString(_parameters.GetOutputParamValue("@rcode"));
                string rMessage = Convert.ToString(_parameters.GetOutputParamValue("@rmessage"));

                List<BO.MenuAccess> objMenuList = new List<BO.MenuAccess>();

                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // No column is checked for DBNull, so a single null aborts the mapping
                        // through the catch. ActiveStatus holds the text form of the same IsActive
                        // value; a bit value of true becomes "True" and false becomes "False".
                        objMenuList.Add(new BO.MenuAccess()
                        {
                            MenuID = Convert.ToInt32(dr["MenuID"]),
                            AppAccessTypeID = Convert.ToInt32(dr["AppAccessTypeID"]),
                            URL = Convert.ToString(dr["URL"]),
                            Priority = Convert.ToInt32(dr["Priority"]),
                            AppAccess = Convert.ToString(dr["AppAccess"]),
                            MenuName = Convert.ToString(dr["MenuName"]),
                            IsActive = Convert.ToBoolean(dr["IsActive"]),
                            ActiveStatus = Convert.ToString(dr["IsActive"]),
                            IsAssigned = Convert.ToBoolean(dr["IsAssigned"])
                        });
                    }
                }

                _response = new ResponseMenuAccess { responseCode = rCode, responseMessage = rMessage, responseObject = objMenuList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                _response = new ResponseMenuAccess { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }

            return _response;
        }

        /// <summary>
        /// Runs the same usp_BindAppAccessType call with the same parameters as GetAppAccessType,
        /// but returns the first table as a JSON string instead of a response object.
        /// </summary>
        public string GetAppAccessTypeTest(BO.MenuAccess menuAccess)
        {
            ResponseMenuAccess _response = new ResponseMenuAccess();
            // This holds the return value in both branches. It stays "" unless exactly one table
            // comes back.
            string _stringdt = "";
            try
            {
                Hashtable _setting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor _cmdexecutor = new CommandExecutor((string)_setting["ConnectionString"], true);

                DataSet dsResult = new DataSet();

                string[] arr = new string[] { "AppAccess" };

                SpParameters _parameters = new SpParameters(RdbmsType.SqlServer);
                _parameters.Add("@Action", DbType.String, menuAccess.Action, ParameterDirection.Input);
                _parameters.Add("@AppAccessTypeId", DbType.String, menuAccess.AppAccessTypeID, ParameterDirection.Input);
                _parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                _parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                _cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindAppAccessType", dsResult, arr, _parameters);

                string rCode = Convert.ToString(_parameters.GetOutputParamValue("@rcode"));
                string rMessage = Convert.ToString(_parameters.GetOutputParamValue("@rmessage"));


                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    // Newtonsoft serializes a DataTable as a JSON array with one object per row,
                    // whose property names are the column names. A one-row result therefore gives
                    // an array holding a single object.
                    _stringdt = JsonConvert.SerializeObject(dsResult.Tables[0]);
                }

                ResponseMenuAccess _dt = new ResponseMenuAccess();
                _dt.responseCode = rCode;
                _dt.responseMessage = rMessage;
                _dt.responseObject = objMenuList;

                // The returned value carries neither rCode nor rMessage, so callers get only the
                // table JSON, or an empty string.
                return _stringdt;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseMenuAccess _dt = new ResponseMenuAccess();
                _dt.responseCode = "0";
                _dt.responseMessage = ex.Message;
                _dt.responseObject = null;
                // Errors are reported only as the empty string. The exception message goes into a
                // local object that is never returned, so the caller does not see it.
                return _stringdt;
            }
        }
        #endregion
    }
}
