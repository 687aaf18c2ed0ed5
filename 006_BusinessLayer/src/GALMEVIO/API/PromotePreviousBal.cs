/*
 * Sends a batch of previous-balance amounts for one branch and fee to the
 * SavePromotePreviousBalance procedure in a single call. The request's balance list is copied into
 * a two-column DataTable and passed as a table-valued parameter, alongside branch, fee, creator
 * and caller IP. Only the procedure's output code and message come back, with an empty result
 * list.
 */
using System;
using System.Collections.Generic;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.CommonClass;
using System.Data;
using System.Web;
using System.Collections;
using System.Configuration;
using dal;
namespace BusinessLayer.GALMEVIO.API
{
    public class PromotePreviousBal
    {
        private static PromotePreviousBal promotePreviousBal;
        /// <summary>
        /// Created on the first read and returned on every later read.
        /// </summary>
        public static PromotePreviousBal _getInstance
        {
            get
            {
                if (promotePreviousBal == null)
                {
                    promotePreviousBal = new PromotePreviousBal();
                }
                return promotePreviousBal;
            }
        }
        public ResponsePromotePreviousBalBO SavePromotePreviousBal(PromotePreviousBalBO objPromotePreviousBalBO)
        {
            ResponsePromotePreviousBalBO _responsePromotePreviousBalBO = new ResponsePromotePreviousBalBO();
            try
            {
                DataTable dtBalAmt = new DataTable();
                // Columns added by name alone are string-typed, so each StudentId and BalanceAmt
                // is stored as text. A DataTable table-valued parameter is matched by column
                // position, so this order must follow the table type the procedure expects.
                dtBalAmt.Columns.Add("StudentId");
                dtBalAmt.Columns.Add("BalanceAmt");
                Hashtable hashtable = new Hashtable();
                string stringFromHashtable = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor commandExecutor = new CommandExecutor(stringFromHashtable, true);
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // An empty list sends an empty table. A null list throws here, and the catch
                // returns code "0".
                foreach (PreviousBalanceList previousBalanceList in objPromotePreviousBalBO.objectPreviousBalanceList)
                {
                    dtBalAmt.Rows.Add(new Object[]{
                                   previousBalanceList.StudentId,
                                   previousBalanceList.BalanceAmt});
                }
                spParameters.Add("@BranchId", DbType.Int32, objPromotePreviousBalBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@FeeId", DbType.Int32, objPromotePreviousBalBO.FeeId, ParameterDirection.Input);
                // Uses AddSQL because a table parameter needs SqlDbType.Structured, which DbType
                // has no value for.
                spParameters.AddSQL("@PreviousBalance", SqlDbType.Structured, dtBalAmt, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objPromotePreviousBalBO.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No result set is read; only the two output parameters matter.
                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SavePromotePreviousBalance]", spParameters);
                string outputCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string outputMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<PromotePreviousBalBO> responseObject = new List<PromotePreviousBalBO>();
                _responsePromotePreviousBalBO.responseCode = outputCode;
                // On every successful call RecordCount is 0 and responseObject is an empty list.
                _responsePromotePreviousBalBO.RecordCount = 0;
                _responsePromotePreviousBalBO.responseObject = responseObject;
                _responsePromotePreviousBalBO.responseMessage = outputMessage;
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                // RecordCount and responseObject are left unset on failure.
                _responsePromotePreviousBalBO.responseCode = "0";
                _responsePromotePreviousBalBO.responseMessage = ex.Message;
            }
            return _responsePromotePreviousBalBO;
        }
    }
}
