/*
 * Runs three batch operations against SQL Server stored procedures through one lazily created
 * shared instance. Each method reads the connection string from the "Setting" hashtable in ASP.NET
 * application state, builds an SpParameters set and runs one procedure. It then copies the @Rcode
 * and @Rmessage output parameters into a ResponseBatchManagement. GetBatchList maps the first
 * returned table into batch objects; ChangeBatch and MoveStudentClasswise run non-query procedures
 * and return a one-item or empty list. Any exception becomes a response with code "0", the
 * exception message and a null object, so callers must check responseObject before use.
 */
#region Namespace
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.VALRIVEX.BO;
#endregion
namespace BusinessLayer.VALRIVEX.API
{
    public class BatchManagement
    {
        #region Instance
        /// <summary>
        /// Holds the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static BatchManagement batchmanagement;
        /// <summary>
        /// Creates the instance on first access and returns the same object afterwards, so all
        /// callers share it; the methods keep their working data in locals, not in fields.
        /// </summary>
        public static BatchManagement _getInstance
        {
            get
            {
                if (batchmanagement == null)
                {
                    batchmanagement = new BatchManagement();
                }
                return batchmanagement;
            }
        }
        #endregion
        #region Property
        /// <summary>
        /// Not used by the methods below; each builds its list in a local.
        /// </summary>
        private List<BusinessLayer.VALRIVEX.BO.BatchManagement> objBatchList { get; set; }
        #endregion
        #region Batch Management
        /// <summary>
        /// This Method will call SP_GETBatchList to get List of Batch.
        /// <returns>This method return List of Batch</returns>
        /// </summary>
        public ResponseBatchManagement GetBatchList(BusinessLayer.VALRIVEX.BO.BatchManagement objBatchManagement)
        {
            ResponseBatchManagement obResponse = new ResponseBatchManagement();
            try
            {
                Hashtable htSetting = new Hashtable();
                // Needs a live HTTP request: outside one HttpContext.Current is null, the
                // dereference throws, and the catch returns code "0". The application must also
                // have stored a Hashtable under "Setting" holding a "ConnectionString" string.
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet AssTopic = new DataSet();
                string[] strtablesName = new string[] { "Batch Master" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // The BatchMasterId from the request is the only input to SP_GETBatchList; how a 0
                // or unknown id is handled is decided inside the procedure.
                param.Add("@BatchMasterId", DbType.Int32, objBatchManagement.BatchMasterId, ParameterDirection.Input);
                // @Rcode and @Rmessage are filled by the procedure and read back after execution;
                // the values given here only create the output slots.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETBatchList", AssTopic, strtablesName, param);
                // Convert.ToString yields an empty string when the output value comes back null or
                // DBNull, so an unset code reaches the caller as "" rather than "0".
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.BatchManagement> objBatchList = new List<BusinessLayer.VALRIVEX.BO.BatchManagement>();
                // Only the first result table is mapped; if the procedure returns no table, the
                // list stays empty and the call still succeeds with the procedure's code and
                // message.
                if (AssTopic != null && AssTopic.Tables.Count > 0 && AssTopic.Tables[0] != null)
                {
                    foreach (DataRow dr in AssTopic.Tables[0].Rows)
                    {
                        // Columns are converted without a DBNull check, so a null BatchMasterId or
                        // IsActive makes Convert.ToInt32 throw InvalidCastException. The whole
                        // call then falls to the catch, and rows already mapped are discarded.
                        objBatchList.Add(new BusinessLayer.VALRIVEX.BO.BatchManagement
                        {
                            BatchMasterId = Convert.ToInt32(dr["BatchMasterId"]),
                            BatchNo = Convert.ToString(dr["BatchNo"]),
                            IsActive = Convert.ToInt32(dr["IsActive"])
                        });
                    }
                }
                return new ResponseBatchManagement
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBatchList
                };
            }
            catch (Exception exc)
            {
                StackTrace st = new StackTrace(exc, true);
                // On error responseObject is null, while a successful call returns a list,
                // possibly empty; that is how the two cases differ when the procedure itself also
                // reports "0".
                return new ResponseBatchManagement { responseCode = "0", responseMessage = exc.Message, responseObject = null };
            }
        }

