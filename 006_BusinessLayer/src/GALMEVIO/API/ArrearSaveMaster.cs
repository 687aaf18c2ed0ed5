/*
 * Writes fee arrears and student remarks to SQL Server through stored procedures, and reads a
 * branch's important remarks back. Each method builds a CommandExecutor from the connection string
 * in the application-level "Setting" table, adds parameters, runs one procedure, and copies the
 * @Rcode and @Rmessage outputs into a ResponseArrearSaveMasterBO. The three save methods add their
 * data parameters only when Action is "save" in any letter case, so other actions send just
 * @Action and the outputs. Exceptions, including a null Action, become response code "0" with the
 * exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Has no instance state, so callers share the single instance from _getInstance.
    /// </summary>
    public class ArrearSaveMaster
    {
        #region Object Creation
        /// <summary>
        /// Stays null until _getInstance is first read.
        /// </summary>
        private static ArrearSaveMaster objectArrearSaveMaster;
        #endregion

        #region Create Instance
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static ArrearSaveMaster _getInstance
        {
            get
            {
                if (objectArrearSaveMaster == null)
                {
                    objectArrearSaveMaster = new ArrearSaveMaster();
                }
                return objectArrearSaveMaster;
            }
        }
        #endregion
        /// <summary>
        /// Saves one arrear line. With Action "save" it passes the branch, challan, student, month,
        /// fee, Paid, remarks, creator and client IP to Fee.ArrearSave.
        /// </summary>
        public ResponseArrearSaveMasterBO ArrearSave(ArrearSaveMasterBO objArrearSaveMasterBO)
        {
            ResponseArrearSaveMasterBO objResponseArrearSaveMasterBO = new ResponseArrearSaveMasterBO();
            try
            {
                DataSet resultSet = new DataSet();
                Hashtable memberHashTable = new Hashtable();
                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] tableName = { "ArrearSaveMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objArrearSaveMasterBO.Action, ParameterDirection.Input);
                // ToLower makes the test case-insensitive, so "Save" and "SAVE" both match. A null
                // Action throws here and the catch returns code "0". For any other action, only
                // @Action and the two outputs reach the procedure.
                if (objArrearSaveMasterBO.Action.ToLower()=="save")
                {
                    parameters.Add("@BranchId", DbType.Int32, objArrearSaveMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@ChallanNo", DbType.String, objArrearSaveMasterBO.ChallanNo, ParameterDirection.Input);
                    parameters.Add("@StudentId", DbType.Int32, objArrearSaveMasterBO.StudentId, ParameterDirection.Input);
                    parameters.Add("@MonthId", DbType.Int32, objArrearSaveMasterBO.MonthId, ParameterDirection.Input);
                    parameters.Add("@FeeId", DbType.Int32, objArrearSaveMasterBO.FeeId, ParameterDirection.Input);
                    parameters.Add("@Paid", DbType.Int32, objArrearSaveMasterBO.Paid, ParameterDirection.Input);
                    // The BO's Remarks value is sent under the parameter name @FeeNameRemarks.
                    parameters.Add("@FeeNameRemarks", DbType.String, objArrearSaveMasterBO.Remarks, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, objArrearSaveMasterBO.CreatedBy, ParameterDirection.Input);
                    // The IP comes from CommonMethods.GetIPAddress at call time, not from the BO.
                    parameters.Add("@IPAddress", DbType.String,  CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Only the @Rcode and @Rmessage outputs are copied into the response. RecordCount
                // and responseObject are not set on success.
                exe.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ArrearSave", resultSet, tableName, parameters);
                string response = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                objResponseArrearSaveMasterBO.responseCode = response;
                objResponseArrearSaveMasterBO.responseMessage = message;
               

            }
            catch (Exception ex)
            {

                // On failure the code is "0", the count is 0 and the message is the exception
                // text.
                objResponseArrearSaveMasterBO.responseCode = "0";
                objResponseArrearSaveMasterBO.RecordCount = 0;
                objResponseArrearSaveMasterBO.responseMessage = ex.Message;

            }


            return objResponseArrearSaveMasterBO;
        }

        public ResponseArrearSaveMasterBO GetUpdateRemarks(ArrearSaveMasterBO objArrearSaveMasterBO)
        {
            ResponseArrearSaveMasterBO objResponseArrearSaveMasterBO = new ResponseArrearSaveMasterBO();
            try
            {
                DataSet resultSet = new DataSet();
                Hashtable memberHashTable = new Hashtable();
                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] tableName = { "ArrearSaveMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objArrearSaveMasterBO.Action, ParameterDirection.Input);
                // Uses the same case-insensitive "save" test as ArrearSave. Other actions reach
                // the procedure with only @Action and the outputs.
                if (objArrearSaveMasterBO.Action.ToLower() == "save")
                {
                    parameters.Add("@BranchId", DbType.Int32, objArrearSaveMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@StudentId", DbType.Int32, objArrearSaveMasterBO.StudentId, ParameterDirection.Input);
                    parameters.Add("@Remarks", DbType.String, objArrearSaveMasterBO.ImportantRemarks, ParameterDirection.Input);
                }
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // As in ArrearSave, the response carries only the output code and message.
                exe.ExecuteDataSet(CommandType.StoredProcedure, "Fee.SaveRemarks", resultSet, tableName, parameters);
                string response = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                objResponseArrearSaveMasterBO.responseCode = response;
                objResponseArrearSaveMasterBO.responseMessage = message;

            }
            catch (Exception ex)
            {

                objResponseArrearSaveMasterBO.responseCode = "0";
                objResponseArrearSaveMasterBO.RecordCount = 0;
                objResponseArrearSaveMasterBO.responseMessage = ex.Message;

            }


            return objResponseArrearSaveMasterBO;
        }
        public ResponseArrearSaveMasterBO GetUpdateRemarksAcid(ArrearSaveMasterBO objArrearSaveMasterBO)
        {
            ResponseArrearSaveMasterBO objResponseArrearSaveMasterBO = new ResponseArrearSaveMasterBO();
            try
            {
                DataSet resultSet = new DataSet();
                Hashtable memberHashTable = new Hashtable();
                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] tableName = { "ArrearSaveMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objArrearSaveMasterBO.Action, ParameterDirection.Input);
                if (objArrearSaveMasterBO.Action.ToLower() == "save")
                {
                    parameters.Add("@BranchId", DbType.Int32, objArrearSaveMasterBO.BranchId, ParameterDirection.Input);
                    // Acid is sent as an Int32, like BranchId.
                    parameters.Add("@Acid", DbType.Int32, objArrearSaveMasterBO.Acid, ParameterDirection.Input);
                    parameters.Add("@Remarks", DbType.String, objArrearSaveMasterBO.ImportantRemarks, ParameterDirection.Input);
                }
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "Fee.SaveRemarksAcid", resultSet, tableName, parameters);
                string response = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                objResponseArrearSaveMasterBO.responseCode = response;
                objResponseArrearSaveMasterBO.responseMessage = message;

            }
            catch (Exception ex)
            {

                objResponseArrearSaveMasterBO.responseCode = "0";
                objResponseArrearSaveMasterBO.RecordCount = 0;
                objResponseArrearSaveMasterBO.responseMessage = ex.Message;

            }


            return objResponseArrearSaveMasterBO;
        }

        public ResponseArrearSaveMasterBO GetStudentImportantRemarks(ArrearSaveMasterBO objArrearSaveMasterBO)
        {
            string result1 = String.Empty;
            ResponseArrearSaveMasterBO objResponseArrearSaveMasterBO = new ResponseArrearSaveMasterBO();
            try
            {

                DataSet resultSet = new DataSet();
                Hashtable memberHashTable = new Hashtable();
                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] tableName = { "ArrearSaveMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objArrearSaveMasterBO.BranchId, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentImportantRemarks", resultSet, tableName, parameters);
                // The variable named message holds @Rcode and response holds @Rmessage. Below they
                // go to responseCode and responseMessage respectively.
                string message = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string response = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<ArrearSaveMasterBO> ArrearSavelist = new List<ArrearSaveMasterBO>();
                // With zero rows the list stays empty, unlike the AnySummary methods, which always
                // add one item. With rows it holds one ArrearSaveMasterBO whose JsonData is the
                // whole first table serialised as a JSON array.
                if (resultSet != null && resultSet.Tables[0].Rows.Count > 0)
                {
                    result1 = Newtonsoft.Json.JsonConvert.SerializeObject(resultSet.Tables[0]);
                    ArrearSavelist.Add(new ArrearSaveMasterBO()
                    {
                        JsonData = result1,
                    });
                }
                // A fresh response object replaces the one created at the top. RecordCount is not
                // set on this path.
                objResponseArrearSaveMasterBO = new ResponseArrearSaveMasterBO();
                objResponseArrearSaveMasterBO.responseMessage = response;
                objResponseArrearSaveMasterBO.responseCode = message;
                objResponseArrearSaveMasterBO.responseObject = ArrearSavelist;
                // Success returns from inside the try block, so the return after the catch is
                // reached only on failure.
                return objResponseArrearSaveMasterBO;
            }
            catch (Exception ex)
            {
                objResponseArrearSaveMasterBO.responseCode = "0";
                objResponseArrearSaveMasterBO.RecordCount = 0;
                objResponseArrearSaveMasterBO.responseMessage = ex.Message;
            }
            return objResponseArrearSaveMasterBO;
        }
    }
}
