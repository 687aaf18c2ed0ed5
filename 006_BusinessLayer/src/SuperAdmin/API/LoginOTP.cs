/*
 * Reads and updates per-branch login OTP settings through the
 * SuperAdmin.SaveUpdateGetLoginOTPDetails stored procedure. A lazily created shared instance
 * exposes one method. It lowers the Action text, decides which of the nine inputs carry caller
 * values, runs the procedure and reads @Rcode and @Rmessage. Each row of the first result table
 * becomes a LoginOTPBO in a ResponseLoginOTPBO, and any exception becomes a response with code "0"
 * and the exception's message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using dal;
using System.Data;
using System.Data.SqlClient;
using BusinessLayer.SuperAdmin.BO;
using BusinessLayer.CommonClass;

namespace BusinessLayer.SuperAdmin.API
{
    public class LoginOTP
    {
        /// <summary>
        /// Created on the first read of _getInstance and reused afterwards, so every caller shares
        /// this object and its objLoginOTPBOList property.
        /// </summary>
        private static LoginOTP login;
        public static LoginOTP _getInstance
        {
            get
            {
                if (login == null)
                {
                    login = new LoginOTP();
                }

                return login;
            }
        }
        /// <summary>
        /// Replaced by each call that reaches the mapping step, so it reflects only the latest such
        /// call on the shared instance.
        /// </summary>
        public List<LoginOTPBO> objLoginOTPBOList { set; get; }
        public ResponseLoginOTPBO SaveUpdateGetLoginOTPDetails(LoginOTPBO objLoginOTPBO)
        {
            ResponseLoginOTPBO objResponse = new ResponseLoginOTPBO();

            try
            {
                Hashtable ht = new Hashtable();
                // Needs the "Setting" Hashtable in ASP.NET application state. Without a current
                // HttpContext this throws, and the catch block returns code "0".
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                // Name given to the first result table; the mapping below still reads Tables[0] by
                // index.
                string[] strArrTables = { "BranchMaster" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);

                oSpParameters.Add("@Action", DbType.String, objLoginOTPBO.Action, ParameterDirection.Input);

                // Action is lowered before each comparison, so "Update" and "update" both match. A
                // null Action throws here and lands in the catch block. An Action matching none of
                // the three branches sends only @Action and the two output parameters.
                if (objLoginOTPBO.Action.ToLower() == "update")
                {
                    oSpParameters.Add("@SchoolId", DbType.Int32, objLoginOTPBO.SchoolId, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objLoginOTPBO.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@IsLoginOtpSent", DbType.Int32, objLoginOTPBO.IsLoginOtpSent, ParameterDirection.Input);
                    oSpParameters.Add("@OTPValidTime", DbType.Int32, objLoginOTPBO.OTPValidTime, ParameterDirection.Input);
                    oSpParameters.Add("@OTPMobileCategory", DbType.String, objLoginOTPBO.OTPMobileCategory, ParameterDirection.Input);
                    oSpParameters.Add("@OTPMobileNo", DbType.String, objLoginOTPBO.OTPMobileNo, ParameterDirection.Input);
                    oSpParameters.Add("@OTPMobileShow", DbType.Int32, objLoginOTPBO.OTPMobileShow, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.String, objLoginOTPBO.CreatedBy, ParameterDirection.Input);
                    // Only update passes the client IP address; get and changestatus send null for
                    // @IPAddress.
                    oSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objLoginOTPBO.Action.ToLower() == "get")
                {
                    // get supplies only SchoolId and leaves BranchId and the settings null.
                    oSpParameters.Add("@SchoolId", DbType.Int32, objLoginOTPBO.SchoolId, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IsLoginOtpSent", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@OTPValidTime", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@OTPMobileCategory", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@OTPMobileNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@OTPMobileShow", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objLoginOTPBO.Action.ToLower()=="changestatus")
                {
                    // changestatus names a branch by SchoolId and BranchId and records CreatedBy,
                    // but passes no new setting values, so what changes is left to the procedure.
                    oSpParameters.Add("@SchoolId", DbType.Int32, objLoginOTPBO.SchoolId, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objLoginOTPBO.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@IsLoginOtpSent", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@OTPValidTime", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@OTPMobileCategory", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@OTPMobileNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@OTPMobileShow", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.String, objLoginOTPBO.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SaveUpdateGetLoginOTPDetails", dsResult, strArrTables, oSpParameters);
                // Output values are only available after ExecuteDataSet has run, so they are read
                // here and not before.
                string strResponseCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                List<LoginOTPBO> lstLoginOTPBO = new List<LoginOTPBO>();
                objLoginOTPBOList = lstLoginOTPBO;

                if (dsResult != null)
                {
                    // With zero rows the procedure's own code and message are still returned, so
                    // an update or changestatus that returns no rows reports its outcome.
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on DBNull. A NULL in any integer column, such
                            // as OTPValidTime or IsActive, therefore fails the whole call with
                            // code "0" instead of skipping the row.
                            lstLoginOTPBO.Add(new LoginOTPBO
                            {
                               SchoolId = Convert.ToInt32(dr["SchoolId"]),
                               SchoolName = Convert.ToString(dr["SchoolName"]),
                               BranchId = Convert.ToInt32(dr["BranchId"]),
                               BranchName = Convert.ToString(dr["BranchName"]),
                               IsLoginOtpSent = Convert.ToInt32(dr["IsLoginOtpSent"]),
                               OTPValidTime = Convert.ToInt32(dr["OTPValidTime"]),
                               OTPMobileCategory = Convert.ToString(dr["OTPMobileCategory"]),
                               OTPMobileNo = Convert.ToString(dr["OTPMobileNo"]),
                               OTPMobileShow = Convert.ToInt32(dr["OTPMobileShow"]),
                               IsActive = Convert.ToInt32(dr["IsActive"]),
                            });

                            // These are set again on every row, always to the same list and
                            // values. For example, 4 rows end with a 4-item list and RecordCount
                            // 4.
                            objResponse.responseObject = lstLoginOTPBO;
                            objResponse.responseCode = strResponseCode;
                            objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                            objResponse.responseMessage = strResponseMessage;
                        }
                    }
                    else
                    {
                        objResponse.responseMessage = strResponseMessage;
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = strResponseCode;
                    }
                }
                else
                {
                    // In this case the code is forced to "0" instead of taking the procedure's
                    // @Rcode, while its message is kept.
                    objResponse.responseMessage = strResponseMessage;
                    objResponse.RecordCount = 0;
                    objResponse.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Database, cast and missing-table errors all end here, and the exception text is
                // returned as the message.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.RecordCount = 0;
            }
            return objResponse;
        }
    }
}
