/*
 * Deletes chat messages by sending their ids as a table-valued parameter to the
 * [ChattingApp].[DeleteMessages] stored procedure. It returns only the procedure's result code and
 * message, and no rows. Callers use the single shared instance from _getInstance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.ChattingApp.BO;
using BusinessLayer.CommonClass;
using dal;

namespace BusinessLayer.ChattingApp.API
{
    public class DeleteMessage
    {
        private static DeleteMessage deletemessage;
        public static DeleteMessage _getInstance
        {
            get
            {
                if (deletemessage == null)
                    deletemessage = new DeleteMessage();
                return deletemessage;
            }
        }
        public List<GroupMasterList> objGroupMember
        {
            get;
            set;
        }
        /// <summary>
        /// The success path leaves RecordCount at its default of 0 and responseObject null. A
        /// failure gives code "0" and the exception message.
        /// </summary>
        public ResponseDeleteMessageBo DeleteMessageofGroupOrPersonal(DeleteMessageBo objGroupMaster)
        {
            ResponseDeleteMessageBo objResponseGroupMasterBO = new ResponseDeleteMessageBo();
            try
            {
                CommandExecutor objCmdExec = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataTable dtimages = new DataTable();

                // A single untyped column, so each MessageId string is sent as text. A null
                // MessageList throws in the loop and is reported through the catch.
                dtimages.Columns.Add("MessageId");
                foreach (var item in objGroupMaster.MessageList)
                {
                    dtimages.Rows.Add(item.MessageId);
                }

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objGroupMaster.Action, ParameterDirection.Input);
                param.AddSQL("@MessageId", SqlDbType.Structured, dtimages, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without filling a DataSet, so only the output
                // parameters carry the result.
                objCmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "[ChattingApp].[DeleteMessages]", param);

                string rCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));


                objResponseGroupMasterBO.responseCode = rCode;
                objResponseGroupMasterBO.responseMessage = rmessage;

                // Callers get the outcome only from responseCode and responseMessage.
                objResponseGroupMasterBO.responseObject = null;
                return objResponseGroupMasterBO;
            }
            catch (Exception ex)
            {
                objResponseGroupMasterBO.responseCode = "0";
                objResponseGroupMasterBO.RecordCount = 0;
                objResponseGroupMasterBO.responseMessage = ex.Message;
            }
            return objResponseGroupMasterBO;
        }
    }
}
