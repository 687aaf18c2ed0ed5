/*
 * Fetches per-student detail rows for one branch, item and bill date from a stored procedure and
 * returns them with the procedure's result code and message. One shared instance is handed out
 * through a lazily created static property. The method reads the connection string from the
 * application's "Setting" hashtable, reformats the date, runs the procedure into a DataSet and
 * turns each row of the single result table into a BO. Any exception along the way becomes a
 * response with code "0", the exception text and a null list.
 */
using dal;
using BusinessLayer.StockInventory.BO;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Globalization;

namespace BusinessLayer.StockInventory.API
{
    public class UploadItemDetail
    {
        //call this class instance for uploaded item detail
        static UploadItemDetail objectUploadItemDetail = null;
        /// <summary>
        /// Builds the object on the first read and returns that same object on every later read.
        /// </summary>
        public static UploadItemDetail _getInstance
        {
            get
            {
                if (objectUploadItemDetail == null)
                {
                    objectUploadItemDetail = new UploadItemDetail();
                }
                return objectUploadItemDetail;
            }
        }

        //BO object declare
        private List<UploadItemDetailBO> objUploadItemDetailBOList { get; set; }

        //Get uploaded item detail student wise
        public ResponseUploadItemDetailBO UploadItemDetailsStudentWise
            (UploadItemDetailBO objUploadItemDetail)
        {
            try
            {
                //call a dblayer
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                //declare ado.net dataset object
                DataSet responseDataSet = new DataSet();
                // The DataSet stores the procedure's first result set under this table name.
                string[] _tables = { "UploadItemDetail" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                #region Action=View

                spParams.Add("@BranchId", DbType.Int32, objUploadItemDetail.BranchId, ParameterDirection.Input);
                spParams.Add("@ItemMasterId", DbType.Int32, objUploadItemDetail.ItemMasterId, ParameterDirection.Input);
                // The input must be two-digit day, two-digit month and four-digit year joined by
                // dashes. Any other shape throws FormatException, which the catch below turns into
                // code "0". The value is then sent as year-month-day text.
                DateTime BillDate = DateTime.ParseExact(objUploadItemDetail.BillDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spParams.Add("@BillDate", DbType.String, BillDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // These output parameters have no use as inputs and are read back only after the
                // procedure has run.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[ExelItemDataforBrinorix]", responseDataSet, _tables, spParams);

                // Convert.ToString gives an empty string for a null value, so the response code
                // and message are never null on this path.
                string rcode = System.Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string rmessage = System.Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                // The list is local to each call, so concurrent calls on the shared instance
                // keep separate results.
                List<UploadItemDetailBO> objUploadItemDetailBOList = new List<UploadItemDetailBO>();
                // Rows are mapped only when exactly one table comes back. With none or several,
                // the response still carries the code and message but an empty list.
                if (responseDataSet != null && responseDataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in responseDataSet.Tables[0].Rows)
                    {
                        // Convert.ToInt32 throws on a database null in ItemMasterId or Quantity,
                        // so one such row sends the whole call into the catch and discards every
                        // row already mapped.
                        objUploadItemDetailBOList.Add(new UploadItemDetailBO()
                        {
                            ItemMasterId = Convert.ToInt32(dr["ItemMasterId"]),
                            ItemName =Convert.ToString(dr["ItemName"]),
                            Quantity = Convert.ToInt32(dr["Quantity"]),
                            TotalAmount = Convert.ToString(dr["TotalAmount"]),
                            BillDate = Convert.ToString(dr["BillDate"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                        });//item detail Bind
                    }
                }
                return new ResponseUploadItemDetailBO
                {
                    responseCode = rcode,
                    responseMessage = rmessage,
                    responseObject = objUploadItemDetailBOList
                };
                #endregion
            }
            catch (Exception ex)
            {
                // Failures are reported in the response rather than rethrown, so callers must
                // check responseCode instead of catching.
                return new ResponseUploadItemDetailBO
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }  
    }
}
