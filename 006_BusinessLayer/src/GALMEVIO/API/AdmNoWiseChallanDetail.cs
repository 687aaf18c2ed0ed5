/*
 * Looks up the payment rows recorded for one admission number in one branch, either by challan or
 * by cheque, and wraps them in a response object. Both methods take the same path. They read the
 * connection string from the application-wide settings table and call a stored procedure with the
 * branch, the admission number and two output parameters. They then read back the code and message
 * and turn each row of the first result table into a list item. The list goes inside a single
 * wrapper object, and any exception becomes a response with code "0" and the exception text
 * instead of being thrown.
 */
using BusinessLayer.GALMEVIO.BO;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using dal;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// The methods keep nothing between calls: each one creates its own executor, parameters and
    /// lists, so one call's rows never reach another call's response.
    /// </summary>
    public class AdmNoWiseChallanDetail
    {
        private static AdmNoWiseChallanDetail objectAdmNoWiseChallanDetail;
        /// <summary>
        /// Created on first read and handed out on every later read; since the methods hold no
        /// per-call state, which instance a caller gets does not change its result.
        /// </summary>
        public static AdmNoWiseChallanDetail _getInstance
        {
            get
            {
                if (objectAdmNoWiseChallanDetail == null)
                {
                    objectAdmNoWiseChallanDetail = new AdmNoWiseChallanDetail();
                }
                return objectAdmNoWiseChallanDetail;
            }
        }

        /// <summary>
        /// Not written by either method; each call builds its own list.
        /// </summary>
        public List<AdmNoWiseChallanDetailList> objAdmNoWiseChallanDetailList { get; set; }

        /// <summary>
        /// Challan view: calls Fee.AdmNoWiseChallanDetail and maps ChallanDisplayNo for each row.
        /// Rcode and Rmessage are passed through unchanged, so success or failure is whatever the
        /// procedure reports. An empty result still yields that code and message, plus an empty
        /// list with RecordCount 0.
        /// </summary>
        public ResponseAdmNoWiseChallanDetailBO GetAdmNoWiseChallanDetail(AdmNoWiseChallanDetailBO objAdmNoWiseChallanDetailBO)
        {

            
            ResponseAdmNoWiseChallanDetailBO objResAdmNoWiseChallanDetail = new ResponseAdmNoWiseChallanDetailBO();

            try
            {

                DataSet ds = new DataSet();
                Hashtable managers = new Hashtable();
                // Needs a live web request, because HttpContext.Current must be non-null, and an
                // application entry "Setting" holding a Hashtable. If either is missing, this line
                // throws and the catch turns it into a code "0" response.
                string conStr = Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]);

                DataTable dt = new DataTable();
                CommandExecutor obj = new CommandExecutor(conStr, true);
                string[] tableNames = new string[] { "CashSummary" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@BranchId", DbType.Int32, objAdmNoWiseChallanDetailBO.BranchId, ParameterDirection.Input);
                objParams.Add("@AdmissionNo", DbType.String, objAdmNoWiseChallanDetailBO.AdmissionNo, ParameterDirection.Input);
                // The initial values of the two output parameters only declare their types; the
                // procedure overwrites them, and they are read back after ExecuteDataSet returns.
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                obj.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AdmNoWiseChallanDetail", ds, tableNames, objParams);
                List<BusinessLayer.GALMEVIO.BO.AdmNoWiseChallanDetailList> objAdmNoWiseChallanDetailList = new List<BusinessLayer.GALMEVIO.BO.AdmNoWiseChallanDetailList>();
                string Code = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Message = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Tables[0] expects the procedure to return at least one result set; with
                    // none, this index throws and the catch answers instead.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull in BranchId, Paid, Receiptno or
                            // StudentId, which sends the whole call to the catch, while DBNull in
                            // the string fields becomes an empty string. A fractional Paid is
                            // rounded to the nearest whole number, with halves going to even:
                            // 1250.5 becomes 1250 and 1251.5 becomes 1252.
                            objAdmNoWiseChallanDetailList.Add(new BusinessLayer.GALMEVIO.BO.AdmNoWiseChallanDetailList
                            {

                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ChallanDisplayNo = Convert.ToString(dr["ChallanDisplayNo"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                Amount = Convert.ToInt32(dr["Paid"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                Quarter = Convert.ToString(dr["Quarter"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                StudentId = Convert.ToInt32(dr["StudentId"])
                    });
                        }
                    }
                    // On this path the response carries exactly one wrapper whose list may be
                    // empty, so callers read the rows from the first element of responseObject.
                    List<AdmNoWiseChallanDetailBO> objAdmNoWiseChallanDetailBOList = new List<AdmNoWiseChallanDetailBO>();
                    objAdmNoWiseChallanDetailBOList.Add(new AdmNoWiseChallanDetailBO
                    {
                        admNoWiseChallanDetailList = objAdmNoWiseChallanDetailList

                    });

                    objResAdmNoWiseChallanDetail.responseCode = Code;
                    objResAdmNoWiseChallanDetail.RecordCount = ds.Tables[0].Rows.Count;
                    objResAdmNoWiseChallanDetail.responseObject = objAdmNoWiseChallanDetailBOList;
                    objResAdmNoWiseChallanDetail.responseMessage = Message;

                }
            }
            catch (Exception ex)
            {
                // On an exception the code is forced to "0" and responseObject is left unset, so
                // callers must check the code before reading the rows.
                objResAdmNoWiseChallanDetail.responseCode = "0";
                objResAdmNoWiseChallanDetail.RecordCount = 0;
                objResAdmNoWiseChallanDetail.responseMessage = ex.Message;
            }
            return objResAdmNoWiseChallanDetail;
        }


        /// <summary>
        /// Cheque view: takes the same inputs and returns the same response shape as the challan
        /// method, but calls Fee.AdmNoWiseChequeDetail. It maps Id and ChequeDDCardNo in place of
        /// ChallanDisplayNo, which stays unset on these items.
        /// </summary>
        public ResponseAdmNoWiseChallanDetailBO GetAdmNoWiseChequeDetail(AdmNoWiseChallanDetailBO objAdmNoWiseChallanDetailBO)
        {


            ResponseAdmNoWiseChallanDetailBO objResAdmNoWiseChallanDetail = new ResponseAdmNoWiseChallanDetailBO();

            try
            {

                DataSet ds = new DataSet();
                Hashtable managers = new Hashtable();
                string conStr = Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]);

                DataTable dt = new DataTable();
                CommandExecutor obj = new CommandExecutor(conStr, true);
                string[] tableNames = new string[] { "CashSummary" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@BranchId", DbType.Int32, objAdmNoWiseChallanDetailBO.BranchId, ParameterDirection.Input);
                objParams.Add("@AdmissionNo", DbType.String, objAdmNoWiseChallanDetailBO.AdmissionNo, ParameterDirection.Input);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                obj.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AdmNoWiseChequeDetail", ds, tableNames, objParams);
                List<BusinessLayer.GALMEVIO.BO.AdmNoWiseChallanDetailList> objAdmNoWiseChallanDetailList = new List<BusinessLayer.GALMEVIO.BO.AdmNoWiseChallanDetailList>();
                string Code = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Message = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Same conversion rules as the challan mapping: a DBNull in Id,
                            // BranchId, StudentId, Receiptno or Paid throws, and the call ends in
                            // the catch.
                            objAdmNoWiseChallanDetailList.Add(new BusinessLayer.GALMEVIO.BO.AdmNoWiseChallanDetailList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                Amount = Convert.ToInt32(dr["Paid"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                Quarter = Convert.ToString(dr["Quarter"])
                            });
                        }
                    }
                    List<AdmNoWiseChallanDetailBO> objAdmNoWiseChallanDetailBOList = new List<AdmNoWiseChallanDetailBO>();
                    objAdmNoWiseChallanDetailBOList.Add(new AdmNoWiseChallanDetailBO
                    {
                        admNoWiseChallanDetailList = objAdmNoWiseChallanDetailList

                    });

                    objResAdmNoWiseChallanDetail.responseCode = Code;
                    objResAdmNoWiseChallanDetail.RecordCount = ds.Tables[0].Rows.Count;
                    objResAdmNoWiseChallanDetail.responseObject = objAdmNoWiseChallanDetailBOList;
                    objResAdmNoWiseChallanDetail.responseMessage = Message;

                }
            }
            catch (Exception ex)
            {
                objResAdmNoWiseChallanDetail.responseCode = "0";
                objResAdmNoWiseChallanDetail.RecordCount = 0;
                objResAdmNoWiseChallanDetail.responseMessage = ex.Message;
            }
            return objResAdmNoWiseChallanDetail;
        }
    }
}
