/*
 * Runs three fee report stored procedures (Fee.PayablePaidBalance, Fee.PayablePaidBalClasswise and
 * Fee.GenerateExcelDps) and returns each one's first result table as a JSON string. All three
 * methods follow the same steps: read the connection string from the application "Setting"
 * hashtable, bind inputs from a PayablePaidBalanceBO plus the @Rmessage and @Rcode outputs, and
 * fill a DataSet. They then copy the row count, the outputs and the serialized table into a
 * ResponsePayablePaidBalanceBO. The same BO type serves both as the input and as the carrier of
 * the JSON result. Exceptions inside a call come back as code "0" with the exception message.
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
    public class PayablePaidBalance
    {
        /// <summary>
        /// Filled on the first read of _getInstance. No per-call data is kept in fields, so the
        /// three methods share nothing but this instance.
        /// </summary>
        private static PayablePaidBalance objectPayablePaidBalance;
        public static PayablePaidBalance _getInstance
        {
            get
            {
                if (PayablePaidBalance.objectPayablePaidBalance == null)
                {
                    PayablePaidBalance.objectPayablePaidBalance = new PayablePaidBalance();
                }
                return PayablePaidBalance.objectPayablePaidBalance;
            }
        }
        /// <summary>
        /// Reports one branch over a month range. FromMonth and ToMonth go to the procedure as
        /// given, with no check here on their range or order.
        /// </summary>
        public ResponsePayablePaidBalanceBO GetPayablePaidBalance(PayablePaidBalanceBO objPayablePaidBalanceBO)
        {
            ResponsePayablePaidBalanceBO responseBOobj = new ResponsePayablePaidBalanceBO();
            string data = string.Empty;


            try
            {
                DataSet ds = new DataSet();
                Hashtable htbolSetting = new Hashtable();
                htbolSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor cmd = new dal.CommandExecutor((string)htbolSetting["ConnectionString"], true);
                // Names the first table the fill produces, and only that table is read below.
                string[] TableNames = { "PayablePaidBalance" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objPayablePaidBalanceBO.BranchId, ParameterDirection.Input);
                spParam.Add("@FromMonth", DbType.Int32, objPayablePaidBalanceBO.FromMonth, ParameterDirection.Input);
                spParam.Add("@ToMonth", DbType.Int32, objPayablePaidBalanceBO.ToMonth, ParameterDirection.Input);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                int resultobj = cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.PayablePaidBalance", ds, TableNames, spParam);



                // Output values are read after the procedure has run; until then they hold the 0
                // and the empty string they were added with.
                string resCode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string resMessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // With zero rows, data stays string.Empty rather than an empty JSON array, and
                    // RecordCount is 0. A missing result set makes Tables[0] throw and ends in the
                    // catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        data = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<PayablePaidBalanceBO> objresBO = new List<PayablePaidBalanceBO>();
                    // For example, 4 rows give RecordCount 4 and a list holding one BO whose
                    // dtasstring is a JSON array of 4 row objects.
                    objresBO.Add(new PayablePaidBalanceBO { dtasstring = data });

                    responseBOobj.responseCode = resCode;
                    responseBOobj.RecordCount = ds.Tables[0].Rows.Count;
                    responseBOobj.responseObject = objresBO;
                    responseBOobj.responseMessage = resMessage;

                }

            }
            catch (Exception ex)
            {
                // responseObject is left as the new response object had it.
                responseBOobj.responseCode = "0";
                responseBOobj.RecordCount = 0;
                responseBOobj.responseMessage = ex.Message;
            }

            return responseBOobj;

        }

        /// <summary>
        /// Same steps as GetPayablePaidBalance, with ClassId added as a further input and
        /// Fee.PayablePaidBalClasswise as the procedure.
        /// </summary>
        public ResponsePayablePaidBalanceBO GetPayablePaidBalClasswise(PayablePaidBalanceBO objPayablePaidBalanceBO)
        {
            ResponsePayablePaidBalanceBO responseBOobj = new ResponsePayablePaidBalanceBO();
            string data = string.Empty;


            try
            {
                DataSet ds = new DataSet();
                Hashtable htbolSetting = new Hashtable();
                htbolSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor cmd = new dal.CommandExecutor((string)htbolSetting["ConnectionString"], true);
                string[] TableNames = { "PayablePaidBalClasswise" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objPayablePaidBalanceBO.BranchId, ParameterDirection.Input);
                spParam.Add("@ClassId", DbType.Int32, objPayablePaidBalanceBO.ClassId, ParameterDirection.Input);
                spParam.Add("@FromMonth", DbType.Int32, objPayablePaidBalanceBO.FromMonth, ParameterDirection.Input);
                spParam.Add("@ToMonth", DbType.Int32, objPayablePaidBalanceBO.ToMonth, ParameterDirection.Input);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                int resultobj = cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.PayablePaidBalClasswise", ds, TableNames, spParam);



                string resCode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string resMessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes each row as an object keyed by column name, so the
                        // column names the procedure returns become JSON property names.
                        data = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<PayablePaidBalanceBO> objresBO = new List<PayablePaidBalanceBO>();
                    objresBO.Add(new PayablePaidBalanceBO { dtasstring = data });

                    responseBOobj.responseCode = resCode;
                    responseBOobj.RecordCount = ds.Tables[0].Rows.Count;
                    responseBOobj.responseObject = objresBO;
                    responseBOobj.responseMessage = resMessage;

                }

            }
            catch (Exception ex)
            {
                responseBOobj.responseCode = "0";
                responseBOobj.RecordCount = 0;
                responseBOobj.responseMessage = ex.Message;
            }

            return responseBOobj;

        }

        /// <summary>
        /// Sends only BranchId and FeeGroupId. The month and class fields of the BO are not passed
        /// to this procedure.
        /// </summary>
        public ResponsePayablePaidBalanceBO GetPayableReportDPS(PayablePaidBalanceBO objPayablePaidBalanceBO)
        {
            ResponsePayablePaidBalanceBO responseBOobj = new ResponsePayablePaidBalanceBO();
            string data = string.Empty;


            try
            {
                DataSet ds = new DataSet();
                Hashtable htbolSetting = new Hashtable();
                htbolSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor cmd = new dal.CommandExecutor((string)htbolSetting["ConnectionString"], true);
                string[] TableNames = { "PayableReportDPS" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objPayablePaidBalanceBO.BranchId, ParameterDirection.Input);
                spParam.Add("@FeeGroupId", DbType.Int32, objPayablePaidBalanceBO.FeeGroupId, ParameterDirection.Input);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The procedure name, Fee.GenerateExcelDps, differs from both the method name and
                // the table name, and it is the name that must match on the database side.
                int resultobj = cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GenerateExcelDps", ds, TableNames, spParam);



                string resCode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string resMessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        data = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<PayablePaidBalanceBO> objresBO = new List<PayablePaidBalanceBO>();
                    // As in the other methods, the whole table travels in one dtasstring, not one
                    // BO per row.
                    objresBO.Add(new PayablePaidBalanceBO { dtasstring = data });

                    responseBOobj.responseCode = resCode;
                    responseBOobj.RecordCount = ds.Tables[0].Rows.Count;
                    responseBOobj.responseObject = objresBO;
                    responseBOobj.responseMessage = resMessage;

                }

            }
            catch (Exception ex)
            {
                // Same failure shape as the other two methods: code "0", count 0 and the exception
                // text.
                responseBOobj.responseCode = "0";
                responseBOobj.RecordCount = 0;
                responseBOobj.responseMessage = ex.Message;
            }

            return responseBOobj;

        }
    }
}
