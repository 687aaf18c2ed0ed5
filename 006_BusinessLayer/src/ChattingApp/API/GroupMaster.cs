/*
 * Creates a chat group by calling the stored procedure ChattingApp.CreateChattingGroup through the
 * dal CommandExecutor and SpParameters types. GroupMaster is reached through a lazily created
 * shared instance. CreateNewGroup packs GroupMasterBO fields and the caller's IP address into
 * procedure parameters and runs the procedure. It maps the first result table into GroupMasterList
 * rows and reads the @Rcode and @Rmessage outputs into the response. Any exception along the way
 * is turned into a response with code "0" and the exception text, so the method never throws to
 * its caller.
 */
using BusinessLayer.ChattingApp.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;

namespace BusinessLayer.ChattingApp.API
{
    /// <summary>
    /// All database access goes through CommandExecutor. The connection string is read from
    /// application state on each call.
    /// </summary>
    public class GroupMaster
    {

        static GroupMaster groupmaster;
        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards. Because
        /// of this, objGroupMember below is shared by every caller that uses _getInstance.
        /// </summary>
        public static GroupMaster _getInstance
        {
            get
            {
                if (groupmaster == null)
                {
                    groupmaster = new GroupMaster();
                }
                return groupmaster;
            }
        }
        /// <summary>
        /// Set at the end of each successful CreateNewGroup call to the rows that call mapped. It
        /// therefore holds the most recent call's result on the shared instance, and it stays
        /// unchanged when a call fails before reaching that line.
        /// </summary>
        public List<GroupMasterList> objGroupMember { get; set; }

        /// <summary>
        /// Always returns a response object and never throws. On success, responseObject holds
        /// exactly one GroupMasterBO whose GroupMasterList contains the mapped rows, so a call that
        /// returns zero rows still yields a one-element responseObject with an empty inner list.
        /// </summary>
        public ResponseGroupMasterBO CreateNewGroup(GroupMasterBO objGroupMaster)
        {
            ResponseGroupMasterBO objBOResponse = new ResponseGroupMasterBO();
            try
            {
                Hashtable htInputParam = new Hashtable();
                // Requires HttpContext.Current and an Application["Setting"] Hashtable with a
                // "ConnectionString" entry. If either is missing, the resulting exception lands in
                // the catch below and comes back as responseMessage.
                CommandExecutor cmdExec = new CommandExecutor((String)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsResult1 = new DataSet();
                // "Category Master" is the name the executor gives to the first returned table.
                // The mapping below reads Tables[0] by index, so the name itself is never used.
                string[] TablesNames1 = new string[]
                {
                "Category Master"
                };
                SpParameters prams1 = new SpParameters(RdbmsType.SqlServer);
                // Every GroupMasterBO field is sent on each call whatever the Action is. The
                // procedure decides which of them matter.
                prams1.Add("@Action", DbType.String, objGroupMaster.Action, ParameterDirection.Input);
                prams1.Add("@GroupId", DbType.Int32, objGroupMaster.GroupId, ParameterDirection.Input);
                prams1.Add("@MemberType", DbType.String, objGroupMaster.MemberType, ParameterDirection.Input);
                prams1.Add("@MemberId", DbType.Int32, objGroupMaster.MemberId, ParameterDirection.Input);
                prams1.Add("@GroupName", DbType.String, objGroupMaster.GroupName, ParameterDirection.Input);
                prams1.Add("@CreatedBy", DbType.Int32, objGroupMaster.CreatedBy, ParameterDirection.Input);
                prams1.Add("@updatedBy", DbType.Int32, objGroupMaster.updatedBy, ParameterDirection.Input);
                prams1.Add("@GroupImage", DbType.String, objGroupMaster.GroupImage, ParameterDirection.Input);
                // The IP address comes from CommonMethods, not from the request object, so callers
                // cannot override it.
                prams1.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                prams1.Add("@GroupDiscription", DbType.String, objGroupMaster.GroupDiscription, ParameterDirection.Input);
                prams1.Add("@BranchId", DbType.Int32, objGroupMaster.BranchId, ParameterDirection.Input);
                prams1.Add("@IsActive", DbType.Int32, objGroupMaster.IsActive, ParameterDirection.Input);

                // Output parameters that the procedure fills in. Their values are read back only
                // after ExecuteDataSet returns.
                prams1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prams1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[ChattingApp].[CreateChattingGroup]", dsResult1, TablesNames1, prams1);
                // Rcode arrives as a 16-bit number and is passed on as a string. On failure the
                // catch sets "0" instead.
                string Rocde = Convert.ToString(prams1.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prams1.GetOutputParamValue("@Rmessage"));
                List<GroupMasterList> objGroupMember = new List<GroupMasterList>();
                if (dsResult1 != null)
                {
                    if (dsResult1.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsResult1.Tables[0].Rows)
                        {
                            GroupMasterList objGroupMasterList = new GroupMasterList();
                            // Convert.ToInt32 throws on a DBNull column, so a null GroupId,
                            // BranchId, CreatedBy or IsActive aborts the whole mapping into the
                            // catch. The Convert.ToString calls turn DBNull into an empty string.
                            objGroupMasterList.GroupId = Convert.ToInt32(dr["GroupId"]);
                            objGroupMasterList.BranchId = Convert.ToInt32(dr["BranchId"]);
                            objGroupMasterList.GroupName = Convert.ToString(dr["GroupName"]);
                            objGroupMasterList.GroupImage = Convert.ToString(dr["GroupImage"]);
                            objGroupMasterList.GroupDiscription = Convert.ToString(dr["GroupDiscription"]);
                            objGroupMasterList.CreatedBy = Convert.ToInt32(dr["CreatedBy"]);
                            objGroupMasterList.CreatedOn = Convert.ToString(dr["CreatedOn"]);
                            objGroupMasterList.IPAddress = Convert.ToString(dr["IPAddress"]);
                            objGroupMasterList.IsActive = Convert.ToInt32(dr["IsActive"]);
                            objGroupMasterList.Message = Convert.ToString(dr["Message"]);
                            objGroupMember.Add(objGroupMasterList);
                        }
                        
                    }
                    // RecordCount counts the rows of the first table. For example, 3 rows give 3
                    // and no tables give 0.
                    objBOResponse.RecordCount = dsResult1.Tables.Count > 0 ? dsResult1.Tables[0].Rows.Count : 0;
                }
                else
                {
                    objBOResponse.RecordCount = 0;
                }
                this.objGroupMember = objGroupMember;
                List<GroupMasterBO> objGroupMasterList1 = new List<GroupMasterBO>();
                // Wraps the whole list in a single GroupMasterBO so that it fits the response's
                // list-of-BO shape.
                objGroupMasterList1.Add(new GroupMasterBO
                {
                    GroupMasterList = objGroupMember
                });
                objBOResponse.responseCode = Rocde;
                objBOResponse.responseMessage = Rmessage;
                objBOResponse.responseObject = objGroupMasterList1;


                return objBOResponse;
            }
            catch (Exception ee)
            {
                // The catch block discards any rows mapped so far and reports code "0", a count of
                // 0 and the exception message. responseObject stays null here.
                objBOResponse.responseCode = Convert.ToString("0");
                objBOResponse.RecordCount = 0;
                objBOResponse.responseMessage = ee.Message;

            }
            return objBOResponse;
        }

    }
}
