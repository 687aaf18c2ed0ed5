/*
 * Looks up the SMS sender id configured for a branch. It calls the RALVINEX.GetSMSSenderId stored
 * procedure with the branch id and returns the id with the procedure's code and message in a
 * ResponseSmsSenderBO. Access goes through a lazily created shared instance, and failures come
 * back as responseCode "0" rather than as exceptions.
 */
using System;
using System.Data;
using System.Collections;
using dal;
using System.Web;
using BusinessLayer.RALVINEX.BO;

namespace BusinessLayer.RALVINEX.API
{
    public class SmsSender                           // Create a class
    {
        static SmsSender objectSmsSender;

        public static SmsSender _getInstance
        {
            // Creates the shared instance on first read and returns the same one afterwards.
            get
            {
                if (objectSmsSender == null)
                {
                    objectSmsSender = new SmsSender();

                }
                return objectSmsSender;
            }
        }




        #region GetSmsSender
        /// <summary>
        /// Get the SMS sender id of a branch
        /// </summary>
        /// <param name="objSmsSenderBO"></param>
        /// <returns></returns>
        public BusinessLayer.RALVINEX.BO.ResponseSmsSenderBO GetSmsSender(BusinessLayer.RALVINEX.BO.SmsSenderBO objSmsSenderBO)
        {
            DataSet ds = new DataSet();
            string Rcode = "";
            string RMessage = "";
            BusinessLayer.RALVINEX.BO.ResponseSmsSenderBO ObjResponse = new ResponseSmsSenderBO();
            try
            {
                Hashtable arlist = new Hashtable();
                // The connection string comes from the application's "Setting" hashtable. Calling
                // this outside an HTTP request fails here and is reported through the catch.
                Hashtable htt = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)htt["ConnectionString"];
                int BranchId = 0;
                string senderId = "";
                BranchId = objSmsSenderBO.BranchId;
                CommandExecutor cmdExecutor = new CommandExecutor(conn, true);
                string[] Tables = { "SmsSender" };
                SpParameters sPParameters = new SpParameters(RdbmsType.SqlServer);
                sPParameters.Add("@BranchId", DbType.Int32, BranchId, System.Data.ParameterDirection.Input);
                sPParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                sPParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetSMSSenderId", ds, Tables, sPParameters);
                Rcode = Convert.ToString(sPParameters.GetOutputParamValue("@Rcode"));
                RMessage = Convert.ToString(sPParameters.GetOutputParamValue("@Rmessage"));
                // Only the first row's SenderId is used. With no rows senderId stays empty, yet
                // one response item is still returned with RecordCount 0.
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        senderId = Convert.ToString(ds.Tables[0].Rows[0]["SenderId"]);
                    }
                    System.Collections.Generic.List<SmsSenderBO> objResponseObject = new System.Collections.Generic.List<SmsSenderBO>();
                    objResponseObject.Add(new BO.SmsSenderBO { BranchId = BranchId, SenderId = senderId });
                    // The code and message come straight from the procedure's output parameters.
                    ObjResponse.responseCode = Rcode;
                    ObjResponse.RecordCount = ds.Tables[0].Rows.Count;
                    ObjResponse.responseObject = objResponseObject;
                    ObjResponse.responseMessage = RMessage;
                }
            }
            catch (Exception ex)
            {
                // Any failure becomes code "0" with the exception text and a zero count.
                ObjResponse.responseCode = "0";
                ObjResponse.responseMessage = ex.Message;
                ObjResponse.RecordCount = 0;
            }
            return ObjResponse;
        }
        #endregion



    }
}
