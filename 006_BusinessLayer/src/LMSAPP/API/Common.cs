/*
 * Provides lookup lists and a disable action for master records, and each is one stored-procedure
 * call. Every method reads the connection string from the application-level "Setting" hashtable
 * and builds SpParameters with @rcode and @rmessage outputs. It then runs the procedure through
 * CommandExecutor and reads those outputs afterwards. The two lookups map the returned table's
 * Value and Name columns into EnumModel lists, while the disable call returns only the code and
 * message. Any exception is caught and returned as code "0" with the exception message and a null
 * responseObject.
 */
using BusinessLayer.LMSAPP.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Web;
namespace BusinessLayer.LMSAPP.API
{
    public class Common
    {

        private static Common common;
        /// <summary>
        /// Created on first read and reused after that; every method keeps its data in locals, so
        /// one instance serves all callers.
        /// </summary>
        public static Common _getInstance
        {
            get
            {
                if (common == null) { common = new Common(); }
                return common;
            }
        }

        /// <summary>
        /// Not used by the lookup methods, which each build their own list per call.
        /// </summary>
        private List<BusinessLayer.LMSAPP.BO.EnumModel> objCommonList { get; set; }
        /// <summary>
        /// Passes CallFor, MasterRecordID and the acting user to usp_DisableMasters. The data set
        /// is filled but never read, so the result comes only from the output parameters, and
        /// responseObject is null on success as well as on failure.
        /// </summary>
        public BusinessLayer.LMSAPP.BO.ResponseCommon DisableMasterRecords(BusinessLayer.LMSAPP.BO.Common common)
        {
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var dsList = new DataSet();
                string[] tblName = { "CommonMaster" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // A null CallFor throws here, and the catch returns code "0" with the exception's
                // message.
                param.Add("@CallFor", DbType.String, common.CallFor.ToLower(), ParameterDirection.Input);
                param.Add("@MasterRecordID", DbType.Int64, common.MasterRecordID, ParameterDirection.Input);
                param.Add("@loggedinuser", DbType.Int64, common.InsertedUserID, ParameterDirection.Input);
                param.Add("@rcode", System.Data.DbType.Int32, 0, ParameterDirection.Output);
                param.Add("@rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                db.ExecuteDataSet(CommandType.StoredProcedure, "usp_DisableMasters", dsList, tblName, param);
                string code = Convert.ToString(param.GetOutputParamValue("@rcode"));
                string message = Convert.ToString(param.GetOutputParamValue("@rmessage"));
                return new BusinessLayer.LMSAPP.BO.ResponseCommon
                {
                    responseCode = code,
                    responseMessage = message,
                    responseObject = null
                };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                return new BusinessLayer.LMSAPP.BO.ResponseCommon
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Lists book issue types from usp_BindBookIssueType, always passing 0 as the type ID. Rows
        /// are mapped only when exactly one table comes back; otherwise the list is empty, but the
        /// procedure's code and message are still returned.
        /// </summary>
        public BusinessLayer.LMSAPP.BO.ResponseEnumModel GetBookIssueType()
        {
            BusinessLayer.LMSAPP.BO.ResponseEnumModel objresponse = new BusinessLayer.LMSAPP.BO.ResponseEnumModel();
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var dsList = new DataSet();
                string[] tblName = { "AppAccess" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@bookIssueTypeID", DbType.Int64, 0, System.Data.ParameterDirection.Input);
                param.Add("@rcode", System.Data.DbType.Int32, 0, ParameterDirection.Output);
                param.Add("@rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                db.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindBookIssueType", dsList, tblName, param);
                string code = Convert.ToString(param.GetOutputParamValue("@rcode"));
                string message = Convert.ToString(param.GetOutputParamValue("@rmessage"));
                var objCommonList = new List<BusinessLayer.LMSAPP.BO.EnumModel>();
                if (dsList != null && dsList.Tables.Count == 1)
                {
                    // A DBNull in Value makes Convert.ToInt32 throw, so the whole call fails with
                    // a null list instead of skipping that row; a DBNull Name becomes an empty
                    // string.
                    foreach (DataRow result in dsList.Tables[0].Rows)
                    {
                        {
                            // Row order is kept, so a table with rows (1, "A") and (2, "B") yields
                            // two EnumModel entries in that order.
                            objCommonList.Add(new BusinessLayer.LMSAPP.BO.EnumModel()
                            {
                                Value = Convert.ToInt32(result["Value"]),
                                Name = Convert.ToString(result["Name"])
                            });
                        }
                    }
                }
                return new BusinessLayer.LMSAPP.BO.ResponseEnumModel()
                {
                    responseCode = code,
                    responseMessage = message,
                    responseObject = objCommonList
                };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                return new BusinessLayer.LMSAPP.BO.ResponseEnumModel()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Follows the same steps as GetBookIssueType against usp_BindBookStatus, with a status ID
        /// of 0. The table name passed to ExecuteDataSet is different, but rows are read through
        /// Tables[0], so the name has no effect on mapping.
        /// </summary>
        public BusinessLayer.LMSAPP.BO.ResponseEnumModel GetBookStatus()
        {
            BusinessLayer.LMSAPP.BO.ResponseEnumModel objresponse = new BusinessLayer.LMSAPP.BO.ResponseEnumModel();
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor db = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var dsList = new DataSet();
                string[] tblName = { "tblBookStatus" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@statusID", DbType.Int32, 0, ParameterDirection.Input);
                param.Add("@rcode", System.Data.DbType.Int32, 0, ParameterDirection.Output);
                param.Add("@rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                db.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindBookStatus", dsList, tblName, param);
                string code = Convert.ToString(param.GetOutputParamValue("@rcode"));
                string message = Convert.ToString(param.GetOutputParamValue("@rmessage"));
                var objCommonList = new List<BusinessLayer.LMSAPP.BO.EnumModel>();
                // A count other than one table leaves the list empty while the code and message
                // still come from the procedure.
                if (dsList != null && dsList.Tables.Count == 1)
                {
                    foreach (DataRow result in dsList.Tables[0].Rows)
                    {
                        {
                            objCommonList.Add(new BusinessLayer.LMSAPP.BO.EnumModel()
                            {
                                Value = Convert.ToInt32(result["Value"]),
                                Name = Convert.ToString(result["Name"])
                            });
                        }
                    }
                }
                return new BusinessLayer.LMSAPP.BO.ResponseEnumModel()
                {
                    responseCode = code,
                    responseMessage = message,
                    responseObject = objCommonList
                };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                return new BusinessLayer.LMSAPP.BO.ResponseEnumModel()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
    }
}
