/*
 * Sends challan verification and student deactivation requests to SQL Server stored procedures and
 * maps their @Rcode and @Rmessage outputs into a response object. Each method reads the connection
 * string from the application Setting hashtable, builds its parameters, runs the procedure through
 * ExecuteDataSet and returns the output code and message. The two verification methods build the
 * same student table and parameter list and differ only in the procedure they call. An exception
 * is turned into code "0" with RecordCount 0 and the exception's message instead of propagating.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using BusinessLayer.GALMEVIO.BO;
using System.Collections;
using System.Security.Cryptography;
using dal;

namespace BusinessLayer.GALMEVIO.API
{
    public class VerifiedChallanSaveMaster
    {
        /// <summary>
        /// Single shared instance, created lazily by _getInstance on first read.
        /// </summary>
        private static VerifiedChallanSaveMaster objectArrearSaveMaster = null;

        public static VerifiedChallanSaveMaster _getInstance
        {
            get
            {
                if (objectArrearSaveMaster == null)
                {
                    objectArrearSaveMaster = new VerifiedChallanSaveMaster();
                }
                return objectArrearSaveMaster;
            }
        }
        /// <summary>
        /// Calls dbo.DeactiveStudentFromSLC for one BranchId and StudentId pair, both sent as
        /// Int32. The response carries only the procedure's output code and message.
        /// </summary>
        public ResponseVerifiedChallanSaveMasterBO DeactiveStudentFromSLC(VerifiedChallanSaveMasterBO objVerifiedChallanSaveMasterBO)
        {
            // Created before the try, so the catch fills the same object and one return serves
            // both paths.
            ResponseVerifiedChallanSaveMasterBO objResponseVerifiedChallanSaveMasterBO = new ResponseVerifiedChallanSaveMasterBO();
            try
            {
                DataSet dsInvoiceMaster = new DataSet();
                // Requires HttpContext.Current. Outside a request this throws, and the method
                // returns code "0".
                Hashtable theHashTable = (Hashtable)HttpContext.Current.Application["Setting"];
                Hashtable txConfigurationsHashTable = new Hashtable();
                dal.CommandExecutor localCommandExecutor = new dal.CommandExecutor((string)theHashTable["ConnectionString"], (bool)true);
                string[] dataSetTableName = { "VerifiedModelChallan" };

                DataTable dtStudentConsolidated = new DataTable();
                dal.SpParameters loSPParameters = new SpParameters(RdbmsType.SqlServer);
                loSPParameters.Add("@BranchId", DbType.Int32, objVerifiedChallanSaveMasterBO.BranchId, ParameterDirection.Input);
                loSPParameters.Add("@StudentId", DbType.Int32, objVerifiedChallanSaveMasterBO.StudentId, ParameterDirection.Input);                

                loSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // @Rcode is declared Int16 and starts at 0. Convert.ToString below makes it text
                // such as "1", and a DBNull output becomes the empty string.
                loSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Result sets load into dsInvoiceMaster under the name VerifiedModelChallan, but
                // only the output parameters shape the response.
                localCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.DeactiveStudentFromSLC", dsInvoiceMaster, dataSetTableName, loSPParameters);
                string responseCode = Convert.ToString(loSPParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(loSPParameters.GetOutputParamValue("@Rmessage"));
                objResponseVerifiedChallanSaveMasterBO.responseCode = responseCode;
                objResponseVerifiedChallanSaveMasterBO.responseMessage = responseMessage;

            }
            catch (Exception ex)
            {
                // Failure is reported as code "0" with RecordCount 0 and the exception text as the
                // message.
                objResponseVerifiedChallanSaveMasterBO.responseCode = "0";
                objResponseVerifiedChallanSaveMasterBO.RecordCount = 0;
                objResponseVerifiedChallanSaveMasterBO.responseMessage = ex.Message;

            }
            return objResponseVerifiedChallanSaveMasterBO;
        }

        public ResponseVerifiedChallanSaveMasterBO VerifiedChallanSave(VerifiedChallanSaveMasterBO objVerifiedChallanSaveMasterBO)
        {
            ResponseVerifiedChallanSaveMasterBO objResponseVerifiedChallanSaveMasterBO = new ResponseVerifiedChallanSaveMasterBO();
            try
            {
                DataSet dsInvoiceMaster = new DataSet();
                Hashtable theHashTable = (Hashtable)HttpContext.Current.Application["Setting"];
                Hashtable txConfigurationsHashTable = new Hashtable();
                dal.CommandExecutor localCommandExecutor =
                    new dal.CommandExecutor((string)theHashTable["ConnectionString"], (bool)true);
                string[] dataSetTableName = { "VerifiedModelChallan" };
                DataTable dtStudentConsolidated = new DataTable();

                // Two-column table passed as the structured @lstStudentId parameter. Rows.Add
                // below fills it by position, so the column order IndexNo, StudentId matters.
                dtStudentConsolidated.Columns.Add("IndexNo");
                dtStudentConsolidated.Columns.Add("StudentId");
                int cnt = 1;
                // Built for every action, even when it is not sent. A null StudentIdList throws
                // here and is reported as code "0". For ids 501 and 502 the rows are (1, 501) and
                // (2, 502).
                foreach (var item in objVerifiedChallanSaveMasterBO.StudentIdList)
                {
                    dtStudentConsolidated.Rows.Add(cnt, item.StudentId);
                    cnt++;
                }
                dal.SpParameters loSPParameters = new SpParameters(RdbmsType.SqlServer);
                loSPParameters.Add("@Action", DbType.String, objVerifiedChallanSaveMasterBO.Action, ParameterDirection.Input);
                // ToLower makes the test case-insensitive, so "Save" and "SAVE" both match. A null
                // Action throws and is reported as code "0". Any other action sends only @Action
                // plus the two outputs.
                if (objVerifiedChallanSaveMasterBO.Action.ToLower() == "save")
                {
                    loSPParameters.Add("@BranchId", DbType.Int32, objVerifiedChallanSaveMasterBO.BranchId, ParameterDirection.Input);
                    loSPParameters.Add("@ClassId", DbType.Int32, objVerifiedChallanSaveMasterBO.ClassId, ParameterDirection.Input);
                    // AddSQL with SqlDbType.Structured sends the DataTable as a table-valued
                    // parameter, so the procedure receives all students in one call.
                    loSPParameters.AddSQL("@lstStudentId", SqlDbType.Structured, dtStudentConsolidated, ParameterDirection.Input);
                    loSPParameters.Add("@QuarterId", DbType.Int32, objVerifiedChallanSaveMasterBO.QuarterId, ParameterDirection.Input);
                    loSPParameters.Add("@CreatedBy", DbType.Int32, objVerifiedChallanSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    // The client IP comes from CommonClass.CommonMethods.GetIPAddress at call
                    // time, not from the request object passed in.
                    loSPParameters.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                loSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                loSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Results load into dsInvoiceMaster as VerifiedModelChallan, and the response uses
                // only @Rcode and @Rmessage.
                localCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.[VerifiedModelChallan]", dsInvoiceMaster, dataSetTableName, loSPParameters);
                string responseCode = Convert.ToString(loSPParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(loSPParameters.GetOutputParamValue("@Rmessage"));
                objResponseVerifiedChallanSaveMasterBO.responseCode = responseCode;
                objResponseVerifiedChallanSaveMasterBO.responseMessage = responseMessage;

            }
            catch (Exception ex)
            {
                objResponseVerifiedChallanSaveMasterBO.responseCode = "0";
                objResponseVerifiedChallanSaveMasterBO.RecordCount = 0;
                objResponseVerifiedChallanSaveMasterBO.responseMessage = ex.Message;

            }
            return objResponseVerifiedChallanSaveMasterBO;
        }
        /// <summary>
        /// Takes the same inputs, student table and save-only parameters as VerifiedChallanSave and
        /// differs only in calling Fee.VerifiedAmericanChallan. A change to the parameter list in
        /// one method is not picked up by the other.
        /// </summary>
        public ResponseVerifiedChallanSaveMasterBO VerifiedChallanSaveAmerican(VerifiedChallanSaveMasterBO objVerifiedChallanSaveMasterBO)
        {
            ResponseVerifiedChallanSaveMasterBO objResponseVerifiedChallanSaveMasterBO = new ResponseVerifiedChallanSaveMasterBO();
            try
            {
                DataSet dsInvoiceMaster = new DataSet();
                Hashtable theHashTable = (Hashtable)HttpContext.Current.Application["Setting"];
                Hashtable txConfigurationsHashTable = new Hashtable();
                dal.CommandExecutor localCommandExecutor =
                    new dal.CommandExecutor((string)theHashTable["ConnectionString"], (bool)true);
                string[] dataSetTableName = { "VerifiedModelChallan" };
                DataTable dtStudentConsolidated = new DataTable();

                dtStudentConsolidated.Columns.Add("IndexNo");
                dtStudentConsolidated.Columns.Add("StudentId");
                int cnt = 1;
                foreach (var item in objVerifiedChallanSaveMasterBO.StudentIdList)
                {
                    dtStudentConsolidated.Rows.Add(cnt, item.StudentId);
                    cnt++;
                }
                dal.SpParameters loSPParameters = new SpParameters(RdbmsType.SqlServer);
                loSPParameters.Add("@Action", DbType.String, objVerifiedChallanSaveMasterBO.Action, ParameterDirection.Input);
                // Same case-insensitive save check as in VerifiedChallanSave, with the same null
                // Action behaviour.
                if (objVerifiedChallanSaveMasterBO.Action.ToLower() == "save")
                {
                    loSPParameters.Add("@BranchId", DbType.Int32, objVerifiedChallanSaveMasterBO.BranchId, ParameterDirection.Input);
                    loSPParameters.Add("@ClassId", DbType.Int32, objVerifiedChallanSaveMasterBO.ClassId, ParameterDirection.Input);
                    loSPParameters.AddSQL("@lstStudentId", SqlDbType.Structured, dtStudentConsolidated, ParameterDirection.Input);
                    loSPParameters.Add("@QuarterId", DbType.Int32, objVerifiedChallanSaveMasterBO.QuarterId, ParameterDirection.Input);
                    loSPParameters.Add("@CreatedBy", DbType.Int32, objVerifiedChallanSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    loSPParameters.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                loSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                loSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                localCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.VerifiedAmericanChallan", dsInvoiceMaster, dataSetTableName, loSPParameters);
                string responseCode = Convert.ToString(loSPParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(loSPParameters.GetOutputParamValue("@Rmessage"));
                objResponseVerifiedChallanSaveMasterBO.responseCode = responseCode;
                objResponseVerifiedChallanSaveMasterBO.responseMessage = responseMessage;

            }
            catch (Exception ex)
            {
                objResponseVerifiedChallanSaveMasterBO.responseCode = "0";
                objResponseVerifiedChallanSaveMasterBO.RecordCount = 0;
                objResponseVerifiedChallanSaveMasterBO.responseMessage = ex.Message;

            }
            return objResponseVerifiedChallanSaveMasterBO;
        }
    }

}
