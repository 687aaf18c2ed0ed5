/*
 * Reads and updates fine-type settings for a school branch by calling stored procedures through
 * the dal CommandExecutor and turning the returned rows into FineTypeMaster objects. Both public
 * methods follow the same path: read the connection string from application state, bind input and
 * output parameters, run the procedure into a DataSet, read the return code and message, then map
 * the single result table into a list. Callers reach the methods through the lazily created shared
 * instance from _getInstance. Any exception becomes a response with code "0" and the exception
 * message instead of being thrown.
 */
using BusinessLayer.LMSAPP.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using dal;
using System.Web;

namespace BusinessLayer.LMSAPP.API
{
    public class FineTypeStore
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static FineTypeStore rackstore;

        /// <summary>
        /// Lazily creates one instance on first access and returns that same object on every later
        /// access, so all callers share it.
        /// </summary>
        public static FineTypeStore _getInstance
        {
            get
            {
                if (rackstore == null)
                {
                    rackstore = new FineTypeStore();
                }
                return rackstore;
            }
        }

        private List<FineTypeMaster> objFineTypeList { get; set; }

        /// <summary>
        /// Loads fine-type rows for one fine ID, branch and school through usp_BindFineTypeMaster;
        /// the response carries the procedure's code and message together with the mapped list.
        /// </summary>
        public ResponseFineTypeMaster GetFineType(FineTypeMaster fineTypeMaster)
        {
            try
            {
                // The connection string comes from a Hashtable kept in application state under
                // "Setting"; HttpContext.Current is only set during a web request, so calling this
                // outside one fails and ends in the catch block.
                string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(connectionstring, true);
                DataSet dataSet = new DataSet();

                // Names the one table that the procedure's result set is loaded into.
                string[] tableNames = new string[] { "AppAccess" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                objSpPara.Add("@fineID", DbType.Int64, fineTypeMaster.FineID, ParameterDirection.Input);
                objSpPara.Add("@BranchId", DbType.Int64, fineTypeMaster.BranchId, ParameterDirection.Input);
                objSpPara.Add("@Schoolid", DbType.Int64, fineTypeMaster.Schoolid, ParameterDirection.Input);
                // Output parameters filled by the procedure; their values are read only after
                // ExecuteDataSet returns.
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindFineTypeMaster", dataSet, tableNames, objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                List<FineTypeMaster> objFineTypeList = new List<FineTypeMaster>();

                // Rows are mapped only when exactly one table came back; with zero or several
                // tables the list stays empty, but the code and message are still returned.
                if (dataSet != null)
                {
                    if (dataSet.Tables.Count == 1)
                    {
                        foreach (DataRow row in dataSet.Tables[0].Rows)
                        {
                            // A DBNull in any column passed to Convert.ToInt32, ToDecimal or
                            // ToBoolean throws, and the catch turns that into code "0". FineTypeID
                            // feeds FineType, and IsActive is read twice: as a Boolean and as the
                            // text of the raw value, so a bit column holding true gives IsActive =
                            // true and ActiveStatus = "True".
                            objFineTypeList.Add(new FineTypeMaster
                            {
                                FineID = Convert.ToInt32(row["FineID"]),
                                FineType = Convert.ToInt32(row["FineTypeID"]),
                                FineTypeName = Convert.ToString(row["FineTypeName"]),
                                ChargeType = Convert.ToString(row["ChargeType"]),
                                Charge = Convert.ToString(row["Charge"]),
                                Amount = Convert.ToDecimal(row["Amount"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                                ActiveStatus = Convert.ToString(row["IsActive"])
                            });
                        }
                    }
                }

                return new ResponseFineTypeMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMsg,
                    responseObject = objFineTypeList
                };
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failure response: code "0", the exception's message and a null responseObject,
                // so callers must check for null before reading the list.
                return new ResponseFineTypeMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Saves the fine type, amount and days for one fine ID, school and branch through
        /// usp_UpdateFineType, passing CreatedBy as the logged-in user. It then maps whatever rows
        /// the procedure returns in the same way as GetFineType.
        /// </summary>
        public ResponseFineTypeMaster UpdateFineType(FineTypeMaster fineTypeMaster)
        {
            try
            {
                string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(connectionstring, true);
                DataSet dataSet = new DataSet();

                string[] tableNames = new string[] { "AppAccess" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                objSpPara.Add("@fineID", DbType.Int64, fineTypeMaster.FineID, ParameterDirection.Input);
                objSpPara.Add("@Schoolid", DbType.Int64, fineTypeMaster.Schoolid, ParameterDirection.Input);
                objSpPara.Add("@BranchId", DbType.Int64, fineTypeMaster.BranchId, ParameterDirection.Input);
                objSpPara.Add("@fineType", DbType.Int64, fineTypeMaster.FineType, ParameterDirection.Input);
                objSpPara.Add("@Amount", DbType.Decimal, fineTypeMaster.Amount, ParameterDirection.Input);
                objSpPara.Add("@days", DbType.Int32, fineTypeMaster.Days, ParameterDirection.Input);
                objSpPara.Add("@loggedinuser", DbType.Int64, fineTypeMaster.CreatedBy, ParameterDirection.Input);
                // These lower-case output names must match this procedure's parameters; the code
                // is typed Int32 here, unlike the Int16 code in GetFineType.
                objSpPara.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                objSpPara.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_UpdateFineType", dataSet, tableNames, objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@rcode"));
                string responseMsg = Convert.ToString(objSpPara.GetOutputParamValue("@rmessage"));

                List<FineTypeMaster> objFineTypeList = new List<FineTypeMaster>();

                // The single-table rule from GetFineType applies here too. Days is sent to the
                // procedure but is not read back from the returned rows.
                if (dataSet != null)
                {
                    if (dataSet.Tables.Count == 1)
                    {
                        foreach (DataRow row in dataSet.Tables[0].Rows)
                        {
                            objFineTypeList.Add(new FineTypeMaster
                            {
                                FineID = Convert.ToInt32(row["FineID"]),
                                FineType = Convert.ToInt32(row["FineTypeID"]),
                                FineTypeName = Convert.ToString(row["FineTypeName"]),
                                ChargeType = Convert.ToString(row["ChargeType"]),
                                Charge = Convert.ToString(row["Charge"]),
                                Amount = Convert.ToDecimal(row["Amount"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                                ActiveStatus = Convert.ToString(row["IsActive"])
                            });
                        }
                    }
                }

                return new ResponseFineTypeMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMsg,
                    responseObject = objFineTypeList
                };
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // An exception raised while mapping rows also lands here, after the procedure has
                // already run. In that case the caller still sees code "0" and a null list.
                return new ResponseFineTypeMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
    }
}
