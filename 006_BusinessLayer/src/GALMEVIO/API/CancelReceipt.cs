/*
 * Cancels fee receipts and challans and deletes a student's fee records by receipt number, each
 * through one SQL Server stored procedure. All three methods follow the same path. Each reads the
 * connection string from the application-wide "Setting" hashtable, fills an SpParameters list with
 * the request values, the caller's IP address and two output parameters, and runs the procedure
 * through CommandExecutor. It then copies @Rcode and @Rmessage into a ResponseCancelReceiptBO.
 * Callers reach the methods through the shared _getInstance object, and nothing is carried from
 * one call to the next. Any exception becomes a response with code "0" and the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Data;
using System.Net;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class CancelReceipt
    {
        #region "Create Object of Class"
        /// <summary>
        /// The single instance handed out by _getInstance; the class declares no instance fields,
        /// so sharing it between callers shares no data.
        /// </summary>
        private static CancelReceipt objectCancelReceipt = null;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static CancelReceipt _getInstance
        {
            get
            {
                if (objectCancelReceipt == null)
                {
                    objectCancelReceipt = new CancelReceipt();
                }
                return objectCancelReceipt;
            }
        }
        #endregion

        #region Method to Assign Cancel Receipt
        /// <summary>
        /// Method to Cancel a Fee Receipt
        /// </summary>
        /// <param name="objCancelReceiptBO">CancelReceiptBO</param>
        /// <returns>ResponseCancelReceiptBO</returns>
        public ResponseCancelReceiptBO AssignCancelReceipt(CancelReceiptBO objCancelReceiptBO)
        {
            ResponseCancelReceiptBO objResponse = new ResponseCancelReceiptBO();
            try
            {
                DataSet objDataSet = new DataSet();
                // Needs HttpContext.Current, so this only works inside a web request; outside one,
                // or when "Setting" has no "ConnectionString" entry, an exception is raised and
                // the catch returns code "0" with its message.
                Hashtable htClientSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htClientSetting["ConnectionString"];
                DataTable DtAssignedRoleList = new DataTable();
                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionString, true);
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objCancelReceiptBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ReceiptNo", DbType.Int32, objCancelReceiptBO.ReceiptNo, ParameterDirection.Input);
                spParameters.Add("@CancelRemarks", DbType.String, objCancelReceiptBO.CancelRemarks, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objCancelReceiptBO.CreatedBy, ParameterDirection.Input);
                // The IP address comes from the current request through CommonMethods, not from
                // the business object, so callers cannot supply their own.
                spParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rmessage and @Rcode are declared as outputs with starting values "" and 0;
                // their final values are read back only after ExecuteDBQuery returns.
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                int dsOutputDataSet = cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.CancelReceipt", spParameters);

                // @Rcode is a 16-bit integer in the database and is turned into text here, so a
                // code of 1 reaches the caller as "1"; a null output value becomes "".
                string strResponseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = strResponseCode;
                objResponse.responseMessage = strResponseMessage;
                // Cancelling returns no data, only the code and message from the procedure.
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // A procedure that itself returns code 0 and an exception give the same
                // responseCode, so only responseMessage tells the two apart.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        
        /// <summary>
        /// Cancels a challan the same way AssignCancelReceipt cancels a receipt, but identifies it
        /// by ChallanNo sent as a string rather than an integer receipt number, and calls
        /// Fee.CancelChallan.
        /// </summary>
        public ResponseCancelReceiptBO AssignCancelChallan(CancelReceiptBO objCancelReceiptBO)
        {
            ResponseCancelReceiptBO objResponse = new ResponseCancelReceiptBO();
            try
            {
                DataSet objDataSet = new DataSet();
                Hashtable htClientSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htClientSetting["ConnectionString"];
                DataTable DtAssignedRoleList = new DataTable();
                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionString, true);
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objCancelReceiptBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ChallanNo", DbType.String, objCancelReceiptBO.ChallanNo, ParameterDirection.Input);
                spParameters.Add("@CancelRemarks", DbType.String, objCancelReceiptBO.CancelRemarks, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objCancelReceiptBO.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Same flow as the receipt cancel: the response is built only from the @Rcode and
                // @Rmessage the procedure sets.
                int dsOutputDataSet = cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.CancelChallan", spParameters);

                string strResponseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = strResponseCode;
                objResponse.responseMessage = strResponseMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Deletes the fee records tied to one receipt for one student through
        /// Fee.DeletedStudentFeeByReceiptNo. Unlike the cancel methods it sends StudentId and
        /// records DeletedBy and the deleting IP address instead of remarks and CreatedBy.
        /// </summary>
        public ResponseCancelReceiptBO deleteStudentFeeWithReceiptNo(CancelReceiptBO objCancelReceiptBO)
        {
            ResponseCancelReceiptBO objResponse = new ResponseCancelReceiptBO();
            try
            {
                DataSet objDataSet = new DataSet();
                Hashtable htClientSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htClientSetting["ConnectionString"];
                DataTable DtAssignedRoleList = new DataTable();
                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionString, true);
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objCancelReceiptBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ReceiptNo", DbType.Int32, objCancelReceiptBO.ReceiptNo, ParameterDirection.Input);
                spParameters.Add("@StudentId", DbType.Int32, objCancelReceiptBO.StudentId, ParameterDirection.Input);
                spParameters.Add("@DeletedBy", DbType.Int32, objCancelReceiptBO.DeletedBy, ParameterDirection.Input);
                spParameters.Add("@DeletedIPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                int dsOutputDataSet = cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.DeletedStudentFeeByReceiptNo", spParameters);

                // As in the other methods, the code and message come straight from the procedure's
                // output parameters.
                string strResponseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = strResponseCode;
                objResponse.responseMessage = strResponseMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // Same fallback as the other methods: code "0", zero records and the exception
                // text as the message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion
    }
}
