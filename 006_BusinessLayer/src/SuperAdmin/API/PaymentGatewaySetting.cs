/*
 * Looks up the online payment gateway URL settings for a branch through one stored procedure and
 * returns them as a list inside a response object. When rows come back, the procedure's code and
 * message are passed through. When none do, the code is forced to "0" with a fixed message.
 * Exceptions give code "0", the exception text and a null list, whereas the other paths return a
 * list that may be empty.
 */
using System;
using System.Collections;
using System.Web;
using dal;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using BusinessLayer.SuperAdmin.BO;

namespace BusinessLayer.SuperAdmin.API
{
    public class PaymentGatewaySetting
    {
        #region Singleton

        static PaymentGatewaySetting paymentGatewaySetting;
        /// <summary>
        /// Lazily created shared instance with no locking; each call builds its own result list
        /// and does not share it between callers.
        /// </summary>
        public static PaymentGatewaySetting _getInstance
        {
            get
            {
                if (paymentGatewaySetting == null)
                {
                    paymentGatewaySetting = new PaymentGatewaySetting();
                }
                return paymentGatewaySetting;
            }

        }

        #endregion 


        /// <summary>
        /// The method neither reads nor writes this property; it declares a local list of the same
        /// name.
        /// </summary>
        private List<PaymentGatewaySettingBO> objPGS { get; set; }

        public ResponsePaymentGatewaySettingBO GetPaymentGatewayURLByBranchId(PaymentGatewaySettingBO objPaymentGatewaySettingBO)
        {
            try
            {
                Hashtable HTBO = new Hashtable();
 
                Hashtable hdn = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(hdn["ConnectionString"]), true);

                DataSet ds = new System.Data.DataSet();
                string[] strMasterTables = { "URLMaster" };

                SpParameters _objSPParams = new SpParameters(RdbmsType.SqlServer);
                _objSPParams.Add("@BranchId", DbType.Int32, objPaymentGatewaySettingBO.BranchId, ParameterDirection.Input);
                _objSPParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _objSPParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SuperAdmin.GetOnlinePaymentgatewayURLSettingByBranchId", ds, strMasterTables, _objSPParams);
              
                // These are overwritten below only when no rows come back. Otherwise the
                // procedure's own code and message reach the caller unchanged, whatever the code
                // is.
                string strRecResult = Convert.ToString(_objSPParams.GetOutputParamValue("@Rcode"));
                string strRecResultMessage = Convert.ToString(_objSPParams.GetOutputParamValue("@Rmessage"));

                List<PaymentGatewaySettingBO> objPGS = new List<PaymentGatewaySettingBO>();
                if (ds != null)
                {
                    // Checks the table count before indexing, so a DataSet with no table falls to
                    // the else branch instead of throwing.
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 on a DBNull BranchId throws and sends the call to
                            // the catch, discarding rows already read; URL and SlipVisible turn
                            // DBNull into empty strings.
                            objPGS.Add(new PaymentGatewaySettingBO() 
                            { 
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                URL = Convert.ToString(dr["URL"]),
                                SlipVisible = Convert.ToString(dr["SlipVisible"]),
                            });
                        }
                    }
                    else
                    {
                        strRecResult = "0";
                        strRecResultMessage = "Payment gateway not implement for app please contact to development team.";
                    }
                }
                else
                {
                    strRecResult = "0";
                    strRecResultMessage = "Something bed happend while connecting database !";
                }
                // responseObject is the local list, empty when no row was found.
                return new ResponsePaymentGatewaySettingBO()
                {
                    responseCode = strRecResult,
                    responseMessage = strRecResultMessage,
                    responseObject = objPGS
                };
            }
            catch (Exception ex)
            {
                StackTrace str = new StackTrace();
                // responseObject is null here, so callers must tell this case apart from the empty
                // list of the no-rows path.
                return new ResponsePaymentGatewaySettingBO()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }

        }
    }
}
