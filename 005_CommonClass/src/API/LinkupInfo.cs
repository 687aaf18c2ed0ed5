/*
 * Looks up linkup rows for an identifier by running SP_GETLinkupInfoList, and returns them with
 * the procedure's output code and message in a ResponseLinkupInfo. Callers go through a lazily
 * created singleton. Any exception becomes a response with code "0" and the exception text, and
 * nothing is logged.
 */
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Collections;
using CommonClass.BO;

namespace CommonClass.API
{
    public class LinkupInfo
    {
        #region 
        private string Connection = String.Empty;
        private static LinkupInfo linkupinfo;
        #endregion
        #region
        private List<CommonClass.BO.LinkupInfo> objLinkupInfoList { get; set; }
        public static LinkupInfo _getInstance
        {
            get
            {
                if (linkupinfo == null)
                    linkupinfo = new LinkupInfo();
                return linkupinfo;
            }
        }
        #endregion

        public ResponseLinkupInfo GetLinkupInfo(CommonClass.BO.RequestLinkupInfo objLinkupInfo)
        {
            Hashtable htSettings = new Hashtable();
            try
            {
                CommandExecutor Executor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] Tables = { "AppAccess" };
                SpParameters parammeter = new SpParameters(RdbmsType.SqlServer);
                // The request's SId is sent to the procedure as @EnrollmentNo.
                parammeter.Add("@EnrollmentNo", DbType.String, objLinkupInfo.SId, ParameterDirection.Input);
                parammeter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parammeter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETLinkupInfoList", ds, Tables, parammeter);
                string Rcode = Convert.ToString(parammeter.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parammeter.GetOutputParamValue("@Rmessage"));
                List<CommonClass.BO.LinkupInfo> objLinkupInfoList = new List<CommonClass.BO.LinkupInfo>();
                // Rows are read only when the procedure returns exactly one result set; otherwise
                // the list stays empty, but the output code and message are still returned.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow data in ds.Tables[0].Rows)
                    {
                        // Only BRId is filled, from the StudentMasterId column; a DBNull there
                        // makes Convert.ToInt32 throw, which lands in the catch below. AppaccessId
                        // stays 0.
                        objLinkupInfoList.Add(new CommonClass.BO.LinkupInfo()
                        {
                            BRId = Convert.ToInt32(data["StudentMasterId"])
                        });
                    }
                }
                return new ResponseLinkupInfo { responseCode = Rcode, responseMessage = Rmessage, responseObject = objLinkupInfoList };
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                // On failure responseObject is null, while the success path always returns a list,
                // possibly empty.
                return new ResponseLinkupInfo { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
