/*
 * Runs the dbo.MeetingWiseReport stored procedure for a branch and an assignee, and returns its
 * first result table as a JSON string inside a response object. The connection string comes from
 * the ASP.NET application-level "Setting" hashtable on every call. The procedure's @Rcode and
 * @Rmessage outputs become the response code and message. Exceptions raised inside the call are
 * returned as code "0" with the exception text rather than thrown.
 */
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
    public class MeetingWiseReport
    {
        /// <summary>
        /// Created on the first read of _getInstance and reused after that. The class keeps no
        /// per-call data in fields, so all state lives in the locals of each call.
        /// </summary>
        private static MeetingWiseReport objectMeetingWiseReport;
        public static MeetingWiseReport _getInstance
        {
            get
            {
                if (MeetingWiseReport.objectMeetingWiseReport == null)
                {
                    MeetingWiseReport.objectMeetingWiseReport = new MeetingWiseReport();
                }
                return MeetingWiseReport.objectMeetingWiseReport;
            }
        }
        public ResponseMeetingWiseReportBO GetMeetingWiseReport(MeetingWiseReportBO objMeetingWiseReportBO)
        {
            ResponseMeetingWiseReportBO responseBOobj = new ResponseMeetingWiseReportBO();
            string data = string.Empty;


            try
            {
                DataSet ds = new DataSet();
                Hashtable htbolSetting = new Hashtable();
                // HttpContext.Current is only set during a request, so a call made outside one
                // throws here and ends in the catch below.
                htbolSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor cmd = new dal.CommandExecutor((string)htbolSetting["ConnectionString"], true);
                string[] TableNames = { "MeetingWiseReport" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objMeetingWiseReportBO.BranchId, ParameterDirection.Input);
                spParam.Add("@AssignToId", DbType.Int32, objMeetingWiseReportBO.AssignToId, ParameterDirection.Input);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // Output parameter values are read only after this call, once the procedure has
                // run.
                int resultobj = cmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.MeetingWiseReport", ds, TableNames, spParam);

                string resCode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string resMessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the catch
                    // reports it. With zero rows, data stays string.Empty rather than becoming an
                    // empty JSON array.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array with one object per row, keyed
                        // by column name, so two rows give [{...},{...}].
                        data = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<MeetingWiseReportBO> objresBO = new List<MeetingWiseReportBO>();
                    // The rows travel as one string in a single-element list, not as one BO per
                    // row.
                    objresBO.Add(new MeetingWiseReportBO { dtasstring = data });

                    responseBOobj.responseCode = resCode;
                    responseBOobj.RecordCount = ds.Tables[0].Rows.Count;
                    responseBOobj.responseObject = objresBO;
                    responseBOobj.responseMessage = resMessage;

                }

            }
            catch (Exception ex)
            {
                // responseObject is not set on this path, so it keeps whatever a new response
                // object holds.
                responseBOobj.responseCode = "0";
                responseBOobj.RecordCount = 0;
                responseBOobj.responseMessage = ex.Message;
            }

            return responseBOobj;

        }
    }
}
