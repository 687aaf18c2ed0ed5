/*
 * Runs two SQL Server stored procedures for incharge staff, one returning a report and one
 * recording a staff-to-incharge assignment, and wraps each outcome in a
 * ResponseInchargeWiseReportBO. Both methods read the connection string from the "Setting"
 * hashtable in the current request's ASP.NET application state. Each adds its input parameters,
 * then the @Rcode and @Rmessage output parameters, executes, and reads those two outputs back. An
 * exception inside either try block becomes a response with code "0" and the exception message
 * rather than being thrown. The class is reached through a lazily created shared instance that
 * holds no per-request state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Net.Http;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using static System.Net.Mime.MediaTypeNames;
namespace BusinessLayer.GALMEVIO.API
{
    public class InchargeWiseReport
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static InchargeWiseReport objectInchargeWiseReport;
        public static InchargeWiseReport _getInstance
        {
            get
            {
                // The instance is created on first access only; later reads return this same
                // object.
                if (objectInchargeWiseReport == null)
                {
                    objectInchargeWiseReport = new InchargeWiseReport();
                }
                return objectInchargeWiseReport;
            }
        }

        /// <summary>
        /// Returns the first result set of dbo.InchargeWiseReport for one branch and incharge as a
        /// single JSON string inside a one-item list, with RecordCount set to that set's row count.
        /// </summary>
        public ResponseInchargeWiseReportBO GetInchargeWiseReport(InchargeWiseReportBO objInchargeWiseReportBO)
        {
            ResponseInchargeWiseReportBO objResponseBao = new ResponseInchargeWiseReportBO();
            string strjson = string.Empty;

            DataSet dsInchargeWiseReport = new DataSet();
            try
            {
                Hashtable _htstng = new Hashtable();
                // This needs HttpContext.Current with an Application["Setting"] hashtable; outside
                // a request the access throws, and the catch below reports the message.
                _htstng = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                SpParameters objpara = new SpParameters(RdbmsType.SqlServer);


                objpara.Add("@BranchId", DbType.Int32, objInchargeWiseReportBO.BranchId, ParameterDirection.Input);
                objpara.Add("@InchargeId", DbType.Int32, objInchargeWiseReportBO.InchargeId, ParameterDirection.Input);

                objpara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objpara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(_htstng["ConnectionString"]), true);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.InchargeWiseReport", dsInchargeWiseReport, new string[] { "InchargeWiseReport" }, objpara);
                // Output values can be read only after the procedure has run. Convert.ToString
                // turns a null or DBNull output into an empty string.
                string responseCode = Convert.ToString(objpara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objpara.GetOutputParamValue("@Rmessage"));
                if (dsInchargeWiseReport != null)
                {
                    // With zero rows strjson stays empty, yet a response is still built below with
                    // an empty dtasstring, RecordCount 0 and the procedure's own code and message.
                    // Newtonsoft writes the table as an array with one object per row, keyed by
                    // column name.
                    if (dsInchargeWiseReport.Tables[0].Rows.Count > 0)
                    {
                        strjson = JsonConvert.SerializeObject(dsInchargeWiseReport.Tables[0]);
                    }

                    List<InchargeWiseReportBO> objListInchargeWiseReportBOs = new List<InchargeWiseReportBO>();

                    objListInchargeWiseReportBOs.Add(new InchargeWiseReportBO()
                    {
                        dtasstring = strjson.ToString(),
                    });
                    objResponseBao.responseCode = responseCode;
                    objResponseBao.RecordCount = dsInchargeWiseReport.Tables[0].Rows.Count;
                    objResponseBao.responseObject = objListInchargeWiseReportBOs;
                    objResponseBao.responseMessage = responseMessage;
                   
                }


            }

            catch (Exception ex)
            {
                // This also handles the case where the procedure returns no result set, because
                // Tables[0] then throws.
                objResponseBao.responseCode = "0";
                objResponseBao.RecordCount = 0;

                objResponseBao.responseMessage = ex.Message;


            }



            return objResponseBao;
        }

        public ResponseInchargeWiseReportBO AssignStaffToStaffIncharge(InchargeWiseReportBO objInchargeWiseReportBO)
        {
            string pAgeintID = string.Empty;
            try
            {
               
                Hashtable _htstng = new Hashtable();
                _htstng = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(_htstng["ConnectionString"]), true);
                DataSet dsResponse = new DataSet();
                SpParameters objpara = new SpParameters(RdbmsType.SqlServer);
                objpara.Add("@BranchId", DbType.Int32, objInchargeWiseReportBO.BranchId, ParameterDirection.Input);
                objpara.Add("@StaffInchargeId", DbType.Int32, objInchargeWiseReportBO.StaffInchargeId, ParameterDirection.Input);
                // StaffId and CreatedBy are sent as strings, unlike the Int32 branch and incharge
                // ids, so their text reaches the procedure exactly as the caller supplied it.
                objpara.Add("@StaffId", DbType.String, objInchargeWiseReportBO.StaffId, ParameterDirection.Input);
                objpara.Add("@CreatedBy", DbType.String, objInchargeWiseReportBO.CreatedBy, ParameterDirection.Input);


                objpara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objpara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.AssignStaffToStaffInchargeProc", dsResponse, new string[] { "Assign" }, objpara);
                string responseCode = Convert.ToString(objpara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objpara.GetOutputParamValue("@Rmessage"));

                return new ResponseInchargeWiseReportBO { responseCode = responseCode, responseMessage = responseMessage, responseObject = null };
               
            }

            catch (Exception ex)
            {
                StackTrace oStackTrace;
                oStackTrace = new StackTrace();
                // On failure the response has code "0", the exception text and a null
                // responseObject, which is the same shape as a success.
                return new ResponseInchargeWiseReportBO { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
           


        }
    }
}
