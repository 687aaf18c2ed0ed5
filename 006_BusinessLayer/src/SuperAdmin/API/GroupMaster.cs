/*
 * Runs [examptc].[AddUpdateGetWishesGroup] for group records and maps its first result table into
 * GroupMasterBO objects. AddUpdateGetGroupMaster picks parameter values from the lower-cased
 * Action among save, get, update and changestatus, and each of these branches sends the same eight
 * inputs with different ones nulled. Any other action adds none of them, so only @Action and the
 * two outputs reach the procedure. Rows, the procedure's code and message, and the row count
 * return in a ResponseGroupMasterBO, and the list is also kept on the shared instance from
 * _getInstance. Any exception yields code "0" and its message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.SuperAdmin.BO;
using static System.Net.Mime.MediaTypeNames;
using BusinessLayer.CommonClass;
using dal;

namespace BusinessLayer.SuperAdmin.API
{
    public class GroupMaster
    {
        /// <summary>
        /// Remains null until _getInstance is first read.
        /// </summary>
        static GroupMaster groupMaster;

        /// <summary>
        /// Lazily creates one GroupMaster and returns it on every read, so objGroupMasterBOList is
        /// shared by all callers.
        /// </summary>
        public static GroupMaster _getInstance
        {
            get
            {
                if (groupMaster == null)
                {
                    groupMaster = new GroupMaster();

                }
                return groupMaster;
            }
        }


        /// <summary>
        /// Replaced by a new list on each call, before rows are read, so it holds only the latest
        /// call's groups.
        /// </summary>
        public List<GroupMasterBO> objGroupMasterBOList { get; set; }

        public ResponseGroupMasterBO AddUpdateGetGroupMaster(GroupMasterBO objGroupMasterBO)
        {
            ResponseGroupMasterBO objResponse = new ResponseGroupMasterBO();
            try
            {
                Hashtable htprop = new Hashtable();
                // Reads the connection string from the Application["Setting"] Hashtable; without a
                // current HTTP request or that entry, this throws and the catch reports the
                // exception message.
                CommandExecutor cmdEearly = new CommandExecutor(System.Convert.ToString(((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"]), true);
                DataSet dsEarly = new DataSet();
                // Passed to ExecuteDataSet with the data set; the rows are later read by index 0.
                string[] TableName = { "Group Image" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@Action", DbType.String, objGroupMasterBO.Action, ParameterDirection.Input);
                // Matching is case-insensitive through ToLower, and a null Action throws here and
                // ends in the catch.
                if (objGroupMasterBO.Action.ToLower() == "save")
                {
                    parameters.Add("@BranchId", DbType.Int32, objGroupMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objGroupMasterBO.SchoolId, ParameterDirection.Input);
                    // A save sends a null GroupId, so any GroupId the caller set is not used.
                    parameters.Add("@GroupId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@GroupName", DbType.String, objGroupMasterBO.GroupName, ParameterDirection.Input);
                    parameters.Add("@GroupImage", DbType.String, objGroupMasterBO.GroupImage, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, objGroupMasterBO.IsActive, ParameterDirection.Input);
                    // Here CreatedBy is sent as Int32, so the request's CreatedBy is a number in
                    // this class.
                    parameters.Add("@CreatedBy", DbType.Int32, objGroupMasterBO.CreatedBy, ParameterDirection.Input);
                    // Unlike the other greeting calls, the IP address is added inside each branch,
                    // so an unrecognised action sends none.
                    parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objGroupMasterBO.Action.ToLower() == "get")
                {
                    // get passes BranchId, SchoolId and CreatedBy from the caller, and leaves the
                    // group fields null.
                    parameters.Add("@BranchId", DbType.Int32, objGroupMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objGroupMasterBO.SchoolId, ParameterDirection.Input);
                    parameters.Add("@GroupId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@GroupName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@GroupImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, objGroupMasterBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objGroupMasterBO.Action.ToLower() == "update")
                {
                    parameters.Add("@BranchId", DbType.Int32, objGroupMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objGroupMasterBO.SchoolId, ParameterDirection.Input);
                    parameters.Add("@GroupId", DbType.Int32, objGroupMasterBO.GroupId, ParameterDirection.Input);
                    parameters.Add("@GroupName", DbType.String, objGroupMasterBO.GroupName, ParameterDirection.Input);
                    parameters.Add("@GroupImage", DbType.String, objGroupMasterBO.GroupImage, ParameterDirection.Input);
                    // An update sends the new name and image but a null IsActive, so status is not
                    // passed on this path.
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, objGroupMasterBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objGroupMasterBO.Action.ToLower() == "changestatus")
                {
                    parameters.Add("@BranchId", DbType.Int32, objGroupMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objGroupMasterBO.SchoolId, ParameterDirection.Input);
                    parameters.Add("@GroupId", DbType.Int32, objGroupMasterBO.GroupId, ParameterDirection.Input);
                    parameters.Add("@GroupName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@GroupImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // changestatus is the path that passes the caller's IsActive together with
                    // GroupId, while the name and image stay null.
                    parameters.Add("@IsActive", DbType.Int32, objGroupMasterBO.IsActive, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, objGroupMasterBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }



                // These output parameters are added for every action, including unrecognised ones.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdEearly.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[AddUpdateGetWishesGroup]", dsEarly, TableName, parameters);

                // The Int16 @Rcode comes back as text, so 1 becomes "1".
                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // groupList is the same object as the property, so rows added below are visible on
                // the shared instance.
                List<GroupMasterBO> groupList = new List<GroupMasterBO>();
                objGroupMasterBOList = groupList;
                if (dsEarly != null)
                {
                    // Indexing Tables[0] throws if the procedure returned no result set, and the
                    // catch then reports it.
                    if (dsEarly.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEarly.Tables[0].Rows)
                        {
                            // TotalCategory and TotalMember are kept as text. A DBNull in any of
                            // the Int32 columns, including CreatedBy, makes Convert.ToInt32 throw,
                            // while DBNull text becomes an empty string.
                            groupList.Add(new GroupMasterBO()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                GroupId = Convert.ToInt32(dr["GroupId"]),
                                GroupName = Convert.ToString(dr["GroupName"]),
                                GroupImage = Convert.ToString(dr["GroupImage"]),
                                TotalCategory = Convert.ToString(dr["TotalCategory"]),
                                TotalMember = Convert.ToString(dr["TotalMember"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"])
                            });

                        }
                        objResponse.responseObject = groupList;
                        objResponse.responseCode = responseCode;
                        // RecordCount follows the row count; for example, 5 groups give
                        // RecordCount 5.
                        objResponse.RecordCount = dsEarly.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows the procedure's code and message are kept.
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception the caller gets code "0", count 0 and the exception's message,
                // with responseObject left unset.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;

            }
            return objResponse;
        }

    }
}
