/*
 * Looks up stored login details for a device id and access id through the
 * dbo.sp_GetAutoLoginDetails stored procedure and returns them as AutoLoginBO rows. The list from
 * the latest call that found rows is also kept in objGetTerminalList on the instance that
 * _getInstance hands to every caller.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.NetworkInformation;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class AutoLogin
    {
        private static AutoLogin autoLogin;
        public static AutoLogin _getInstance
        {
            get
            {
                if (autoLogin == null)
                {
                    autoLogin = new AutoLogin();
                }
                return autoLogin;
            }
        }
        public List<AutoLoginBO> objGetTerminalList { get; set; }
        public ResponseGetAutoLoginListBO GetAutoLoginDetailsByDeviceId(AutoLoginBO objAutoLoginBO)
        {
            // The response is created before the try, so every path, including the catch, returns
            // a non-null response.
            ResponseGetAutoLoginListBO objResponse = new ResponseGetAutoLoginListBO();
            try
            {
                DataSet dsData= new DataSet();
                Hashtable htblSection = new Hashtable();
                htblSection = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objcommand = new CommandExecutor(htblSection["ConnectionString"].ToString(), true);
                // This name is only passed to ExecuteDataSet; the rows are read back by index
                // through Tables[0].
                string[] tables = { "RALVINEX.NotificationSetting.DeviceType" };
                SpParameters objsqlParam = new SpParameters(RdbmsType.SqlServer);
                objsqlParam.Add("@DeviceId", DbType.String, objAutoLoginBO.DeviceId, ParameterDirection.Input);
                objsqlParam.Add("@AccessId", DbType.String, objAutoLoginBO.AccessId, ParameterDirection.Input);
                objsqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objsqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objcommand.ExecuteDataSet(CommandType.StoredProcedure, "dbo.sp_GetAutoLoginDetails", dsData, tables, objsqlParam);
                List<AutoLoginBO> lstTerminal = new List<AutoLoginBO>();
                string rcode = Convert.ToString(objsqlParam.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objsqlParam.GetOutputParamValue("@Rmessage"));
                if (dsData != null)
                {
                    // If the procedure returns no result set, indexing Tables[0] throws and the
                    // catch reports the exception message. An empty table gives the "No Record
                    // exist" response with code "0", and the procedure's outputs go unused.
                    if (dsData.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            lstTerminal.Add(new AutoLoginBO()
                            {
                                DeviceId = Convert.ToString(dr["DeviceId"]),
                                AccessId = Convert.ToString(dr["AccessId"]),
                                CompanyCode = Convert.ToString(dr["CompanyCode"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                Password = Convert.ToString(dr["Password"]),
                            });
                        }
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = dsData.Tables[0].Rows.Count;
                        // The instance-wide list is replaced only when rows are found. The empty
                        // and failure paths leave the previous list in place, so a reader of
                        // objGetTerminalList may see rows from an earlier device.
                        objGetTerminalList = lstTerminal;
                        objResponse.responseObject = lstTerminal;
                        objResponse.responseMessage = rmessage;
                    }
                    else
                    {
                        objResponse.responseMessage = "No Record exist";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
                
            }catch(Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
