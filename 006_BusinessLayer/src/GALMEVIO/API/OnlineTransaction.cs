/*
 * Records one online payment result by passing every field of an OnlineTransactionBO, plus the
 * caller's IP address, to the AddOnlineTransaction stored procedure as input parameters. The
 * procedure's @Rcode and @Rmessage outputs are copied into a fresh ResponseOnlineTransactionBO
 * whose responseObject is always null, and no rows are read back. Connection settings come from
 * the application-level "Setting" hashtable of the current ASP.NET request. Any exception inside
 * the call is returned as code "0" with the exception message instead of being thrown.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;
namespace BusinessLayer.GALMEVIO.API
{
    public class OnlineTransaction
    {
        /// <summary>
        /// Lazily created on the first read of _getInstance. The class has no instance fields, so
        /// every call works only with its own locals.
        /// </summary>
        private static OnlineTransaction objAppSetting;

        public static OnlineTransaction _getInstance
        {
            get
            {
                if (OnlineTransaction.objAppSetting == null)
                {
                    OnlineTransaction.objAppSetting = new OnlineTransaction();
                }
                return OnlineTransaction.objAppSetting;
            }
        }

        /// <summary>
        /// Every path assigns a new response before returning, so the method never returns null
        /// even though objResponse starts as null.
        /// </summary>
        public ResponseOnlineTransactionBO SaveOnlineTransaction(OnlineTransactionBO objOnlineTransactionBO)
        {
            ResponseOnlineTransactionBO objResponse = null;
            try
            {
                Hashtable htbolSetting = new Hashtable();
                // Read on every call rather than cached. HttpContext.Current exists only inside a
                // request, so a call from anywhere else fails into the catch.
                htbolSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor cmd = new dal.CommandExecutor((string)htbolSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                // Each parameter name matches the BO field it carries, so adding a column to the
                // procedure means adding a line here with the same name and a matching DbType.
                spParam.Add("@Action", DbType.String, objOnlineTransactionBO.Action, ParameterDirection.Input);
                spParam.Add("@StudentId", DbType.String, objOnlineTransactionBO.StudentId, ParameterDirection.Input);
                // Amount is the only value sent as a number. Everything else, including
                // discount_value, mer_amount and trans_date below, is sent as text, so this method
                // does no numeric or date parsing of them.
                spParam.Add("@Amount", DbType.Double, objOnlineTransactionBO.Amount, ParameterDirection.Input);
                spParam.Add("@RecieptNo", DbType.String, objOnlineTransactionBO.RecieptNo, ParameterDirection.Input);
                spParam.Add("@ChalanNo", DbType.String, objOnlineTransactionBO.ChalanNo, ParameterDirection.Input);
                spParam.Add("@tracking_id", DbType.String, objOnlineTransactionBO.tracking_id, ParameterDirection.Input);
                spParam.Add("@bank_ref_no", DbType.String, objOnlineTransactionBO.bank_ref_no, ParameterDirection.Input);
                spParam.Add("@order_status", DbType.String, objOnlineTransactionBO.order_status, ParameterDirection.Input);
                spParam.Add("@failure_message", DbType.String, objOnlineTransactionBO.failure_message, ParameterDirection.Input);
                spParam.Add("@payment_mode", DbType.String, objOnlineTransactionBO.payment_mode, ParameterDirection.Input);
                spParam.Add("@card_name", DbType.String, objOnlineTransactionBO.card_name, ParameterDirection.Input);
                spParam.Add("@status_code", DbType.String, objOnlineTransactionBO.status_code, ParameterDirection.Input);
                spParam.Add("@status_message", DbType.String, objOnlineTransactionBO.status_message, ParameterDirection.Input);
                spParam.Add("@currency", DbType.String, objOnlineTransactionBO.currency, ParameterDirection.Input);
                spParam.Add("@billing_name", DbType.String, objOnlineTransactionBO.billing_name, ParameterDirection.Input);
                spParam.Add("@billing_address", DbType.String, objOnlineTransactionBO.billing_address, ParameterDirection.Input);
                spParam.Add("@billing_city", DbType.String, objOnlineTransactionBO.billing_city, ParameterDirection.Input);
                spParam.Add("@billing_state", DbType.String, objOnlineTransactionBO.billing_state, ParameterDirection.Input);
                spParam.Add("@billing_zip", DbType.String, objOnlineTransactionBO.billing_zip, ParameterDirection.Input);
                spParam.Add("@billing_country", DbType.String, objOnlineTransactionBO.billing_country, ParameterDirection.Input);
                spParam.Add("@billing_tel", DbType.String, objOnlineTransactionBO.billing_tel, ParameterDirection.Input);
                spParam.Add("@billing_email", DbType.String, objOnlineTransactionBO.billing_email, ParameterDirection.Input);
                spParam.Add("@delivery_name", DbType.String, objOnlineTransactionBO.delivery_name, ParameterDirection.Input);
                spParam.Add("@delivery_address", DbType.String, objOnlineTransactionBO.delivery_address, ParameterDirection.Input);
                spParam.Add("@delivery_city", DbType.String, objOnlineTransactionBO.delivery_city, ParameterDirection.Input);
                spParam.Add("@delivery_state", DbType.String, objOnlineTransactionBO.delivery_state, ParameterDirection.Input);
                spParam.Add("@delivery_zip", DbType.String, objOnlineTransactionBO.delivery_zip, ParameterDirection.Input);
                spParam.Add("@delivery_country", DbType.String, objOnlineTransactionBO.delivery_country, ParameterDirection.Input);
                spParam.Add("@delivery_tel", DbType.String, objOnlineTransactionBO.delivery_tel, ParameterDirection.Input);
                spParam.Add("@merchant_param1", DbType.String, objOnlineTransactionBO.merchant_param1, ParameterDirection.Input);
                spParam.Add("@merchant_param2", DbType.String, objOnlineTransactionBO.merchant_param2, ParameterDirection.Input);
                spParam.Add("@merchant_param3", DbType.String, objOnlineTransactionBO.merchant_param3, ParameterDirection.Input);
                spParam.Add("@merchant_param4", DbType.String, objOnlineTransactionBO.merchant_param4, ParameterDirection.Input);
                spParam.Add("@merchant_param5", DbType.String, objOnlineTransactionBO.merchant_param5, ParameterDirection.Input);
                spParam.Add("@vault", DbType.String, objOnlineTransactionBO.vault, ParameterDirection.Input);
                spParam.Add("@offer_type", DbType.String, objOnlineTransactionBO.offer_type, ParameterDirection.Input);
                spParam.Add("@offer_code", DbType.String, objOnlineTransactionBO.offer_code, ParameterDirection.Input);
                spParam.Add("@discount_value", DbType.String, objOnlineTransactionBO.discount_value, ParameterDirection.Input);
                spParam.Add("@mer_amount", DbType.String, objOnlineTransactionBO.mer_amount, ParameterDirection.Input);
                spParam.Add("@eci_value", DbType.String, objOnlineTransactionBO.eci_value, ParameterDirection.Input);
                spParam.Add("@retry", DbType.String, objOnlineTransactionBO.retry, ParameterDirection.Input);
                spParam.Add("@response_code", DbType.String, objOnlineTransactionBO.response_code, ParameterDirection.Input);
                spParam.Add("@billing_notes", DbType.String, objOnlineTransactionBO.billing_notes, ParameterDirection.Input);
                spParam.Add("@trans_date", DbType.String, objOnlineTransactionBO.trans_date, ParameterDirection.Input);
                spParam.Add("@bin_country", DbType.String, objOnlineTransactionBO.bin_country, ParameterDirection.Input);
                // The IP address does not come from the BO but from CommonMethods.GetIPAddress()
                // at the time of the call.
                spParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Both outputs start at 0 and an empty string, and their values are read only
                // after the procedure has run.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // No result set is read: the two output parameters are the only data taken back
                // from this call.
                int result = cmd.ExecuteDBQuery(CommandType.StoredProcedure, "AddOnlineTransaction", spParam);

                string resCode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string resMessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                // Success is not judged here. Whatever code the procedure returns is passed on as
                // it is, and the caller must inspect responseCode.
                objResponse = new ResponseOnlineTransactionBO();
                objResponse.responseCode = resCode;
                objResponse.responseMessage = resMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // The error path builds its own response and returns at once, with code "0" and
                // the exception text as the message.
                objResponse = new ResponseOnlineTransactionBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

    }
}
