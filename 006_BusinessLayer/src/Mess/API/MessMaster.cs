/*
 * Lists, updates or switches the active flag of mess records for a branch through one stored
 * procedure, sending a different parameter set for each Action. Each of the three handled actions
 * sends the same seven input names and fills the ones it does not use with DBNull. Rows from the
 * single result set become MessMasterBO entries, held both in the response and on the shared
 * instance's property. When no rows come back, the response reports that the record does not exist
 * with code "0", whatever code the procedure itself returned.
 */
using BusinessLayer.Mess.BO;
using System;
using System.Collections;
using dal;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;
using System.Collections.Generic;

namespace BusinessLayer.Mess.API
{
    public class MessMaster
    {
        /// <summary>
        /// Backing field for the lazily created shared instance.
        /// </summary>
        private static MessMaster messMaster;
        /// <summary>
        /// The first read creates the instance, and every later read returns that same object.
        /// </summary>
        public static MessMaster _getInstance
        {
            get
            {
                if (messMaster == null)
                {
                    messMaster = new MessMaster();
                }
                return messMaster;
            }
        }
        /// <summary>
        /// Replaced on every call that reaches execution, so it holds the most recent call's rows.
        /// </summary>
        public List<MessMasterBO> objMessMasterBOList { get; set; }
        public ResponseMessMasterBO AddUpdateGetMessMaster(MessMasterBO objMessMasterBO)
        {
            ResponseMessMasterBO objResponseMessMasterBO = new ResponseMessMasterBO();
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsRecords = new DataSet();
                string[] TableName = new string[] { "Mess Master" };
                SpParameters objParmMessage = new SpParameters(RdbmsType.SqlServer);
                // Action is also matched case-insensitively below. Unmatched actions send only
                // @Action and the outputs.
                objParmMessage.Add("@Action", DbType.String, objMessMasterBO.Action, ParameterDirection.Input);
                // Listing filters only by branch. Every other input is DBNull.
                if (objMessMasterBO.Action.ToLower() == "get")
                {
                    objParmMessage.Add("@MessId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@MessName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@MessLocation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@BranchId", DbType.Int32,objMessMasterBO.BranchId, ParameterDirection.Input);
                    objParmMessage.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objMessMasterBO.Action.ToLower() == "update")
                {
                    objParmMessage.Add("@MessId", DbType.String, objMessMasterBO.MessId, ParameterDirection.Input);
                    objParmMessage.Add("@MessName", DbType.String, objMessMasterBO.MessName, ParameterDirection.Input);
                    objParmMessage.Add("@MessLocation", DbType.String, objMessMasterBO.MessLocation, ParameterDirection.Input);
                    objParmMessage.Add("@BranchId", DbType.Int32, objMessMasterBO.BranchId, ParameterDirection.Input);
                    // Any casing of "active" maps to 1. Any other value maps to 0.
                    if (objMessMasterBO.IsActive.ToLower() == "active")
                    {
                        objParmMessage.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);

                    }
                    else
                    {
                        objParmMessage.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);

                    }
                    objParmMessage.Add("@CreatedBy", DbType.Int16, objMessMasterBO.CreatedBy, ParameterDirection.Input);
                    objParmMessage.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objMessMasterBO.Action.ToLower() == "changestatus")
                {
                    objParmMessage.Add("@MessId", DbType.Int32, objMessMasterBO.MessId, ParameterDirection.Input);
                    objParmMessage.Add("@MessName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@MessLocation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@BranchId", DbType.Int32, objMessMasterBO.BranchId, ParameterDirection.Input);
                    objParmMessage.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    objParmMessage.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);

                    if (objMessMasterBO.IsActive == "Active")
                    {
                        objParmMessage.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objParmMessage.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                objParmMessage.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParmMessage.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure's result set is mapped below whichever action ran, so update and
                // status-change calls also return rows when the procedure selects them.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GetUpdateMess", dsRecords, TableName ,objParmMessage);

                string Rcode = Convert.ToString(objParmMessage.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParmMessage.GetOutputParamValue("@Rmessage"));

                List<MessMasterBO> messMasterBOList = new List<MessMasterBO>();
                // The property is pointed at the new list before filling, so it shares the rows
                // added below.
                objMessMasterBOList = messMasterBOList;
                if (dsRecords != null)
                {
                    // A zero-row result replaces the procedure's Rcode and Rmessage with code "0"
                    // and a fixed message. For example, an update whose procedure selects nothing
                    // reports "Record not exist in database".
                    if (dsRecords.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsRecords.Tables[0].Rows)
                        {
                            messMasterBOList.Add(new MessMasterBO()
                            {
                                MessId = Convert.ToInt32(dr["MessId"]),
                                MessName = Convert.ToString(dr["MessName"]),
                                MessLocation = Convert.ToString(dr["MessLocation"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                            });

                        }
                        objResponseMessMasterBO.responseObject = messMasterBOList;
                        objResponseMessMasterBO.responseCode = Rcode;
                        objResponseMessMasterBO.RecordCount = dsRecords.Tables[0].Rows.Count;
                        objResponseMessMasterBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        objResponseMessMasterBO.responseMessage = "Record not exist in database";
                        objResponseMessMasterBO.RecordCount = 0;
                        objResponseMessMasterBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseMessMasterBO.responseMessage = Rmessage;
                    objResponseMessMasterBO.RecordCount = 0;
                    objResponseMessMasterBO.responseCode = "0";
                }
            }
            catch (Exception e)
            {
                // No responseObject is set here. The message is the exception text, for example a
                // failure to read the connection setting.
                objResponseMessMasterBO.responseCode = "0";
                objResponseMessMasterBO.responseMessage = e.Message;
                objResponseMessMasterBO.RecordCount = 0;
            }
            return objResponseMessMasterBO;
        }
    }
}
