/*
 * Reads the periods of one branch through the spGetPeriod stored procedure and returns them inside
 * a ResponsePeriodBO. Callers reach the class through the shared _getInstance object. GetPeriodAPI
 * reads its connection string from the "Setting" hashtable in the application state, so it needs a
 * current HttpContext. Each result row becomes a PeriodBOList item holding only the id and the
 * name. Any exception is caught and turned into a response with code "0" and the exception's
 * message, so nothing is thrown to the caller.
 */
namespace BusinessLayer.VALRIVEX.API
{
    using dal;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Diagnostics;
    using System.Web;
    using BusinessLayer.VALRIVEX.BO;
    using Newtonsoft.Json;
    using BusinessLayer.CommonClass;

    public class Period
    {
        static Period objectPeriod;
        /// <summary>
        /// The instance is created lazily without locking, so two first requests at once can each
        /// build one; every caller afterwards shares it.
        /// </summary>
        public static Period _getInstance
        {
            get
            {
                if (objectPeriod == null)
                {
                    objectPeriod = new Period();
                }
                return objectPeriod;
            }
        }

        /// <summary>
        /// Not set by GetPeriodAPI, which builds its list in a local variable for each request.
        /// </summary>
        public List<PeriodBOList> objPeriodBOList { get; set; }
        public ResponsePeriodBO GetPeriodAPI(PeriodBO objPeriodBO)
         {
             ResponsePeriodBO objResponsePeriodBO = new ResponsePeriodBO();
             try
             {
                 Hashtable ht = new Hashtable();
                 // The executor is built on each call from the "ConnectionString" entry of the
                 // application-level "Setting" hashtable; if the context or the entry is missing,
                 // the exception lands in the catch below.
                 CommandExecutor cmd = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                 DataSet ds = new DataSet();
                 string[] TableName = new string[] { "PeriodMaster" };
                 SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                 // IsActive is passed as an Int32 alongside the branch. @Rcode and @Rmessage are
                 // output parameters, and they are only readable after the procedure has run.
                 objSpPara.Add("@BranchId", DbType.Int32, objPeriodBO.BranchId, ParameterDirection.Input);
                 objSpPara.Add("@IsActive", DbType.Int32, objPeriodBO.IsActive, ParameterDirection.Input);
                 objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                 objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                 // The first result set is loaded into ds under the name given in TableName.
                 cmd.ExecuteDataSet(CommandType.StoredProcedure, "spGetPeriod", ds, TableName, objSpPara);
                 // Convert.ToString turns a null or DBNull output into an empty string rather than
                 // throwing.
                 string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                 string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                 List<PeriodBOList> objPeriodBOList = new List<PeriodBOList>();
                 if (ds != null)
                 {
                     // When no rows come back, this branch sets its own message and code "0". It
                     // drops the procedure's @Rcode and @Rmessage and leaves responseObject unset.
                     // A result with no tables at all throws on Tables[0] and goes to the catch
                     // instead.
                     if (ds.Tables[0].Rows.Count > 0)
                     {
                         foreach (DataRow objInDrs in ds.Tables[0].Rows)
                         {
                             objPeriodBOList.Add(new PeriodBOList
                             {
                                 PeriodId = Convert.ToInt32(objInDrs["PeriodId"]),
                                 PeriodName=Convert.ToString(objInDrs["PeriodName"]),                               
                             });
                         }
                         // All rows go into one PeriodBO. For example, three rows give RecordCount
                         // 3 and a responseObject list of length 1, whose objectPeriodBO holds
                         // three items.
                         List<PeriodBO> objPeriodBO1 = new List<PeriodBO>();
                         objPeriodBO1.Add(new PeriodBO
                         {
                             objectPeriodBO = objPeriodBOList
                         });
                         objResponsePeriodBO.RecordCount = ds.Tables[0].Rows.Count;
                         objResponsePeriodBO.responseCode = responseCode;
                         objResponsePeriodBO.responseMessage = responseMessage;
                         objResponsePeriodBO.responseObject = objPeriodBO1;
                     }
                     else
                     {
                         objResponsePeriodBO.responseMessage = "Record not exist in database";
                         objResponsePeriodBO.RecordCount = 0;
                         objResponsePeriodBO.responseCode = "0";
                     }
                 }
             }
             catch (Exception e)
             {
                 StackTrace stackTrace = new StackTrace();
                 // Failures share code "0" with the empty-result case, and only the message tells
                 // them apart.
                 objResponsePeriodBO.responseCode = "0";
                 objResponsePeriodBO.responseMessage = e.Message;
             }
             return objResponsePeriodBO;
         }
    }
}
