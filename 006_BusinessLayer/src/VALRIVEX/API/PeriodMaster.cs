/*
 * Runs two stored procedures for period master records of a branch and wraps their outcome in a
 * ResponsePeriodMaster. GetDeletePeriodMasterList passes a caller-chosen Action with the period
 * and branch ids to SP_GETDelPeriodMasterList and maps any rows it returns into full PeriodMaster
 * records. SaveUpdatePeriodMaster passes the period fields, the user id and the caller's IP
 * address to SP_AddUpdatePeriodMaster and returns only the procedure's code and message. Both
 * methods read the connection string from the application's "Setting" hashtable and are reached
 * through the shared _getInstance. Each method turns any exception into code "0" with the
 * exception message.
 */
namespace BusinessLayer.VALRIVEX.API
{
    using dal;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Diagnostics;
    using System.Web;
    using BusinessLayer.CommonClass;
    using BusinessLayer.VALRIVEX.BO;

    public class PeriodMaster : Common
    {
        static PeriodMaster periodmaster;
        /// <summary>
        /// Lazily created without locking; every request shares this one instance.
        /// </summary>
        public static PeriodMaster _getInstance
        {
            get
            {
                if (periodmaster == null)
                {
                    periodmaster = new PeriodMaster();
                }
                return periodmaster;
            }
        }

        /// <summary>
        /// Instance state on a shared object; the methods below build their lists in locals so
        /// concurrent calls do not share them.
        /// </summary>
        List<BusinessLayer.VALRIVEX.BO.PeriodMaster> objPeriodMasterList { get; set; }
        public ResponsePeriodMaster GetDeletePeriodMasterList(BusinessLayer.VALRIVEX.BO.RequestPeriodMaster objRequestPeriodMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = new string[] { "PeriodMasterMaster" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);

                // The Action string is handed to the procedure unchanged. This method reads
                // whatever rows come back in the same way, whatever the action is.
                objSpPara.Add("@Action", DbType.String, objRequestPeriodMaster.Action, ParameterDirection.Input);
                // The request's PeriodId is sent under the name @PeriodMasterId.
                objSpPara.Add("@PeriodMasterId", DbType.Int32, objRequestPeriodMaster.PeriodId, ParameterDirection.Input);
                objSpPara.Add("@BranchId", DbType.Int32, objRequestPeriodMaster.BranchId, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelPeriodMasterList", ds, TableName, objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.PeriodMaster> periodMasterList = new List<BusinessLayer.VALRIVEX.BO.PeriodMaster>();
                // The table count is checked first, so a procedure that returns no result set
                // yields an empty list and still reports its @Rcode and @Rmessage, instead of
                // throwing.
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow objInDrs in ds.Tables[0].Rows)
                    {
                        // Each column is read by name. A missing column throws, and so does a
                        // DBNull in PeriodId, BranchId, IsActive or SchoolId, because
                        // Convert.ToInt32 does not accept DBNull. The catch then discards every
                        // row read so far.
                        periodMasterList.Add(new BusinessLayer.VALRIVEX.BO.PeriodMaster
                        {
                            PeriodId = Convert.ToInt32(objInDrs["PeriodId"]),
                            PeriodName = Convert.ToString(objInDrs["PeriodName"]),
                            StartTime = Convert.ToString(objInDrs["StartTime"]),
                            EndTime = Convert.ToString(objInDrs["EndTime"]),
                            BranchId = Convert.ToInt32(objInDrs["BranchId"]),
                            BranchName = Convert.ToString(objInDrs["BranchName"]),
                            IsActive = Convert.ToInt32(objInDrs["IsActive"]),
                            SchoolId = Convert.ToInt32(objInDrs["SchoolId"]),
                            SchoolName = Convert.ToString(objInDrs["SchoolName"])
                        });
                    }
                }
                // On success responseObject is never null: it is an empty list when no rows came
                // back. No RecordCount is set here.
                ResponsePeriodMaster objResponse = new ResponsePeriodMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = periodMasterList
                };
                return objResponse;
            }
            catch (Exception e)
            {
                StackTrace stackTrace = new StackTrace();
                // Unlike the success path, an error gives a null responseObject.
                return (new ResponsePeriodMaster
                {
                    responseCode = "0",
                    responseMessage = e.Message,
                    responseObject = null
                });
            }
        }

        public ResponsePeriodMaster SaveUpdatePeriodMaster(BusinessLayer.VALRIVEX.BO.RequestPeriodMaster objRequestPeriodMaster)
        {
            ResponsePeriodMaster objResponsePeriodMasteresponse = null;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = new string[] { "PeriodMaster" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);

                // The same id and name go to the procedure under the @PeriodMasterId and
                // @PeriodMasterName parameter names.
                objSpPara.Add("@PeriodMasterId", DbType.Int32, objRequestPeriodMaster.PeriodId, ParameterDirection.Input);
                objSpPara.Add("@BranchId", DbType.Int32, objRequestPeriodMaster.BranchId, ParameterDirection.Input);
                objSpPara.Add("@PeriodMasterName", DbType.String, objRequestPeriodMaster.PeriodName, ParameterDirection.Input);
                // StartTime and EndTime are passed as the strings received, without parsing in
                // this method.
                objSpPara.Add("@StartTime", DbType.String, objRequestPeriodMaster.StartTime, ParameterDirection.Input);
                objSpPara.Add("@EndTime", DbType.String, objRequestPeriodMaster.EndTime, ParameterDirection.Input);
                objSpPara.Add("@InsertedUserID", DbType.Int32, objRequestPeriodMaster.InsertedUserID, ParameterDirection.Input);
                // The IP address is taken from the current request at call time, not from the
                // request object.
                objSpPara.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery gets no DataSet, so the outcome arrives only through the two
                // output parameters.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdatePeriodMaster", objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                // The response carries an empty list, so callers get the code and message but no
                // records back from a save.
                List<BusinessLayer.VALRIVEX.BO.PeriodMaster> periodMasterList = new List<BusinessLayer.VALRIVEX.BO.PeriodMaster>();
                objResponsePeriodMasteresponse = new ResponsePeriodMaster();

                objResponsePeriodMasteresponse.responseCode = responseCode;
                objResponsePeriodMasteresponse.responseMessage = responseMessage;

                objResponsePeriodMasteresponse.responseObject = periodMasterList;
            }
            catch (Exception e)
            {
                // A new response is built here because the one in the try may not exist yet if the
                // failure came early.
                objResponsePeriodMasteresponse = new ResponsePeriodMaster();

                objResponsePeriodMasteresponse.responseCode = "0";
                objResponsePeriodMasteresponse.responseMessage = e.Message;
                objResponsePeriodMasteresponse.responseObject = null;
                return objResponsePeriodMasteresponse;
            }

            return objResponsePeriodMasteresponse;
        }
    }
}
