/*
 * Creates an app-access record by calling the SP_CreateCommonAppAccess stored procedure, then
 * wraps the procedure's output code and message in a ResponseAppAccess. Callers reach it through
 * the lazily created _getInstance singleton. Because of that, every request shares the _ErrorCode
 * and _ErrorMessage fields and the stackTrace captured when the instance was built. On any
 * exception the method logs the request URL, user and message. It then asks ErrorExtract to turn
 * the message into a code and text for the response.
 */
using System;
using System.Data;
using System.Web;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections;
using dal;
using System.Configuration;
using CommonClass.BO;
namespace CommonClass.API
{
    public class AppAccess
    {
        #region Variables
        string _ErrorCode = "0";
        string _ErrorMessage = String.Empty;
        private string Connection = String.Empty;
        /// <summary>
        /// Created the first time _getInstance is read and reused after that; nothing resets it.
        /// </summary>
        private static AppAccess appaccess;
        /// <summary>
        /// Captured once when the singleton is constructed, so any frame read from it describes
        /// that construction call chain, not the call that later fails.
        /// </summary>
        System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
        #endregion

        #region Property
        private List<CommonClass.BO.AppAccess> objAppAccessList { get; set; }
        /// <summary>
        /// Singleton class 
        /// </summary>

        public static AppAccess _getInstance
        {
            get
            {
                if (appaccess == null)
                    appaccess = new AppAccess();
                return appaccess;
            }
        }
        #endregion
        public ResponseAppAccess CreateAppAccess(CommonClass.BO.AppAccess ObjAppAccess, Common ObjCommon)
        {
            ResponseAppAccess objResponse = new ResponseAppAccess();
            {
                try
                {
                    Hashtable htSettings = new Hashtable();

                    // The connection string comes from the Hashtable stored under Application
                    // "Setting", so this works only inside a web request where HttpContext.Current
                    // is set.
                    CommandExecutor Executor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                    DataSet ds = new DataSet();
                    string[] Tables = { "ExamMaster" };
                    SpParameters parammeter = new SpParameters(RdbmsType.SqlServer);
                    parammeter.Add("@AppAccessType", DbType.Int32, ObjAppAccess.AppAccessTypeID, ParameterDirection.Input);
                    parammeter.Add("@SchoolId", DbType.Int32, ObjAppAccess.SchoolId, ParameterDirection.Input);
                    parammeter.Add("@BRId", DbType.String, ObjAppAccess.BRID, ParameterDirection.Input);
                    parammeter.Add("@InsertedUserID", DbType.Int32, ObjCommon.InsertedUserID, ParameterDirection.Input);
                    parammeter.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // @Rcode and @Rmessage are output parameters the procedure fills; they are
                    // read only after ExecuteDBQuery returns, and their string forms become the
                    // response fields.
                    parammeter.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                    parammeter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    Executor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_CreateCommonAppAccess", parammeter);
                    string ResponseCode = Convert.ToString(parammeter.GetOutputParamValue("@Rcode"));
                    string ResponseMessage = Convert.ToString(parammeter.GetOutputParamValue("@Rmessage"));

                    objResponse.responseCode = ResponseCode;
                    objResponse.responseMessage = ResponseMessage;
                    // A successful call returns no records, only the code and message.
                    objResponse.responseObject = null;
                    return objResponse;
                }
                catch (Exception Ex)
                {
                    CommonClass.CommonMethods.WriteErrLogs("URL|" + System.Web.HttpContext.Current.Request.Url + "|User:" + System.Convert.ToString(ObjCommon.InsertedUserID) + "|" + GetType().Name + "|" + stackTrace.GetFrame(1).GetMethod().Name + "|" + Ex.Message);
                    objResponse = new ResponseAppAccess();
                    // Overwrites the shared _ErrorCode and _ErrorMessage fields just before they
                    // are copied into the response.
                    ErrorExtract._getInstance.GetErrorCode(Ex.Message, out _ErrorCode, out _ErrorMessage);
                    objResponse.responseCode = _ErrorCode;
                    objResponse.responseMessage = _ErrorMessage;
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
        }
    }
}
