/*
 * Passes a group chat message request to the [ChattingApp].[ChattingGroupMsg] stored procedure and
 * maps the message rows it returns into a response envelope. SaveGetChattingGroupMsg sends the
 * action, group, sender, file path, message text and the caller's IP address as scalar parameters.
 * After the call it reads @Rcode and @Rmessage and converts each row of the first result table
 * into a ChattingGroupMsgList entry. One shared instance is handed out through _getInstance.
 * Exceptions are caught and reported as code "0" with the exception message.
 */
using BusinessLayer.ChattingApp.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.ChattingApp.API
{
    public class ChattingGroupMsg
    {
        /// <summary>
        /// Built on the first read of _getInstance and returned to every later caller.
        /// </summary>
        private static ChattingGroupMsg chattingGroupMsg;
        public static ChattingGroupMsg _getInstance
        {
            get
            {
                if (chattingGroupMsg == null)
                    chattingGroupMsg = new ChattingGroupMsg();
                return chattingGroupMsg;
            }
        }
        public List<ChattingGroupMsgList> objGroupMember
        {
            get;
            set;
        }
        /// <summary>
        /// The procedure decides, from the Action value, whether this saves a message, reads
        /// messages or both. This method only forwards the fields and maps whatever the first
        /// result table holds.
        /// </summary>
        public ResponseChattingGroupMsgBO SaveGetChattingGroupMsg(ChattingGroupMsgBO objChattingGroupMsg)
        {
            ResponseChattingGroupMsgBO objResponseChattingGroupMsg = new ResponseChattingGroupMsgBO();
            try
            {
                DataSet objData = new DataSet();
                // Reading application state needs a current HttpContext; without one the call
                // throws and the catch returns code "0".
                string Connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor objCmdExec = new CommandExecutor(Connectionstring, true);
                string[] dsName = new string[] { "Group Message" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objChattingGroupMsg.Action, ParameterDirection.Input);
                param.Add("@IsActive", DbType.Int32, objChattingGroupMsg.IsActive, ParameterDirection.Input);
                param.Add("@BranchId ", DbType.Int32, objChattingGroupMsg.BranchId, ParameterDirection.Input);
                param.Add("@GroupId ", DbType.Int32, objChattingGroupMsg.GroupId, ParameterDirection.Input);
                param.Add("@SenderId  ", DbType.Int32, objChattingGroupMsg.SenderId, ParameterDirection.Input);
                param.Add("@SenderType", DbType.String, objChattingGroupMsg.SenderType, ParameterDirection.Input);
                // FilePath and Message are passed as given, so a null value reaches the procedure
                // as a null parameter value.
                param.Add("@FilePath", DbType.String, objChattingGroupMsg.FilePath, ParameterDirection.Input);
                param.Add("@Message", DbType.String, objChattingGroupMsg.Message, ParameterDirection.Input);
                param.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The result table is named "Group Message" in objData, but the mapping below
                // reads it by index 0.
                objCmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[ChattingApp].[ChattingGroupMsg]", objData, dsName, param);

                // The output values can be read only after the procedure has run. A returned Int16
                // of 1 becomes the string "1".
                string rCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<ChattingGroupMsgList> objGroupMember = new List<ChattingGroupMsgList>();
                if (objData != null)
                {
                    if (objData.Tables.Count > 0)
                    {
                        // Every row must have non-NULL MessageId, FileId, SenderId, GroupId,
                        // BranchId and IsActive, because Convert.ToInt32 throws on DBNull. Text
                        // columns that are NULL become empty strings.
                        foreach (DataRow dRow in objData.Tables[0].Rows)
                        {
                            objGroupMember.Add(new ChattingGroupMsgList()
                            {
                                BranchId = Convert.ToInt32(dRow["BranchId"]),
                                GroupId = Convert.ToInt32(dRow["GroupId"]),
                                SenderId = Convert.ToInt32(dRow["SenderId"]),
                                SenderType = Convert.ToString(dRow["SenderType"]),
                                MessageId = Convert.ToInt32(dRow["MessageId"]),
                                Message = Convert.ToString(dRow["Message"]),
                                CreatedOn = Convert.ToString(dRow["CreatedOn"]),
                                IPAddress = Convert.ToString(dRow["IPAddress"]),
                                IsActive = Convert.ToInt32(dRow["IsActive"]),
                                FilePath = Convert.ToString(dRow["FilePath"]),
                                FileId = Convert.ToInt32(dRow["FileId"]),
                                SenderName = Convert.ToString(dRow["SenderName"])
                            });

                        }
                    }
                    // RecordCount equals the number of message rows in the first table, so five
                    // messages give 5; it is 0 if the procedure returned no table.
                    objResponseChattingGroupMsg.RecordCount = objData.Tables.Count > 0 ? objData.Tables[0].Rows.Count : 0;
                }
                else
                {
                    objResponseChattingGroupMsg.RecordCount = 0;
                }
                List<ChattingGroupMsgBO> objchattingGroupMsgBO = new List<ChattingGroupMsgBO>();
                // The messages go into one ChattingGroupMsgBO, so callers find them at
                // responseObject[0].ChattingGroupMsgList.
                objchattingGroupMsgBO.Add(new ChattingGroupMsgBO()
                {
                    ChattingGroupMsgList = objGroupMember
                });
                objResponseChattingGroupMsg.responseCode = rCode;
                objResponseChattingGroupMsg.responseMessage = rmessage;
                objResponseChattingGroupMsg.responseObject = objchattingGroupMsgBO;
                return objResponseChattingGroupMsg;
            }
            catch (Exception ex)
            {
                objResponseChattingGroupMsg.responseCode = "0";
                objResponseChattingGroupMsg.RecordCount = 0;
                objResponseChattingGroupMsg.responseMessage = ex.Message;
            }
            return objResponseChattingGroupMsg;
        }
    }
}
