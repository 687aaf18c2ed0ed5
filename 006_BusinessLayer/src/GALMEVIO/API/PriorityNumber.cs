/*
 * Saves, updates or reads fee priority numbers through the dbo.FeePriorityNo procedure, choosing
 * the parameters by the request's Action. For save and update, every list entry but the last is
 * first sent through a recursive call that carries that one entry. The last entry is then sent by
 * this call. For get, only a branch id is sent, with DBNull for the other fields. For every action
 * the first result table is mapped to PriorityNumberList rows inside one PriorityNumberBO; an
 * empty table or an exception comes back as code "0".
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
    public class PriorityNumber
    {
        /// <summary>
        /// SaveUpdateGetPriorityNumber never assigns this property; it fills a local list of the
        /// same name.
        /// </summary>
        public List<PriorityNumberList> objPriorityNumberList { get; set; }
        private static PriorityNumber priorityNumber;
        /// <summary>
        /// Created on the first read and returned on every later read.
        /// </summary>
        public static PriorityNumber _getInstance
        {
            get
            {
                if (priorityNumber == null)
                {
                    priorityNumber = new PriorityNumber();
                }
                return priorityNumber;
            }
        }
        public ResponsePriorityNumberBO SaveUpdateGetPriorityNumber(PriorityNumberBO objPriorityNumberBO)
        {
            ResponsePriorityNumberBO responsePriorityNumberBO = new ResponsePriorityNumberBO();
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
                // A single result-set name; only Tables[0] is read below.
                string[] dtArray = { "Fee Group" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objPriorityNumberBO.Action, ParameterDirection.Input);
                int priorityNumber = 0;
                int isActive = 0;
                int branchId = 0;
                int prirtyId = 0;
                int feeId = 0;
                int createdBy = 0;
                // The procedure takes one entry per call: on save or update, each entry before the
                // last is sent by a call of its own (stopping at the first that fails), and the
                // last entry's values go to the call below, whose answer is returned.
                if (objPriorityNumberBO.Action.ToLower() == "save" || objPriorityNumberBO.Action.ToLower() == "update")
                    for (int i = 0; i < objPriorityNumberBO.priorityNumberList.Count - 1; i++)
                    {
                        // The sub-request carries only the Action and one entry, so its own loop
                        // runs zero times (Count - 1 is 0) and it goes straight to the single
                        // procedure call. With three entries, entries 0 and 1 go through sub-calls
                        // and entry 2 is sent by this call.
                        ResponsePriorityNumberBO entryResponse = SaveUpdateGetPriorityNumber(new PriorityNumberBO { Action = objPriorityNumberBO.Action, priorityNumberList = new List<PriorityNumberList> { objPriorityNumberBO.priorityNumberList[i] } });
                        // A sub-call reports "0" when it throws, when its result table is empty,
                        // or when the procedure itself returns 0. Any of these stops the loop
                        // here. This method does not undo entries already sent by earlier
                        // sub-calls.
                        if (entryResponse.responseCode == "0") return entryResponse;
                    }
                if (objPriorityNumberBO.Action.ToLower() == "save")
                {
                    // The last list entry's values survive the loop. An empty list sends zeros for
                    // every id.
                    foreach (PriorityNumberList priorityNumberList in objPriorityNumberBO.priorityNumberList)
                    {
                        branchId = priorityNumberList.BranchId;
                        feeId = priorityNumberList.FeeId;
                        prirtyId = priorityNumberList.PriorityId;
                        priorityNumber = priorityNumberList.PriorityNumber;
                        isActive = priorityNumberList.IsActive;
                        createdBy = priorityNumberList.CreatedBy;
                    }
                    sp.Add("@FeeId", DbType.Int32, feeId, ParameterDirection.Input);
                    sp.Add("@PriorityId", DbType.Int32, prirtyId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    sp.Add("@PriorityNumber", DbType.Int32, priorityNumber, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);
                    // Any IsActive other than 1 is sent as 0, so 2 and -1 both go as 0.
                    if (isActive == 1)
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    else
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objPriorityNumberBO.Action.ToLower() == "update")
                {
                    foreach (PriorityNumberList priorityNumberList in objPriorityNumberBO.priorityNumberList)
                    {
                        branchId = priorityNumberList.BranchId;
                        feeId = priorityNumberList.FeeId;
                        prirtyId = priorityNumberList.PriorityId;
                        priorityNumber = priorityNumberList.PriorityNumber;
                        isActive = priorityNumberList.IsActive;
                        createdBy = priorityNumberList.CreatedBy;
                    }
                    sp.Add("@FeeId", DbType.Int32, feeId, ParameterDirection.Input);
                    sp.Add("@PriorityId", DbType.Int32, prirtyId, ParameterDirection.Input);
                    sp.Add("@PriorityNumber", DbType.Int32, priorityNumber, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.String, branchId, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);
                    if (isActive == 1)
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    else
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objPriorityNumberBO.Action.ToLower() == "get")
                {
                    // Takes only BranchId, and the last entry wins. @PriorityId stays 0 because
                    // prirtyId is never set on this path.
                    foreach (PriorityNumberList priorityNumberList in objPriorityNumberBO.priorityNumberList)
                    {
                        branchId = priorityNumberList.BranchId;
                    }
                    sp.Add("@FeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@PriorityId", DbType.Int32, prirtyId, ParameterDirection.Input);
                    sp.Add("@PriorityNumber", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                // Added after the branches so that every action sends them. They are read back
                // once the procedure has run.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Results go into dataSet2. A missing first result table makes Tables[0] below
                // throw into the catch.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.FeePriorityNo", dataSet2, dtArray, sp);
                string outputCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string outputMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<PriorityNumberList> objPriorityNumberList = new List<PriorityNumberList>();
                if (dataSet2 != null)
                {

                    if (dataSet2.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet2.Tables[0].Rows)
                        {
                            // A DBNull or missing column in any of these fields fails the whole
                            // call in the catch rather than skipping the row.
                            objPriorityNumberList.Add(
                                new PriorityNumberList()
                                {
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    FeeId = Convert.ToInt32(dr["FeeId"]),
                                    FeeName = Convert.ToString(dr["FeeName"]),
                                    PriorityId = Convert.ToInt32(dr["PriorityId"]),
                                    PriorityNumber = Convert.ToInt32(dr["PriorityNumber"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    CreatedOn = Convert.ToString(dr["CreatedOn"])
                                });

                        }
                        List<PriorityNumberBO> responseObject = new List<PriorityNumberBO>();
                        responseObject.Add(new PriorityNumberBO()
                        {
                            priorityNumberList = objPriorityNumberList
                        });
                        responsePriorityNumberBO.responseCode = outputCode;
                        responsePriorityNumberBO.responseMessage = outputMessage;
                        // RecordCount is the number of rows in the one table read.
                        responsePriorityNumberBO.RecordCount = dataSet2.Tables[0].Rows.Count;
                        responsePriorityNumberBO.responseObject = responseObject;
                    }
                    else
                    {
                        // An empty table is reported as code "0" whatever the procedure's own
                        // @Rcode and @Rmessage were. So a save whose procedure returns no rows
                        // reads as a failure, and inside the loop above it stops the remaining
                        // entries.
                        responsePriorityNumberBO.responseMessage = "Record not exist in database";
                        responsePriorityNumberBO.RecordCount = 0;
                        responsePriorityNumberBO.responseCode = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                // RecordCount and responseObject are not set on this path.
                responsePriorityNumberBO.responseCode = "0";
                responsePriorityNumberBO.responseMessage = ex.Message;
            }
            return responsePriorityNumberBO;
        }
    }
}
