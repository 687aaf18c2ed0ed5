/*
 * Reads, renames and toggles mess slots through one stored procedure, Mess.GetUpdateMessSlot,
 * choosing which inputs to fill from the request's Action. For "get", "update" and "changestatus"
 * all seven inputs are supplied, with the ones that action does not use sent as NULL. The same row
 * mapping runs after every action, so update and changestatus also return whatever rows the
 * procedure selects. Settings come from the ASP.NET application state, and every failure,
 * including a call made with no current request, is reported as code "0" with the exception
 * message.
 */
namespace BusinessLayer.Mess.API
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Data;
    using System.Configuration;
    using System.Web;
    using dal;
    using BusinessLayer;
    using BusinessLayer.CommonClass;
    using BusinessLayer.Mess.BO;

    public class MessSlotMaster
    {
        /// <summary>
        /// Holds the shared instance that _getInstance creates on first access and returns
        /// afterwards.
        /// </summary>
        static MessSlotMaster messMaster;

        public static MessSlotMaster _getInstance
        {
            get
            {
                if (messMaster == null)
                {
                    messMaster = new MessSlotMaster();
                }
                return messMaster;
            }
        }
        public List<MessSlotMasterBO> objMessSlotMasterBOList { get; set; }
        public ResponseMessSlotMasterBO GetUpdateMessSlotMaster(MessSlotMasterBO objMessSlotMasterBO)
        {
            ResponseMessSlotMasterBO objOutPut = new ResponseMessSlotMasterBO();
            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(setting["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[1]; TableNames[0] = "Mess Slots";
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objMessSlotMasterBO.Action, ParameterDirection.Input);

               
                if (objMessSlotMasterBO.Action.ToLower() == "get")
                {
                    // get filters by MessId and BranchId; the slot fields and the audit fields go
                    // as NULL.
                    spParameters.Add("@MessId", DbType.Int32, objMessSlotMasterBO.MessId, ParameterDirection.Input);
                    spParameters.Add("@MessSlotId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MessSlotName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objMessSlotMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMessSlotMasterBO.Action.ToLower() == "update")
                {
                    // update supplies the slot id, its mess, the new name and the caller's id and
                    // IP address; only changestatus sends a non-NULL @IsActive.
                    spParameters.Add("@MessSlotId", DbType.Int32, objMessSlotMasterBO.MessSlotId, ParameterDirection.Input);
                    spParameters.Add("@MessId", DbType.String, objMessSlotMasterBO.MessId, ParameterDirection.Input);
                    spParameters.Add("@MessSlotName", DbType.String, objMessSlotMasterBO.MessSlotName, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objMessSlotMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int16, objMessSlotMasterBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objMessSlotMasterBO.Action.ToLower() == "changestatus")
                {
                    spParameters.Add("@MessId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MessSlotId", DbType.Int32, objMessSlotMasterBO.MessSlotId, ParameterDirection.Input);
                    spParameters.Add("@MessSlotName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objMessSlotMasterBO.BranchId, ParameterDirection.Input);                    
                    spParameters.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // This comparison is case-sensitive, unlike the ones in the other mess
                    // classes: only exactly "Active" gives 1, so "active" or "ACTIVE" gives 0.
                    if (objMessSlotMasterBO.IsActive =="Active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GetUpdateMessSlot", ds, TableNames, spParameters);
                // A NULL output becomes an empty string through Convert.ToString; the code and
                // message reach the response only when rows come back.
                string ReturnCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string ReturnMsg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // The list is rebuilt on every call and kept local to this call, so
                // concurrent callers each get their own result.
                List<MessSlotMasterBO> objMessSlotMasterBOList = new List<MessSlotMasterBO>();
                if (ds != null)
                {
                    // ds.Tables[0] expects the procedure to return at least one result set; if
                    // none came back, the index throws and the catch block reports the message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {                       
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each column is read by name; a NULL in MessId, MessSlotId or
                            // BranchId makes Convert.ToInt32 throw and fails the whole call, while
                            // NULL text columns become empty strings.
                            objMessSlotMasterBOList.Add(new MessSlotMasterBO()
                            {
                                MessId = Convert.ToInt32(dr["MessId"]),
                                MessName = Convert.ToString(dr["MessName"]),
                                MessSlotId = Convert.ToInt32(dr["MessSlotId"]),
                                MessSlotName = Convert.ToString(dr["MessSlotName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                            });

                        }
                        objOutPut.responseObject = objMessSlotMasterBOList;
                        objOutPut.responseCode = ReturnCode;
                        // RecordCount equals the number of rows, so three slots returned give a
                        // count of 3.
                        objOutPut.RecordCount = ds.Tables[0].Rows.Count;
                        objOutPut.responseMessage = ReturnMsg;
                    }
                    else
                    {
                        // With an empty result the procedure's own code and message are replaced
                        // by a fixed message and code "0".
                        objOutPut.responseMessage = "Record not exist in database";
                        objOutPut.RecordCount = 0;
                        objOutPut.responseCode = "0";
                    }
                }
                else
                {
                    objOutPut.responseMessage = ReturnMsg;
                    objOutPut.RecordCount = 0;
                    objOutPut.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                objOutPut.responseCode = "0";
                objOutPut.responseMessage = ex.Message;
                objOutPut.RecordCount = 0;
            }
            return objOutPut;
        }
    }
}
