/*
 * Fetches the fee group details for one branch, class and fee group through the
 * Fee.GetFeeGroupDetails stored procedure. It returns the first result table as a JSON string
 * inside a ResponseFeeGroupDetailBO. One lazily created instance is handed out through
 * _getInstance and keeps no other state.
 */
using BusinessLayer.GALMEVIO.BO;
using Newtonsoft.Json;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
namespace BusinessLayer.GALMEVIO.API
{
    public class FeeGroupDetail
    {
        #region SingleTon
        private static FeeGroupDetail objectFeeGroupDetail;
        public static FeeGroupDetail _getInstance
        {
            get
            {
                // Created on the first read only; later reads return the same object.
                if (objectFeeGroupDetail == null)
                {
                    objectFeeGroupDetail = new FeeGroupDetail();
                }
                return objectFeeGroupDetail;
            }
        }
        #endregion


        public ResponseFeeGroupDetailBO GetFeeGroupDetail(FeeGroupDetailBO objFeeGroupDetailBO)
        {
            ResponseFeeGroupDetailBO objResponseFeeGroupDetailBO = new ResponseFeeGroupDetailBO();
            string jsonDataResult = string.Empty;
            try
            {
                DataSet dsApplication = new DataSet();
                // Needs a live HttpContext whose "Setting" Hashtable holds "ConnectionString"; a
                // failure there is caught below.
                Hashtable htb = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htb["ConnectionString"].ToString(), true);
                string[] strTableName = { "AnySummary" };

                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                objSpPara.Add("@BranchId", DbType.Int32, objFeeGroupDetailBO.BranchId, ParameterDirection.Input);
                objSpPara.Add("@CurrentClassId", DbType.Int32, objFeeGroupDetailBO.CurrentClassId, ParameterDirection.Input);
                objSpPara.Add("@FeeGroupId", DbType.Int32, objFeeGroupDetailBO.FeeGroupId, ParameterDirection.Input);
                objSpPara.Add("@Action", DbType.String, "", ParameterDirection.Input);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetFeeGroupDetails", dsApplication, strTableName, objSpPara);
                string sRespCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string sRespMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
                if (dsApplication != null)
                {
                    if (dsApplication.Tables[0].Rows.Count > 0)
                    {
                        jsonDataResult = JsonConvert.SerializeObject(dsApplication.Tables[0]);
                    }
                    List<FeeGroupDetailBO> lstFeeGroupDetailBO = new List<FeeGroupDetailBO>();
                    lstFeeGroupDetailBO.Add(new FeeGroupDetailBO()
                    {
                        dtasstring = jsonDataResult

                    });
                    objResponseFeeGroupDetailBO.responseCode = sRespCode;
                    objResponseFeeGroupDetailBO.RecordCount = dsApplication.Tables[0].Rows.Count;
                    objResponseFeeGroupDetailBO.responseObject = lstFeeGroupDetailBO;
                    objResponseFeeGroupDetailBO.responseMessage = sRespMessage;
                }    
            }
            catch (Exception ex)
            {
                // The error path also sets RecordCount to 0 explicitly, which FeeGroup's catch
                // blocks do not.
                objResponseFeeGroupDetailBO.responseCode = "0";
                objResponseFeeGroupDetailBO.RecordCount = 0;
                objResponseFeeGroupDetailBO.responseMessage = ex.Message;
            }
            return objResponseFeeGroupDetailBO;
        }
        
    }
}
