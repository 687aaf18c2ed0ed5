/*
 * Imports bank fee payment rows. For each row in the request's FeeBankExcel list, in list order,
 * it builds a fresh parameter set, runs the UploadBankFeeExcel stored procedure once and reads
 * back @rcode and @rmessage. A row whose code is not 1 does not stop later rows from being sent,
 * but an exception ends the loop. Callers reach the method through the shared _getInstance object,
 * and the connection string comes from the application-wide Setting hashtable.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Calls one stored procedure per imported spreadsheet row and reports the outcome of the first
    /// row that failed, or of the last row when all succeeded.
    /// </summary>
    public class UploadFeeBankExcel
    {
        /// <summary>
        /// Backing field for _getInstance. It stays null until the first read creates the single
        /// instance that is reused afterwards.
        /// </summary>
        private static UploadFeeBankExcel objectUploadBankExcel = null;
        List<BusinessLayer.GALMEVIO.BO.UploadFeeBankExcelBO> objstudentFeeList { get; set; }
        public static UploadFeeBankExcel _getInstance
        {
            get
            {
                // Created on first access only. Later reads return the same object, so instance
                // state such as objstudentFeeList is shared by every caller.
                if (objectUploadBankExcel == null)
                {
                    objectUploadBankExcel = new UploadFeeBankExcel();
                }
                return objectUploadBankExcel;
            }
        }

        /// <summary>
        /// Returns null when FeeBankExcel is empty, because the loop never runs and nothing else
        /// sets the response. A null FeeBankExcel, or no current HttpContext or Setting hashtable,
        /// raises an exception that comes back as code "0".
        /// </summary>
        public ResponseUploadFeeBankExcelBO ImportFeeByExcel(UploadFeeBankExcelBO objUploadBankFee)
        {
            ResponseUploadFeeBankExcelBO objResponseUploadFeeBankExcelBO = null;
            try
            {
                // Needs a live HTTP request: HttpContext.Current is null outside one, and the
                // resulting exception is caught below as code "0".
                System.Collections.Hashtable theHashTable = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                System.Collections.Hashtable txConfigurationsHashTable = new System.Collections.Hashtable();
                dal.CommandExecutor localCommandExecutor = new dal.CommandExecutor((string)theHashTable["ConnectionString"], (bool)true);

                DataSet SqlDataset = new DataSet();
                string[] dataSetTableName = { "UploadBankFee" };
                DataTable UploadFeeBankExcel = new DataTable();
                UploadFeeBankExcel.Columns.Add("IndexNo");
                UploadFeeBankExcel.Columns.Add("StudentId");
                UploadFeeBankExcel.Columns.Add("PaymentDate");
                UploadFeeBankExcel.Columns.Add("CourseTerm");
                UploadFeeBankExcel.Columns.Add("LateFeepaid");
                UploadFeeBankExcel.Columns.Add("TotalPayment");
                UploadFeeBankExcel.Columns.Add("SCHOOLFEE");
                UploadFeeBankExcel.Columns.Add("SCHOOLFEEPREVIOUSBALANCE");
                UploadFeeBankExcel.Columns.Add("SCHOOLFEETUITIONFEE");
                UploadFeeBankExcel.Columns.Add("Status");
                UploadFeeBankExcel.Columns.Add("BankName");
                // Numbers rows from 1 for the IndexNo column, so the third row gets IndexNo 3.
                int cnt = 1;
                foreach
                     (ExcelFeeDetailsImport objExcelFeeDetailsImportBO in objUploadBankFee.FeeBankExcel)
                {
                    UploadFeeBankExcel.Rows.Add(cnt, objExcelFeeDetailsImportBO.StudentID, objExcelFeeDetailsImportBO.PaymentDate, objExcelFeeDetailsImportBO.CourseTerm,
                        objExcelFeeDetailsImportBO.LateFeePaid, objExcelFeeDetailsImportBO.TotalAmount, objExcelFeeDetailsImportBO.SCHOOLFEE,
                        objExcelFeeDetailsImportBO.SCHOOLFEEPREVIOUSBALANCE, objExcelFeeDetailsImportBO.SCHOOLFEETUITIONFEE, objExcelFeeDetailsImportBO.Status, objExcelFeeDetailsImportBO.BankName);
                    // Built anew for each row, so each procedure call gets exactly one set of
                    // these parameter names and its own output values.
                    SpParameters loSPParameters = new SpParameters(RdbmsType.SqlServer);
                    string dt = DateTime.Now.ToString();
                    // StudentId is sent as Int64, while the date, term, amount and fee fields all
                    // go as strings, so this method converts none of those values.
                    loSPParameters.Add("@StudentId", DbType.Int64, objExcelFeeDetailsImportBO.StudentID, ParameterDirection.Input);
                    loSPParameters.Add("@PaymentDate", DbType.String, objExcelFeeDetailsImportBO.PaymentDate, ParameterDirection.Input);
                    loSPParameters.Add("@CourseTerm", DbType.String, objExcelFeeDetailsImportBO.CourseTerm, ParameterDirection.Input);
                    loSPParameters.Add("@BankName", DbType.String, objExcelFeeDetailsImportBO.BankName, ParameterDirection.Input);

                    loSPParameters.Add("@LateFeePaid", DbType.String, objExcelFeeDetailsImportBO.LateFeePaid, ParameterDirection.Input);
                    loSPParameters.Add("@TotalPayment", DbType.String, objExcelFeeDetailsImportBO.TotalAmount, ParameterDirection.Input);
                    loSPParameters.Add("@SCHOOLFEE", DbType.String, objExcelFeeDetailsImportBO.SCHOOLFEE, ParameterDirection.Input);
                    loSPParameters.Add("@SCHOOLFEEPREVIOUSBALANCE", DbType.String, objExcelFeeDetailsImportBO.SCHOOLFEEPREVIOUSBALANCE, ParameterDirection.Input);
                    loSPParameters.Add("@SCHOOLFEETUITIONFEE", DbType.String, objExcelFeeDetailsImportBO.SCHOOLFEETUITIONFEE, ParameterDirection.Input);

                    loSPParameters.Add("@Remarks", DbType.String, objExcelFeeDetailsImportBO.Status, ParameterDirection.Input);
                    // @rcode starts at 1 before the call, and both outputs carry the per-row
                    // result.
                    loSPParameters.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                    loSPParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                    localCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "UploadBankFeeExcel", loSPParameters);
                    // Convert.ToString turns the output into text, so an output of 1 becomes "1",
                    // which the check below compares against. A DBNull output becomes the empty
                    // string and counts as a code other than 1.
                    string lResponseCode = Convert.ToString(loSPParameters.GetOutputParamValue("@rcode"));
                    string lResponseMessage = Convert.ToString(loSPParameters.GetOutputParamValue("@rmessage"));

                    // Replaced only while every earlier row returned code 1, so the response keeps
                    // the first row that returned any other code.
                    if (objResponseUploadFeeBankExcelBO == null || objResponseUploadFeeBankExcelBO.responseCode == "1")
                    {
                        // For codes 1, 1, 0, 1 on four rows, the first two rows each replace the
                        // response, the third sets it to code 0, and the fourth leaves it alone.
                        objResponseUploadFeeBankExcelBO = new ResponseUploadFeeBankExcelBO();
                        objResponseUploadFeeBankExcelBO.responseCode = lResponseCode;
                        objResponseUploadFeeBankExcelBO.responseMessage = lResponseMessage;
                        objResponseUploadFeeBankExcelBO.responseObject = objstudentFeeList;
                    }
                    cnt += 1;
                }
                return objResponseUploadFeeBankExcelBO;
            }
            catch (Exception ex)
            {
                // Reached on any exception, including one partway through the list. This method
                // does not undo rows whose procedure already ran, and the response carries only
                // the exception message.
                objResponseUploadFeeBankExcelBO = new ResponseUploadFeeBankExcelBO();
                objResponseUploadFeeBankExcelBO.responseCode = "0";
                objResponseUploadFeeBankExcelBO.responseMessage = ex.Message;
                objResponseUploadFeeBankExcelBO.responseObject = null;
                return objResponseUploadFeeBankExcelBO;
            }

        }
    }
}
