/*
 * Sends a group-membership request to the [ChattingApp].[AddGroupMember] stored procedure and
 * turns its result into a response envelope. SaveGetAddGroupMember copies the request's member
 * list into a table-valued parameter and adds the scalar fields and the caller's IP address. It
 * runs the procedure, then reads the @Rcode and @Rmessage outputs and the rows of the first result
 * table. Callers reach one shared instance through _getInstance, so objGroupMember is shared by
 * every call and holds the rows of the latest one. Any exception becomes a response with code "0"
 * and the exception message instead of being thrown.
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
    public class AddGroupMember
    {
        /// <summary>
        /// Created on the first read of _getInstance and reused after that, so every caller in the
        /// application domain gets the same object.
        /// </summary>
        private static AddGroupMember addgroupmember;
        public static AddGroupMember _getInstance
        {
            get
            {
                if (addgroupmember == null)
                    addgroupmember = new AddGroupMember();
                return addgroupmember;
            }
        }

        /// <summary>
        /// Set to the list the latest call fills, before its rows are added, so it shows that
        /// call's rows once the call returns.
        /// </summary>
        public List<AddGroupMemberList> objGroupMember
        {
            get;
            set;
        }

        /// <summary>
        /// On success, returns the procedure's own code and message. On any exception, such as a
        /// null member list or a NULL in an integer column, it returns code "0", RecordCount 0 and
        /// a null responseObject.
        /// </summary>
        public ResponseAddGroupMemberBO SaveGetAddGroupMember(AddGroupMemberBO objAddGroupMember)
        {
            ResponseAddGroupMemberBO objresponseAddGroupMemberBO = new ResponseAddGroupMemberBO();
            try
            {
                DataSet objData = new DataSet();
                // The connection string comes from the "Setting" hashtable in application state.
                // This needs a live HttpContext, so a call outside a web request throws and ends
                // in the catch.
                string Connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtuploadfileextention = new DataTable();
                // Columns added without a type hold strings. Table-valued parameters bind by
                // column position, so MemberId must stay first and MemberType second.
                dtuploadfileextention.Columns.Add("MemberId");
                dtuploadfileextention.Columns.Add("MemberType");
                // A null AddGroupMemberList throws here. An empty list sends an empty table.
                foreach (var item in objAddGroupMember.AddGroupMemberList)
                {
                    dtuploadfileextention.Rows.Add(item.MemberId, item.MemberType);
                }
                CommandExecutor objCmdExec = new CommandExecutor(Connectionstring, true);
                string[] dsName = new string[] { "Group Member" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objAddGroupMember.Action, ParameterDirection.Input);
                param.AddSQL("@tvp", SqlDbType.Structured, dtuploadfileextention, ParameterDirection.Input);
                param.Add("@GroupId", DbType.Int32, objAddGroupMember.GroupId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objAddGroupMember.BranchId, ParameterDirection.Input);
                param.Add("@CreatedBy", DbType.Int32, objAddGroupMember.CreatedBy, ParameterDirection.Input);
                param.Add("@IsActive", DbType.Int32, objAddGroupMember.IsActive, ParameterDirection.Input);
                param.Add("@UpdatedBy", DbType.Int32, objAddGroupMember.UpdatedBy, ParameterDirection.Input);
                param.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The output parameters start with placeholder values; their real values can only
                // be read after ExecuteDataSet below.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[ChattingApp].[AddGroupMember]", objData, dsName, param);

                // The Int16 code becomes text, so a returned 1 becomes "1", and a NULL output
                // becomes an empty string.
                string rCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<AddGroupMemberList> groupMembers = new List<AddGroupMemberList>();
                objGroupMember = groupMembers;
                if (objData != null)
                {
                    if (objData.Tables.Count > 0)
                    {
                        // Only the first result table is read. Convert.ToString turns DBNull into
                        // an empty string, but Convert.ToInt32 on DBNull throws and fails the
                        // whole call.
                        foreach (DataRow dRow in objData.Tables[0].Rows)
                        {
                            groupMembers.Add(new AddGroupMemberList()
                            {
                                GroupMemberId = Convert.ToInt32(dRow["GroupMemberId"]),
                                GroupId = Convert.ToInt32(dRow["GroupId"]),
                                MemberId = Convert.ToInt32(dRow["MemberId"]),
                                MemberType = Convert.ToString(dRow["MemberType"]),
                                BranchId = Convert.ToInt32(dRow["BranchId"]),
                                CreatedBy = Convert.ToInt32(dRow["CreatedBy"]),
                                CreatedOn = Convert.ToString(dRow["CreatedOn"]),
                                UpdatedBy = Convert.ToInt32(dRow["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dRow["UpdatedOn"]),
                                IPAddress = Convert.ToString(dRow["IPAddress"]),
                                IsActive = Convert.ToInt32(dRow["IsActive"]),
                                MemberName = Convert.ToString(dRow["MemberName"])
                            });

                        }
                    }
                    // RecordCount is the row count of the first table, so three member rows give
                    // 3; it is 0 when no table came back.
                    objresponseAddGroupMemberBO.RecordCount = objData.Tables.Count > 0 ? objData.Tables[0].Rows.Count : 0;
                }
                else
                {
                    objresponseAddGroupMemberBO.RecordCount = 0;
                }
                List<AddGroupMemberBO> objaddGroupMemberBO = new List<AddGroupMemberBO>();
                // The rows go into a single AddGroupMemberBO whose other fields keep their
                // defaults, so callers read responseObject[0].AddGroupMemberList.
                objaddGroupMemberBO.Add(new AddGroupMemberBO()
                {
                    AddGroupMemberList = groupMembers
                });
                objresponseAddGroupMemberBO.responseCode = rCode;
                objresponseAddGroupMemberBO.responseMessage = rmessage;
                objresponseAddGroupMemberBO.responseObject = objaddGroupMemberBO;
                return objresponseAddGroupMemberBO;
            }
            catch (Exception ex)
            {
                objresponseAddGroupMemberBO.responseCode = "0";
                objresponseAddGroupMemberBO.RecordCount = 0;
                objresponseAddGroupMemberBO.responseMessage = ex.Message;
            }
            return objresponseAddGroupMemberBO;
        }
    }
}
