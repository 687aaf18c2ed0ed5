/*
 * Saves, updates, removes and lists frame-image share history through the
 * [dbo].[FrameShareHistory] stored procedure, and wraps the first result table in a
 * ResponseShareFrameImageHistoryBO. Callers take the lazily created instance from _getInstance and
 * pass a BO whose Action decides which inputs get values. AddUpdateGetShareFrameImageHistory then
 * builds the parameters, executes the procedure, reads @Rcode and @Rmessage and maps each row to a
 * BO. The mapped list is also stored on objShareFrameImageHistoryBOList of the shared instance,
 * and each call replaces it. A failure returns code "0" with the exception's message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
namespace BusinessLayer.SuperAdmin.API
{
    public class ShareFrameImageHistory
    {
        private static ShareFrameImageHistory shareFrameImageHistory;
        /// <summary>
        /// Creates the object on the first read and returns the same one afterwards, so every
        /// caller shares its list properties.
        /// </summary>
        public static ShareFrameImageHistory _getInstance
        {
            get
            {
                if (shareFrameImageHistory == null)
                {
                    shareFrameImageHistory = new ShareFrameImageHistory();
                }
                return shareFrameImageHistory;
            }
        }


        #region Objects
        /// <summary>
        /// Replaced by each call before rows are mapped. It stays empty when no rows come back, and
        /// it keeps the older list if an exception happens before the assignment.
        /// </summary>
        public List<ShareFrameImageHistoryBO> objShareFrameImageHistoryBOList { get; set; }

        public List<ShareFrameImageHistoryBO> objShareFrameImageHistoryImagesList { get; set; }
        #endregion


        #region ShareFrameImageHistory
        /// <summary>
        /// Example: "save" with two returned rows yields RecordCount 2, two BOs, and the
        /// procedure's code and message. A null Action throws at ToLower, and the reply then has
        /// code "0" and the exception text.
        /// </summary>
        public ResponseShareFrameImageHistoryBO AddUpdateGetShareFrameImageHistory(ShareFrameImageHistoryBO objShareFrameImageHistoryBO)
        {
            ResponseShareFrameImageHistoryBO objResponseShareFrameImageHistoryBO = new ResponseShareFrameImageHistoryBO();

            try
            {
                Hashtable htParam = new Hashtable();

                // The connection string comes from the "Setting" Hashtable in application state. A
                // missing HTTP context or entry throws, and the catch handles it.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] sTables =
                {
                    "ShareFrameImageHistory"
                 };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@Action", DbType.String, objShareFrameImageHistoryBO.Action, ParameterDirection.Input);
                // The compare is done in lower case, so "Save" and "UPDATE" match too. Both
                // actions send the frame id, app access id, profile and creator, and differ only
                // in @AssignFrameShareId.
                if (objShareFrameImageHistoryBO.Action.ToLower() == "save" || objShareFrameImageHistoryBO.Action.ToLower() == "update")
                {
                    if (objShareFrameImageHistoryBO.Action.ToLower() == "save")
                    {
                        // Only "update" sends the caller's AssignFrameShareId; "save" sends null,
                        // so any id on the BO is ignored.
                        objSpParameter.Add("@AssignFrameShareId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameter.Add("@AssignFrameShareId", DbType.Int32, objShareFrameImageHistoryBO.AssignFrameShareId, ParameterDirection.Input);
                    }
                    objSpParameter.Add("@Id", DbType.String, objShareFrameImageHistoryBO.Id, ParameterDirection.Input);
                    objSpParameter.Add("@AppAccessId", DbType.String, objShareFrameImageHistoryBO.AppAccessId, ParameterDirection.Input);
                    // @ShareTime, @IsActive and @CreatedOn are null for every action, so the BO's
                    // values for them are never sent.
                    objSpParameter.Add("@ShareTime", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@ProfileId", DbType.String, objShareFrameImageHistoryBO.ProfileId, ParameterDirection.Input);
                    objSpParameter.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.Int32, objShareFrameImageHistoryBO.CreatedBy, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Among the other actions, only "remove" sends an AssignFrameShareId. All
                    // other actions send null for it, and everything else except @AppAccessId is
                    // null as well.
                    if (objShareFrameImageHistoryBO.Action.ToLower() == "remove")
                    {
                        objSpParameter.Add("@AssignFrameShareId", DbType.Int32, objShareFrameImageHistoryBO.AssignFrameShareId, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameter.Add("@AssignFrameShareId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    objSpParameter.Add("@Id", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@AppAccessId", DbType.String, objShareFrameImageHistoryBO.AppAccessId, ParameterDirection.Input);
                    objSpParameter.Add("@ShareTime", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@ProfileId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Added after the branch, so the client IP goes with every action, followed by the
                // two outputs the procedure fills.
                objSpParameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Results land in ds under the name in sTables; only Tables[0] is mapped.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[FrameShareHistory]", ds, sTables, objSpParameter);

                // A null output value becomes an empty string here, so responseCode can be "".
                string sCode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                List<ShareFrameImageHistoryBO> objShareFrameImageHistoryBOList = new List<ShareFrameImageHistoryBO>();
                // Assigned before filling, so the shared instance exposes the rows added below.
                this.objShareFrameImageHistoryBOList = objShareFrameImageHistoryBOList;
                if (ds != null)
                {
                    // If no result set came back, Tables[0] throws and the catch builds the reply.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Columns are read by name, so a missing column throws
                            // ArgumentException. A database null in AssignFrameShareId, IsActive
                            // or CreatedBy throws InvalidCastException and fails the whole call.
                            // Text columns turn a null into an empty string, and PhotoPath comes
                            // from the column named Photo.
                            objShareFrameImageHistoryBOList.Add(new ShareFrameImageHistoryBO
                            {
                                AssignFrameShareId = Convert.ToInt32(dr["AssignFrameShareId"]),
                                AssignFrameId = Convert.ToString(dr["AssignFrameId"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                ProfileId = Convert.ToString(dr["ProfileId"]),
                                ShareTime = Convert.ToString(dr["ShareTime"]), 
                                Id = Convert.ToString(dr["Id"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                Name = Convert.ToString(dr["Name"]),
                                Designation = Convert.ToString(dr["Designation"]),
                                Institution = Convert.ToString(dr["Institution"]),
                                PhotoPath = Convert.ToString(dr["Photo"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"])
                            });

                        }

                        objResponseShareFrameImageHistoryBO.responseObject = objShareFrameImageHistoryBOList;
                        objResponseShareFrameImageHistoryBO.responseCode = sCode;
                        objResponseShareFrameImageHistoryBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseShareFrameImageHistoryBO.responseMessage = sMessage;
                    }
                    else
                    {
                        // With no rows, the procedure's code and message are passed on.
                        objResponseShareFrameImageHistoryBO.responseCode = sCode;
                        objResponseShareFrameImageHistoryBO.responseMessage = sMessage;
                        objResponseShareFrameImageHistoryBO.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // Unlike an empty result, this reply carries code "0" and the exception's own
                // message text.
                objResponseShareFrameImageHistoryBO.responseCode = "0";
                objResponseShareFrameImageHistoryBO.RecordCount = 0;
                objResponseShareFrameImageHistoryBO.responseMessage = ex.Message;
            }

            return objResponseShareFrameImageHistoryBO;
        }
        #endregion




    }



}
