/*
 * Runs the agenda-wise report procedure for one branch and agenda and hands its first result table
 * back as a JSON string instead of typed objects. The method reads the connection string from
 * application settings and passes BranchId and AgendaId with two output parameters. It returns the
 * procedure's code and message alongside the JSON, and exceptions become a code "0" response
 * carrying the exception text.
 */
using dal;
using BusinessLayer.GALMEVIO.BO;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class AgendaWiseReport
    {
        private static AgendaWiseReport objectAgendaWiseReport;

        /// <summary>
        /// Created on first read and reused; the class keeps no state between calls.
        /// </summary>
        public static AgendaWiseReport _getInstance
        {
            get
            {
                if (objectAgendaWiseReport == null)
                {
                    objectAgendaWiseReport = new AgendaWiseReport();
                }
                return objectAgendaWiseReport;
            }
        }

        public ResponseAgendaWiseReportBO GetAgendaWiseReport(AgendaWiseReportBO objAgendaWiseReportBO)
        {
            ResponseAgendaWiseReportBO responseAgendaWiseReportBO = new ResponseAgendaWiseReportBO();
            // Stays string.Empty when the table has no rows, so callers get an empty string rather
            // than an empty JSON array.
            string json = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                Hashtable managers = new Hashtable();
                string conStr = Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]);
                
                CommandExecutor obj = new CommandExecutor(conStr, true);
                string[] tableNames = new string[] { "AgendaWiseReport" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@BranchId", DbType.Int32, objAgendaWiseReportBO.BranchId, ParameterDirection.Input);
                objParams.Add("@AgendaId", DbType.Int32, objAgendaWiseReportBO.AgendaId, ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                obj.ExecuteDataSet(CommandType.StoredProcedure, "dbo.AgendaWiseReport", ds, tableNames, objParams);
                
                string Code = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Message = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of objects, one per row, keyed
                        // by column name: two rows with columns A and B become
                        // [{"A":..,"B":..},{"A":..,"B":..}]. Column names come straight from the
                        // procedure, so renaming a column there changes the JSON keys.
                        json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<AgendaWiseReportBO> objListResponseGetAgendaReport = new List<AgendaWiseReportBO>();
                    objListResponseGetAgendaReport.Add(new AgendaWiseReportBO { dtasstring = json });
                    responseAgendaWiseReportBO.responseCode =Code;
                    responseAgendaWiseReportBO.RecordCount = ds.Tables[0].Rows.Count;
                    responseAgendaWiseReportBO.responseObject = objListResponseGetAgendaReport;
                    responseAgendaWiseReportBO.responseMessage = Message;
                }
            }
            catch (Exception ex)
            {
                responseAgendaWiseReportBO.responseCode = "0";
                responseAgendaWiseReportBO.RecordCount = 0;
                responseAgendaWiseReportBO.responseMessage = ex.Message;
            }
            return responseAgendaWiseReportBO;
        }
    }
}
