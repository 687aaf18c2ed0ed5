/*
 * Runs the Fee.GenerateExcel stored procedure for a branch, fee group and quarter id and returns
 * the first result table as a JSON string inside a single GenerateExcelBO. It follows the same
 * path as the final report lookup: a lazily created instance, three input ids, and @Rcode and
 * @Rmessage read after execution. Any exception is reported as code "0" with its message. No
 * spreadsheet is built here; the caller receives only the serialized rows.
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
    public class GenerateExcel
    {
        private static GenerateExcel objectGenerateExcel;
        public static GenerateExcel _getInstance
        {
            get
            {
                if (objectGenerateExcel == null)
                {
                    objectGenerateExcel = new GenerateExcel();
                }
                return objectGenerateExcel;
            }
        }

        public ResponseGenerateExcelBO GetGenerateExcel(GenerateExcelBO objGenerateExcelBO)
        {
            ResponseGenerateExcelBO response = new ResponseGenerateExcelBO();
            string result = string.Empty;
            try
            {
                DataSet dsFinalFeeReport = new DataSet();

                SpParameters objSpParam = null;
                Hashtable oHasTbl = new Hashtable();
                // The connection string comes from the "Setting" Hashtable in application state.
                // Outside a request, or without that entry, this throws and the catch block
                // answers.
                CommandExecutor objCommandExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                string[] stDataSetName = { "GenerateExcel" };

                objSpParam = new SpParameters(RdbmsType.SqlServer);
                objSpParam.Add("@BranchId", DbType.Int32, objGenerateExcelBO.BranchId, ParameterDirection.Input);
                objSpParam.Add("@FeegroupId", DbType.Int32, objGenerateExcelBO.FeegroupId, ParameterDirection.Input);
                objSpParam.Add("@QuaterId", DbType.Int32, objGenerateExcelBO.QuaterId, ParameterDirection.Input);

                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The result set is loaded as a table named "GenerateExcel" and read as Tables[0].
                // If the procedure returns no result set, Tables[0] throws and the call ends in
                // the catch block.
                objCommandExec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GenerateExcel", dsFinalFeeReport, stDataSetName, objSpParam);

                string res_code = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string res_msg = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                if (dsFinalFeeReport != null)
                {
                    if (dsFinalFeeReport.Tables[0].Rows.Count > 0)
                    {
                        // With zero rows, serialization is skipped and dtasstring stays the empty
                        // string. RecordCount then reports 0, and the code and message still come
                        // from the procedure.
                        result = JsonConvert.SerializeObject(dsFinalFeeReport.Tables[0]);
                    }                        
                    List<GenerateExcelBO> lstFinalFeeMaster = new List<GenerateExcelBO>();
                    lstFinalFeeMaster.Add(new GenerateExcelBO { @dtasstring = result });
                    response.responseCode = res_code;
                    response.RecordCount = dsFinalFeeReport.Tables[0].Rows.Count;
                    response.responseObject = lstFinalFeeMaster;
                    response.responseMessage = res_msg;
                }
            }
            catch (Exception ex)
            {
                // Only the code, count and message are set here, and responseObject is left as the
                // new response object had it.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
