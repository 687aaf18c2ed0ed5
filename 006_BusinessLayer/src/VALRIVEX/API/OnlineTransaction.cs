/*
 * Reads the online payment transaction report for one branch through GetOnlinetransactionReport,
 * optionally bounded by a from date and a to date. Dates arrive as dd-MM-yyyy strings and are sent
 * as yyyy-MM-dd. Every returned column is copied into a TransactionList entry as a string. The
 * rows are wrapped in one OnlineTransactionBO inside the response, and an empty or unexpected
 * result is reported as code "0" with a fixed message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class OnlineTransaction
    {
        /// <summary>
        /// Shared instance; each call builds its own transaction list.
        /// </summary>
        static OnlineTransaction onlineTransaction;
        /// <summary>
        /// Creates the shared instance on the first read and returns that same object on later
        /// reads.
        /// </summary>
        public static OnlineTransaction _getInstance
        {
            get
            {
                if (onlineTransaction == null)
                {
                    onlineTransaction = new OnlineTransaction();
                }
                return onlineTransaction;
            }
        }
        /// <summary>
        /// The method's local list of the same name hides this property, so
        /// GetOnlineTransactionList does not set it.
        /// </summary>
        List<TransactionList> objTransactionList { get; set; }
        /// <summary>
        /// Each path below creates its own ResponseOnlineTransaction, so no response object is
        /// shared between calls.
        /// </summary>
        public ResponseOnlineTransaction GetOnlineTransactionList(OnlineTransactionBO objOT)
        {
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);                
                DataSet ds = new DataSet();
                string[] sqlTablesNames = { "TransactionMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objOT.BranchId, ParameterDirection.Input);
                // Each date bound is optional: a null or empty string leaves the parameter out
                // entirely rather than sending null. A non-empty value must match dd-MM-yyyy
                // exactly, or ParseExact throws and the catch returns the exception message.
                if (!string.IsNullOrEmpty(objOT.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objOT.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objOT.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objOT.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                // The output code and message are read after execution, but they are used only
                // when rows come back.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetOnlinetransactionReport", ds, sqlTablesNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                var objTransactionList = new List<TransactionList>();
                ResponseOnlineTransaction objRes;
                if (ds != null)
                {
                    // Rows are mapped only when the procedure returns exactly one result set with
                    // at least one row; two result sets, or one empty set, fall through to the
                    // "Record not exist" branch.
                    if (ds.Tables.Count == 1 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every field uses Convert.ToString, so DBNull values become empty
                            // strings rather than throwing, including numeric-looking columns such
                            // as Amount and BranchId; a column missing from the result set still
                            // throws.
                            objTransactionList.Add(new TransactionList()
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RecieptNo = Convert.ToString(dr["RecieptNo"]),
                                ChalanNo = Convert.ToString(dr["ChalanNo"]),
                                order_status = Convert.ToString(dr["order_status"]),
                                response_code = Convert.ToString(dr["response_code"]),
                                BranchId = Convert.ToString(dr["BranchId"]),
                                billing_name = Convert.ToString(dr["billing_name"]),
                                RequestSentdate = Convert.ToString(dr["RequestSentdate"]),
                                tracking_id = Convert.ToString(dr["tracking_id"]),
                                mer_amount = Convert.ToString(dr["mer_amount"]),
                                Amount= Convert.ToString(dr["Amount"]),
                                bank_ref_no= Convert.ToString(dr["bank_ref_no"]),
                                Trans_date= Convert.ToString(dr["Trans_date"]),
                                MobileNo1= Convert.ToString(dr["MobileNo1"]),
                                payment_mode= Convert.ToString(dr["payment_mode"]),
                                card_name= Convert.ToString(dr["card_name"]),
                                status_message = Convert.ToString(dr["status_message"]),
                                AdmissionNumber=Convert.ToString(dr["AdmissionNumber"]),
                                ClassMasterName=Convert.ToString(dr["ClassMasterName"]),
                                SectionName=Convert.ToString(dr["SectionName"])
                                
                            }
                            );
                        }
                        var chkList = new List<OnlineTransactionBO>();
                        chkList.Add(new OnlineTransactionBO()
                        {
                            transactionList = objTransactionList

                        });
                        objRes = new ResponseOnlineTransaction();
                        objRes.responseCode = Rcode;
                        // RecordCount is the number of transaction rows, not the single wrapper
                        // object in the list.
                        objRes.RecordCount = ds.Tables[0].Rows.Count;
                        objRes.responseMessage = Rmessage;
                        objRes.responseObject = chkList;
                    }
                    else
                    {
                        objRes = new ResponseOnlineTransaction();
                        // This path ignores the procedure's Rcode and Rmessage and always reports
                        // code "0".
                        objRes.responseCode = "0";
                        objRes.RecordCount = 0;
                        objRes.responseMessage = "Record not exist";
                        objRes.responseObject = null;
                    }
                }
                else
                {
                    objRes = new ResponseOnlineTransaction();
                    objRes.responseCode = "0";
                    objRes.RecordCount = 0;
                    objRes.responseMessage = "Something bed happend while fatching record please try again.";
                    objRes.responseObject = null;
                }
                return objRes;
            }
            catch (Exception ex)
            {
                // RecordCount is not set here, unlike the other failure paths, which set it to 0.
                ResponseOnlineTransaction objRes = new ResponseOnlineTransaction();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.responseObject = null;
                return objRes;
            }
        }
    }
}