        /// <summary>
        /// This Method will call SP_CHANGEBatch.
        /// </summary>
        /// <param name="objBatchManagement">Pass Batch Detail</param>
        /// <returns>This method return List of Batch</returns>
        public ResponseBatchManagement ChangeBatch(BusinessLayer.VALRIVEX.BO.BatchManagement objBatchManagement)
        {
            ResponseBatchManagement obResponse = null;

            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet AssTopic = new DataSet();
                string[] strtablesName = new string[] { "Batch Master" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // Identifies the batch handed to SP_CHANGEBatch, together with the caller's
                // address from CommonMethods.GetIPAddress and the inserting user id.
                param.Add("@BatchMasterId", DbType.Int32, objBatchManagement.BatchMasterId, ParameterDirection.Input);
                param.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                param.Add("@InsertedUserID", DbType.String, objBatchManagement.InsertedUserID, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // ExecuteDBQuery runs the procedure without reading a result set, so only output
                // parameters carry information back.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_CHANGEBatch", param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                string BatchMasterId = Convert.ToString(param.GetOutputParamValue("@BatchMasterId"));
                List<BusinessLayer.VALRIVEX.BO.BatchManagement> objBatchList = new List<BusinessLayer.VALRIVEX.BO.BatchManagement>();
                // The list holds exactly one item with only BatchMasterId set; Convert.ToInt32 on
                // an empty string throws FormatException, which the catch turns into code "0".
                objBatchList.Add(new BusinessLayer.VALRIVEX.BO.BatchManagement { BatchMasterId = Convert.ToInt32(BatchMasterId) });
                obResponse = new ResponseBatchManagement();
                obResponse.responseCode = responseCode;
                obResponse.responseMessage = responseMessage;
                obResponse.responseObject = objBatchList;
            }
            catch (Exception exc)
            {
                obResponse = new ResponseBatchManagement();
                obResponse.responseCode = "0";
                obResponse.responseMessage = exc.Message;
                obResponse.responseObject = null;
                return obResponse;

            }
            return obResponse;
        }
        /// <summary>
        /// This Method will call SP_MoveStudentClasswise.
        /// </summary>
        /// <param name="objBatchManagement">Pass Batch Detail</param>
        /// <returns>This method return List of Batch</returns>
        public ResponseBatchManagement MoveStudentClasswise(BusinessLayer.VALRIVEX.BO.BatchManagement objBatchManagement)
        {
            ResponseBatchManagement obResponse = null;

            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet AssTopic = new DataSet();
                string[] strtablesName = new string[] { "Batch Master" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // All student ids travel as one string; nothing here splits or checks them, so
                // their format is whatever SP_MoveStudentClasswise parses.
                param.Add("@StudentIdList", DbType.String, objBatchManagement.StudentIdList, ParameterDirection.Input);
                // ToClassId is sent as @ToClass, one target class for every student in the list.
                param.Add("@ToClass", DbType.Int32, objBatchManagement.ToClassId, ParameterDirection.Input);
                param.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                param.Add("@InsertedUserID", DbType.String, objBatchManagement.InsertedUserID, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_MoveStudentClasswise", param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage")); 
                // On success the response carries an empty list rather than null, so callers see
                // zero items instead of a missing object.
                List<BusinessLayer.VALRIVEX.BO.BatchManagement> objBatchList = new List<BusinessLayer.VALRIVEX.BO.BatchManagement>();
                 
                obResponse = new ResponseBatchManagement();
                obResponse.responseCode = responseCode;
                obResponse.responseMessage = responseMessage;
                obResponse.responseObject = objBatchList;
            }
            catch (Exception exc)
            {
                obResponse = new ResponseBatchManagement();
                obResponse.responseCode = "0";
                obResponse.responseMessage = exc.Message;
                obResponse.responseObject = null;
                return obResponse;

            }
            return obResponse;
        }
        #endregion 
    }
}
