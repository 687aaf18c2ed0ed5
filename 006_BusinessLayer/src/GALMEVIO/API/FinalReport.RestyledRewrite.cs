/*
 * Runs the dbo.FinalReport stored procedure for a branch, class and section and returns its first
 * result table as a JSON string. GetFinalReport is reached through the lazily created
 * _getInstance. It passes the three ids, reads @Rcode and @Rmessage back after execution, and puts
 * the JSON in the dtasstring field of a single FinalReportBO. Exceptions, including a missing
 * connection setting or a missing result set, are caught and reported as code "0" with the
 * exception message.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Newtonsoft.Json;

namespace BusinessLayer.GALMEVIO.API
{
    public class FinalReport
    {
        private static FinalReport objectFinalReport;
        public static FinalReport _getInstance
        {
            get
            {
                if (objectFinalReport == null)
                {
                    objectFinalReport = new FinalReport();
                }
                return objectFinalReport;
            }
        }

        public ResponseFinalReportBO GetFinalReport(FinalReportBO objFinalReportBO)
        {
            ResponseFinalReportBO response = new ResponseFinalReportBO();
            string result = string.Empty;
            try
            {
                DataSet dsFinalFeeReport = new DataSet();

                SpParameters objSpParam = null;
                Hashtable oHasTbl = new Hashtable();
                CommandExecutor objCommandExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                string[] stDataSetName = { "FinalReport" };

                objSpParam = new SpParameters(RdbmsType.SqlServer);
                objSpParam.Add("@BranchId", DbType.Int32, objFinalReportBO.BranchId, ParameterDirection.Input);
                objSpParam.Add("@ClassId", DbType.Int32, objFinalReportBO.ClassId, ParameterDirection.Input);
                objSpParam.Add("@SectionId", DbType.Int32, objFinalReportBO.SectionId, ParameterDirection.Input);

                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The first result set is loaded as a table named "FinalReport" and read below as
                // Tables[0]. If no result set comes back, Tables[0] throws and the catch block
                // handles it.
                objCommandExec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.FinalReport", dsFinalFeeReport, stDataSetName, objSpParam);

                string res_code = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string res_msg = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                if (dsFinalFeeReport != null)
                {
                    if (dsFinalFeeReport.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of objects keyed by column name.
                        // With zero rows this is skipped and result stays the empty string set
                        // above.
                        result = JsonConvert.SerializeObject(dsFinalFeeReport.Tables[0]);
                    }

                    // An empty table still produces a one-element responseObject. It carries an
                    // empty dtasstring, a RecordCount of 0, and the procedure's own code and
                    // message.
                    List<FinalReportBO> lstFinalFeeMaster = new List<FinalReportBO>();
                    lstFinalFeeMaster.Add(new FinalReportBO { @dtasstring = result });
                    response.responseCode = res_code;
                    response.RecordCount = dsFinalFeeReport.Tables[0].Rows.Count;
                    response.responseObject = lstFinalFeeMaster;
                    response.responseMessage = res_msg;

                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
