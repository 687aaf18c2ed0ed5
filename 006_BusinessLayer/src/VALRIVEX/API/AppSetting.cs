/*
 * Reads and writes app-level settings and per-version update descriptions by calling two SQL
 * Server stored procedures through the dal CommandExecutor. Both methods take the same path. They
 * get the connection string from the application-wide "Setting" Hashtable, build an SpParameters
 * set whose inputs depend on the Action string, and run the procedure into a DataSet. They then
 * map the first result table into AppSettingBO objects inside a ResponseAppSettingBO that carries
 * the procedure's @Rcode and @Rmessage outputs. Any exception, including a null Action or a
 * missing setting, becomes a response with code "0" and the exception message instead of being
 * rethrown.
 */
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Web.Hosting;
using EIAPPBO = BusinessLayer.VALRIVEX.BO;
using System.Configuration;
using BusinessLayer.CommonClass;

namespace BusinessLayer.VALRIVEX.API
{
    public class AppSetting
    {
        private static AppSetting objAppSetting;
        /// <summary>
        /// Creates one AppSetting on first read and returns that same object afterwards. The
        /// methods below work only on locals, so each call is independent of earlier calls through
        /// this instance.
        /// </summary>
        public static AppSetting _getInstance
        {
            get
            {
                if (objAppSetting == null)
                {
                    objAppSetting = new AppSetting();
                }
                return objAppSetting;
            }
        }
        public List<EIAPPBO.AppSettingBO> objAppSettingList { get; set; }
        public EIAPPBO.ResponseAppSettingBO SaveGetAppSetting(EIAPPBO.AppSettingBO objAppSettingBO)
        {
            EIAPPBO.ResponseAppSettingBO objResponse = null;
            try
            {
                Hashtable htblSection = new Hashtable();
                // This needs a live request, because HttpContext.Current is null outside one. The
                // Hashtable must also be stored under "Setting" with a "ConnectionString" key. If
                // either is missing the line throws and the catch returns code "0".
                htblSection = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objcommand = new CommandExecutor(htblSection["ConnectionString"].ToString(), true);
                DataSet dsData = new DataSet();

                // This name is only passed to ExecuteDataSet; the rows are later read by index
                // through Tables[0], not by this name.
                string[] tables = { "AppSettingList" };
                SpParameters objsqlParam = new SpParameters(RdbmsType.SqlServer);
                // ToLower makes the match case-insensitive, so "Save" and "SAVE" also take this
                // branch. A null Action throws here and ends in the catch.
                if (objAppSettingBO.Action.ToLower() == "save")
                {
                    objsqlParam.Add("@AppName", DbType.String, objAppSettingBO.AppName, ParameterDirection.Input);
                    objsqlParam.Add("@AppSenderId", DbType.String, objAppSettingBO.AppSenderId, ParameterDirection.Input);
                    objsqlParam.Add("@AppSenderAuthKey", DbType.String, objAppSettingBO.AppSenderAuthKey, ParameterDirection.Input);
                    objsqlParam.Add("@AppVersion", DbType.String, objAppSettingBO.AppVersion, ParameterDirection.Input);
                    objsqlParam.Add("@PlayStoreURL", DbType.String, objAppSettingBO.PlayStoreURL, ParameterDirection.Input);
                }
                else
                {
                    // Every action other than save still declares all five parameters, as DBNull,
                    // so the procedure always receives the same parameter list.
                    objsqlParam.Add("@AppName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@AppSenderId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@AppSenderAuthKey", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@AppVersion", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@PlayStoreURL", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                
                objsqlParam.Add("@Action", DbType.String, objAppSettingBO.Action, ParameterDirection.Input);
                objsqlParam.Add("@CreatedBy", DbType.Int32, objAppSettingBO.CreatedBy, ParameterDirection.Input);
                // The caller's address comes from CommonMethods.GetIPAddress, not from the BO.
                objsqlParam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The output parameters start with placeholder values; their real values are read
                // back by name after the procedure runs.
                objsqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objsqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objcommand.ExecuteDataSet(CommandType.StoredProcedure, "SaveGetAppSetting", dsData, tables, objsqlParam);

                // Convert.ToString turns the Int16 code into text. For example, an output of 1
                // becomes "1", which is comparable with the string "0" used for local failures.
                string rcode = Convert.ToString(objsqlParam.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objsqlParam.GetOutputParamValue("@Rmessage"));
                var objAppSettingList = new List<EIAPPBO.AppSettingBO>();

                if (dsData != null)
                {
                    // If the procedure returns no result set, the DataSet has zero tables and the
                    // method returns the fixed "No record exist" response. If it returns an empty
                    // table, the result is RecordCount 0 with the procedure's own code and
                    // message.
                    if (dsData.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull Id, which stops the whole mapping
                            // and reports the exception message. All other columns, IsActive
                            // included, are kept as strings.
                            objAppSettingList.Add(new EIAPPBO.AppSettingBO()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                AppName = Convert.ToString(dr["AppName"]),
                                AppSenderId = Convert.ToString(dr["AppSenderId"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                AppSenderAuthKey = Convert.ToString(dr["AppSenderAuthKey"]),
                                AppVersion = Convert.ToString(dr["AppVersion"]),
                                PlayStoreURL = Convert.ToString(dr["PlayStoreURL"]),
                                NormalUpdate = Convert.ToString(dr["NormalUpdate"]),
                                NormalUpdateCode = Convert.ToString(dr["NormalUpdateCode"]),
                                WebLink = Convert.ToString(dr["WebLink"]),
                                
                            });
                        }

                        objResponse = new EIAPPBO.ResponseAppSettingBO();
                        // RecordCount always equals the number of mapped rows, because every row
                        // of the first table is added.
                        objResponse.RecordCount = dsData.Tables[0].Rows.Count;
                        objResponse.responseCode = rcode;
                        objResponse.responseMessage = rmessage;
                        objResponse.responseObject = objAppSettingList;
                    }
                    else
                    {
                        // On this branch the procedure's @Rcode and @Rmessage are set aside and
                        // replaced by fixed values. RecordCount is left at its default.
                        objResponse = new EIAPPBO.ResponseAppSettingBO();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                }
            }
            catch (Exception ex)
            {
                var stack = new StackTrace();
                // Any response built before the failure is discarded, and RecordCount is not set.
                objResponse = new EIAPPBO.ResponseAppSettingBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
            }
            return objResponse;
        }

        public EIAPPBO.ResponseAppSettingBO SaveGetNewAppUpdateDescription(EIAPPBO.AppSettingBO objAppSettingBO)
        {
            EIAPPBO.ResponseAppSettingBO objResponse = null;
            try
            {
                Hashtable htblSection = new Hashtable();
                htblSection = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objcommand = new CommandExecutor(htblSection["ConnectionString"].ToString(), true);
                DataSet dsData = new DataSet();

                string[] tables = { "AppSettingList" };
                SpParameters objsqlParam = new SpParameters(RdbmsType.SqlServer);
                // As above, the match is case-insensitive, and a null Action throws into the
                // catch.
                if (objAppSettingBO.Action.ToLower() == "save")
                {
                    objsqlParam.Add("@AppUpdateDescription", DbType.String, objAppSettingBO.AppUpdateDescription, ParameterDirection.Input);
                    objsqlParam.Add("@AppSettingId", DbType.Int32, objAppSettingBO.AppSettingId, ParameterDirection.Input);
                    objsqlParam.Add("@AppVersion", DbType.String, objAppSettingBO.AppVersion, ParameterDirection.Input);
                    objsqlParam.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@ReleaseDate", DbType.String, objAppSettingBO.ReleaseDate, ParameterDirection.Input);
                }
                else if (objAppSettingBO.Action.ToLower() == "update")
                {
                    objsqlParam.Add("@AppUpdateDescription", DbType.String, objAppSettingBO.AppUpdateDescription, ParameterDirection.Input);
                    objsqlParam.Add("@AppSettingId", DbType.Int32, objAppSettingBO.AppSettingId, ParameterDirection.Input);
                    objsqlParam.Add("@AppVersion", DbType.String, objAppSettingBO.AppVersion, ParameterDirection.Input);
                    objsqlParam.Add("@Id", DbType.Int32, objAppSettingBO.Id, ParameterDirection.Input);
                    objsqlParam.Add("@ReleaseDate", DbType.String, objAppSettingBO.ReleaseDate, ParameterDirection.Input);
                }
                else
                {
                    objsqlParam.Add("@AppUpdateDescription", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // For any other action, the BO's Id is sent as both @AppSettingId and @Id. For
                    // example, Action "get" with Id 7 passes 7 to each, and the BO's AppSettingId
                    // is ignored.
                    objsqlParam.Add("@AppSettingId", DbType.Int32, objAppSettingBO.Id, ParameterDirection.Input);
                    objsqlParam.Add("@AppVersion", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@ReleaseDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objsqlParam.Add("@Id", DbType.Int32, objAppSettingBO.Id, ParameterDirection.Input);
                }
                objsqlParam.Add("@Action", DbType.String, objAppSettingBO.Action, ParameterDirection.Input);
                objsqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objsqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objcommand.ExecuteDataSet(CommandType.StoredProcedure, "SaveGetAppUpdateDescription", dsData, tables, objsqlParam);

                string rcode = Convert.ToString(objsqlParam.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objsqlParam.GetOutputParamValue("@Rmessage"));
                var objAppSettingList = new List<EIAPPBO.AppSettingBO>();

                if (dsData != null)
                {
                    if (dsData.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            // These rows also carry AppSettingId, UploadDate and ReleaseDate, and
                            // the two dates are kept as strings. A DBNull in Id or AppSettingId
                            // makes Convert.ToInt32 throw and the call fail with code "0".
                            objAppSettingList.Add(new EIAPPBO.AppSettingBO()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                AppSettingId = Convert.ToInt32(dr["AppSettingId"]),
                                AppName = Convert.ToString(dr["AppName"]),
                                AppUpdateDescription = Convert.ToString(dr["AppUpdateDescription"]),
                                AppVersion = Convert.ToString(dr["AppVersion"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ReleaseDate = Convert.ToString(dr["ReleaseDate"])
                            });
                        }

                        objResponse = new EIAPPBO.ResponseAppSettingBO();
                        objResponse.RecordCount = dsData.Tables[0].Rows.Count;
                        objResponse.responseCode = rcode;
                        objResponse.responseMessage = rmessage;
                        objResponse.responseObject = objAppSettingList;
                    }
                    else
                    {
                        objResponse = new EIAPPBO.ResponseAppSettingBO();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                }
            }
            catch (Exception ex)
            {
                var stack = new StackTrace();
                objResponse = new EIAPPBO.ResponseAppSettingBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
            }
            return objResponse;
        }
    }
}
