/*
 * Looks up a fee receipt for cancellation through the Fee.ReceiptCancelCheckDetail procedure and
 * returns the matching rows. Only the "get" action, in any letter case, adds the branch id and
 * receipt number, both taken from the last entry of the request list. Other actions send just
 * @Action and the two output parameters. The first result table is mapped to
 * ReceiptCancelDetailsList rows inside one ReceiptCancelDetailsBO; an empty table or any exception
 * comes back as code "0".
 */
using System;
using System.Collections.Generic;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.CommonClass;
using System.Data;
using System.Web;
using System.Collections;
using System.Configuration;
using dal;
namespace BusinessLayer.GALMEVIO.API
{
    public class ReceiptCancelDetails
    {
        /// <summary>
        /// SaveUpdateGetReceiptCancelDetails never assigns this property; it fills a local list of
        /// the same name.
        /// </summary>
        public List<ReceiptCancelDetailsList> objReceiptCancelDetailsList { get; set; }
        private static ReceiptCancelDetails recieptcanceldetails;
        /// <summary>
        /// Created on the first read and returned on every later read.
        /// </summary>
        public static ReceiptCancelDetails _getInstance
        {
            get
            {
                if (recieptcanceldetails == null)
                {
                    recieptcanceldetails = new ReceiptCancelDetails();
                }
                return recieptcanceldetails;
            }
        }
        public ResponseReceiptCancelDetailsBO SaveUpdateGetReceiptCancelDetails(ReceiptCancelDetailsBO objReceiptCancelDetailsBO)
        {
            ResponseReceiptCancelDetailsBO responseReceiptCancelDetailsBO = new ResponseReceiptCancelDetailsBO();
            try
            {
                DataSet dataSet = new DataSet();
                DataTable dtblError = new DataTable();
                Hashtable hashtable = new Hashtable();
                // Needs a current web request. Without one this line throws and the catch answers
                // with code "0".
                string stringFromHashtable = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor commandExecutor = new CommandExecutor(stringFromHashtable, true);
                DataSet dataSet2 = new DataSet();
                string[] dtArray = { "FeeGroup" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objReceiptCancelDetailsBO.Action, ParameterDirection.Input);
                int branchId = 0;
                int receiptno = 0;
                // A null Action throws here, and so does a null recieptcanceldetailsList on get;
                // both end in the catch.
                if (objReceiptCancelDetailsBO.Action.ToLower() == "get")
                {
                    // With several entries the last one's values are sent. With none, both ids go
                    // as 0.
                    foreach (ReceiptCancelDetailsList reciptCancleDetailsList in objReceiptCancelDetailsBO.recieptcanceldetailsList)
                    {
                        branchId = reciptCancleDetailsList.BranchId;
                        receiptno = reciptCancleDetailsList.Receiptno;
                    }
                    sp.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    sp.Add("@Receiptno", DbType.Int32, receiptno, ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The result table is read below by position as Tables[0]; the name in dtArray
                // does not change that.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ReceiptCancelCheckDetail", dataSet2, dtArray, sp);
                string outputCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string outputMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<ReceiptCancelDetailsList> objReceiptCancelDetailsList = new List<ReceiptCancelDetailsList>();
                if (dataSet2 != null)
                {

                    if (dataSet2.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet2.Tables[0].Rows)
                        {
                            // Amount fields go through Convert.ToInt32. A decimal or double value
                            // rounds to the nearest whole number with ties to even, so 10.5
                            // becomes 10 and 11.5 becomes 12. A DBNull in any int field throws and
                            // fails the whole call.
                            objReceiptCancelDetailsList.Add(
                                new ReceiptCancelDetailsList()
                                {
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                    PaidDate = Convert.ToString(dr["PaidDate"]),
                                    GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                    Concession = Convert.ToInt32(dr["Concession"]),
                                    DirectDiscount = Convert.ToInt32(dr["DirectDiscount"]),
                                    NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                    Paid = Convert.ToInt32(dr["Paid"]),
                                    Balalnce = Convert.ToInt32(dr["Balalnce"]),
                                    AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                    StudentName = Convert.ToString(dr["StudentName"])
                                });

                        }
                        List<ReceiptCancelDetailsBO> responseObject = new List<ReceiptCancelDetailsBO>();
                        responseObject.Add(new ReceiptCancelDetailsBO()
                        {
                            recieptcanceldetailsList = objReceiptCancelDetailsList
                        });
                        // With rows present, the code and message are the procedure's own outputs.
                        responseReceiptCancelDetailsBO.responseCode = outputCode;
                        responseReceiptCancelDetailsBO.responseMessage = outputMessage;
                        responseReceiptCancelDetailsBO.RecordCount = dataSet2.Tables[0].Rows.Count;
                        responseReceiptCancelDetailsBO.responseObject = responseObject;
                    }
                    else
                    {
                        // Replaces the procedure's code and message whenever the table is empty,
                        // even if the procedure reported success.
                        responseReceiptCancelDetailsBO.responseMessage = "Record not exist in database";
                        responseReceiptCancelDetailsBO.RecordCount = 0;
                        responseReceiptCancelDetailsBO.responseCode = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                // RecordCount and responseObject are left unset on failure.
                responseReceiptCancelDetailsBO.responseCode = "0";
                responseReceiptCancelDetailsBO.responseMessage = ex.Message;
            }
            return responseReceiptCancelDetailsBO;
        }
    }
}
