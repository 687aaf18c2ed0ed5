/*
 * Lists and saves product master records through SQL Server stored procedures and returns each
 * result in a ResponseClass. Both methods choose their connection string from the
 * application-level "Setting" hashtable by Key, add rcode and rmessage output parameters, and run
 * a procedure named after the method. The list method hands out encoded product IDs, and the save
 * method decodes the ID it receives, so IDs travel through callers in encoded form. On an
 * exception each method logs the request, maps the message through ErrorExtract and returns a null
 * responseObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;
using System.Data;
using System.Net.Mail;
using dal;
using CommonClass.BO;

namespace CommonClass.API
{
    public class ProductMaster
    {
        private static ProductMaster productMaster;

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later read.
        /// </summary>
        public static ProductMaster _getInstance
        {
            get
            {
                if (productMaster == null)
                {
                    productMaster = new ProductMaster();
                    return productMaster;
                }
                return productMaster;
            }
        }
        List<BO.ProductMaster> objProductMasterList { get; set; }

        private string _ErrorCode = "0";
        private string _ErrorMessage = string.Empty;
        /// <summary>
        /// Captured when the instance is constructed. Frame 1 of this trace supplies the method
        /// name in the error log.
        /// </summary>
        StackTrace stackTrace = new StackTrace();
        /// <summary>
        /// GetProductList passes no input parameters, so the request's Key only selects which
        /// database to query.
        /// </summary>
        public ResponseClass<BO.ProductMaster> GetProductList(BO.ProductMaster productMaster)
        {
            ResponseClass<BO.ProductMaster> _response = new ResponseClass<BO.ProductMaster>();
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[Convert.ToString(productMaster.Key)]), true);

                SpParameters pms = new SpParameters(RdbmsType.SqlServer);
                pms.Add("rcode", DbType.Int16, 0, ParameterDirection.Output);
                pms.Add("rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet dsList = new DataSet(); string[] tablaNames = { "GetProductList" };
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetProductList", dsList, tablaNames, pms);
                string responseCode = Convert.ToString(pms.GetOutputParamValue("rcode"));
                string responseMessage = Convert.ToString(pms.GetOutputParamValue("rmessage"));
                List<BO.ProductMaster> productList = new List<BO.ProductMaster>();
                // Rows are mapped only when exactly one table comes back. In any other case the
                // caller gets an empty list together with the procedure's own code and message.
                if (dsList != null && dsList.Tables.Count == 1)
                {
                    foreach (DataRow headRow in dsList.Tables[0].Rows)
                    {
                        productList.Add(new BO.ProductMaster
                        {
                            ProductID = BAL.EncodeDecode.Encode(Convert.ToString(headRow["ProductID"])),
                            ProductName = Convert.ToString(headRow["ProductName"]),
                        });
                    }
                }
                _response.responseCode = responseCode;
                _response.responseMessage = responseMessage;
                _response.responseObject = productList;
            }
            catch (Exception ex)
            {
                CommonMethods.WriteErrLogs("URL|" + HttpContext.Current.Request.Url + "|User:" + Convert.ToString(productMaster.InsertedUserID) + "|" + this.GetType().Name + "|" + stackTrace.GetFrame(1).GetMethod().Name + "|" + ex.Message);
                 ErrorExtract._getInstance.GetErrorCode(ex.Message, out _ErrorCode, out _ErrorMessage);
                _response.responseCode = _ErrorCode;
                _response.responseMessage = _ErrorMessage;
                _response.responseObject = null;
                return _response;
            }
            return _response;
        }
        /// <summary>
        /// Sends the decoded product ID and the name to the SaveProductMaster procedure. Any
        /// returned rows are ignored, and only the output parameters decide the response.
        /// </summary>
        public ResponseClass<BO.ProductMaster> SaveProductMaster(BO.ProductMaster productMaster)
        {
            ResponseClass<BO.ProductMaster> _response = new ResponseClass<BO.ProductMaster>();
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[Convert.ToString(productMaster.Key)]), true);

                SpParameters pms = new SpParameters(RdbmsType.SqlServer);
                pms.Add("SPProductID", DbType.Int32, CommonMethods.DecodeString(productMaster.ProductID), ParameterDirection.Input);
                pms.Add("SPProductName", DbType.String, Convert.ToString(productMaster.ProductName), ParameterDirection.Input);
                pms.Add("rcode", DbType.Int16, 0, ParameterDirection.Output);
                pms.Add("rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet dsList = new DataSet(); string[] tablaNames = { "SaveProductMaster" };
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveProductMaster", dsList, tablaNames, pms);
                string responseCode = Convert.ToString(pms.GetOutputParamValue("rcode"));
                string responseMessage = Convert.ToString(pms.GetOutputParamValue("rmessage"));
                // Only a code of "1" is passed through as it is. Any other code, such as "2" or
                // "-1", becomes "0" but keeps the procedure's message, so callers see a result
                // with two possible values. No object is returned in either branch.
                if (responseCode == "1")
                {
                    _response.responseCode = responseCode;
                    _response.responseMessage = responseMessage;
                    _response.responseObject = null;
                }
                else
                {
                    _response.responseCode = "0";
                    _response.responseMessage = responseMessage;
                    _response.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                // Logs in the same '|'-separated format as GetProductList, so both methods'
                // failures can be read the same way.
                CommonMethods.WriteErrLogs("URL|" + HttpContext.Current.Request.Url + "|User:" + Convert.ToString(productMaster.InsertedUserID) + "|" + this.GetType().Name + "|" + stackTrace.GetFrame(1).GetMethod().Name + "|" + ex.Message);
                 ErrorExtract._getInstance.GetErrorCode(ex.Message, out _ErrorCode, out _ErrorMessage);
                _response.responseCode = _ErrorCode;
                _response.responseMessage = _ErrorMessage;
                _response.responseObject = null;
                return _response;
            }
            return _response;
        }
    }
}
