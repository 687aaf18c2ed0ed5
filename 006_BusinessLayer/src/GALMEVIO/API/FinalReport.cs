/*
 * Runs dbo.FinalReport for one branch, class and section and returns the first result table as a
 * JSON string inside a one-item ResponseFinalReportBO list. The procedure's @Rcode and @Rmessage
 * become the response code and message, and any exception becomes code "0" with its message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using dal;
using Newtonsoft.Json;
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;

namespace BusinessLayer.GALMEVIO.API
{
    public class FinalReport
    {
        private static FinalReport objectFinalReport;
        #region Instance
       
        #region   Instance of FinalReport

        /// <summary>
        /// Created on first read and reused afterwards; FinalReport has no other fields, so calls
        /// share nothing but this reference.
        /// </summary>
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

        #endregion
        #endregion

        #region GetFinalReport
        public ResponseFinalReportBO GetFinalReport(FinalReportBO  objFinalReportBO)
        {
            ResponseFinalReportBO response = new ResponseFinalReportBO();
            // Stays empty when the first table has no rows, so dtasstring is "" rather than "[]"
            // in that case.
            string stroutput = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                CommandExecutor cmdExecutor;
                cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] sTable = new string[1] { "FinalReport" };
                
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
              
                // All three ids are passed exactly as given, with no null or zero defaulting.
                spParam.Add("@BranchId", DbType.Int32, objFinalReportBO.BranchId, ParameterDirection.Input);                             
                spParam.Add("@ClassId", DbType.Int32, objFinalReportBO.ClassId, ParameterDirection.Input);
                spParam.Add("@SectionId", DbType.Int32, objFinalReportBO.SectionId, ParameterDirection.Input);
  
                                          
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.FinalReport", ds, sTable, spParam);
                string text = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string text2 = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                        stroutput = JsonConvert.SerializeObject(ds.Tables[0]);

                    // The JSON text is carried back in a new FinalReportBO, the same type the
                    // request uses.
                    List<FinalReportBO> _objFinalReportBO = new List<FinalReportBO>();
                    _objFinalReportBO.Add(new FinalReportBO()
                    {
                        dtasstring = stroutput
                    });
              
                    response.responseCode = text;
                    // RecordCount is the first table's row count even when that is 0, while
                    // responseCode still comes from the procedure.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = _objFinalReportBO;
                    response.responseMessage = text2;
                }
               
            }
            catch (Exception ex)
            {
                // Unlike the success path, responseObject is not set here and keeps the value the
                // new response starts with.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        #endregion
    }
}
