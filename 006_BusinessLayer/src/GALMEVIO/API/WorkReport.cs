/*
 * Fetches a branch's work report from the dbo.WorkReportMOM stored procedure. It returns the
 * report as one JSON string wrapped in a single-item list, alongside the procedure's output code
 * and message. Callers get the shared instance through _getInstance and call GetWorkReport; any
 * exception comes back as code "0" with its message.
 */
using System;
using Newtonsoft.Json;
using dal;
using System.Data;
using System.Web;
using System.Collections;
using BusinessLayer.GALMEVIO.BO;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.API
{
    public class WorkReport
    {
        /// <summary>
        /// Single shared instance, created on the first read of _getInstance.
        /// </summary>
        private static WorkReport objectWorkReport = null;

        public static WorkReport _getInstance
        {
            get
            {
                if (objectWorkReport == null)
                {
                    objectWorkReport = new WorkReport();
                }
                return objectWorkReport;
            }
        }

        public ResponseWorkReportBO GetWorkReport(WorkReportBO objWorkReportBO)
        {
            ResponseWorkReportBO obj = new ResponseWorkReportBO();
            // Starts empty so a result with no rows still yields an item whose dtasstring is the
            // empty string.
            string Result = string.Empty;
            try
            {
                DataSet dsDataSet = new DataSet();
                Hashtable theHashTable = (Hashtable)HttpContext.Current.Application["Setting"];
                Hashtable txConfigurationsHashTable = new Hashtable();
                dal.CommandExecutor localCommandExecutor = new dal.CommandExecutor((string)theHashTable["ConnectionString"], (bool)true);
                string[] dataSetTableName = { "WorkReport" };

                dal.SpParameters loSPParameters = new SpParameters(RdbmsType.SqlServer);

                loSPParameters.Add("@BranchId", DbType.Int32, objWorkReportBO.BranchId, ParameterDirection.Input);
                loSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                loSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Results land in dsDataSet under the table name WorkReport, and only the first
                // table is read below.
                localCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.WorkReportMOM", dsDataSet, dataSetTableName, loSPParameters);
                string responseCode = Convert.ToString(loSPParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(loSPParameters.GetOutputParamValue("@Rmessage"));

                // If the procedure returns no result table, Tables[0] below throws and the catch
                // reports code "0".
                if (dsDataSet != null)
                {
                    if (dsDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes the DataTable as an array of row objects keyed by column
                        // name.
                        Result = JsonConvert.SerializeObject(dsDataSet.Tables[0]);
                    }
                    List<WorkReportBO> studentDetailsBOList = new List<WorkReportBO>();
                    WorkReportBO WorkReportObject = new WorkReportBO();
                    WorkReportObject.dtasstring = Result;
                    studentDetailsBOList.Add(WorkReportObject);
                    obj.responseCode = responseCode;
                    // RecordCount is the row count of the first table, so it can be 0 while
                    // responseObject still holds one item.
                    obj.RecordCount = dsDataSet.Tables[0].Rows.Count;
                    obj.responseObject = studentDetailsBOList;
                    obj.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                // RecordCount is forced to 0, and responseObject is not set on this path.
                obj.responseCode = "0";
                obj.RecordCount = 0;
                obj.responseMessage = ex.Message;
            }
            return obj;
        }
    }
}
