/*
 * Maintains fine rules made of branch, month, start and end day, and amount through the single
 * procedure Fee.AddUpdateGetFineMaster. It chooses which parameters to send from the Action text:
 * save, update, get or delete. Input values come from the request's fineMasterList. The
 * procedure's first result table is mapped column by column into FineMasterList objects and
 * returned inside one FineMasterBO. The same list is also stored on objFineMasterList of the
 * shared instance, where it stays until the next call replaces it. Failures end in code "0" with
 * the exception message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using dal;
using Newtonsoft.Json;
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;

namespace BusinessLayer.GALMEVIO.API
{
    public class FineMaster
    {
        #region  Instance of FineMaster()

        /// <summary>
        /// Backing field for the lazily created shared instance returned by _getInstance.
        /// </summary>
        private static FineMaster fineMaster;

        public static FineMaster _getInstance
        {
            get
            {
                if (fineMaster == null)
                {
                    fineMaster = new FineMaster();
                }
                return fineMaster;
            }
        }

        #endregion

        #region Get Set FineMasterList

        /// <summary>
        /// Replaced on every call that gets past the procedure run with the rows read for that
        /// call; because the instance is shared, reading it afterwards gives whichever call ran
        /// last.
        /// </summary>
        public List<FineMasterList> objFineMasterList
        {
            get;
            set;
        }

        #endregion

        #region Save , Update , Delete , Get Fine master Details

        /// <summary>
        /// Save,Update, Get, Delete Fine Master
        /// </summary>
        /// <param name="objFineMasterBO"></param>
        /// <returns></returns>
        public ResponseFineMasterBO SaveUpdateGetFineMaster(FineMasterBO objFineMasterBO)
        {
            ResponseFineMasterBO response = new ResponseFineMasterBO();
            try
            {
                DataSet ds = new DataSet();

                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                string[] sTable = new string[1] { "Fine Master" };

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", DbType.String, objFineMasterBO.Action, ParameterDirection.Input);

                // Every value starts at 0, and that is what gets sent when fineMasterList is
                // empty, since the loops below never run then.
                Int32 BranchId = 0, FineMasterId = 0, MonthValue = 0, FineStartDay = 0, FineEndDay = 0, FineAmt = 0, CreatedBy = 0;

                // Action is lower-cased before each comparison, so "Save", "SAVE" and "save" all
                // match, and a null Action throws here and lands in the catch. Text other than the
                // four names adds no field parameters, so only @Action and the outputs reach the
                // procedure.
                if (objFineMasterBO.Action.ToLower() == "save")
                {

                    // Each pass overwrites the locals, so only the last list entry is sent; with
                    // entries for MonthValue 1 and 2, the call carries the values of the entry
                    // with month 2.
                    foreach (FineMasterList _data in objFineMasterBO.fineMasterList)
                    {
                        BranchId = _data.BranchId;
                            FineMasterId = _data.FineMasterId;
                        MonthValue = _data.MonthValue;
                        FineStartDay = _data.FineStartDay;
                        FineEndDay = _data.FineEndDay;
                        FineAmt = _data.FineAmt;
                        CreatedBy = _data.CreatedBy;
                    }

                    // A new row has no id yet, so @FineMasterId is sent as NULL.
                    spParam.Add("@FineMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParam.Add("@MonthValue", DbType.Int32, MonthValue, ParameterDirection.Input);
                    spParam.Add("@FineStartDay", DbType.Int32, FineStartDay, ParameterDirection.Input);
                    spParam.Add("@FineEndDay", DbType.Int32, FineEndDay, ParameterDirection.Input);
                    spParam.Add("@FineAmt", DbType.Int32, FineAmt, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    spParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFineMasterBO.Action.ToLower() == "update")
                {
                    foreach (FineMasterList _data in objFineMasterBO.fineMasterList)
                    {
                        BranchId = _data.BranchId;
                        FineMasterId = _data.FineMasterId;
                        MonthValue = _data.MonthValue;
                        FineStartDay = _data.FineStartDay;
                        FineEndDay = _data.FineEndDay;
                        FineAmt = _data.FineAmt;
                        CreatedBy = _data.CreatedBy;
                    }
                       
                  
                    // Update sends the id of the row to change together with all its new values.
                    spParam.Add("@FineMasterId", DbType.Int32, FineMasterId, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParam.Add("@MonthValue", DbType.Int32, MonthValue, ParameterDirection.Input);
                    spParam.Add("@FineStartDay", DbType.Int32, FineStartDay, ParameterDirection.Input);
                    spParam.Add("@FineEndDay", DbType.Int32, FineEndDay, ParameterDirection.Input);
                    spParam.Add("@FineAmt", DbType.Int32, FineAmt, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    spParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFineMasterBO.Action.ToLower() == "get")
                {
                    // Get needs only the branch; every other value is sent as NULL.
                    foreach (FineMasterList _data2 in objFineMasterBO.fineMasterList)
                    {
                        BranchId = _data2.BranchId;
                    }

                    spParam.Add("@FineMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParam.Add("@MonthValue", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FineStartDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FineEndDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FineAmt", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFineMasterBO.Action.ToLower() == "delete")
                {
                    // Delete sends the id and the branch only; the other values are sent as NULL.
                    foreach (FineMasterList _data2 in objFineMasterBO.fineMasterList)
                    {
                        BranchId = _data2.BranchId;
                        FineMasterId = _data2.FineMasterId;
                    }
                    spParam.Add("@FineMasterId", DbType.Int32, FineMasterId, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spParam.Add("@MonthValue", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FineStartDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FineEndDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FineAmt", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }


                // The output values are read back once the procedure has run.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetFineMaster", ds, sTable, spParam);
                string text = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string text2 = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                // A fresh list for this call is made here, before the results are read.
                List<FineMasterList> rows = new List<FineMasterList>();
                // The property now refers to the same list object, so rows added below are visible
                // through it as well.
                objFineMasterList = rows;

                if (ds != null)
                {
                    // Each column is read by name through Convert, so a missing column throws
                    // ArgumentException and a NULL in an int column throws InvalidCastException;
                    // both end in the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            rows.Add(new FineMasterList
                            {                             
                                   BranchId = Convert.ToInt32(dr["BranchId"]),
                                 FineMasterId = Convert.ToInt32(dr["FineMasterId"]),
                                 MonthValue = Convert.ToInt32(dr["MonthValue"]),
                                Months = Convert.ToString(dr["Months"]),
                                FineStartDay = Convert.ToInt32(dr["FineStartDay"]),
                                FineEndDay = Convert.ToInt32(dr["FineEndDay"]),
                                FineAmt = Convert.ToInt32(dr["FineAmt"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])

                            });
                        }

                        // The rows are wrapped in a one-item FineMasterBO list, the same shape the
                        // request uses.
                        List<FineMasterBO> finemasterData = new List<FineMasterBO>();
                        finemasterData.Add(new FineMasterBO()
                        {
                            fineMasterList = rows
                        });
                  

                        response.responseCode = text;
                        response.responseMessage = text2;
                        // RecordCount equals the number of mapped rows.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = finemasterData;
                     
                    }
                    else
                    {
                        // An empty first table gives code "0" with a fixed message, whatever
                        // @Rcode the procedure set, so a save or delete whose procedure returns no
                        // rows also comes back with "0".
                        response.responseMessage = "Record not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // responseObject and RecordCount are not set here; if the failure happened while
                // mapping rows, objFineMasterList still holds the rows added before it.
                response.responseCode = "0";
                response.responseMessage = ex.Message;

            }
            return response;
        }

        #endregion

    }
}
