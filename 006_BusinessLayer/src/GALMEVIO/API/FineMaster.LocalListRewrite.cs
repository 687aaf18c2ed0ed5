/*
 * Turns one fine-master request into a single call of the Fee.AddUpdateGetFineMaster procedure,
 * using its Action value to pick which inputs carry data and which go as NULL. For save, update
 * and delete the values come from the last item in fineMasterList; for get only the branch is
 * taken. Rows from the procedure's first result table become FineMasterList objects, wrapped in
 * one FineMasterBO inside the response. The procedure's code and message are passed through only
 * when rows come back. One lazily created instance is shared through _getInstance, and all
 * per-call data stays in locals.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Adds, updates, reads or deletes per-branch fine amounts through one procedure, chosen by
    /// Action.
    /// </summary>
    public class FineMaster
    {
        /// <summary>
        /// Created on first read with no locking, so two threads that read _getInstance at the same
        /// moment can each build an instance, and the later assignment is the one kept.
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

        /// <summary>
        /// Lives on the shared instance; SaveUpdateGetFineMaster fills a local list instead.
        /// </summary>
        public List<FineMasterList> objFineMasterList { get; set; }

        public ResponseFineMasterBO SaveUpdateGetFineMaster(FineMasterBO objFineMasterBO)
        {
            ResponseFineMasterBO _response = new ResponseFineMasterBO();
            try
            {
                DataSet dsFineMaster = new DataSet();
                DataTable dt = new DataTable();

                SpParameters objSpParam = null;
                Hashtable oHasTbl = new Hashtable();
                // The connection string comes from the application-level "Setting" Hashtable
                // through HttpContext.Current, so this works only inside a web request; anywhere
                // else the lookup throws and the catch returns code "0".
                CommandExecutor objCommandExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet dsFine = new DataSet();
                // Names the table that ExecuteDataSet fills; the code below reads it by index as
                // Tables[0], not by this name.
                string[] stDataSetName = { "Fine Master" };
                objSpParam = new SpParameters(RdbmsType.SqlServer);

                // @Action is sent exactly as the caller wrote it, while the branches below compare
                // a lowercased copy, so "Save" takes the save branch but the procedure receives
                // "Save".
                objSpParam.Add("@Action", DbType.String, objFineMasterBO.Action, ParameterDirection.Input);

                // These defaults of zero are sent as real values, not NULL, whenever a branch's
                // loop finds no items.
                int bId = 0;
                int fmId = 0;
                int monthValue = 0;
                int fstartDay = 0;
                int fendDay = 0;
                int fineAmt = 0;
                int createdBy = 0;

                // A null Action or a null fineMasterList throws here or in the loop and ends in
                // the catch. An Action that is none of the four words adds no inputs, so the
                // procedure gets only @Action and the two outputs.
                if (objFineMasterBO.Action.ToLower() == "save")
                {
                    // Each entry overwrites the locals, so only the last item in fineMasterList is
                    // sent. An empty list sends zero for every field.
                    foreach (FineMasterList item in objFineMasterBO.fineMasterList)
                    {
                        bId = item.BranchId;
                        fmId = item.FineMasterId;
                        monthValue = item.MonthValue;
                        fstartDay = item.FineStartDay;
                        fendDay = item.FineEndDay;
                        fineAmt = item.FineAmt;
                        createdBy = item.CreatedBy;
                    }
                    // A new row has no id yet, so DBNull is passed here whatever FineMasterId the
                    // item holds.
                    objSpParam.Add("@FineMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@BranchId", DbType.Int32, bId, ParameterDirection.Input);
                    objSpParam.Add("@MonthValue", DbType.Int32, monthValue, ParameterDirection.Input);
                    objSpParam.Add("@FineStartDay", DbType.Int32, fstartDay, ParameterDirection.Input);
                    objSpParam.Add("@FineEndDay", DbType.Int32, fendDay, ParameterDirection.Input);
                    objSpParam.Add("@FineAmt", DbType.Int32, fineAmt, ParameterDirection.Input);
                    objSpParam.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);
                    // The caller's IP address goes with every action, reads included.
                    objSpParam.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFineMasterBO.Action.ToLower() == "update")
                {
                    // As with save, the last item wins. An empty list sends @FineMasterId 0 along
                    // with zero for every other field.
                    foreach (FineMasterList item in objFineMasterBO.fineMasterList)
                    {
                        bId = item.BranchId;
                        fmId = item.FineMasterId;
                        monthValue = item.MonthValue;
                        fstartDay = item.FineStartDay;
                        fendDay = item.FineEndDay;
                        fineAmt = item.FineAmt;
                        createdBy = item.CreatedBy;
                    }
                    // Unlike save, the item's own FineMasterId is sent, so the caller must supply
                    // the id of an existing row.
                    objSpParam.Add("@FineMasterId", DbType.Int32, fmId, ParameterDirection.Input);
                    objSpParam.Add("@BranchId", DbType.Int32, bId, ParameterDirection.Input);
                    objSpParam.Add("@MonthValue", DbType.Int32, monthValue, ParameterDirection.Input);
                    objSpParam.Add("@FineStartDay", DbType.Int32, fstartDay, ParameterDirection.Input);
                    objSpParam.Add("@FineEndDay", DbType.Int32, fendDay, ParameterDirection.Input);
                    objSpParam.Add("@FineAmt", DbType.Int32, fineAmt, ParameterDirection.Input);
                    objSpParam.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);
                    objSpParam.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFineMasterBO.Action.ToLower() == "get")
                {
                    // A read filters by branch only. The other inputs go as DBNull, which the
                    // procedure receives as SQL NULL.
                    foreach (FineMasterList item in objFineMasterBO.fineMasterList)
                    {
                        // An empty list leaves bId at 0, so the read is sent with @BranchId 0.
                        bId = item.BranchId;
                    }
                    objSpParam.Add("@FineMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@BranchId", DbType.Int32, bId, ParameterDirection.Input);
                    objSpParam.Add("@MonthValue", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@FineStartDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@FineEndDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@FineAmt", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFineMasterBO.Action.ToLower() == "delete")
                {
                    // Deletion sends only the fine id and branch. Month, days and amount go as
                    // NULL.
                    foreach (FineMasterList item in objFineMasterBO.fineMasterList)
                    {
                        bId = item.BranchId;
                        fmId = item.FineMasterId;
                    }

                    // With two items, say ids 7 and 9, only 9 is sent. Deleting several fines
                    // takes one call each.
                    objSpParam.Add("@FineMasterId", DbType.Int32, fmId, ParameterDirection.Input);
                    objSpParam.Add("@BranchId", DbType.Int32, bId, ParameterDirection.Input);
                    objSpParam.Add("@MonthValue", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@FineStartDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@FineEndDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@FineAmt", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // Both outputs are added after the inputs in every branch, so the procedure sees
                // the same parameter set whatever the action.
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Results go into dsFine. If the procedure returns no result set, the Tables[0]
                // read below throws and the catch reports code "0".
                objCommandExec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetFineMaster", dsFine, stDataSetName, objSpParam);

                // Outputs are read only after execution because the procedure sets them.
                string res_code = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string res_msg = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                // Reset before the row check, so an empty or failed result never hands back an
                // earlier call's rows.
                List<FineMasterList> objFineMasterList = new List<FineMasterList>();

                if (dsFine != null)
                {

                    if (dsFine.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsFine.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull column, which fails the whole
                            // call through the catch. Convert.ToString turns DBNull in Months or
                            // CreatedOn into "".
                            objFineMasterList.Add(new FineMasterList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                FineMasterId = Convert.ToInt32(dr["FineMasterId"]),
                                MonthValue = Convert.ToInt32(dr["MonthValue"]),
                                Months = Convert.ToString(dr["Months"]),
                                FineStartDay = Convert.ToInt32(dr["FineStartDay"]),
                                FineEndDay = Convert.ToInt32(dr["FineEndDay"]),
                                FineAmt = Convert.ToInt32(dr["FineAmt"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),                                
                            });
                        }
                        // Every row goes into one FineMasterBO. For example, three rows give a
                        // one-item list whose fineMasterList holds three entries, and RecordCount
                        // is 3.
                        List<FineMasterBO> clsfineMaster = new List<FineMasterBO>();
                        clsfineMaster.Add(new FineMasterBO { fineMasterList = objFineMasterList });
                        // Only this path carries the procedure's own code and message through to
                        // the caller.
                        _response.responseCode = res_code;
                        _response.responseMessage = res_msg;
                        _response.RecordCount = dsFine.Tables[0].Rows.Count;
                        _response.responseObject = clsfineMaster;
                    }
                    else
                    {
                        // No rows replaces the procedure's own code and message, so any call that
                        // returns an empty table reads as code "0", even after a delete.
                        _response.responseMessage = "Record not exist in database";
                        _response.RecordCount = 0;
                        _response.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace t = new StackTrace();
                // Errors surface as code "0" with the exception text. RecordCount is left as
                // constructed.
                _response.responseCode = "0";
                _response.responseMessage = ex.Message;
            }
            // A response is returned on every path. On failure or an empty result, responseObject
            // keeps whatever the constructor set, so callers should check responseCode before
            // reading it.
            return _response;
        }
    }
}
