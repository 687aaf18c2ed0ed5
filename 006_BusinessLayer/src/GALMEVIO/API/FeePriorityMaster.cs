/*
 * Reads or saves the order in which fees take priority for a branch, through one stored procedure,
 * `Fee.AddUpdateGetFeePriority`. The request's `Action` chooses what is sent. "get" passes the
 * branch id with an empty detail table and null audit fields. "save" fills the detail table from
 * the request and adds the creator id and the caller's IP address. In both cases the procedure's
 * first result table is mapped to `FeePriorityDetailsList` items. These are returned in
 * `ResponseFeePriorityMasterBO` with the output code, message and row count, and are also stored
 * on the shared singleton. Exceptions are caught and reported as code "0" with the exception
 * message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class FeePriorityMaster
    {
        /// <summary>
        /// Backing field for the single shared instance, created on first read of `_getInstance`.
        /// </summary>
        private static FeePriorityMaster objectFeePriorityMaster;
        public static FeePriorityMaster _getInstance
        {
            get
            {
                if (objectFeePriorityMaster == null)
                {
                    objectFeePriorityMaster = new FeePriorityMaster();
                }
                return objectFeePriorityMaster;
            }
        }
        /// <summary>
        /// Keeps the detail list from the latest successful call on the shared instance; each call
        /// replaces it.
        /// </summary>
        public List<FeePriorityDetailsList> objFeePriorityDetailsList
        {
            get; set;
        }
        public ResponseFeePriorityMasterBO AddUpdateGetFeePriority(FeePriorityMasterBO objFeePriorityMasterBO)
        {
            ResponseFeePriorityMasterBO responseFeePriorityMasterBO = new ResponseFeePriorityMasterBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable appSettings = new Hashtable();
                appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)appSettings["ConnectionString"];
                // This table is sent as the structured `@FeePriorityDetails` parameter. Its three
                // columns, in this order, must line up with the values added per row in the save
                // branch.
                DataTable dt = new DataTable();
                dt.Columns.Add("BranchId");
                dt.Columns.Add("FeeId");
                dt.Columns.Add("PriorityOrder");
                CommandExecutor sqlCommonDALExecutor = new CommandExecutor(connectionString, true);
                string[] arrTableName = new string[]
                {
            "FeePriorityMaster"
                };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objFeePriorityMasterBO.Action, ParameterDirection.Input);
                // `Action` is compared case-insensitively, so "Get" and "GET" also match. A null
                // `Action` throws here and ends in the catch. Any other value sends only `@Action`
                // and the two output parameters.
                if (objFeePriorityMasterBO.Action.ToLower() == "get")
                {
                    param.Add("@BranchId", DbType.Int32, objFeePriorityMasterBO.BranchId, ParameterDirection.Input);
                    // For "get" the table-valued parameter is still passed, but empty, and the
                    // audit fields are DBNull.
                    param.AddSQL("@FeePriorityDetails", SqlDbType.Structured, dt, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objFeePriorityMasterBO.Action.ToLower() == "save")
                {
                    // Each request detail becomes one table row; for example, entries (3, 10, 1)
                    // and (3, 12, 2) give two rows. A null `feePriorityDetailsList` throws and is
                    // reported through the catch.
                    foreach (var row in objFeePriorityMasterBO.feePriorityDetailsList)
                    {
                        dt.Rows.Add(row.BranchId, row.FeeId, row.PriorityOrder);
                    }
                    param.Add("@BranchId", DbType.Int32, objFeePriorityMasterBO.BranchId, ParameterDirection.Input);
                    param.AddSQL("@FeePriorityDetails", SqlDbType.Structured, dt, ParameterDirection.Input);
                    param.Add("@CreatedBy", DbType.Int32, objFeePriorityMasterBO.CreatedBy, ParameterDirection.Input);
                    // The IP address is taken from `CommonMethods.GetIPAddress()` at save time
                    // rather than from the request object.
                    param.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlCommonDALExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetFeePriority", dataSet, arrTableName, param);
                List<FeePriorityDetailsList> objFeePriorityDetailsList = new List<FeePriorityDetailsList>();
                // Output parameter values are only available once `ExecuteDataSet` has run.
                string ResultCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string ResultMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dataSet.Tables[0].Rows)
                        {
                            // `Id`, `BranchId`, `FeeId` and `PriorityOrder` go through
                            // `Convert.ToInt32`, which throws on DBNull, so a null in any of these
                            // columns fails the whole call via the catch.
                            objFeePriorityDetailsList.Add(new FeePriorityDetailsList
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                FeeId = Convert.ToInt32(row["FeeId"]),
                                FeeName = Convert.ToString(row["FeeName"]),
                                PriorityOrder = Convert.ToInt32(row["PriorityOrder"])
                            });
                        }
                    }
                    this.objFeePriorityDetailsList = objFeePriorityDetailsList;
                    List<FeePriorityMasterBO> feePriorityMasterBOs = new List<FeePriorityMasterBO>();
                    feePriorityMasterBOs.Add(new FeePriorityMasterBO
                    {
                        feePriorityDetailsList = objFeePriorityDetailsList
                    });
                    responseFeePriorityMasterBO.responseCode = ResultCode;
                    // `RecordCount` counts the rows the procedure returned, which for "save" can
                    // differ from the number of rows sent in.
                    responseFeePriorityMasterBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    responseFeePriorityMasterBO.responseObject = feePriorityMasterBOs;
                    responseFeePriorityMasterBO.responseMessage = ResultMessage;
                }
            }
            catch (Exception ex)
            {
                // Failure leaves `responseObject` unset and replaces the code with "0".
                responseFeePriorityMasterBO.responseCode = "0";
                responseFeePriorityMasterBO.RecordCount = 0;
                responseFeePriorityMasterBO.responseMessage = ex.Message;
            }
            return responseFeePriorityMasterBO;
        }
    }
}
